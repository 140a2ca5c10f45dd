/*
 * Draws four immediate-mode pieces of the menu: the About dialog, the tabbed Help panel, a short
 * notice in the bottom-right corner, and the top bar. All four share state from the rest of the
 * partial class, such as skinMode, screenMode, retinaDisplay, drawFlag, helpRect and
 * activeHelpTab. Their localized strings come from the uiTextHash and helpHash tables on
 * systemLoadingBarReference. Clicks are caught by transparent "noBG" buttons, which are declared
 * before or over the graphics drawn at the same rectangles. Help tab buttons and top-bar buttons
 * change shared fields, and the next GUI pass redraws from those fields.
 */
using UnityEngine;
using System;

public partial class guiMenu : MonoBehaviour {
	/// <summary>
	/// Every rectangle is an offset from the screen centre, and the 768×370 background spans from
	/// -384,-185. Hit areas are declared first and the visible graphics are drawn afterwards at the
	/// same rectangles, so the close hit area at +348,-177 lies exactly over the closeButton image
	/// drawn later.
	/// </summary>
	public virtual void displayAbout(int windowID){
	    // Closing the dialog only clears aboutOpen.
	    if(GUI.Button(new Rect (Screen.width/2+348, Screen.height/2-177,22,22), String.Empty, "noBG")) //CLOSE BUTTON 
			aboutOpen = false;
		if(GUI.Button(new Rect (Screen.width/2-224, Screen.height/2+76,128,32), String.Empty, "noBG")) //HELP LINK
			Application.OpenURL((systemLoadingBarReference.uiTextHash["help_link"] as string));
		// The update link is hidden in Mac App Store builds and when the checker reports an
		// invalid platform. The same two checks guard the caption drawn further down, so the hit
		// area and its text always appear together.
		if (macAppStore == false) {
			if(versionCheckerReference.status != versionCheckerReference.STATUS_INVALIDPLATFORM){
				// check() runs as a coroutine over several frames. Its outcome shows up later
				// through versionCheckerReference.status, which the status labels below read.
				if (GUI.Button(new Rect (Screen.width/2-224, Screen.height/2+112,128,32), String.Empty, "noBG")) //CHECK FOR UPDATES LINK
					StartCoroutine(versionCheckerReference.check());
			}
		}
		if(GUI.Button(new Rect (Screen.width/2-300, Screen.height/2-115,264,84), String.Empty, "noBG")) //VB link
			Application.OpenURL("http://www.anatomyviewer.example");    
	    // This full-screen button dims the backdrop. Being a button, it also takes clicks that the
	    // hit areas above did not use, so those clicks do not reach controls declared after it.
	    GUI.Button(new Rect(0,0, Screen.width, Screen.height), String.Empty, "breadcrumbBG");
	    GUI.Box(new Rect(Screen.width/2-384,Screen.height/2-185, 768, 370), String.Empty, "aboutBG");
		// The return value of this button is ignored. Its rectangle (-265..-55, -53..-33) lies
		// inside the link hit area declared above (-300..-36, -115..-31), and that earlier button
		// takes the click.
		GUI.Button(new Rect(Screen.width/2-265, Screen.height/2-53, 210, 20), "www.anatomyviewer.example", "aboutLinkText"); 
	    GUI.Label(new Rect(Screen.width/2-285, Screen.height/2-100, 250, 200), "\n\n" + versionCheckerReference.title + "\nVersion " + versionCheckerReference.version +  (systemLoadingBarReference.uiTextHash["about_copyright"] as string), "aboutText");
	    GUI.Button(new Rect(Screen.width/2+348, Screen.height/2-177,22,22), String.Empty, "closeButton"); //CLOSE BUTTON
	    GUI.Button(new Rect(Screen.width/2-224, Screen.height/2+76, 128, 32), (systemLoadingBarReference.uiTextHash["help"] as String), "070HelveticaBMedium");
		if (macAppStore == false) {
			int width;
			
			if(versionCheckerReference.status != versionCheckerReference.STATUS_INVALIDPLATFORM){
				GUI.Button(new Rect(Screen.width/2-224, Screen.height/2+112,128,32), (systemLoadingBarReference.uiTextHash["check_updates"] as string), "070HelveticaBMedium");
			}
			// Only the current and out-of-sync statuses get a caption; any other status shows
			// none.
			if(versionCheckerReference.status == versionCheckerReference.STATUS_CURRENT){
				// The caption is centred under the 128-pixel button column that starts at -224 by
				// shifting it left by (width-128)/2. Example: width 200 gives x = -224-36 = -260,
				// so the centre is -160, the same as the button's centre.
				width = (int)GUI.skin.GetStyle("label").CalcSize(new GUIContent((systemLoadingBarReference.uiTextHash["up-to-date"] as String))).x;
				GUI.Label(new Rect(Screen.width/2-224-(width-128)/2, Screen.height/2+145, width, 32), (systemLoadingBarReference.uiTextHash["up-to-date"] as String), "070HelveticaBMedium");
			}
			
			if(versionCheckerReference.status == versionCheckerReference.STATUS_OUTOFSYNC){
				width = (int)GUI.skin.GetStyle("label").CalcSize(new GUIContent((systemLoadingBarReference.uiTextHash["out_of_sync"] as String))).x;
				GUI.Label(new Rect(Screen.width/2-224-(width-128)/2, Screen.height/2+145, width, 32), (systemLoadingBarReference.uiTextHash["out_of_sync"] as String), "070HelveticaBMedium");
			}
		}
	}
	
