using UnityEngine;
using System.Collections;
using System;
using System.Xml.Serialization;


/// <summary>
/// Drives the visibility buttons. Each renderer's state is mirrored into
/// timelineManagerFunctionsReference.visibilityHash by object ID: 0 = shown solid, 1 = transparent,
/// 2 = hidden.
/// </summary>
[Serializable]
public class GUIFunctions : MonoBehaviour {
	
	// Main script object references
	
	Main_VB mainScriptReference;
	XMLFunctions xmlFunctionsReference;
	SelectionFunctions selectionFunctionsReference;
	ObjectInspectionCamera objectInspectionScript;
	VisibilityFunctions visibilityFunctionsReference;
	CameraFunctions cameraFunctionsReference;
	LoadingFunctions loadingFunctionsReference;
	UtilityFunctions utilityFunctionsReference;
	KeyboardMouseFunctions keyboardMouseFunctionsReference;
	TimelineManagerFunctions timelineManagerFunctionsReference;

	/// <summary>
	/// Set by joystickCheck and wheelCheck. Each stays true until the next check misses its
	/// control.
	/// </summary>
	public bool joystickClicked = false;
	public bool wheelClicked = false;

	/// <summary>
	/// Mouse position at the moment the joystick was hit. Later drag deltas can be measured from
	/// here.
	/// </summary>
	public Vector3 initJoystickClick;
	public Vector3 initWheelClick;
	public float initWheelDegrees;

	// Will do some basic setup on script initialization
	public void Awake(){
		
		GameObject mainCameraTemp = null;

		mainCameraTemp = GameObject.Find("Main Camera");

		mainScriptReference = (Main_VB)GetComponent("Main_VB");
		xmlFunctionsReference = (XMLFunctions)GetComponent("XMLFunctions");
		selectionFunctionsReference = (SelectionFunctions)GetComponent("SelectionFunctions");
		objectInspectionScript =  (ObjectInspectionCamera) mainCameraTemp.GetComponent("ObjectInspectionCamera");
		visibilityFunctionsReference = (VisibilityFunctions)GetComponent("VisibilityFunctions");
		cameraFunctionsReference = (CameraFunctions)GetComponent("CameraFunctions");
		loadingFunctionsReference = (LoadingFunctions)GetComponent("LoadingFunctions");
		utilityFunctionsReference = (UtilityFunctions)GetComponent("UtilityFunctions");
		keyboardMouseFunctionsReference = (KeyboardMouseFunctions)GetComponent("KeyboardMouseFunctions");
		timelineManagerFunctionsReference = (TimelineManagerFunctions)GetComponent("TimelineManagerFunctions");

	}
	
