/*
 * Watches the screen orientation on each fixed step and acts only when it changes. On a change it
 * stores the new orientation in PlayerPrefs and passes landscape or portrait to setMenu. setMenu
 * sets the quickview menu's landscape flag and rescales the inspection camera's distance, using
 * the guiMenu and camera references that Awake looks up.
 */
using System;
using UnityEngine;

// ********************************************************************
// 
// Filename: orientationFunctions.cs
// Description: 
// Given the current screen orientation, some actions are needed to  
// ensure the application works correctly.
// 
// ********************************************************************

[System.Serializable]
public class orientationFunctions : MonoBehaviour
{
	private GameObject debugText;
	private guiMenu guiMenuReference;
	private MovieImageAssetFunctions movieImageAssetFunctionsReference;
	private ObjectInspectionCamera objectInspectionScript;
	private CameraFunctions cameraFunctionsReference;
	/// <summary>
	/// Starts at the enum's default value, so the first FixedUpdate sees a change unless the screen
	/// already reports that value.
	/// </summary>
	private ScreenOrientation lastOrientation;
	private System.String lastMenu;
	
	public orientationFunctions()
	{
	}
	public virtual void Awake()
	{
		debugText = GameObject.Find("debugText");
		guiMenuReference = gameObject.GetComponent("guiMenu") as guiMenu;
		movieImageAssetFunctionsReference = gameObject.GetComponent("MovieImageAssetFunctions") as MovieImageAssetFunctions;
		cameraFunctionsReference = gameObject.GetComponent("CameraFunctions") as CameraFunctions;
		GameObject mainCamera = GameObject.Find("Main Camera");
		objectInspectionScript = mainCamera.GetComponent("ObjectInspectionCamera") as ObjectInspectionCamera;
	}
	
	public virtual void setMenu(System.String inValue)
	{
		if(inValue == "landscape") guiMenuReference.landscapeFlag = true;
		else guiMenuReference.landscapeFlag = false;
		float zoomFactor;
		// The factor follows the real screen shape, not inValue. With quickviewsScale 2 and
		// real-number division, portrait gives 462/(384*462) = 1/384 and landscape gives
		// 384*462/462 = 384, so the two factors are reciprocals.
		if(Screen.height > Screen.width) zoomFactor = 924/guiMenuReference.quickviewsScale/((768/guiMenuReference.quickviewsScale)*(924/guiMenuReference.quickviewsScale));
		else zoomFactor = ((768/guiMenuReference.quickviewsScale)*(924/guiMenuReference.quickviewsScale))/(924/guiMenuReference.quickviewsScale);
		// The zoom is applied to the current distance rather than set, and only when the menu turns
		// between landscape and portrait, so turning back undoes it.
		if(inValue != lastMenu) objectInspectionScript.distance = ((objectInspectionScript.distance)*(zoomFactor));
		// lastMenu starts null, so the first call also scales the distance.
		lastMenu = inValue;
	}
	
	public virtual void FixedUpdate()
	{
		if(Screen.orientation != lastOrientation)
		{
			lastOrientation = Screen.orientation;
			// Vert is 1 for either portrait and 0 for either landscape, and Orientation keeps a
			// separate code from 0 to 3 for each of the four. Any other orientation only updates
			// lastOrientation.
			if(Screen.orientation == ScreenOrientation.LandscapeLeft)
			{
				PlayerPrefs.SetInt("Vert",0);
				PlayerPrefs.SetInt("Orientation",2);
				setMenu("landscape");
			}
			
			if(Screen.orientation == ScreenOrientation.LandscapeRight)
			{
				PlayerPrefs.SetInt("Vert",0);
				PlayerPrefs.SetInt("Orientation",3);
				setMenu("landscape");
			}
			if(Screen.orientation == ScreenOrientation.Portrait)
			{
				PlayerPrefs.SetInt("Vert",1);
				PlayerPrefs.SetInt("Orientation",0);
				setMenu("portrait");
			}
			
			if(Screen.orientation == ScreenOrientation.PortraitUpsideDown)
			{
				PlayerPrefs.SetInt("Vert",1);
				PlayerPrefs.SetInt("Orientation",1);
				setMenu("portrait");
			}
			
		}
	}
	
}