	/// <summary>
	/// The panel width, the tab hit areas and the left offset are chosen from orientation and from
	/// whether quickviews are shown. The panel is then sized to the text for activeHelpTab, its
	/// banner and tabs are drawn, and clicks are handled. The panel's screen area is written to
	/// helpRect.
	/// </summary>
	public virtual void displayHelp(Rect drawRegion){
		float helpWidth;
		// 61 is the banner height; tabBarHeight carries the same value and marks where the text
		// box begins.
		float entireHelpMenuHeight = 61;
		// This stays 0 unless quickviews are shown. In that case it becomes quickviewsTabWidth and
		// moves the tabs and the text to the right.
		float helpMenuExpanse = 0;
		string helpTitle = String.Empty;
		Rect closeHelp;
		float helpExpanse = 0;
		string helpText = String.Empty;
		int tabBarHeight=61;
		int linkBorderMinorHeight = 2;
		Rect viewsHelpTab;
		Rect adjustViewsHelpTab;
		Rect selectStructureHelpTab;
		Rect showFadeHelpTab;
		Rect saveViewsHelpTab;
		Rect searchHelpTab;
		Rect faqHelpTab;
		
		string skinModeExtender = string.Empty;
		
		// The "_dark" suffix selects the dark variant of the banner texture loaded below.
		if(skinMode == "DARK"){
			skinModeExtender = "_dark";
		}else{
			skinModeExtender = string.Empty;
		}
		GUI.BeginGroup(drawRegion);
		// In each of the four layouts, seven tabs sit side by side at y 31 and fill exactly
		// helpWidth. For example, 137+138+139+138+137+136+137 = 962 in landscape with quickviews,
		// and 92+92+117+118+113+119+117 = 768 in portrait without them.
		if(landscapeFlag || testLandscape){  
			if(quickviewsFlag){ 
				helpWidth = 962;
				helpTitle = "definitionLandText";
				closeHelp = new Rect(919,0,45,30);
				helpMenuExpanse = quickviewsTabWidth;
				viewsHelpTab = new Rect(0+helpMenuExpanse,31,137,30);
				adjustViewsHelpTab = new Rect(137+helpMenuExpanse,31,138,30);
				selectStructureHelpTab = new Rect(275+helpMenuExpanse,31,139,30);
				showFadeHelpTab = new Rect(414+helpMenuExpanse,31,138,30);
				saveViewsHelpTab = new Rect(552+helpMenuExpanse,31,137,30);
				searchHelpTab = new Rect(689+helpMenuExpanse,31,136,30);
				faqHelpTab = new Rect(825+helpMenuExpanse,31,137,30);  
			}else{ 
				// In this branch helpMenuExpanse is still 0, so adding it leaves the tab positions
				// unchanged.
				helpWidth = 1024;
				helpTitle = "definitionLandTextLong";
				closeHelp = new Rect(981,0,45,30);
				viewsHelpTab = new Rect(0+helpMenuExpanse,31,149,30);
				adjustViewsHelpTab = new Rect(149+helpMenuExpanse,31,146,30);
				selectStructureHelpTab = new Rect(295+helpMenuExpanse,31,146,30);
				showFadeHelpTab = new Rect(441+helpMenuExpanse,31,148,30);
				saveViewsHelpTab = new Rect(589+helpMenuExpanse,31,146,30);
				searchHelpTab = new Rect(735+helpMenuExpanse,31,146,30);
				faqHelpTab = new Rect(881+helpMenuExpanse,31,143,30);
			}
		}else{
			if(quickviewsFlag){
				helpWidth = 733;
				helpTitle = "definitionPortText";
				closeHelp = new Rect(689,0,45,30);
				helpMenuExpanse = quickviewsTabWidth;
				viewsHelpTab = new Rect(0+helpMenuExpanse,31,78,30);
				adjustViewsHelpTab = new Rect(78+helpMenuExpanse,31,91,30);
				selectStructureHelpTab = new Rect(169+helpMenuExpanse,31,111,30);
				showFadeHelpTab = new Rect(280+helpMenuExpanse,31,111,30);
				saveViewsHelpTab = new Rect(391+helpMenuExpanse,31,108,30);
				searchHelpTab = new Rect(499+helpMenuExpanse,31,122,30);
				faqHelpTab = new Rect(621+helpMenuExpanse,31,112,30);
			}else{
				helpWidth = 768;
				helpTitle = "definitionPortTextLong";
				closeHelp = new Rect(725,0,45,30);
				viewsHelpTab = new Rect(0+helpMenuExpanse,31,92,30);
				adjustViewsHelpTab = new Rect(92+helpMenuExpanse,31,92,30);
				selectStructureHelpTab = new Rect(184+helpMenuExpanse,31,117,30);
				showFadeHelpTab = new Rect(301+helpMenuExpanse,31,118,30);
				saveViewsHelpTab = new Rect(419+helpMenuExpanse,31,113,30);
				searchHelpTab = new Rect(532+helpMenuExpanse,31,119,30);
				faqHelpTab = new Rect(651+helpMenuExpanse,31,117,30);
			}
		}
		
		// Each case key matches a value assigned by the tab buttons below. An unknown
		// activeHelpTab falls back to the use_views text, but the banner path below still uses the
		// raw value.
		switch(activeHelpTab){
		case "use_views": helpText = (systemLoadingBarReference.helpHash["use_views"] as String);
			break;
		case "adjust_views": helpText = (systemLoadingBarReference.helpHash["adjust_views"] as String);
			break;
		case "select_structures": helpText = (systemLoadingBarReference.helpHash["select_structures"] as String);
			break;
		case "show_fade_hide": helpText = (systemLoadingBarReference.helpHash["show_fade_hide"] as String);
			break;
		case "save_views": helpText = (systemLoadingBarReference.helpHash["save_views"] as String);
			break;
		case "search_definitions": helpText = (systemLoadingBarReference.helpHash["search_definitions"] as String);
			break;
		case "support": helpText = (systemLoadingBarReference.helpHash["support"] as String);
			break;
		default:
			helpText = (systemLoadingBarReference.helpHash["use_views"] as String);
			break;
		}
		
		// The height is the wrapped text height at helpWidth plus bottomBarHeight plus the 2-pixel
		// border. For example, 200 pixels of text with a 50-pixel bottom bar gives 252, and the
		// text box below then gets 252-61 = 191 pixels.
		helpExpanse = GUI.skin.GetStyle("helpText").CalcHeight(new GUIContent(helpText), helpWidth) + bottomBarHeight + linkBorderMinorHeight;
		// helpMenuExpanse is added and then subtracted, so x is always 0. The width still includes
		// the offset, and the panel's bottom edge sits bottomBarHeight above the bottom of the
		// screen.
		helpRect = new Rect(0+helpMenuExpanse-helpMenuExpanse,Screen.height-bottomBarHeight-helpExpanse,helpWidth+helpMenuExpanse,helpExpanse);
		
		// Retina banners live in a folder named for twice the width. For example, helpWidth 768 on
		// a light skin loads help/1536/save_views instead of help/768/save_views.
		if(retinaDisplay){
			GUI.Box(new Rect(0,0,helpWidth+helpMenuExpanse,entireHelpMenuHeight), Resources.Load("help/" + (helpWidth*2) + "/" + activeHelpTab + skinModeExtender) as Texture2D);
		}else{
			GUI.Box(new Rect(0,0,helpWidth+helpMenuExpanse,entireHelpMenuHeight), Resources.Load("help/" + helpWidth + "/" + activeHelpTab + skinModeExtender) as Texture2D);
		}
		
		// These transparent tabs lie over the banner. A click changes activeHelpTab, but the text
		// and banner chosen for this pass are already fixed, so the change shows on the next pass.
		if(GUI.Button(viewsHelpTab,String.Empty, "noBG")){ //Views Help Tab
			activeHelpTab = "use_views";
		} 
		if(GUI.Button(adjustViewsHelpTab, String.Empty, "noBG")){ //Adjust Views Help Tab
			activeHelpTab = "adjust_views";
		}
		if(GUI.Button(selectStructureHelpTab, String.Empty, "noBG")){ //Select Structures Help Tab
			activeHelpTab = "select_structures";
		}
		if(GUI.Button(showFadeHelpTab, String.Empty, "noBG")){ //Show / Fade up/ Hide Help Tab
			activeHelpTab = "show_fade_hide";
		} 
		if(GUI.Button(saveViewsHelpTab, String.Empty, "noBG")){ //Save Views Help Tab
			activeHelpTab = "save_views";
		}
		if(GUI.Button(searchHelpTab, String.Empty, "noBG")){ //Search Structures Help Tab
			activeHelpTab = "search_definitions";
		}
		if(GUI.Button(faqHelpTab, String.Empty, "noBG")){ //support / faq Help Tab tab
			activeHelpTab = "support"; 
		}
		GUI.Box(new Rect(0+helpMenuExpanse,tabBarHeight,helpWidth+helpMenuExpanse,helpExpanse-tabBarHeight), helpText, "helpText");
		// Closing clears helpFlag and moves helpRect to a zero-size rectangle at the bottom edge
		// of the screen. It then unloads assets that are no longer referenced, such as banners
		// loaded with Resources.Load, and forces a collection.
		if(GUI.Button(closeHelp,String.Empty, "noBG")){ // X close Help menu
			helpFlag = false; 
			helpRect = new Rect(0, Screen.height, 0, 0);
			Resources.UnloadUnusedAssets();
			System.GC.Collect();
		}
		// This empty button is declared last over the panel. It takes clicks inside the panel that
		// the tabs and the close box did not use.
		if(GUI.Button(new Rect(0,0, helpWidth, helpExpanse), String.Empty, "noBG")){
		}
		
		GUI.EndGroup();
	}
	