	// Swap solid and transparent objects, or make everything transparent when nothing is selected
	public virtual void transparentOthers(string inValue){
		
		GameObject child = null;
		
		// selectedObjects is a UnityScript Array, which is why it uses length and not Count.
		if (selectionFunctionsReference.selectedObjects.length>0)
		{
			
			Color tempOrigColor;
			
			foreach (Renderer rend in mainScriptReference.allRenderers) 
			{
				// Get the current alpha of the base renderer
				tempOrigColor = rend.material.GetColor("_OrigColor");
				tempOrigColor.a = rend.material.color.a;
				
				// See if the Clipped Object had its opacity changed ((partially) transparent)
				if (rend.material.color == tempOrigColor)
				{
					// Renderer orignial color equals shown renderer color > we are dealing with a solid object
					if(rend.enabled)
					{
						
						timelineManagerFunctionsReference.visibilityHash[utilityFunctionsReference.getID(rend.gameObject)] = 1;
						
						for(int rendMatCounter=0;rendMatCounter<rend.materials.Length;rendMatCounter++)
						{
							
							// Every material of the renderer gets the shared transparent shader
							// and the alpha mainScriptReference.transLevel.
							rend.materials[rendMatCounter].shader = mainScriptReference.transSecretShader;
							
							// Made renderer material transparent
							rend.materials[rendMatCounter].color = rend.materials[rendMatCounter].color = new Color(rend.materials[rendMatCounter].color.r,rend.materials[rendMatCounter].color.g,rend.materials[rendMatCounter].color.b,mainScriptReference.transLevel);
							
						}
						
						// The tag marks the state for other scripts that read it. It has to agree
						// with the value just written to visibilityHash.
						rend.transform.tag = "transObject";
						
					}
				}
				else
				{
					
					// A transparent part may also have been disabled, so it is enabled before it
					// is made solid.
					rend.enabled = true;
					
					for(int rendMatCounter=0;rendMatCounter<rend.materials.Length;rendMatCounter++)
					{
						
						// Each material gets back the alpha it started with, not 1. Parts whose
						// own material is translucent stay translucent.
						float tempAlpha = rend.materials[rendMatCounter].GetColor("_OrigColor").a;
						// The shader is looked up by material name in
						// xmlFunctionsReference.shaderHash. A material name with no entry there
						// gives a null shader.
						rend.materials[rendMatCounter].shader = (Shader)xmlFunctionsReference.shaderHash[rend.materials[rendMatCounter].name];
						rend.materials[rendMatCounter].color = rend.materials[rendMatCounter].color = new Color(rend.materials[rendMatCounter].color.r,rend.materials[rendMatCounter].color.g,rend.materials[rendMatCounter].color.b,tempAlpha);	
						
					}
					
					// Transparent object
					timelineManagerFunctionsReference.visibilityHash[utilityFunctionsReference.getID(rend.gameObject)] = 0;
					rend.transform.tag = "solidObject";

				}
			}
			
			// This runs after the bulk pass so that showing the related objects overrides the swap
			// just made to them.
			for (int q = 0; q < selectionFunctionsReference.selectedObjects.length; q++) {
				
				child = (GameObject)selectionFunctionsReference.selectedObjects[q];

				// Deal with incorrect hierarchies: sub-comp inside sub-comp, both offspring
				foreach (GameObject oldExceptionObject in mainScriptReference.exceptionObjects){
					
					// Covers a selected child whose parent is an exception object. The parent is
					// shown too, so the child is not left inside a changed parent.
					if (child.transform.parent==oldExceptionObject.transform) {
						visibilityFunctionsReference.showObjectByID(utilityFunctionsReference.getID(oldExceptionObject));
					}
				}
					
				// Loop through the exceptionObjectLists and see if the newly selected object is a part of it.
				foreach (ExceptionList exceptionObjectList in mainScriptReference.exceptionObjectLists){
					// If the selected part belongs to an exception list, every member of that list
					// is shown. The selected part is included in that.
					for(int listCounter=0;listCounter < exceptionObjectList.exceptions.Count;listCounter++) {
							if (child.transform==exceptionObjectList.exceptions[listCounter].transform){
									
								for(int listCounter2=0;listCounter2 < exceptionObjectList.exceptions.Count;listCounter2++) {
									visibilityFunctionsReference.showObjectByID(utilityFunctionsReference.getID(exceptionObjectList.exceptions[listCounter2]));	
								}
							
						}
					}
				}
				
			}
			
		
			
		}
		else{
			
			foreach (Renderer rend in mainScriptReference.allRenderers) 
			{
			
				timelineManagerFunctionsReference.visibilityHash[utilityFunctionsReference.getID(rend.gameObject)] = 1;
				
				for(int rendMatCounter=0;rendMatCounter<rend.materials.Length;rendMatCounter++)
				{
						
					rend.materials[rendMatCounter].shader = mainScriptReference.transSecretShader;
						
					// Made renderer material transparent
					rend.materials[rendMatCounter].color = rend.materials[rendMatCounter].color = new Color(rend.materials[rendMatCounter].color.r,rend.materials[rendMatCounter].color.g,rend.materials[rendMatCounter].color.b,mainScriptReference.transLevel);
						
				}
					
				rend.transform.tag = "transObject";
	
			}
			
		}
		
	}
	

