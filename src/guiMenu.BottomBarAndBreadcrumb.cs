using UnityEngine;

/*
 * Class: guiMenu
 * This is the "main" GUI script for the Atlas - handles all menu events and view switching
 */ 
public partial class guiMenu : MonoBehaviour
{
	
	 	public virtual void displayBottomBar (Rect drawRegion)
		{
		if(screenMode == "MAX" && !hasQuizBeenChosen)
		{
			GUI.BeginGroup(drawRegion);
		
				int num_buttons = 8;
				float buttonWidthFixed = 65.0f;
				float buttonNonInteractWidth = 45.0f;
				float buttonHeight = 55.0f;
				float buttonNonInteractHeight = 50.0f;
				float sideOffset = 29.0f;	//offset from each side that's not useable.	
				float buttonInteractOffset = 20; //Offset making the button "bigger" for user touch/mouse clicking

				// Width of one button slot: the usable bar width, minus the dead margin on both
				// sides, split evenly across the eight buttons. For a 1024 wide bar this is (1024
				// - 58) / 8 = 120.75.
				float x = (drawRegion.width - (sideOffset * 2))/((float)num_buttons); //offset determines position
				
				GUI.Box( new Rect (0,0,drawRegion.width,drawRegion.height),  "", "bottomBarBackground");


				if( showBottomBar == true )
                {
				///////******* HOME BUTTON ***********///////
				float xPos = (0 * x) + (((x - buttonWidthFixed)/2) + sideOffset) ;
				// Centres the 55-high button band vertically, then nudges it 3 down to sit on the
				// background art.
				float yPos = ((drawRegion.height - buttonHeight)/2) + 3;
				// Each button is drawn twice. The first is the visible styled button; the second
				// is an invisible "noBG" button over a wider area, so near-miss touches still
				// count. Either press runs the handler.
				if(GUI.Button(new Rect(xPos-((45-buttonNonInteractWidth)/2), yPos,buttonNonInteractWidth, buttonNonInteractHeight),"" ,"homeBtn") || GUI.Button(new Rect(xPos-((45-buttonNonInteractWidth)/2), yPos,buttonNonInteractWidth + (buttonInteractOffset/2), buttonNonInteractHeight), "", "noBG" ))
				{
					//if the draw flag is off, do stuff
					if(!drawFlag)	
					{
						// toggleButtons is given the name of the panel being opened, so the other
						// panels can be switched off.
						toggleButtons("home");
						// Other-product assets are requested every time Home is pressed, but the
						// home skin is only loaded once and then cached.
						StartCoroutine(externalAssetFunctionsReference.loadOtherProductsAssets());
						if (homeScreenSkin == null) 
						{
							if(retinaDisplay)
								homeScreenSkin = Resources.Load("skins/" + systemLoadingBarReference.currentLanguage + "/" + "VB_Atlas_Home_Screen_retina") as GUISkin;
							else
								homeScreenSkin = Resources.Load("skins/" + systemLoadingBarReference.currentLanguage + "/" + "VB_Atlas_Home_Screen") as GUISkin;
						}
					   
					   homeFlag = true;
					}
					else	//if the draw flag is on, we need to right on the draw
					{
						// While drawing is active, every bar button except More and Draw only
						// raises the draw warning popup.
						showingDrawPopupWarning = true;
					}
				}   
				
				///////******* DEFINITION BUTTON ***********///////
				xPos += x;
				// The bar buttons other than Home and More only work when no quickview is open.
				// Otherwise a non-clickable greyed box is drawn in their place.
				if(quickviewsSelection == string.Empty)
				{
					if(GUI.Button(new Rect(xPos-((45-buttonNonInteractWidth)/2), yPos,buttonNonInteractWidth, buttonNonInteractHeight),"" ,"definitionBtn") || GUI.Button(new Rect(xPos-((45-buttonNonInteractWidth)/2)-buttonInteractOffset, yPos,buttonNonInteractWidth + (buttonInteractOffset*2), buttonNonInteractHeight), "", "noBG" ))
					{
						//if the draw flag is off, do stuff
						if(!drawFlag)	
						{
							definitionFlag = ! definitionFlag; 
						   	// Starts the definition panel off-screen at x 1025 with zero size.
						   	definitionRect = new Rect(1025,0,0,0);
						   	toggleButtons("definition");
						}
						else	//if the draw flag is on, we need to right on the draw
						{
							showingDrawPopupWarning = true;
						}
					}   
				}
				else
				{
					GUI.Box( new Rect(xPos-((45-buttonNonInteractWidth)/2), yPos,buttonNonInteractWidth, buttonNonInteractHeight),"" ,"inactiveDefinitionBtn");
				}
					///////******* ACTIONS BUTTON ***********///////
				xPos += x;
			    // The popup anchors (toolsRect, drawRect, screenshotRect, searchTypeRect,
			    // moreRect) are recomputed every frame from the button's slot. This keeps each
			    // bubble above its button when the screen width changes.
			    toolsRect = new Rect(drawRegion.x + xPos - 184, drawRegion.y - 165, 417, 165);
				if(quickviewsSelection == string.Empty)
				{
					if(GUI.Button(new Rect(xPos-((45-buttonNonInteractWidth)/2),yPos,buttonNonInteractWidth, buttonNonInteractHeight),"" ,"actionsBtn") || GUI.Button(new Rect(xPos-((45-buttonNonInteractWidth)/2)-buttonInteractOffset, yPos,buttonNonInteractWidth + (buttonInteractOffset*2), buttonNonInteractHeight), "", "noBG" ))
					{
						//if the draw flag is off, do stuff
						if(!drawFlag)	
						{
							toolsFlag = ! toolsFlag; 
						  	toggleButtons("tools");
						}
						else	//if the draw flag is on, we need to right on the draw
						{
							showingDrawPopupWarning = true;
						}
					}  
				}
				else
				{
				//DISABLED Button
					GUI.Box( new Rect(xPos-((45-buttonNonInteractWidth)/2),yPos,buttonNonInteractWidth, buttonNonInteractHeight),"" ,"inactiveActionsBtn");
				}
				xPos += x ;
				if(quickviewsSelection == string.Empty)
				{
				///////******* SAVE VIEW BUTTON ***********///////
				//Save view BUTTON
				
				if(GUI.Button(new Rect(xPos-((65-buttonNonInteractWidth)/2), yPos,buttonWidthFixed, buttonNonInteractHeight),"" ,"saveViewBtn") || GUI.Button(new Rect(xPos-((65-buttonNonInteractWidth)/2)-buttonInteractOffset, yPos,buttonNonInteractWidth + (buttonInteractOffset*2), buttonNonInteractHeight), "", "noBG" ))
				{
					//if the draw flag is off, do stuff
					if(!drawFlag)	
					{
						// A new save is only started when no "view added" message is pending.
						// While one is pending, pressing the button just leaves edit-screens mode.
						if(quickviewsSelection == string.Empty && addedViewDisplay == string.Empty && addedViewTime == 0)
						{
						toggleButtons("save");
						// The saved-view list is capped at 72 entries; at the cap the "too many
						// saved" notice is shown instead.
						if(viewSaverReference.viewList.Count < 72)
						{
							openSaveViewFlag = true;
							// Requests keyboard focus for the name field and clears any previous
							// name.
							focusOnSaveViewField = true;
							viewNameString = string.Empty;
							
						}
						else
							tooManySavedFlag = true;
						}
						else
							editScreensMode = false;
					}
					else	//if the draw flag is on, we need to right on the draw
					{
						showingDrawPopupWarning = true;
					}
				}   
			}
	        else
		{
				//DISABLED ButtonON
				GUI.Box( new Rect(xPos-((65- buttonNonInteractWidth)/2), yPos,buttonWidthFixed, buttonNonInteractHeight),"" ,"inactiveSaveViewBtn");
		}
				xPos += x;
				 drawRect = new Rect(drawRegion.x + xPos-175 + 24, drawRegion.y - 160, 350, 160);
				///////******* DRAW BUTTON ***********///////
				if (quickviewsSelection == string.Empty) {
					if (GUI.Button(new Rect(xPos-((45-buttonNonInteractWidth)/2), yPos,buttonNonInteractWidth, buttonNonInteractHeight),"" ,"drawBtn") || GUI.Button(new Rect(xPos-((45-buttonNonInteractWidth)/2)-buttonInteractOffset, yPos,buttonNonInteractWidth + (buttonInteractOffset*2), buttonNonInteractHeight), "", "noBG" )) {
						// Unlike the other buttons, Draw only turns drawing on here. Pressing it
						// again while drawing is active shows the warning.
						if (!drawFlag) {
							drawFlag = !drawFlag;
							
							toggleButtons("draw");
							refMan.telestrater().setActive(drawFlag);
							// The draw bubble and the bottom bar are registered as off-limit
							// zones, so strokes are not laid down where the user taps the drawing
							// controls.
							refMan.telestrater().addOffLimitZone("drawBubble",drawRect);
							refMan.telestrater().addOffLimitZone("bottomBar",new Rect(0,Screen.height - bottomBarHeight,Screen.width,bottomBarHeight));
							quickviewsFlag = false;
							// Collapses the quickviews panel to its 35 wide tab while drawing.
							quickviewsOffset = 35;	
							
							// ppOrientation of 2 or more, or testLandscape, counts as landscape,
							// which shifts content by 27.
							if(ppOrientation >= 2  || testLandscape == true)
							{
								landscapeOffset = 27;
							}
							else
							{
								landscapeOffset = 0;
							}
						} else //if the draw flag is on, we need to right on the draw
							showingDrawPopupWarning = true;
					}
				} else {
					GUI.Box ( new Rect (xPos - ((45 - buttonNonInteractWidth)/2), yPos, buttonNonInteractWidth, buttonNonInteractHeight), "", "inactiveDrawBtn");
				}
				xPos += x;
				 screenshotRect = new Rect(drawRegion.x + xPos - 111 + 25, drawRegion.y - 159, 223, 159);
				///////******* SCREENSHOT BUTTON ***********///////
				if(quickviewsSelection == string.Empty)
				{
					if(GUI.Button(new Rect(xPos-((53-buttonNonInteractWidth)/2),yPos,buttonNonInteractWidth + 8, buttonNonInteractHeight),"" ,"screenshotBtn") || GUI.Button(new Rect(xPos-((53-buttonNonInteractWidth)/2)-buttonInteractOffset, yPos,buttonNonInteractWidth + (buttonInteractOffset*2), buttonNonInteractHeight), "", "noBG" ))
					{
						//if the draw flag is off, do stuff
						if(!drawFlag)	
						{
							screenshotFlag = ! screenshotFlag; 
						  	toggleButtons("screenshot");
						}
						else	//if the draw flag is on, we need to right on the draw
						{
							showingDrawPopupWarning = true;
						}
					}   
				}
				else
				{
					GUI.Box( new Rect(xPos-((53-buttonNonInteractWidth)/2),yPos,buttonNonInteractWidth + 8, buttonNonInteractHeight),"" ,"inactiveScreenshotBtn");
				}
				xPos += x;
			    searchTypeRect = new Rect(drawRegion.x + xPos -252, drawRegion.y - 169, 320, 169);
				///////******* SEARCH BUTTON ***********///////
				if(quickviewsSelection == string.Empty)
				{
					if(GUI.Button(new Rect(xPos-((45-buttonNonInteractWidth)/2),yPos,buttonNonInteractWidth, buttonNonInteractHeight),"" ,"searchBtn") || GUI.Button(new Rect(xPos-((45-buttonNonInteractWidth)/2)-buttonInteractOffset, yPos,buttonNonInteractWidth + (buttonInteractOffset*2), buttonNonInteractHeight), "", "noBG" ))
					{
						//if the draw flag is off, do stuff
						if(!drawFlag)	
						{
							searchFlag= !searchFlag;	
							if(showSearch == true)
							{
								showSearch = false;
							}
							toggleButtons("search");
						}
						else	//if the draw flag is on, we need to right on the draw
						{
							showingDrawPopupWarning = true;
						}
					}   
				}
				else
				{
				  	GUI.Box( new Rect(xPos-((45-buttonNonInteractWidth)/2),yPos,buttonNonInteractWidth, buttonNonInteractHeight),"" ,"inactiveSearchBtn");
				}
				xPos += x;
				   moreRect = new Rect(drawRegion.x + xPos - 110 - 45 , drawRegion.y - 252, 220, 252);
				/////******* MORE BUTTON ***********///////
				if(GUI.Button(new Rect(xPos-((45-buttonNonInteractWidth)/2), yPos, buttonNonInteractWidth, buttonNonInteractHeight),"" ,"moreBtn") || GUI.Button(new Rect(xPos-((45-buttonNonInteractWidth)/2)-buttonInteractOffset, yPos,buttonNonInteractWidth + (buttonInteractOffset*2), buttonNonInteractHeight), "", "noBG" ))
				{
					//if the draw flag is off, do stuff
					if(!drawFlag)	
					{
						moreFlag = ! moreFlag;
						// Closing the More panel frees the resources it used.
						if(!moreFlag)
						{
							Resources.UnloadUnusedAssets();
							System.GC.Collect();
						}
						toggleButtons("more");
					}
					else	//if the draw flag is on, we need to right on the draw
					{
						showingDrawPopupWarning = true;
					}
				}  
				xPos += x;
				}
				
				GUI.EndGroup();
				
				string viewsBtnStyleString = null;
				
				if(quickviewsSelection != "custom")
					viewsBtnStyleString = "myViews";
				else
					viewsBtnStyleString = "myViewsSelected";
			
				///////******* QUICKVIEWS BTN ***********///////
				if(quickviewsFlag && !isQuizModeActive)
				{
				// The quickviews tab is shown only while quickviewsFlag is set and no quiz is
				// active.
				if(GUI.Button (new Rect (3, Screen.height-(58), 29, 58),"", viewsBtnStyleString) || GUI.Button( new Rect ( 0, Screen.height - 58, 55,58),"","noBG" )) 	//expanded button
				{
					if(quickviewsSelection != "custom")
					{
						// The first time "my views" opens, the custom list is reloaded, the old
						// thumbnails are dropped, and the list is re-sorted by the saved sort
						// order.
						switchQuickviews("custom");
						viewSaverReference.loadCustomViewList();
						quickviewsFlag = true;
						customThumbsLoaded = false;
						viewSaverReference.unloadViewsListThumbs();
						
					if(viewSaverReference.sortBy == "alpha")
						viewSaverReference.alphaSort();
					else
						viewSaverReference.timeSort();
									
					}	//if this is first time showing "my veiws" panel
						else if(lastQuickviewsSelection != string.Empty ) //if a quickview has been selected and it's closed
							switchQuickviews("custom");	//open the last quickview selected from the save view flow
						else
							quickviewsSelection = "skeletal"; //contingency if this is the first time the user has ever opened a quickview selection
					
					
					//set the quickviews to show
					quickviewsOffset = 0;
					if(ppOrientation >= 2  || testLandscape == true)
					{
						landscapeOffset = 27;
					}
					else
					{
						landscapeOffset = 0;
					}
				}
				}

			
			}//end if for check
			
		}
		
		
		
