using UnityEngine;

[System.Serializable]
public class  loadFirstScene : MonoBehaviour {
	//This is an important variable  as I don't maintain the most up to date security script, it is generally a good idea to forgo the security script while testing but not before putting it in your production build.
	private bool USE_SECURITY = false;
  public  bool  jsStart ;
  public  bool  pluginReady ;

  public loadFirstScene() {}

/// <summary>
/// The "Dispatcher" object is kept across scene loads so it survives the LoadLevel in Update.
/// </summary>
public   virtual  void  Awake (){
		jsStart = false;
		// jsStart begins false, so level 1 waits for the page's jsReady, and the else branch,
		// which needs pluginReady to be false, tells the page once that the plugin is ready.
		pluginReady = false;
		DontDestroyOnLoad(GameObject.Find("Dispatcher"));
		if(USE_SECURITY)
			Application.ExternalEval( "var myHost = document.location.host; var dotIndex = myHost.indexOf('.'); myHost = myHost.substring(dotIndex + 1); if (myHost != 'vendor.example' && myHost != 'publisher.example' && myHost != 'publisher-medical.example' && myHost != 'partner-reference.example' && myHost != 'lib.college01.example' && myHost != 'vendor.example.proxy.college02.example' && myHost != 'vendor.example.proxy.college03.example:2048' && myHost != 'vendor.example.proxy.college04.example' && myHost != 'library.college05.example' && myHost != 'college06.example:2485' && myHost != 'academy07.example' && myHost != 'academy08.example' && myHost != '0.113.5:2048' && myHost != 'college09.example:2063' && myHost != 'college10.example:2093' && myHost != 'college11.example:2052' && myHost != 'college11.example:2067' && myHost != 'college11.example' && myHost != 'library12.example' && myHost != 'library13.example' && myHost != 'vendor.example.proxy.library13.example' && myHost != 'college14.example:2048' && myHost != 'lib.college15.example'  && myHost != 'lib.college16.example' && myHost != 'vendor.example.proxy.college15.example' && myHost != 'vendor.example.proxy.college16.example' && myHost != '0.113.31' && myHost != '0.113.14' && myHost != 'vendor.example.proxy.college17.example' && myHost != 'vendor.example.proxy.library13.example' && myHost != 'vendor.example.proxy.college18.example' && myHost != 'vendor.example.proxy.college19.example' && myHost != 'vendor.example.proxy.college20.example' && myHost != 'vendor.example.proxy.college21.example' && myHost != 'vendor.example.proxy.college22.example' && myHost != 'vendor.example.proxy.college23.example') {document.location='http://www.vendor.example';}");
}

/// <summary>
/// Called from the page; only the message "jsReady" sets jsStart.
/// </summary>
public   virtual  void  startPresentation ( string  inValue  )
{
if( inValue == "jsReady" )
		jsStart = true;
}

public   virtual  void  Update (){
		
	// Loads level 1 only once it is streamed, so the check runs every frame until then.
	if( jsStart == true && Application.CanStreamedLevelBeLoaded( 1 ) )
		Application.LoadLevel( 1 );
	else if( Application.CanStreamedLevelBeLoaded( 1 ) && pluginReady == false ) {
		// pluginReady is set first, so the page gets both calls only once.
		pluginReady = true;
		Application.ExternalCall( "pluginReady", "unity" );
		Application.ExternalCall( "ready", "vb", true );
	}
}}