	// Hide all solid objects, make transparent ones solid and show the objects related to the selection
	public virtual void hideOthers(string inValue){
		
		GameObject child = null;

		if (selectionFunctionsReference.selectedObjects.length>0)
		{
			
			Color tempOrigColor;
			
			foreach (Renderer rend in mainScriptReference.allRenderers) 
			{
			
				// Get the current alpha of the base renderer
				tempOrigColor = rend.material.GetColor("_OrigColor");
				tempOrigColor.a = rend.material.color.a;
				
				// See if the Clipped Object had its opacity changed ((partially) transparent)
				if (rend.material.color == tempOrigColor)
				{
					// Renderer orignial color equals shown renderer color > we are dealing with a solid object
					// Store the current state of the visibility of the renderer
					// 2 = needs to be hidden - because it's not set to be shown on this keyframe
					if (rend.enabled)
						timelineManagerFunctionsReference.visibilityHash[utilityFunctionsReference.getID(rend.gameObject)] = 2;
					rend.enabled = false;
					rend.transform.tag = "solidObject";
					

				}
				else
				{
					rend.enabled = true;
					
					for(int rendMatCounter=0;rendMatCounter<rend.materials.Length;rendMatCounter++)
					{
						
						float tempAlpha = rend.materials[rendMatCounter].GetColor("_OrigColor").a;
						rend.materials[rendMatCounter].shader = (Shader)xmlFunctionsReference.shaderHash[rend.materials[rendMatCounter].name];
						rend.materials[rendMatCounter].color = rend.materials[rendMatCounter].color = new Color(rend.materials[rendMatCounter].color.r,rend.materials[rendMatCounter].color.g,rend.materials[rendMatCounter].color.b,tempAlpha);
					}
					
					// Transparent object
					timelineManagerFunctionsReference.visibilityHash[utilityFunctionsReference.getID(rend.gameObject)] = 0;	
					rend.transform.tag = "solidObject";

				}
			}
		
		

			for (int q = 0; q < selectionFunctionsReference.selectedObjects.length; q++) {
					
				child = (GameObject)selectionFunctionsReference.selectedObjects[q];

				// Deal with incorrect hierarchies: sub-comp inside sub-comp
				foreach (GameObject oldExceptionObject in mainScriptReference.exceptionObjects){
					
					if (child.transform.parent==oldExceptionObject.transform) {
						visibilityFunctionsReference.showObjectByID(utilityFunctionsReference.getID(oldExceptionObject));
					}
				}
					
				// Loop through the exceptionObjectLists and see if the newly selected object is a part of it.
				foreach (ExceptionList exceptionObjectList in mainScriptReference.exceptionObjectLists){
					for(int listCounter=0;listCounter < exceptionObjectList.exceptions.Count;listCounter++) {
						if (child.transform==exceptionObjectList.exceptions[listCounter].transform){
								
							for(int listCounter2=0;listCounter2 < exceptionObjectList.exceptions.Count;listCounter2++) {
								visibilityFunctionsReference.showObjectByID(utilityFunctionsReference.getID(exceptionObjectList.exceptions[listCounter2]));	
							}
							
						}
					}
				}
				
				// Objects in loadingFunctionsReference.transparentHash are transparent by default.
				// Their stored material is set back to the transparent shader and transLevel after
				// the solid pass.
				if(loadingFunctionsReference.transparentHash[utilityFunctionsReference.getID(selectionFunctionsReference.selectedObjects[q] as GameObject)] != null) { 
					(loadingFunctionsReference.transparentHash[utilityFunctionsReference.getID(selectionFunctionsReference.selectedObjects[q] as GameObject)]as Material).shader = mainScriptReference.transSecretShader;
					(loadingFunctionsReference.transparentHash[utilityFunctionsReference.getID(selectionFunctionsReference.selectedObjects[q] as GameObject)]as Material).color = (loadingFunctionsReference.transparentHash[utilityFunctionsReference.getID(selectionFunctionsReference.selectedObjects[q] as GameObject)]as Material).color = new Color((loadingFunctionsReference.transparentHash[utilityFunctionsReference.getID(selectionFunctionsReference.selectedObjects[q] as GameObject)]as Material).color.r,(loadingFunctionsReference.transparentHash[utilityFunctionsReference.getID(selectionFunctionsReference.selectedObjects[q] as GameObject)]as Material).color.g,(loadingFunctionsReference.transparentHash[utilityFunctionsReference.getID(selectionFunctionsReference.selectedObjects[q] as GameObject)]as Material).color.b,mainScriptReference.transLevel);
				}
			}
			

		}
			
	}	
	
