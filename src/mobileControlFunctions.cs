/*
 * Turns two-finger gestures into changes to the model each frame, but only when the camera is not
 * animating and the touch is not on the menu. A two-finger tap cycles the visibility of the
 * selected objects, and a two-finger pinch changes the orbit distance of ObjectInspectionCamera.
 * totalTouches holds the most fingers seen since all fingers were lifted, so once a third finger
 * has touched, two-finger input is ignored until every finger is up. References are gathered in
 * Awake, from this GameObject and from the Main Camera.
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class mobileControlFunctions : MonoBehaviour {
	private  bool  isZooming  =  false ;
	
	//script references
	private Main_VB mainScriptReference;
	private ObjectInspectionCamera objectInspectionScript;
	private guiMenu guiMenuReference;
	private SelectionFunctions selectionFunctionsReference;
	private GUIFunctions guiFunctionsReference;
	private VisibilityFunctions visibilityFunctionsReference;
	private UtilityFunctions utilityFunctionsReference;
	private CameraFunctions cameraFunctionsReference;
	
	
	private float prevZoomDist = 0.0f;
	private float zoomDist = 0.0f;
	private float zoomFactor = 0.0f;
	public int totalTouches = 0;
	
	private GameObject hitObject = null;
	private RaycastHit hit = new RaycastHit();
	private RaycastHit joyHit = new RaycastHit();
	
	private Vector3 touch1;
	private Vector3 touch2;
	private Touch t1, t2, t3, t4;
	
	private string currentState;

	private bool isDragging;

	public virtual void Awake()
	{
		// Lookup by name expects each component on this GameObject, and ObjectInspectionCamera on
		// the object named "Main Camera".
		GameObject mainCamera = GameObject.Find( "Main Camera" );
		
		mainScriptReference = (Main_VB) GetComponent( "Main_VB" );
		objectInspectionScript = (ObjectInspectionCamera) mainCamera.GetComponent( "ObjectInspectionCamera" );
		guiMenuReference = (guiMenu)GetComponent( "guiMenu" );
		selectionFunctionsReference = (SelectionFunctions)GetComponent( "SelectionFunctions" );
		guiFunctionsReference = (GUIFunctions)GetComponent( "GUIFunctions" );
		visibilityFunctionsReference = (VisibilityFunctions)GetComponent( "VisibilityFunctions" );
		utilityFunctionsReference = (UtilityFunctions)GetComponent( "UtilityFunctions" );
		cameraFunctionsReference = (CameraFunctions)GetComponent( "CameraFunctions" );
	}
	
	public  virtual  void  Update (){
		// Touch(false) includes the navigation area, so touches landing there are left to the
		// menu.
		if( cameraFunctionsReference.animating == false && guiMenuReference.Touch( false ) == false )
		{
			/* Handles pinch zooming and drag rotating */
			if( Input.touchCount == 0 )
				totalTouches = 0;
			
			if( totalTouches < Input.touchCount )
				totalTouches = Input.touchCount;
			
			if( Input.touchCount == 0 || Input.touchCount > 2 )
				isZooming = false;
			
			if( Input.touchCount == 2 && totalTouches < 3 )
			{
				t1 = Input.touches[0];
				t2 = Input.touches[1];
			
				/* Checks for two finger tap to de/highlight non trans objects */
				if( t1.phase == TouchPhase.Ended && t2.phase == TouchPhase.Ended && isZooming == false )
				{
					currentState = string.Empty;
					GameObject childGroupRenderer;
					
					// The state comes from the last selected object's own renderer, or else from a
					// renderer found in its group; a disabled renderer counts as hidden first,
					// then the transparent shader on the first material counts as transparent.
					if( selectionFunctionsReference.lastSelectedObject != null )
					{
						if( selectionFunctionsReference.lastSelectedObject.transform.renderer != null )
						{
							if( selectionFunctionsReference.lastSelectedObject.transform.renderer.enabled == false )
								currentState = "hidden";
							else if( selectionFunctionsReference.lastSelectedObject.transform.renderer.materials[0].shader == mainScriptReference.transSecretShader )
								currentState = "transparent";
							else
								currentState = "solid";
						} else
						{
							childGroupRenderer = utilityFunctionsReference.findRendererInGroup( selectionFunctionsReference.lastSelectedObject );
							if( childGroupRenderer != null )
							{
								if( childGroupRenderer.transform.renderer.enabled == false )
									currentState = "hidden";
								else if( childGroupRenderer.transform.renderer.materials[0].shader == mainScriptReference.transSecretShader )
										currentState = "transparent";
									else
										currentState = "solid";
							} else
							{
								currentState = "hidden";
							}
						}
					} else
					{
						currentState = "hidden"; //most inclusive is INVISIBLE 
					}
					
					// The action cycles the state: hidden becomes solid, transparent becomes
					// hidden, and solid becomes transparent.
					switch( currentState )
					{
						case "hidden":
							guiFunctionsReference.solidSelectedObjects();
							break;
						case "transparent":
							guiFunctionsReference.hideSelectedObjects();
							break;
						case "solid":
							guiFunctionsReference.transparentSelectedObjects();
							break;
						default:
							break;
					}
				}
				
				// Pinching is ignored while the inspection camera's rotation total exceeds 0.1 on
				// either axis.
				if( !(objectInspectionScript.xRotationTotal > 0.1f) && !(objectInspectionScript.yRotationTotal > 0.1f) && totalTouches < 3 )
				{
					if( isZooming == true && Input.touchCount < 2 )
						isZooming = false;
					else
					{					
		                // A touch must move with a squared delta above 2, about 1.4 pixels, to
		                // count as a pinch step.
		                if( ( t1.phase == TouchPhase.Moved && t1.deltaPosition.sqrMagnitude > 2 ) || ( t2.phase == TouchPhase.Moved && t2.deltaPosition.sqrMagnitude > 2 ) )
		                {
							isDragging = false;
		                    touch1 = t1.position;
		                    touch2 = t2.position;
		                    
							//pinch zooming
		                    if( isZooming == false )
		                    {
		                        // The first moving frame only records the finger spacing as the
		                        // baseline.
		                        prevZoomDist = Mathf.Sqrt(Mathf.Pow(touch1.x - touch2.x, 2)
		                                                    + Mathf.Pow(touch1.y - touch2.y, 2));
		                        
		                        isZooming = true;
		                    }
		                    
		                    zoomDist = Mathf.Sqrt(Mathf.Pow(touch1.x - touch2.x, 2)
		                                            + Mathf.Pow(touch1.y - touch2.y, 2));
							
							// Steps scale with how far out the camera is, but never by less than a
							// quarter; at distance 10 of a maximum 20 the factor is 0.5.
							zoomFactor = objectInspectionScript.distance / objectInspectionScript.distanceMax;
							
							if( zoomFactor >= 0.25f ) {}
							else
								zoomFactor = 0.25f;
		                    
		                    // Spreading the fingers from 200 to 240 pixels gives (200 - 240) / 8 *
		                    // 0.5 = -2.5, moving the camera from 10 to 7.5; the result is then
		                    // kept between distanceMin and distanceMax.
		                    float newDistance = objectInspectionScript.distance + (prevZoomDist - zoomDist) / 8 * zoomFactor;
		                    
		                    if( newDistance >= objectInspectionScript.distanceMin ) {}
							else
								newDistance = objectInspectionScript.distanceMin;
							
							if( newDistance <= objectInspectionScript.distanceMax ) {}
							else
								newDistance = objectInspectionScript.distanceMax;
		                    
		                    objectInspectionScript.distance = newDistance;
		                    
		                    // The current spacing becomes the baseline for the next frame, so each
		                    // step uses only the change since the last one.
		                    prevZoomDist = zoomDist;
		                }
					}
				} else
					isZooming = false;
			} else
			{
				// Any count other than two fingers, or a gesture that had three, ends the pinch,
				// so the next pinch takes a new baseline.
				isZooming = false;
			}
		}		
	}
}
