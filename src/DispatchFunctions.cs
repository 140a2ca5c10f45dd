/*
 * Routes a command of the form objectName~methodName~argument to a scene GameObject through
 * SendMessage and logs each call or the missing object.
 */
using UnityEngine;

[System.Serializable]
public class DispatchFunctions : MonoBehaviour {


	public void dispatch(string inValue){
		
		char delimiter = '~';
		// "Door~gotoAndStop~2.5" splits into object Door, method gotoAndStop and argument "2.5";
		// with only two parts the method receives string.Empty.
		string[] list = inValue.Split( delimiter);
		
		GameObject target = null;
		string methodCall = null;
		string parameter = null;
		
		target = GameObject.Find(list[0]);

		if (list.Length > 1){
			methodCall = list[1];
		}

		if (list.Length > 2){
			parameter = list[2];
		}
		
		if ((target != null) && (parameter != null)){
			Debug.Log("DEBUG! Calling " +  methodCall + " with " + parameter + " on " + target.name);
			target.SendMessage( methodCall,  parameter);
		}
		else if (target != null){
			Debug.Log("DEBUG! Calling " +  methodCall + " with no parameters on " + target.name);
			target.SendMessage( methodCall,  string.Empty);
		}
		else {
			Debug.Log("DEBUG! Game Object: " + list[0] + " does not exist!");
		}
	}
}