	// Show only the currently active (selected or default) objects/timeline
	public virtual void showAllActive(string inValue){ 
		
		GameObject child = null;
		
		Color tempOrigColor;
		
		// Show the stuff that has to be shown - either selected or default
		foreach (Renderer rend in mainScriptReference.allRenderers) 
		{
		
			// Get the current alpha of the base renderer
			tempOrigColor = rend.material.GetColor("_OrigColor");
			tempOrigColor.a = rend.material.color.a;
			
			rend.enabled = true;
			
			for(int rendMatCounter=0;rendMatCounter<rend.materials.Length;rendMatCounter++)
			{

				float tempAlpha = rend.materials[rendMatCounter].GetColor("_OrigColor").a;
				rend.materials[rendMatCounter].shader = (Shader)xmlFunctionsReference.shaderHash[rend.materials[rendMatCounter].name];
				rend.materials[rendMatCounter].color =  rend.materials[rendMatCounter].color = new Color(rend.materials[rendMatCounter].color.r,rend.materials[rendMatCounter].color.g,rend.materials[rendMatCounter].color.b,tempAlpha);
				
			}
			
			// Store the current state of the visibility of the renderer
			// 0 = shown - because it's set to be shown on this keyframe
			timelineManagerFunctionsReference.visibilityHash[utilityFunctionsReference.getID(rend.gameObject)] = 0;
			rend.transform.tag = "solidObject";


		}
		
		// These entries are removed from visibilityHash rather than set, so default-transparent
		// objects do not carry a shown state.
		foreach (DictionaryEntry transparentObject in loadingFunctionsReference.transparentHash){ 
			(loadingFunctionsReference.transparentHash[transparentObject.Key] as Material).shader = mainScriptReference.transSecretShader;
			(loadingFunctionsReference.transparentHash[transparentObject.Key] as Material).color = (loadingFunctionsReference.transparentHash[transparentObject.Key] as Material).color = new Color((loadingFunctionsReference.transparentHash[transparentObject.Key] as Material).color.r,(loadingFunctionsReference.transparentHash[transparentObject.Key] as Material).color.g,(loadingFunctionsReference.transparentHash[transparentObject.Key] as Material).color.b,mainScriptReference.transLevel);
			
			timelineManagerFunctionsReference.visibilityHash.Remove(transparentObject.Key);
			
		}
		
		// disabledObjects holds one Hashtable of hidden IDs per executed keyframe. The length
		// check keeps the index in range when lastExecutedFrame points past the list.
		if(timelineManagerFunctionsReference.disabledObjects.length>timelineManagerFunctionsReference.lastExecutedFrame) {
			
			Hashtable currentHidden = (Hashtable)timelineManagerFunctionsReference.disabledObjects[timelineManagerFunctionsReference.lastExecutedFrame];
			foreach (string hiddenObject in currentHidden.Keys) {
				visibilityFunctionsReference.hideObjectByID(hiddenObject);
				timelineManagerFunctionsReference.visibilityHash.Remove(hiddenObject);
			}
		}
		
		for (int q = 0; q < selectionFunctionsReference.selectedObjects.length; q++) {
			
			child = (GameObject)selectionFunctionsReference.selectedObjects[q];

			// Deal with incorrect hierarchies: sub-comp inside sub-comp
			foreach (GameObject oldExceptionObject in mainScriptReference.exceptionObjects){
				
				if (child.transform.parent==oldExceptionObject.transform) {
					visibilityFunctionsReference.showObjectByID(utilityFunctionsReference.getID(oldExceptionObject));
				}
			}
				
			// Loop through the exceptionObjectLists and see if the newly selected object is a part of it.
			foreach (ExceptionList exceptionObjectList in mainScriptReference.exceptionObjectLists){
				for(int listCounter=0;listCounter < exceptionObjectList.exceptions.Count;listCounter++) {
						if (child.transform==exceptionObjectList.exceptions[listCounter].transform){
								
							for(int listCounter2=0;listCounter2 < exceptionObjectList.exceptions.Count;listCounter2++) {
								visibilityFunctionsReference.showObjectByID(utilityFunctionsReference.getID(exceptionObjectList.exceptions[listCounter2]));	
							}
							
						}
					}
				}
			
		}
		
		// Check if new objects have been added to the timeline after the initialization and add them (if they are the same object, old values are replaced)
		foreach(DictionaryEntry newVisibleObject in visibilityFunctionsReference.addedObjects) {
			
			visibilityFunctionsReference.showObjectByID(newVisibleObject.Key.ToString());
			
		}
		
	}
	
	
	// Show each and every object
    public virtual void showAll (string inValue) { 
		
		foreach (Renderer rend in mainScriptReference.allRenderers)
		{

			rend.enabled = true;
			
			for(int rendMatCounter=0;rendMatCounter<rend.materials.Length;rendMatCounter++)
			{
				
				float tempAlpha = rend.materials[rendMatCounter].GetColor("_OrigColor").a;
				rend.materials[rendMatCounter].shader = (Shader)xmlFunctionsReference.shaderHash[rend.materials[rendMatCounter].name];
				rend.materials[rendMatCounter].color = rend.materials[rendMatCounter].color = new Color(rend.materials[rendMatCounter].color.r,rend.materials[rendMatCounter].color.g,rend.materials[rendMatCounter].color.b,tempAlpha);
			
			}
			
			// Store the current state of the visibility of the renderer
			// 0 = shown - because it's set to be shown on this keyframe
			timelineManagerFunctionsReference.visibilityHash[utilityFunctionsReference.getID(rend.gameObject)] = 0;
			rend.transform.tag = "solidObject";
		}
		
		foreach (DictionaryEntry transparentObject in loadingFunctionsReference.transparentHash){ 
			(loadingFunctionsReference.transparentHash[transparentObject.Key] as Material).shader = mainScriptReference.transSecretShader;
			(loadingFunctionsReference.transparentHash[transparentObject.Key] as Material).color = (loadingFunctionsReference.transparentHash[transparentObject.Key] as Material).color = new Color((loadingFunctionsReference.transparentHash[transparentObject.Key] as Material).color.r,(loadingFunctionsReference.transparentHash[transparentObject.Key] as Material).color.g,(loadingFunctionsReference.transparentHash[transparentObject.Key] as Material).color.b,mainScriptReference.transLevel);
			
			timelineManagerFunctionsReference.visibilityHash.Remove(transparentObject.Key);
		}
		
		// During timeline initialization no keyframe has been applied yet, so the per-frame hidden
		// list is not used.
		if (inValue != "initTimeline" && timelineManagerFunctionsReference.disabledObjects.length > timelineManagerFunctionsReference.lastExecutedFrame){
			
			Hashtable currentHidden = (Hashtable)timelineManagerFunctionsReference.disabledObjects[timelineManagerFunctionsReference.lastExecutedFrame];
			foreach (string hiddenObject in currentHidden.Keys) {
				visibilityFunctionsReference.hideObjectByID(hiddenObject);
				timelineManagerFunctionsReference.visibilityHash.Remove(hiddenObject);
			}
		}
		
    }


