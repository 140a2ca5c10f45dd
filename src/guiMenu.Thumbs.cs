using UnityEngine;
using System;
using System.Collections.Generic;

public partial class guiMenu : MonoBehaviour{
    
	// function to show timeline thumbs in the quickviews panel
	public virtual void showThumbs(List<quickviewsObject> views){
		
		int thumbWidth = 0;
		int thumbHeight = 0;
		int thumbVertOffset = 0;
		int thumbX = 0;
		int thumbY = 0;
		float tW = 72f; // width of the button
		float tH = 100f; // height of the button
		
		//calculate tab widths
		thumbWidth = (int)( (Screen.width - quickviewsTabWidth - (tW * 6)) / 7);
		// The same split works vertically: six rows of buttons and seven gaps, with one pixel less
		// per gap.
		thumbHeight = (int) ((Screen.height - topBarHeight - bottomBarHeight - (tH * 6))/7 - 1);
		// On screens taller than 768 px the first row starts one full gap below the top bar.
		if (Screen.height > 768) thumbVertOffset = thumbHeight;
		else{
			thumbVertOffset = 6;
			// On screens 768 px tall or less the buttons shrink with the screen height. At 600 px,
			// tH becomes 100 * 600/768 = 78.125.
			tH = tH * (Screen.height/768f);
			// The width keeps the 72:100 ratio of the height. With tH at 78.125, tW becomes 56.25.
			tW = 72 * (tH/100f);
			// The gaps are worked out again because the button size has changed.
			thumbWidth = (int)( (Screen.width - quickviewsTabWidth - (tW * 6)) / 7);
			thumbHeight = (int) ((Screen.height - topBarHeight - bottomBarHeight - (tH * 6))/7 - 1);
		}
		
		//Thumb View Paging Buttons
		//Determines length of thumbs list, and whether or not to show the paging buttons
		if (views.Count > 36){
			if (qvStart == 0){
				// While an overlay (contact, store or help) covers the middle of the right edge,
				// the arrow is drawn as a Box so clicks do not reach it. Only the top-bar text
				// still pages.
				if (contactFlag && (((Screen.height - 75)/2) >= contactRect.y)){
					//First Page, Needs Next Page Button
					GUI.Box(new Rect((Screen.width - 30), (Screen.height - 75)/2, 30, 75), "", "quickviewsNext");
					if (GUI.Button(new Rect(Screen.width - goToPageWidth - 20, 0, goToPageWidth, 43), (systemLoadingBarReference.uiTextHash["go_to_page2"] as String) + " >", "topBarText")){
						// Moving to the second page starts the loop at index 36. regionalPage
						// shifts the texture lookup to that page.
						qvStart = 36;
						regionalPage = 1;
					}
				}
				else if(storeFlag && (((Screen.height - 75)/2) >= storeRect.y)){
					//First Page, Needs Next Page Button
					GUI.Box(new Rect((Screen.width - 30), (Screen.height - 75)/2, 30, 75), "", "quickviewsNext");
					if (GUI.Button(new Rect(Screen.width - goToPageWidth - 20, 0, goToPageWidth, 43), (systemLoadingBarReference.uiTextHash["go_to_page2"] as String) + " >", "topBarText")){
						qvStart = 36;
						regionalPage = 1;
					}
				}
				else if (helpFlag && (((Screen.height - 75)/2) >= helpRect.y)){
					//First Page, Needs Next Page Button
					GUI.Box(new Rect((Screen.width - 30), (Screen.height - 75)/2, 30, 75), "", "quickviewsNext");
					if (GUI.Button(new Rect(Screen.width - goToPageWidth - 20, 0, goToPageWidth, 43), (systemLoadingBarReference.uiTextHash["go_to_page2"] as String) + " >", "topBarText")){
						qvStart = 36;
						regionalPage = 1;
					}
				}
				else if(GUI.Button(new Rect(Screen.width - 30, (Screen.height - 75)/2, 30, 75), "", "quickviewsNext") || GUI.Button(new Rect(Screen.width - goToPageWidth - 20, 0, goToPageWidth, 43), (systemLoadingBarReference.uiTextHash["go_to_page2"] as String) + " >", "topBarText")){
					//First Page, Needs Next Page Button
					qvStart = 36;
					regionalPage = 1;
				}
				// A qvEnd of 1 ends the loop after the first page's 36 views.
				qvEnd = 1;
			} else{
				if (contactFlag && (((Screen.height - 75)/2) >= contactRect.y)){
					//Last Page, Needs Prev Page Button
					GUI.Box(new Rect(Screen.width - 30, (Screen.height - 75)/2, 30, 75), "", "quickviewsPrev");
					if (GUI.Button(new Rect(Screen.width - backToPageWidth - 21, 0, backToPageWidth, 43), "< " + (systemLoadingBarReference.uiTextHash["back_to_page1"] as String), "topBarText")){
						qvStart = 0;
						regionalPage = 0;
					}
				}
				else if(storeFlag && (((Screen.height - 75)/2) >= storeRect.y)){
					//Last Page, Needs Prev Page Button
					GUI.Box(new Rect(Screen.width - 30, (Screen.height - 75)/2, 30, 75), "", "quickviewsPrev");
					if (GUI.Button(new Rect(Screen.width - backToPageWidth - 21, 0, backToPageWidth, 43), "< " + (systemLoadingBarReference.uiTextHash["back_to_page1"] as String) , "topBarText")){
						qvStart = 0;
						regionalPage = 0;
					}
				}
				else if(helpFlag && (((Screen.height - 75)/2) >= helpRect.y)){
					//Last Page, Needs Prev Page Button
					GUI.Box(new Rect(Screen.width - 30, (Screen.height - 75)/2, 30, 75), "", "quickviewsPrev");
					if (GUI.Button(new Rect(Screen.width - backToPageWidth - 21, 0, backToPageWidth, 43), "< " + (systemLoadingBarReference.uiTextHash["back_to_page1"] as String), "topBarText")){
						qvStart = 0;
						regionalPage = 0;
					}
				}
				else if(GUI.Button(new Rect(Screen.width - 30, (Screen.height - 75)/2, 30, 75), "", "quickviewsPrev") || GUI.Button(new Rect(Screen.width - backToPageWidth - 21, 0, backToPageWidth, 43), "< " + (systemLoadingBarReference.uiTextHash["back_to_page1"] as String), "topBarText")){
					//Last Page, Needs Prev Page Button
					qvStart = 0;
					regionalPage = 0;
				}
				qvEnd = 0;
			}
		}else{
			// With 36 views or fewer there is a single page, so the paging state is reset.
			qvStart = 0;
			qvEnd = 0;
			regionalPage = 0;
		}
		
		//Thumb View Layout
		for (int i = qvStart; i < (views.Count - (qvEnd * (views.Count - 36))); i++){
			
			// set initial height
			if(i == qvStart) thumbY = topBarHeight;
			
			// new row
			if (i % rowCount == 0){
				if(i != qvStart ) thumbY += thumbHeight + (int)tH;
				else thumbY += thumbVertOffset;
				thumbX = quickviewsTabWidth + thumbWidth;
			}
			// new thumb on same row
			else thumbX = thumbX + thumbWidth + (int)tW;
			
			// draw thumb button
			if (thumbTexArray != null && i < (thumbTexLength + (regionalPage * 36))){
				// Thumbs under an open overlay are drawn as plain Boxes so a click meant for the
				// overlay does not load a view.
				if (contactFlag && (thumbY + tH >= contactRect.y)){
					GUI.Box(new Rect(thumbX, thumbY, tW, tH), new GUIContent(views[i].shortName, thumbTexArray[i - (regionalPage * 36)]), "quickviewsThumb");
				}
				else if(storeFlag && (thumbY + tH >= storeRect.y)){
					GUI.Box(new Rect(thumbX, thumbY, tW, tH), new GUIContent(views[i].shortName, thumbTexArray[i - (regionalPage * 36)]), "quickviewsThumb");
				}
				else if (helpFlag && (thumbY + tH >= helpRect.y)){
					GUI.Box(new Rect(thumbX, thumbY, tW, tH), new GUIContent(views[i].shortName, thumbTexArray[i - (regionalPage * 36)]), "quickviewsThumb");
				}
				else if(moreFlag && (thumbY + tH >= moreRect.y) && (thumbX + tW >= moreRect.x)){
					GUI.Box(new Rect(thumbX, thumbY, tW, tH), new GUIContent(views[i].shortName, thumbTexArray[i - (regionalPage * 36)]), "quickviewsThumb");
				}
				else if(GUI.Button(new Rect(thumbX, thumbY, tW, tH), new GUIContent(views[i].shortName, thumbTexArray[i - (regionalPage * 36)]), "quickviewsThumb") && !touchingHelp()){
					
					//on thumb select, set proper values and render new rig
					quickviewsScale = views[i].originalSize;
					//sets timeline to be just the value of the selected thumb
					quickviewsTimeline = views[i].timeline;
					// The timeline loads as a coroutine, so the rig updates over the following
					// frames.
					StartCoroutine(timelineManagerFunctionsReference.initTimeline(quickviewsTimeline));
					// The previous selection is kept before clearing. The close button below
					// depends on it being non-empty.
					lastQuickviewsSelection = quickviewsSelection;
					quickviewsFullName = views[i].fullName;
					quickviewsSelection = "";
					showLogo = true;
					// Thumb textures are released once a view is chosen, because the panel closes.
					unloadThumbTextures();
				}
			}
		}
		
		//handles closing quickviews tab by looking for a difference between previous quickview tab selection and current quickview tab selection
		if (lastQuickviewsSelection != "")
		if (GUI.Button(new Rect(Screen.width-27,topBarHeight+5,22,22), "", "closeButton")){
			quickviewsSelection = "";
			showLogo = true;
			unloadThumbTextures();
		}
     }
	