		// Display breadcrumb frame with a button for each ancestor of the selected object
	public virtual void displayBreadcrumb(GameObject obj)
	{
			float bcHOffset = 0;
			bool soundExists = false;
			if(obj != null && !isQuizModeActive)
			{
				
				soundExists = refMan.proMan().doesSoundExistForObject(obj.name);
				
				// Pronunciation sounds are only offered for English.
				if(systemLoadingBarReference.currentLanguage != "en")
					soundExists = false;
				
				// When the quickviews panel is open, the breadcrumb frame is shifted by
				// quickviewsOffset instead of the tab width.
				if(quickviewsFlag)
					bcHOffset = quickviewsOffset;
				else
					bcHOffset = quickviewsTabWidth;
	
	 // The trail is only re-laid out when the selected object, the screen width or the quickviews
	 // state changes. Text measuring is not repeated every frame.
	 if(obj != lastBreadcrumbObj || lastBreadcrumbWidth != Screen.width || quickviewsFlag != lastQuickviewsFlag)
	 {
			lastBreadcrumbWidth = Screen.width;

			if(landscapeFlag || testLandscape)
		 		quickviewsTabWidth = 62;
			else
		 		quickviewsTabWidth = 35;
			
		establishBreadcrumbTrail(obj, soundExists);
	 }
						
		//check if bcRect is not null
		if(bcRect == null)
			lastBreadcrumbObj = null;
		else
		{
		//display the array of breadcrumbs
		GUI.Box(new Rect(quickviewsTabWidth-bcHOffset,topBarHeight,Screen.width,(breadcrumbHeight+breadcrumbPadding)*(breadcrumbRows+1)), "", "breadcrumbBG");
		 int i;
		 // This loop draws every ancestor except index 0 and leaves i at 0 when it ends. Index 0
		 // is the selected object itself, drawn next in bold.
		 for (i=bcRect.Length-1; i>0; i--) 
		 {
			if (GUI.Button(bcRect[i],bcText[i],"breadcrumbText")) 
			{
				visibilityFunctionsReference.showObjectByID("" + utilityFunctionsReference.getID(ancestorList[i] as GameObject));
					
				selectionFunctionsReference.selectObjectByID("" + utilityFunctionsReference.getID(ancestorList[i] as GameObject));
				
				selectionFunctionsReference.lastSelectedObject = (ancestorList[i] as GameObject);
			}
		    GUI.Label(new Rect(bcRect[i].x+bcRect[i].width+4, bcRect[i].y+2,6,13),"","breadcrumbArrow");
		 }
	
		// The bold crumb is narrowed by 26 when a sound exists, making room for the play button
		// drawn over its right end.
		if(GUI.Button (new Rect(bcRect[0].x, bcRect[0].y, bcRect[0].width - ((i == 0 && soundExists == true) ? 26 : 0), bcRect[0].height), bcText[0],"boldBreadcrumbText"))
		 {
		 	visibilityFunctionsReference.showObjectByID("" + utilityFunctionsReference.getID(ancestorList[i] as GameObject));
						
    		selectionFunctionsReference.selectObjectByID("" + utilityFunctionsReference.getID(ancestorList[i] as GameObject));
						
			selectionFunctionsReference.lastSelectedObject = (ancestorList[i] as GameObject);
		 }
		

		}
		
		//if the sound exists, show the play button at the end of the last breadcrumb
		if(soundExists && GUI.Button(new Rect(bcRect[0].x + bcRect[0].width - 22, bcRect[0].y, 22, 18), "", "breadSound"))
		{
		Debug.Log("Are we playing sound?");
		
		if(!refMan.telestrater().telestraterIsActive())
		{
			// The sound name is the part of the object name after "~". Names without "~" play
			// nothing.
			int i = obj.name.IndexOf("~");
			if(i != -1)
			{
				string sName = obj.name.Substring(i+1, obj.name.Length - (i+1));
				refMan.proMan().playSound(sName);
			}
		}
		}
		
		// The definitions button sits just right of the last crumb's sound slot. Its style gets a
		// "Selected" suffix while the definition panel is open.
		if(GUI.Button (new Rect (bcRect[0].x + bcRect[0].width - 22 + 26, bcRect[0].y, 25, 18), "", "breadDefinitions" + ((definitionFlag == false) ? "" : "Selected")))
		 {
		 	// Opening or closing definitions also closes the More, tools and search panels.
		 	definitionFlag = ! definitionFlag;
			moreFlag = false;
			toolsFlag = false;
			searchFlag = false;
		 }
		
	}
}
		
		
		// Switch between quickview themes or turn this off by setting system to an empty string
	public virtual void switchQuickviews(string system)
		{
			// Quickviews cannot be switched while edit-screens mode is on.
			if(!editScreensMode)
			{
				if(quickviewsSelection == "custom")
				{
					// Leaving the custom view list frees its thumbnails before the new selection
					// loads.
					viewSaverReference.unloadViewsListThumbs();
					customThumbsLoaded = false;
				}
				Resources.UnloadUnusedAssets();
				System.GC.Collect();
					
				// Choosing a different system switches to it. Choosing the current one closes
				// quickviews, but only if there is a last selection to return to.
				if(quickviewsSelection != system)
						quickviewsSelection = system;
				else if(lastQuickviewsSelection != string.Empty)
						quickviewsSelection = string.Empty;
			}
		}
	