    /// <summary>
    /// Order matters. The camera is reset and the selection cleared before showAll, so showAll
    /// works on an empty selection. The seek then re-applies the timeline at the current seekTime.
    /// The "|true" suffix is part of the argument format seekTimeline reads.
    /// </summary>
    public virtual void resetAll (string inValue) { 
		
		resetView(inValue);
		selectionFunctionsReference.deselectAll("placeholder");
		// The table is replaced rather than cleared, so any holder of the old reference keeps the
		// old contents.
		timelineManagerFunctionsReference.selectionHash = null;
		timelineManagerFunctionsReference.selectionHash = new Hashtable();
		showAll(inValue);
		StartCoroutine( timelineManagerFunctionsReference.seekTimeline(timelineManagerFunctionsReference.seekTime+"|true") );
			
	}

		// Return to the main overview of the scene
	public virtual void resetView(string inValue){ 
			
		timelineManagerFunctionsReference.onRails = false;
		cameraFunctionsReference.animating = false;
		timelineManagerFunctionsReference.blinking = false;
		timelineManagerFunctionsReference.fading = false;
		int canSeekCounter = 0;

		// Keyframes are expected in start-time order. The last match wins. Example: starts 0, 5,
		// 10 with seekTime 7 give index 1. With no match, or no keyframes, index 0 is used.
		for (int q = 0; q < timelineManagerFunctionsReference.keyframes.length;q++) {

			keyframeObject tempkeyframe = (keyframeObject)timelineManagerFunctionsReference.keyframes[q];
			
			// Find the last keyframe and use it as the default to return to
			if (tempkeyframe.startTime <= timelineManagerFunctionsReference.seekTime) {
				canSeekCounter = q;
			}
		}
		timelineManagerFunctionsReference.executeKeyframeCamera(canSeekCounter);
	}

	
	// Functions to change single objects
	
