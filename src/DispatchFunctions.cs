using UnityEngine;

[System.Serializable]
public class DispatchFunctions : MonoBehaviour {


	public void dispatch(string inValue){
		
		char delimiter = "~"[0];
		Boo.Lang.List list = new Boo.Lang.List(inValue.Split( delimiter));
		
		GameObject target = null;
		string methodCall = null;
		string parameter = null;
		
		target = GameObject.Find((string) list[0]);

		if (list.Count > 1){
			methodCall = (string) list[1];
		}

		if (list.Count > 2){
			parameter = (string) list[2];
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