	/// <summary>
	/// The box has a fixed width of searchResultsWidth and sits in the bottom-right corner above
	/// the bottom bar. Its height is the wrapped text height plus 14, truncated to int. The box is
	/// drawn only while search results are hidden.
	/// </summary>
	public virtual void displayAddedInfo(string objName, string phrase){
		int noticeHeight = 0;
		string noticeText = objName + phrase;
		float noticeWidth = searchResultsWidth;
		if(!showSearchResults){
			noticeHeight = (int) (GUI.skin.GetStyle("addedObject").CalcHeight(new GUIContent(noticeText), noticeWidth) + 14);
			GUI.Box(new Rect(Screen.width-noticeWidth, Screen.height-bottomBarHeight - noticeHeight, noticeWidth, noticeHeight), noticeText,  "addedObject");	
		}
	}
	
	
	public virtual void displayTopBar(Rect drawRegion){
		// Nothing is drawn when the top bar is off or screenshot mode is on. Inside the group,
		// coordinates are relative to drawRegion.
		if(showTopBar && screenshotMode == false){
			
			GUI.BeginGroup(drawRegion);
			
			int landscapeShift = 0;
			// An orientation value of 2 or more counts as landscape. This moves right-side
			// controls 10 pixels left, and the colour toggle 20 pixels left.
			if(ppOrientation >= 2 || testLandscape){
				landscapeShift = 10;
			}else{
				landscapeShift = 0;
			}
				
			
			string logoTexturePath;
			int productLogoWidth;
			
			if(screenMode == "MAX"){
				GUI.Box(new Rect(0,0,drawRegion.width,drawRegion.height), String.Empty, "topBarBackground");
				
				//Add color toggle button
				if(skinMode == "DARK"){
					// The 31×31 icon sits 10 pixels right of and 7 pixels below the top-left
					// corner of the 50×50 hit area declared next.
					GUI.Box(new Rect((drawRegion.width-299-landscapeShift*2), 7, 31, 31),String.Empty, "colorToggleBW");	
				}else{ 
					GUI.Box(new Rect((drawRegion.width-299-landscapeShift*2), 7, 31, 31),String.Empty, "colorToggleWB");
				}
				
				
				// The toggle flips skinMode and the camera background colour. It then reloads the
				// skin for the current language and display type, and swaps the wheel texture.
				if(GUI.Button(new Rect((drawRegion.width-309-landscapeShift*2), 0, 50, 50),String.Empty, "noBG")){
					if(skinMode == "DARK"){
						skinMode = "LIGHT";
						refMan.main_VB().mainCamera.camera.backgroundColor = Color.white;
						if(retinaDisplay){
							vbSkin = (GUISkin)Resources.Load("skins/" + systemLoadingBarReference.currentLanguage + "/" + "VB_GUISkin_retina");
							wheel.guiTexture.texture = Resources.Load("textures/global/retina/light/wheel_retina") as Texture;
							float width = 240;
							// pixelInset returns a copy of a Rect struct, so the copy is edited
							// and written back. For retina this gives a 240×240 wheel.
							Rect pxIns = wheel.guiTexture.pixelInset;
							pxIns.width = width;
							wheel.guiTexture.pixelInset = pxIns;
							float height = 240;
							pxIns = wheel.guiTexture.pixelInset;
							pxIns.height = height;
							wheel.guiTexture.pixelInset = pxIns;
						}else{
							vbSkin = (GUISkin)Resources.Load("skins/" + systemLoadingBarReference.currentLanguage + "/" + "VB_GUISkin");
							wheel.guiTexture.texture = Resources.Load("textures/global/standard/light/wheel") as Texture;
						}
					}else{
						skinMode = "DARK";
						refMan.main_VB().mainCamera.camera.backgroundColor = Color.black;
						if(retinaDisplay){
							vbSkin = (GUISkin)Resources.Load("skins/" + systemLoadingBarReference.currentLanguage + "/" + "VB_GUISkin_retina_dark");
							wheel.guiTexture.texture = Resources.Load("textures/global/retina/dark/wheel_retina_dark") as Texture;
							float width = 240;
							Rect pxIns = wheel.guiTexture.pixelInset;
							pxIns.width = width;
							wheel.guiTexture.pixelInset = pxIns;
							float height = 240;
							pxIns = wheel.guiTexture.pixelInset;
							pxIns.height = height;
							wheel.guiTexture.pixelInset = pxIns;
						}else{
							vbSkin = (GUISkin)Resources.Load("skins/" + systemLoadingBarReference.currentLanguage + "/" + "VB_GUISkin_dark");
							wheel.guiTexture.texture = Resources.Load("textures/global/standard/dark/wheel_dark") as Texture;
						}
					}
					// The font assignment applies to the vbSkin just loaded, so it must come after
					// the load. Unused assets, such as the previous skin and wheel textures once
					// nothing refers to them, are then unloaded and collected.
					refMan.telestrater().setColorMode(skinMode);
					if(underStandardResolution){
						vbSkin.GetStyle("quickviewsThumb").font = (Font)Resources.Load("fonts/HelveticaDynamic");
					}else{
						vbSkin.GetStyle("quickviewsThumb").font = (Font)Resources.Load("fonts/Helvetica12");
					}
					Resources.UnloadUnusedAssets();
					System.GC.Collect();
				}
				// Either shift flag shows the red multiple-select label, centred at (width-137)/2.
				if(mainScriptReference.shiftDown || mainScriptReference.guiShiftDown){
					GUI.Label(new Rect(((drawRegion.width-137)/2), 0, 137, topBarHeight), systemLoadingBarReference.uiTextHash["multiple_select_on"] as string, "topBarTextRed");
				}
				if(isQuizModeActive == false){
					if(quickviewsSelection == String.Empty && !drawFlag && GUI.Button(new Rect(5,0,300,topBarHeight), quickviewsFullName, "topBarText")){
						StartCoroutine(timelineManagerFunctionsReference.initTimeline(quickviewsTimeline));
					}
				}else{
					// In quiz mode, once a quiz has been chosen, the quiz name acts as a button
					// that calls resetAll("unity").
					if(hasQuizBeenChosen && GUI.Button(new Rect(5, 0, 300,  topBarHeight), refMan.quizManager().quizFullName, "topBarText")){
						Debug.Log("Reset QV!");
							guiFunctionsReference.resetAll("unity");
					}
				}
				
				if(quickviewsSelection == String.Empty && isQuizModeActive == false){
					// While drawing, the title is shown as a disabled button with colour alpha 2.
					// The enabled state is then restored and the colour reset to opaque white.
					if(drawFlag){
						bool wasEnabled = GUI.enabled;
						GUI.enabled = false;
						GUI.color = new Color(1,1,1,2);
						GUI.Button(new Rect(5,0,300,topBarHeight), quickviewsFullName, "topBarText");
						GUI.enabled = wasEnabled;
						GUI.color = new Color(1,1,1,1);
					}else{
						if(GUI.Button(new Rect(5,0,300,topBarHeight), quickviewsFullName, "topBarText")){
							StartCoroutine(timelineManagerFunctionsReference.initTimeline(quickviewsTimeline));
						}
					}
				}
			}
			
			// The minimize and maximize control and the company logo appear only outside quiz mode
			// and with no quickviews selection. The logo path depends on skin and retina.
			if(quickviewsSelection == String.Empty && isQuizModeActive == false){
				if(screenMode == "MIN"){
					logoTexturePath = "";
					if(skinMode == "DARK"){
						if(retinaDisplay){
							logoTexturePath = "textures/retina/dark/company_logo_retina_dark";
						}else{
							logoTexturePath = "textures/standard/dark/company_logo_dark";
						}
					}
					else{
						if(retinaDisplay){
							logoTexturePath = "textures/retina/light/company_logo_retina";
						}else{
							logoTexturePath = "textures/standard/light/company_logo";
						}
						
					}
					GUI.Box(new Rect(10,9,152,26), Resources.Load(logoTexturePath) as Texture);
					
					
					// Leaving MIN for MAX turns GUI readiness, the joystick renderer and the wheel
					// texture back on before reposition(true). While drawing, the switch is
					// refused and a warning flag is set instead.
					if(GUI.Button(new Rect((drawRegion.width-255)-landscapeShift, 4, 35, 35), String.Empty, "minimize")){ 
						if(!drawFlag){
							screenMode = "MAX";
							mainScriptReference.readyForGUI = true;
							mainScriptReference.joystick.renderer.enabled = true;
							mainScriptReference.wheel.guiTexture.enabled = true;
							reposition(true);
						}else{
							showingDrawPopupWarning = true;
						}
					}
					
				}else{
					logoTexturePath = "";
					if(skinMode == "DARK"){
						if(retinaDisplay){
							logoTexturePath = "textures/retina/dark/company_logo_retina_dark";
						}else{
							logoTexturePath = "textures/standard/dark/company_logo_dark";
						}
					}
					else{
						if(retinaDisplay){
							logoTexturePath = "textures/retina/light/company_logo_retina";
						}else{
							logoTexturePath = "textures/standard/light/company_logo";
						}
						
					}
					GUI.Box(new Rect(10,9,152,26), Resources.Load(logoTexturePath) as Texture);
					
					// Entering MIN hides the joystick and wheel, calls toggleButtons("maximize")
					// and frees unused assets before repositioning. This switch is also refused
					// while drawing.
					if(GUI.Button(new Rect((drawRegion.width-255)-landscapeShift, 4, 35, 35), String.Empty, "maximize")){
						if(!drawFlag){
							screenMode = "MIN";
							mainScriptReference.readyForGUI = false;
							mainScriptReference.joystick.renderer.enabled = false;
							mainScriptReference.wheel.guiTexture.enabled = false;
							toggleButtons ("maximize");
							Resources.UnloadUnusedAssets();
							System.GC.Collect();
							reposition(true);
						}else{
							showingDrawPopupWarning = true;
						}
					}
				}
			}
			
			if(showLogo){
				// The product logo is right-aligned 5 pixels from the edge. It is 170 wide for
				// French and 181 otherwise, so a 1024-wide region puts it at x = 1024-181-5 = 838.
				if(systemLoadingBarReference.currentLanguage == "fr"){
					productLogoWidth = 170;
				}else{
					productLogoWidth = 181;
				}
				GUI.Box(new Rect(drawRegion.width-productLogoWidth-5, 9,productLogoWidth, 26), String.Empty, "productLogo");
			}
			
			GUI.EndGroup();
		}
	}
}