	// Hide the currently selected objects
	public virtual void hideSelectedObjects(){
		
		GameObject tempObject = null;

		// selectedObjects may hold either GameObjects or Transforms, so both forms are converted
		// to a GameObject.
		for (int q = 0; q < selectionFunctionsReference.selectedObjects.length; q++) {

			// If an entry is neither form, tempObject keeps the previous entry's object.
			if(selectionFunctionsReference.selectedObjects[q].GetType()==typeof(GameObject)) {
				tempObject = (GameObject)selectionFunctionsReference.selectedObjects[q];
			}
			else if((selectionFunctionsReference.selectedObjects[q] as Transform).gameObject!=null){
				tempObject = (selectionFunctionsReference.selectedObjects[q] as Transform).gameObject;
			}

			// An object without a renderer still passes its hide on to its exception parent and
			// lists below.
			if (tempObject.renderer!=null) {
				tempObject.renderer.enabled = false;
				tempObject.transform.tag = "solidObject";
				// Store the current state of the visibility of the renderer
				// 2 = needs to be hidden - because it's not set to be shown on this keyframe
				timelineManagerFunctionsReference.visibilityHash[utilityFunctionsReference.getID(tempObject)] = 2;
			}
			
			// Deal with incorrect hierarchies: sub-comp inside sub-comp
			foreach (GameObject oldExceptionObject in mainScriptReference.exceptionObjects){
		
				if (tempObject.transform.parent==oldExceptionObject.transform) {
					visibilityFunctionsReference.hideObjectByID(utilityFunctionsReference.getID(oldExceptionObject));
				}
			}
			
			// Loop through the exceptionObjectLists and see if the newly selected object is a part of it.
			foreach (ExceptionList exceptionObjectList in mainScriptReference.exceptionObjectLists){
				for(int listCounter=0;listCounter < exceptionObjectList.exceptions.Count;listCounter++) {
						if (tempObject.transform==exceptionObjectList.exceptions[listCounter].transform){
							for(int listCounter2=0;listCounter2 < exceptionObjectList.exceptions.Count;listCounter2++) {
								visibilityFunctionsReference.hideObjectByID(utilityFunctionsReference.getID(exceptionObjectList.exceptions[listCounter2]));	
							}
						}
					}
				}
		}
	}
	
	
	// Show the currently selected objects
    public virtual void showSelectedObjects(){
		
		
		GameObject tempObject = null;

		for (int q = 0; q < selectionFunctionsReference.selectedObjects.length; q++) {
			if(selectionFunctionsReference.selectedObjects[q].GetType()==typeof(GameObject)) {
				tempObject = (GameObject)selectionFunctionsReference.selectedObjects[q];
			}
			else if((selectionFunctionsReference.selectedObjects[q] as Transform).gameObject!=null){
				tempObject = (selectionFunctionsReference.selectedObjects[q] as Transform).gameObject;
			}

			if (tempObject.renderer!=null) {
				tempObject.renderer.enabled = true;
				
				// If the object has been set transparent, set it to transparent again
				if(loadingFunctionsReference.transparentHash[utilityFunctionsReference.getID(tempObject)] != null)	 {
 					(loadingFunctionsReference.transparentHash[utilityFunctionsReference.getID(tempObject)]as Material).shader = mainScriptReference.transSecretShader;
					(loadingFunctionsReference.transparentHash[utilityFunctionsReference.getID(tempObject)]as Material).color = (loadingFunctionsReference.transparentHash[utilityFunctionsReference.getID(tempObject)]as Material).color = new Color((loadingFunctionsReference.transparentHash[utilityFunctionsReference.getID(tempObject)]as Material).color.r,(loadingFunctionsReference.transparentHash[utilityFunctionsReference.getID(tempObject)]as Material).color.g,(loadingFunctionsReference.transparentHash[utilityFunctionsReference.getID(tempObject)]as Material).color.b,mainScriptReference.transLevel);
					
					// Store the current state of the visibility of the renderer
					// 0 = shown - because it's set to be shown on this keyframe
					timelineManagerFunctionsReference.visibilityHash[utilityFunctionsReference.getID(tempObject)] = 0;

				}
				else {
					// With no default-transparent material, the state comes from the first
					// material's alpha: below 1 counts as transparent (1), otherwise shown (0).
					if(tempObject.renderer.materials[0].color.a<1.0)
						timelineManagerFunctionsReference.visibilityHash[utilityFunctionsReference.getID(tempObject)] = 1;
					else
						timelineManagerFunctionsReference.visibilityHash[utilityFunctionsReference.getID(tempObject)] = 0;
				}
				
				
			}
			// Deal with incorrect hierarchies: sub-comp inside sub-comp
			foreach (GameObject oldExceptionObject in mainScriptReference.exceptionObjects){

				if (tempObject.transform.parent==oldExceptionObject.transform) {
					visibilityFunctionsReference.showObjectByID(utilityFunctionsReference.getID(oldExceptionObject));
				}
			}
			
			// Loop through the exceptionObjectLists and see if the newly selected object is a part of it.
			foreach (ExceptionList exceptionObjectList in mainScriptReference.exceptionObjectLists){
				for(int listCounter=0;listCounter < exceptionObjectList.exceptions.Count;listCounter++) {
						if (tempObject.transform==exceptionObjectList.exceptions[listCounter].transform){
							for(int listCounter2=0;listCounter2 < exceptionObjectList.exceptions.Count;listCounter2++) {
								visibilityFunctionsReference.showObjectByID(utilityFunctionsReference.getID(exceptionObjectList.exceptions[listCounter2]));	
							}
						}
					}
				}
		}
	}
	