		// This is where the breadcrumb buttons are parsed and their sizes are determined
	public virtual void establishBreadcrumbTrail(GameObject obj, bool soundExists)
		{
			 int bcWidth;
			 float bcPadding = 16;	//horizontal space between breadcrumbs
			 float hOffset = 0;
			 float vOffset = 0;	//initial y offset
			
			GameObject currentObj = null;
			
			
			if(obj != null)
			{
				
				currentObj = obj; 
				
				if(obj != lastBreadcrumbObj)
				{
			 	   ancestorList = new UnityScript.Lang.Array();
			 	   
			 	   // Collects the selected object and its parents up to, but not including, the
			 	   // child of "Anatomy". The object must therefore have an ancestor named
			 	   // "Anatomy". Index 0 is the object; the last index is the topmost structure.
			 	   while(currentObj.transform.parent.name != "Anatomy")
					{
				 		ancestorList[ancestorList.length] = currentObj;
				   		currentObj = currentObj.gameObject.transform.parent.gameObject;
					}
					// The ancestor list is rebuilt only for a new object. Width or layout changes
					// reuse it.
					lastBreadcrumbObj = obj;
				}
				
				if(quickviewsFlag)
					hOffset = quickviewsTabWidth;
				else
					hOffset = 0;
					
				vOffset = topBarHeight + 3;
				
				hOffset += 3;
				 
				 int addedLines = 0;
			  	
			  	// initialize empty rectangle array for placing breadcrumbs in the right place
			     bcRect = new Rect[ancestorList.length];
				 bcText = new string[ancestorList.length];

				// lay out each breadcrumb, wrapping to a new row when it doesn't fit
				 for (int i=ancestorList.length-1; i>=0; i--) 
				 {
					// Object names carry a structure type after "~" and display text before "#".
					// For non-English languages the type is looked up for a translated name, and
					// square brackets are shown as parentheses.
					string lsName = ((ancestorList[i] as GameObject).name);
					string lsType = string.Empty;
					
					if(lsName.IndexOf("~") != -1)
						lsType = lsName.Substring(lsName.IndexOf("~") + 1);
					
					if(lsName.IndexOf("#") != -1)
							lsName = lsName.Substring(0, lsName.IndexOf("#"));
					
					if(!( PlayerPrefs.GetString("_vb_lang") == "en") && systemLoadingBarReference.structureNameHash.Contains(lsType))
						lsName = (string)systemLoadingBarReference.structureNameHash[lsType];
					
					lsName = lsName.Replace("[","(");
					lsName = lsName.Replace("]",")");
					
					// The selected crumb is measured in the bold style, plus 26 for the sound
					// button, so its width matches how it is drawn.
					if(i == 0)
						bcWidth = (int)GUI.skin.GetStyle("boldBreadcrumbText").CalcSize(new GUIContent(lsName)).x;
					else
						bcWidth = (int)GUI.skin.GetStyle("breadcrumbText").CalcSize(new GUIContent(lsName)).x;
					
					if(i == 0)
					{
						if(soundExists)
							bcWidth += 26;
					}
					
					
					 int bcButtonWidth = 26;
					// increment the x and y offsets based on the dimensions of the previous breadcrumb to position of the next one
					if(hOffset + bcWidth + bcPadding + bcButtonWidth > Screen.width-3)
					 {
					 	addedLines++;
					 	
					 	if(quickviewsFlag)
							hOffset = quickviewsTabWidth;
						else
							hOffset = 0;
					 			
					 	hOffset += breadcrumbPadding;
					 	vOffset += (float)breadcrumbHeight + breadcrumbPadding;
					 }
					 
   		    	    // place new button rectangle array item
		            bcRect[i] = new Rect(hOffset,vOffset, bcWidth,breadcrumbHeight);
		            
		            bcText[i] = lsName;
		
		           // finish moving horizontal position for next button to be displayed
		            hOffset = hOffset + bcWidth + bcPadding;   //add width of current button and padding
				 }
				 
				 // breadcrumbRows counts extra rows only, so the frame height uses breadcrumbRows
				 // + 1.
				 breadcrumbRows = addedLines;
			 }
		 }
		