	// function to show saved timeline thumbs in the quickviews panel
	public virtual void showCustomThumbs(){
		
		List<CustomView> customViews = viewSaverReference.viewList;
		int thumbWidth = 0;
		int thumbHeight = 0;
		int thumbVertOffset = 0;
		int thumbX = 0;
		int thumbY = 0;
		string path = "";
		int i = 0;
		string savedViewsFolder = "savedviews/" + systemLoadingBarReference.currentLanguage + "/standard/";
		
		float tW = 72f; // width of the button
		float tH = 100f; // height of the button

		//calculate tab widths
		thumbWidth = (int)( (Screen.width - quickviewsTabWidth - (tW * 6)) / 7);
		thumbHeight = (int) ((Screen.height - topBarHeight - bottomBarHeight - (tH * 6))/7 - 1);
		if (Screen.height > 768) thumbVertOffset = thumbHeight;
		else{
			thumbVertOffset = 6;
			tH = tH * (Screen.height/768f);
			tW = 72 * (tH/100f);
			thumbWidth = (int)( (Screen.width - quickviewsTabWidth - (tW * 6)) / 7);
			thumbHeight = (int) ((Screen.height - topBarHeight - bottomBarHeight - (tH * 6))/7 - 1);
			// The label font scales with the button height. At tH = 78.125 it becomes 9.
			vbSkin.GetStyle("quickviewsThumb").fontSize = (int)(12 * (tH/100f));
		}
		
		// Outside edit mode the top bar offers Edit plus a single sort toggle. The toggle shows
		// the order that is not currently in use. A sort can bring views onto the page whose
		// thumbs are not loaded, so the page's thumbs are loaded again.
		if (!editScreensMode){
			if (GUI.Button(new Rect(90,1,98,40),(Resources.Load(savedViewsFolder + skinMode.ToLower() + "/" + "Edit-My-Views") as Texture2D),"noBG")) editScreensMode = true;
			
			if (viewSaverReference.sortBy == "alpha"){
				if(GUI.Button(new Rect(200,1,98,40), (Resources.Load(savedViewsFolder + skinMode.ToLower() + "/" + "Sort-By-Date") as Texture2D),"noBG")) { viewSaverReference.timeSort(); customThumbsLoaded = false; }
			}else{
				if(GUI.Button(new Rect(200,1,98,40), (Resources.Load(savedViewsFolder + skinMode.ToLower() + "/" + "Sort-By-Name") as Texture2D),"noBG")) { viewSaverReference.alphaSort(); customThumbsLoaded = false; }
			}
		}else{
			if (GUI.Button(new Rect(90,1,98,40), (Resources.Load(savedViewsFolder + skinMode.ToLower() + "/" + "Done") as Texture2D),"noBG")) editScreensMode = false;
		}
		

		// Paging here reloads the thumbnails. Saved-view thumbs are unloaded and loaded again for
		// each page.
		if (customViews.Count > 36){
			
			//Custom Thumb View Paging Buttons
			//Determines length of thumbs list, and whether or not to show the paging buttons
			if (qvStartCustom == 0){
				if (contactFlag && (((Screen.height - 75)/2) >= contactRect.y)){
					//First Page, Needs Next Page Button
					GUI.Box(new Rect((Screen.width - 30), (Screen.height - 75)/2, 30, 75), "", "quickviewsNext");
					if (GUI.Button(new Rect(Screen.width - goToPageWidth - 20, 0, goToPageWidth, 43), (systemLoadingBarReference.uiTextHash["go_to_page2"] as String) + " >", "topBarText")){
						qvStartCustom = 36;
						// Clearing the flag makes the next frame start loading thumbs for the new
						// qvStartCustom.
						customThumbsLoaded = false;
						viewSaverReference.unloadViewsListThumbs();
					}
				}
				else if(storeFlag && (((Screen.height - 75)/2) >= storeRect.y)){
					//First Page, Needs Next Page Button
					GUI.Box(new Rect((Screen.width - 30), (Screen.height - 75)/2, 30, 75), "", "quickviewsNext");
					if (GUI.Button(new Rect(Screen.width - goToPageWidth - 20, 0, goToPageWidth, 43), (systemLoadingBarReference.uiTextHash["go_to_page2"] as String) + " >", "topBarText")){
						qvStartCustom = 36;
						customThumbsLoaded = false;
						viewSaverReference.unloadViewsListThumbs();
					}
				}
				else if(helpFlag && (((Screen.height - 75)/2) >= helpRect.y)){
					//First Page, Needs Next Page Button
					GUI.Box(new Rect((Screen.width - 30), (Screen.height - 75)/2, 30, 75), "", "quickviewsNext");
					if (GUI.Button(new Rect(Screen.width - goToPageWidth - 20, 0, goToPageWidth, 43), (systemLoadingBarReference.uiTextHash["go_to_page2"] as String) + " >", "topBarText")){
						qvStartCustom = 36;
						customThumbsLoaded = false;
						viewSaverReference.unloadViewsListThumbs();
					}
				}
				else if(GUI.Button(new Rect(Screen.width - 30, (Screen.height - 75)/2, 30, 75), "", "quickviewsNext") || GUI.Button(new Rect(Screen.width - goToPageWidth - 20, 0, goToPageWidth, 43), (systemLoadingBarReference.uiTextHash["go_to_page2"] as String) + " >", "topBarText")){
					//First Page, Needs Next Page Button
					qvStartCustom = 36;
					customThumbsLoaded = false;
					viewSaverReference.unloadViewsListThumbs();
				}
				qvEndCustom = 1;
			} else{
				if (contactFlag && (((Screen.height - 75)/2) >= contactRect.y)){
					//Last Page, Needs Prev Page Button
					GUI.Box(new Rect(Screen.width - 30, (Screen.height - 75)/2, 30, 75), "", "quickviewsPrev");
					if (GUI.Button(new Rect(Screen.width - backToPageWidth - 21, 0, backToPageWidth, 43), "< " + (systemLoadingBarReference.uiTextHash["back_to_page1"] as String) , "topBarText")){
						qvStartCustom = 0;
						customThumbsLoaded = false;
						viewSaverReference.unloadViewsListThumbs();
					}
				}
				else if(storeFlag && (((Screen.height - 75)/2) >= storeRect.y)){
					//Last Page, Needs Prev Page Button
					GUI.Box(new Rect(Screen.width - 30, (Screen.height - 75)/2, 30, 75), "", "quickviewsPrev");
					if (GUI.Button(new Rect(Screen.width - backToPageWidth - 21, 0, backToPageWidth, 43), "< " + (systemLoadingBarReference.uiTextHash["back_to_page1"] as String) , "topBarText")){
						qvStartCustom = 0;
						customThumbsLoaded = false;
						viewSaverReference.unloadViewsListThumbs();
					}
				}
				else if(helpFlag && (((Screen.height - 75)/2) >= helpRect.y)){
					//Last Page, Needs Prev Page Button
					GUI.Box(new Rect(Screen.width - 30, (Screen.height - 75)/2, 30, 75), "", "quickviewsPrev");
					if (GUI.Button(new Rect(Screen.width - backToPageWidth - 21, 0, backToPageWidth, 43), "< " + (systemLoadingBarReference.uiTextHash["back_to_page1"] as String) , "topBarText")){
						qvStartCustom = 0;
						customThumbsLoaded = false;
						viewSaverReference.unloadViewsListThumbs();
					}
				}
				else if(GUI.Button(new Rect(Screen.width - 30, (Screen.height - 75)/2, 30, 75), "", "quickviewsPrev") || GUI.Button(new Rect(Screen.width - backToPageWidth - 21, 0, backToPageWidth, 43), "< " + (systemLoadingBarReference.uiTextHash["back_to_page1"] as String) , "topBarText")){
					//Last Page, Needs Prev Page Button
					qvStartCustom = 0;
					customThumbsLoaded = false;
					viewSaverReference.unloadViewsListThumbs();
				}
				qvEndCustom = 0;
			}
		}else{
			qvStartCustom = 0;
			qvEndCustom = 0;
		}
		
		//determine the needed end count for the for statement
		int endViewCount;
		// The loop runs to endViewCount minus qvEndCustom * 36. On the first page of a long list
		// that is 72 - 36 = 36, so indices 0 to 35 are drawn. On the second page it is the full
		// count.
		if (customViews.Count < 36) endViewCount = customViews.Count;
		else if (qvEndCustom == 1) endViewCount = 36*2;
		else endViewCount = customViews.Count;
		
		int extraOffset = 0;
		int extraX = 0;

		// Thumbs load once per page. The flag stops a new coroutine being started every GUI frame.
		// The spinner pref is set for the load to pick up.
		if (!customThumbsLoaded){
			PlayerPrefs.SetInt("_vb_showSpinner", 1);
			StartCoroutine(viewSaverReference.loadViewsListThumbs(qvStartCustom));
			customThumbsLoaded = true;
		}
		//Thumb View Layout
		for (i = qvStartCustom; i < (endViewCount-(qvEndCustom*36)); i++){
			
			// set initial height
			if(i == qvStartCustom) thumbY = topBarHeight;
			
			// new row
			if (i % rowCount == 0){
				if(i != qvStartCustom) thumbY += (int)(thumbHeight + tH);
				else thumbY += thumbVertOffset;
				thumbX = quickviewsTabWidth + thumbWidth;
			}
			// new thumb on same row
			else thumbX = (int)(thumbX + thumbWidth + tW);

			path = "quickviews/Circ_thumb_01";
			
			
			//draw the thumb button
			Texture2D tex = null;
			// A view whose thumb is not loaded yet falls back to the default circle texture.
			if (i < customViews.Count){
					if (customViews[i].thumb != null) tex = customViews[i].thumb;
					else tex = (Resources.Load(path) as Texture2D);

					if (!editScreensMode){
						if (contactFlag && (thumbY + tH >= contactRect.y)){
							GUI.Box(new Rect(thumbX, thumbY, tW, tH), new GUIContent(customViews[i].name, tex), "quickviewsThumb");
						}
						else if(storeFlag && (thumbY + tH >= storeRect.y)){
							GUI.Box(new Rect(thumbX, thumbY, tW, tH), new GUIContent(customViews[i].name, tex), "quickviewsThumb");
						}
						else if (helpFlag && (thumbY + tH >= helpRect.y)){
							GUI.Box(new Rect(thumbX, thumbY, tW, tH), new GUIContent(customViews[i].name, tex), "quickviewsThumb");
						}
						else if(moreFlag && (thumbY + tH >= moreRect.y) && (thumbX + tW >= moreRect.x)){
							GUI.Box(new Rect(thumbX, thumbY, tW, tH), new GUIContent(customViews[i].name, tex), "quickviewsThumb");
						}
						else if (GUI.Button(new Rect(thumbX, thumbY, tW, tH), new GUIContent(customViews[i].name, tex), "quickviewsThumb") && !touchingHelp()){
							//if gender mismatch, perform gender swap
							if(customViews[i].gender != mainScriptReference.gender){
								mainScriptReference.gender = customViews[i].gender;
								genderChanged = true;
								// _load_content is flipped between 0 and 1 on each gender swap.
								if (PlayerPrefs.GetInt("_load_content") != 0) PlayerPrefs.SetInt("_load_content",0);
									else PlayerPrefs.SetInt("_load_content",1);
								
								if (mainScriptReference.gender == "female"){
									// The masks are written only when the camera mask is non-zero.
									// A hidden camera (mask 0) stays hidden, and lastCullingMask
									// holds the value to restore later.
									if (mainScriptReference.mainCamera.camera.cullingMask != 0){
										mainScriptReference.mainCamera.camera.cullingMask = 2049;
										mainScriptReference.mainLight.light.cullingMask = 2049;
									}
									lastCullingMask = 2049;
									addedGenderDisplay = systemLoadingBarReference.uiTextHash["switch_female"] as String;
								}else{
									if (mainScriptReference.mainCamera.camera.cullingMask != 0){
										mainScriptReference.mainCamera.camera.cullingMask = 1025;
										mainScriptReference.mainLight.light.cullingMask = 1025;
									}
									lastCullingMask = 1025;
									addedGenderDisplay = systemLoadingBarReference.uiTextHash["switch_male"] as String;
									
								}
								
							}
							
							// The time is recorded on every pick, not only on a gender swap.
							addedGenderTime = Time.time;
							// Saved views always load at scale 850. Preset views use their stored
							// originalSize.
							quickviewsScale = 850;
							quickviewsTimeline = customViews[i].timeline;
							StartCoroutine(timelineManagerFunctionsReference.initTimeline(quickviewsTimeline));
							lastQuickviewsSelection = quickviewsSelection;
							quickviewsFullName = customViews[i].name;
							quickviewsSelection = "";
							showLogo = true;
							// Thumbnails are dropped and reloaded the next time the panel draws.
							viewSaverReference.unloadViewsListThumbs();
							customThumbsLoaded = false;
						}
					}else{
						// In edit mode the thumb is an inert Box without a label. The label is
						// replaced by the rename field below.
						GUI.Box(new Rect(thumbX, thumbY, tW, tH), new GUIContent("", tex), "quickviewsThumb");
					}
					
					if (editScreensMode){
						Rect textBoxPosition = new Rect(thumbX, thumbY, tW, tH);
						Rect textBoxLabelPosition = new Rect();
						Rect removeButtonRect;
						
						textBoxLabelPosition.width   = textBoxPosition.width;
						// The rename field takes the button area below its first 72 px, so it sits
						// over the label.
						textBoxLabelPosition.height  = textBoxPosition.height - 72;
						textBoxLabelPosition.x       = textBoxPosition.x;
						textBoxLabelPosition.y       = textBoxPosition.y + 72;
						
						//invisible text area style
						GUIStyle editBoxStyle = null;
						editBoxStyle = new GUIStyle("renameBox");
						// The rename field gets the load-bar background while a rename is pending
						// or any control has keyboard focus. Otherwise it follows the skin.
						if (needRename || GUIUtility.keyboardControl != 0){
							editBoxStyle.active.background = (Texture2D)Resources.Load("textures/global/universal/load_bar_fill");
							editBoxStyle.focused.background = (Texture2D)Resources.Load("textures/global/universal/load_bar_fill");
						}
						else if (skinMode == "DARK"){
							editBoxStyle.active.background = (Texture2D)Resources.Load("textures/global/universal/black");
							editBoxStyle.focused.background = (Texture2D)Resources.Load("textures/global/universal/black");
						}else{
							editBoxStyle.active.background = (Texture2D)Resources.Load("textures/global/universal/blue_bg_solid");
							editBoxStyle.focused.background = (Texture2D)Resources.Load("textures/global/universal/blue_bg_solid");
						}
						
						//invisible text area
						viewNameString = customViews[i].name;
						// The field is rebuilt from the stored name every frame, so an edit shows
						// only because it is written back into the view right away. A longer name
						// given by the program ("Vue enregistrée 1") is not cut to the typing limit.
						viewNameString = GUI.TextField(textBoxLabelPosition, viewNameString, Mathf.Max(maxViewNameLength, customViews[i].name.Length), editBoxStyle);
						if (viewNameString != customViews[i].name) {
							previousNameString = customViews[i].name;
							customViews[i].name = viewNameString;
							needRename = true;
							renameScreensTarget = i;
							// Every changed keystroke adds an entry with the index, the new name
							// and the name before it.
							renameArray[renameArray.length] = new renameObject(renameScreensTarget, viewNameString, previousNameString);
						}
						
						//Remove Button
						removeButtonRect = new Rect();
						// The minus button overhangs the thumb's left edge by 14 px.
						removeButtonRect.x = textBoxPosition.x - 14;
						removeButtonRect.y = textBoxPosition.y;
						removeButtonRect.width = 27;
						removeButtonRect.height = 27;
						
						if (GUI.Button(removeButtonRect,new GUIContent("", (Resources.Load("savedviews/global/standard/Minus") as Texture2D)),"noBG")){
							// After removal the list shifts down. Stepping i back makes the loop
							// revisit this slot, which now holds the next view, and the thumbs
							// reload on the next frame. Pending renames of this view are dropped, and
							// those of the views after it move down with them.
							for (int r = renameArray.length - 1; r >= 0; r--){
								if ((renameArray[r] as renameObject).screenTarget == i) renameArray.RemoveAt(r);
								else if ((renameArray[r] as renameObject).screenTarget > i) (renameArray[r] as renameObject).screenTarget--;
							}
							viewSaverReference.removeView(i);
							i--;
							customThumbsLoaded = false;
						}
					}
			}
			// Clears the reference so the next slot starts with no texture.
			tex = null;
		}
		
		
		
		//handles closing quickviews tab by looking for a difference between previous quickview tab selection and current quickview tab selection
		if (lastQuickviewsSelection != "" && !editScreensMode){
			if (GUI.Button(new Rect(Screen.width-27,topBarHeight+5,22,22), "", "closeButton")){
				quickviewsSelection = "";
				showLogo = true;
				unloadThumbTextures();
			}
		}
     }
}