	// Make the currently selected objects transparent
    public virtual void transparentSelectedObjects(){
		
		
		GameObject tempObject = null;
		for (int q = 0; q < selectionFunctionsReference.selectedObjects.length; q++) {

			if(selectionFunctionsReference.selectedObjects[q].GetType()==typeof(GameObject)) {
				tempObject = (GameObject)selectionFunctionsReference.selectedObjects[q];
			}
			else if((selectionFunctionsReference.selectedObjects[q] as Transform).gameObject!=null){
				tempObject = (selectionFunctionsReference.selectedObjects[q] as Transform).gameObject;
			}

			if (tempObject.renderer!=null) {
			
				// Unlike the bulk passes, this skips the _OrigColor test and always makes every
				// material of the selected renderer transparent.
				for(int rendMatCounter=0;rendMatCounter<tempObject.renderer.materials.Length;rendMatCounter++)
				{
						
					tempObject.renderer.materials[rendMatCounter].shader = mainScriptReference.transSecretShader;
						
					// Made renderer material transparent
					tempObject.renderer.materials[rendMatCounter].color = tempObject.renderer.materials[rendMatCounter].color = new Color(tempObject.renderer.materials[rendMatCounter].color.r,tempObject.renderer.materials[rendMatCounter].color.g,tempObject.renderer.materials[rendMatCounter].color.b,mainScriptReference.transLevel);
						
				}
					
				tempObject.transform.tag = "transObject";
				
				// Store the current state of the visibility of the renderer
				// 1 = transparent
				timelineManagerFunctionsReference.visibilityHash[utilityFunctionsReference.getID(tempObject)] = 1;
				
			}
			
			// Deal with incorrect hierarchies: sub-comp inside sub-comp
			foreach (GameObject oldExceptionObject in mainScriptReference.exceptionObjects){
					
				if (tempObject.transform.parent==oldExceptionObject.transform) {
					visibilityFunctionsReference.transparentObjectByID(utilityFunctionsReference.getID(oldExceptionObject));
					
				}
			}
			
			// Loop through the exceptionObjectLists and see if the newly selected object is a part of it.
			foreach (ExceptionList exceptionObjectList in mainScriptReference.exceptionObjectLists){
				for(int listCounter=0;listCounter < exceptionObjectList.exceptions.Count;listCounter++) {
						if (tempObject.transform==exceptionObjectList.exceptions[listCounter].transform){
						for(int listCounter2=0;listCounter2 < exceptionObjectList.exceptions.Count;listCounter2++) {
								
							visibilityFunctionsReference.transparentObjectByID(utilityFunctionsReference.getID(exceptionObjectList.exceptions[listCounter2]));
								
							}
					}
				}
			}

		}
	}
	

	
	// Make the currently selected objects solid
	public virtual void solidSelectedObjects(){
		
		GameObject tempObject = null;

		for (int q = 0; q < selectionFunctionsReference.selectedObjects.length; q++) {
			if(selectionFunctionsReference.selectedObjects[q].GetType()==typeof(GameObject)) {
				tempObject = (GameObject)selectionFunctionsReference.selectedObjects[q];
			}
			else if((selectionFunctionsReference.selectedObjects[q] as Transform).gameObject!=null){
				tempObject = (selectionFunctionsReference.selectedObjects[q] as Transform).gameObject;
			}
			
			if (tempObject.renderer!=null) {
				tempObject.renderer.enabled = true;
				for(int rendMatCounter=0;rendMatCounter<tempObject.renderer.materials.Length;rendMatCounter++)
				{
						
					float tempAlpha = tempObject.renderer.materials[rendMatCounter].GetColor("_OrigColor").a;
					tempObject.renderer.materials[rendMatCounter].shader = (Shader)xmlFunctionsReference.shaderHash[tempObject.renderer.materials[rendMatCounter].name];
					tempObject.renderer.materials[rendMatCounter].color = tempObject.renderer.materials[rendMatCounter].color = new Color(tempObject.renderer.materials[rendMatCounter].color.r,tempObject.renderer.materials[rendMatCounter].color.g,tempObject.renderer.materials[rendMatCounter].color.b,tempAlpha);
					
				}
					
				tempObject.transform.tag = "solidObject";
				// A part that is transparent by default gets its stored transparent material
				// reapplied even after being made solid, yet is still recorded as 0.
				if(loadingFunctionsReference.transparentHash[utilityFunctionsReference.getID(tempObject)] != null) { 
 					(loadingFunctionsReference.transparentHash[utilityFunctionsReference.getID(tempObject)]as Material).shader = mainScriptReference.transSecretShader;
					(loadingFunctionsReference.transparentHash[utilityFunctionsReference.getID(tempObject)]as Material).color = (loadingFunctionsReference.transparentHash[utilityFunctionsReference.getID(tempObject)]as Material).color = new Color((loadingFunctionsReference.transparentHash[utilityFunctionsReference.getID(tempObject)]as Material).color.r,(loadingFunctionsReference.transparentHash[utilityFunctionsReference.getID(tempObject)]as Material).color.g,(loadingFunctionsReference.transparentHash[utilityFunctionsReference.getID(tempObject)]as Material).color.b,mainScriptReference.transLevel);
				}
				
				// Store the current state of the visibility of the renderer
				// 0 = shown - because it's set to be shown on this keyframe
				timelineManagerFunctionsReference.visibilityHash[utilityFunctionsReference.getID(tempObject)] = 0;

			}
			
			// Deal with incorrect hierarchies: sub-comp inside sub-comp
			foreach (GameObject oldExceptionObject in mainScriptReference.exceptionObjects){
					
				if (tempObject.transform.parent==oldExceptionObject.transform) {
					
					visibilityFunctionsReference.showObjectByID(utilityFunctionsReference.getID(oldExceptionObject));
					
				}
			}
			
			// Loop through the exceptionObjectLists and see if the newly selected object is a part of it.
			foreach (ExceptionList exceptionObjectList in mainScriptReference.exceptionObjectLists){
				for(int listCounter=0;listCounter < exceptionObjectList.exceptions.Count;listCounter++) {
					if (tempObject.transform==exceptionObjectList.exceptions[listCounter].transform){
								
						for(int listCounter2=0;listCounter2 < exceptionObjectList.exceptions.Count;listCounter2++) {
							visibilityFunctionsReference.showObjectByID(utilityFunctionsReference.getID(exceptionObjectList.exceptions[listCounter2]));	
						}
					}
				}
			}
			
		}
	}
	