	public virtual void unloadThumbTextures()
		{
			//if this, mem is consumed
			thumbTexArray = null;
			Resources.UnloadUnusedAssets();
			System.GC.Collect();
			
			lastImagePath = string.Empty;
		}
		
		
	public virtual void establishGUITextures()
		{
		int i;
		string landOrPort = string.Empty;
		string resolution = string.Empty;
		
		
		// Landscape uses a wider, shorter quickviews tab and "_land" tab images.
		if(landscapeFlag || testLandscape)
			{
			quickviewsTabWidth = 62;
			quickviewsTabHeight = 666;
			landOrPort = "_land";
			}
		else
			{
			quickviewsTabWidth = 35;
			quickviewsTabHeight = 922;
			landOrPort = string.Empty;
			}

		if(retinaDisplay)
			resolution = "retina";
		else
			resolution = "standard";
		
		//set the tab image
		if(quickviewsSelection == string.Empty)
		{
			if(lastQuickviewsSelection != string.Empty) 
				tabImageString = "tabs/" + systemLoadingBarReference.currentLanguage + "/" + "tab_" + lastQuickviewsSelection + landOrPort;
			else
				tabImageString = "tabs/" + systemLoadingBarReference.currentLanguage + "/" + "tab_all" + landOrPort;
	 		
			// With no quickview open, any loaded thumbnails are released.
			if(thumbTexArray != null) unloadThumbTextures();
		}
		else
		{
			tabImageString = "tabs/" + systemLoadingBarReference.currentLanguage + "/" + "tab_" + quickviewsSelection + landOrPort;
			switch(quickviewsSelection)
			{
			case "regional":
	 			if(mainScriptReference.gender == "male")
					imagePath = "quickviews/" + resolution +  "/Male_Reg_thumb_";
	 		else
	 			imagePath = "quickviews/" + resolution +  "/Reg_thumb_";
	 		
				// thumbTexLength is the thumbnail count for each system: 36 for most, 18 for
				// reproductive, urinary and endocrine.
				thumbTexLength = 36;
	 		
				break;
			
			case "skeletal":
	 			if(mainScriptReference.gender == "male")
					imagePath = "quickviews/" + resolution + "/Male_Skel_thumb_";
				else
	 				imagePath = "quickviews/"+ resolution +  "/Skel_thumb_";
				
				thumbTexLength = 36;
		 	
				break;
				
			case "digestive":
	 				if(mainScriptReference.gender == "male")
						imagePath = "quickviews/" + resolution +  "/Male_Dig_thumb_";
			 		else
			 			imagePath = "quickviews/" + resolution +  "/Dig_thumb_";
				
					thumbTexLength = 36;
		 		
					break;
			case "circulatory":
	 				if(mainScriptReference.gender == "male")
						imagePath = "quickviews/" + resolution +  "/Male_Circ_thumb_";
			 		else
			 			imagePath = "quickviews/" + resolution +  "/Circ_thumb_";
				
					thumbTexLength = 36;
		 		
					break;
			case "nervous":
	 				if(mainScriptReference.gender == "male")
						imagePath = "quickviews/" + resolution +  "/Male_Nerve_thumb_";
			 		else
			 			imagePath = "quickviews/" + resolution +  "/Nerve_thumb_";
				
					thumbTexLength = 36;
		 		
					break;
			case "muscular":
	 				if(mainScriptReference.gender == "male")
						imagePath = "quickviews/" + resolution +  "/Male_Musc_thumb_";
			 		else
			 			imagePath = "quickviews/" + resolution +  "/Musc_thumb_";
				
					thumbTexLength = 36;
		 		
					break;
			case "reproductive":
	 				if(mainScriptReference.gender == "male")
						imagePath = "quickviews/" + resolution +  "/Male_Repro_thumb_";
			 		else
			 			imagePath = "quickviews/" + resolution +  "/Repro_thumb_";
				
					thumbTexLength = 18;
		 		
					break;
			case "respiratory":
	 				if(mainScriptReference.gender == "male")
						imagePath = "quickviews/" + resolution +  "/Male_Resp_thumb_";
			 		else
			 			imagePath = "quickviews/" + resolution +  "/Resp_thumb_";
				
					thumbTexLength = 36;
		 		
					break;
			case "urinary":
	 				if(mainScriptReference.gender == "male")
						imagePath = "quickviews/" + resolution +  "/Male_Urine_thumb_";
			 		else
			 			imagePath = "quickviews/" + resolution +  "/Urine_thumb_";
				
					thumbTexLength = 18;
		 		
					break;
			case "lymphatic":
	 				if(mainScriptReference.gender == "male")
						imagePath = "quickviews/" + resolution +  "/Male_Lymph_thumb_";
			 		else
			 			imagePath = "quickviews/" + resolution +  "/Lymph_thumb_";
				
					thumbTexLength = 36;
		 		
					break;
			case "endocrine":
	 				if(mainScriptReference.gender == "male")
						imagePath = "quickviews/" + resolution +  "/Male_Endo_thumb_";
			 		else
			 			imagePath = "quickviews/" + resolution +  "/Endo_thumb_";
				
					thumbTexLength = 18;
		 		
					break;
			
			default :
	 			break;
		 	}
		 	// Thumbnails are reloaded only when the image path or the regional page changes.
		 	if(imagePath != lastImagePath || lastRegionalPage != regionalPage)
		 	{
		 		lastImagePath = imagePath;
		 		lastQuickviewsFlag = quickviewsFlag;
		 		
		 		thumbTexArray = new Texture2D[thumbTexLength];
		 		
		 		for(i = 0; i < thumbTexLength; i++)
		 		{
		 			// Thumbnail files are numbered from 1, with the first nine padded with a zero.
		 			// Each page adds 36. Page 0, i 0 gives "01" and i 9 gives "10"; page 1, i 0
		 			// gives "37".
		 			if((i + (regionalPage * 36)) >= 9)
						newImagePath = imagePath + (i + 1 + (regionalPage * 36));
		 			else
		 				newImagePath = imagePath + "0" + (i + 1);
		 			
		 			thumbTexArray[i] = Resources.Load(newImagePath) as Texture2D;
		 			
		 			// When no male-specific thumbnail exists, the shared image without the "Male_"
		 			// prefix is loaded instead.
		 			if(thumbTexArray[i] == null)
		 			{
		 				newImagePath = newImagePath.Replace ("Male_", string.Empty);
		 				thumbTexArray[i] = Resources.Load(newImagePath) as Texture2D;
		 			}
		 		}
		 	}
		 	
		 	if(lastRegionalPage != regionalPage)
		 	{
		 		lastRegionalPage = regionalPage;
		 		// After a page change, the previous page's thumbnails are freed.
		 		Resources.UnloadUnusedAssets();
				System.GC.Collect();
		 	}
		}
		
		
		//if the image string is not the same store it
		if(tabImageString != lastTabImageString)
		{
			// The tab image is loaded only when its path changes, and the old texture is then
			// freed.
			tabImage = Resources.Load(tabImageString) as Texture2D;
			lastTabImageString = tabImageString;
			Resources.UnloadUnusedAssets();
			System.GC.Collect();
		}
	}
		
		
	
}