	// Pan the camera pivot by the given screen offset
	public virtual void dragBody(float xChange, float yChange) {
		
		Vector3 bodyDrag = new Vector3(0.0f,0.0f,0.0f);
		Vector3 initPosition = new Vector3(0.0f,0.0f,0.0f);
		
		// The offset is negated, so the pivot moves opposite to the mouse. The scene appears to
		// follow the cursor.
		bodyDrag = mainScriptReference.mainCamera.camera.ScreenToWorldPoint(new Vector3(-xChange,-yChange,(mainScriptReference.mainCamera.camera.nearClipPlane)));
		initPosition = mainScriptReference.mainCamera.camera.ScreenToWorldPoint(new Vector3(0,0,(mainScriptReference.mainCamera.camera.nearClipPlane)));
		bodyDrag = bodyDrag - initPosition;
		
		// The offset on the near plane is scaled up to the pivot's depth, so a drag moves the pivot
		// by the same screen distance wherever the camera is.
		objectInspectionScript.pivotPosition += bodyDrag * UnityEngine.Vector3.Distance(mainScriptReference.mainCamera.transform.position,objectInspectionScript.pivotPosition)/mainScriptReference.mainCamera.camera.nearClipPlane;
		
		objectInspectionScript.updateCamera();
		
		// A manual pan ends rail playback and the other camera effects, the same way resetView
		// does.
		if(timelineManagerFunctionsReference.onRails) {
			
			timelineManagerFunctionsReference.onRails = false;
			cameraFunctionsReference.animating = false;
			timelineManagerFunctionsReference.blinking = false;
			timelineManagerFunctionsReference.fading = false;
			
		}
		
	}
	
	/// <summary>
	/// Raycasts from the GUI camera under the mouse, reaching up to 10000 units. Only a collider on
	/// an object named exactly "Joystick" counts as a hit.
	/// </summary>
	public virtual void joystickCheck()
	{
		Ray orbitRay = mainScriptReference.GUICamera.camera.ScreenPointToRay(Input.mousePosition);
		RaycastHit orbitHit = new RaycastHit();
		
		if(Physics.Raycast (orbitRay,out orbitHit,10000))
		{
			if (orbitHit.collider.gameObject.name=="Joystick") {
				
				joystickClicked = true;
				// mouseClickOverGUI is set only on a hit and never cleared here. Resetting it is
				// left to other code.
				mainScriptReference.mouseClickOverGUI = true;
				initJoystickClick = Input.mousePosition;
			}
			else {
				
				joystickClicked = false;
				
			}
		}
		else{
			
			joystickClicked = false;	
		}
	}
	
	/// <summary>
	/// Same as joystickCheck, but for the object named "Disc". The start position is kept in
	/// initWheelClick, and initWheelDegrees is not set here.
	/// </summary>
	public virtual void wheelCheck()
	{
		Ray orbitRay = mainScriptReference.GUICamera.camera.ScreenPointToRay(Input.mousePosition);
		RaycastHit orbitHit = new RaycastHit();
		
		if(Physics.Raycast (orbitRay,out orbitHit,10000))
		{
			if (orbitHit.collider.gameObject.name=="Disc") {
				
				wheelClicked = true;
				mainScriptReference.mouseClickOverGUI = true;
				initWheelClick = Input.mousePosition;

			}
			else {
				
				wheelClicked = false;
				
			}
		}
		else{
			
			wheelClicked = false;	
		}
	}
}
