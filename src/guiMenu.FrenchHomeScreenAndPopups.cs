using UnityEngine;
using System;

public partial class guiMenu : MonoBehaviour {
	
	/// <summary>
	/// This is called to show the home screen in the French language
	/// </summary>
	public virtual void displayHomeScreenFrench() {
		GUI.skin = homeScreenSkin;
		
		string _Suffix = null;
		// Retina textures are stored under the same name with an "@2x" suffix.
		if(retinaDisplay) _Suffix= "@2x";
		else _Suffix = string.Empty;
				
		 // OnGUI runs every frame, so the texture is loaded only when the cached name changes. The
		 // unload then frees the previously held image.
		 if(homeScreenImageString!="landscape") {
			homeScreenImageString="landscape";
			homeScreenImage = Resources.Load("home/"+systemLoadingBarReference.currentLanguage+"/"+texFolder+"/VB-for-iPad-Landscape"+_Suffix) as Texture2D;
			Resources.UnloadUnusedAssets();
		}
		
		float _Width_Home;
		float _Height_Home;
		if(underStandardResolution) {
			// Fit the 1024x768 home image to the screen by whichever side is tighter. For example,
			// 800x800 gives 0.78 < 1.04, so the width is 800 and the height is 600. A 1280x720
			// screen gives 1.25 >= 0.94, so the height is 720 and the width is 960.
			if((Screen.width/1024f < Screen.height/768f)) {
				// Max keeps the image at no less than 800x600 even on smaller screens, so it can
				// overflow the screen there.
				_Width_Home = Mathf.Max(Screen.width,800);
				_Height_Home = (_Width_Home/1024)*768;
			}
			else {
				_Height_Home = Mathf.Max(Screen.height,600);
				_Width_Home = (_Height_Home/768)*1024;
			}
		}
		else {
			_Width_Home = 1024;
			_Height_Home = 768;
		}
		
		GUI.Box(new Rect(0,0, Screen.width, Screen.height), "", "whiteBox");
		GUI.Box(new Rect((Screen.width-_Width_Home)/2,
		       (Screen.height-_Height_Home)/2,
		       _Width_Home,
		       _Height_Home), homeScreenImage,"noBG" );
		
		// dimensions
		float _Height = _Height_Home+(Screen.height-_Height_Home)/2;
		float _Width = _Width_Home;
		
		// units
		GUI.Box(new Rect(10+(Screen.width-_Width_Home)/2, _Height-20,114,20), "Version 3.0.1", "noBG");
		
		GUI.Box(new Rect(_Width+(Screen.width-_Width_Home)/2-330,
		                 _Height-20,330,20), systemLoadingBarReference.uiTextHash["home_copyright"] as string, "noBG");

		if(GUI.Button(new Rect(_Width+(Screen.width-_Width_Home)/2-914*(_Width_Home/1024),
		                       Screen.height-_Height+164,
		                       914*(_Width_Home/1024),
		                       254*(_Width_Home/1024)), externalAssetFunctionsReference.adForAtlasTextureLandscape, "noBG")) {
			Application.OpenURL(externalAssetFunctionsReference.adForAtlasLink);
		}
		
		int _TotalColumns = 4;
        float _OrigBoxWidth = 192;
        float _BoxHeight = 175;
		int _ColspanFirstColumn = 1;
		
		// Done with settings
		
		// Generates dynamic values. Should not be changed
		float _FirstColumnWidth = _Width/(_TotalColumns/_ColspanFirstColumn);
		float _BoxY = _Height-190;
		float _BoxX = 0+(Screen.width-_Width_Home)/2;

		// Two overlapping buttons per cell: the small icon and a transparent button over the whole
		// 192x175 cell. A click on either opens the atlas.
		if(GUI.Button(new Rect(_BoxX+(_FirstColumnWidth-_OrigBoxWidth)/2 + ((_OrigBoxWidth - 119) / 2),
		                       _BoxY+28,119,82), "", "female") || GUI.Button(new Rect(_BoxX+(_FirstColumnWidth-_OrigBoxWidth)/2,
                                                                                       _BoxY,_OrigBoxWidth,_BoxHeight), "", "noBG")) {
			// Same gender and no quiz running means the atlas only needs to be revealed again. Any
			// other case resets the quickviews to "skeletal".
			if(mainScriptReference.gender=="female" && !isQuizModeActive) {
				leaveHomeScreen();
			}
			else {
     			// The quiz is left before leaving the home screen: first the quiz menu mode, then
     			// the quiz itself, then the view is repositioned.
     			if(isQuizModeActive) {
					leaveQuizMenuMode();
					refMan.quizManager().endQuiz();
					reposition(true);
				}
				quickviewsSelection = "skeletal";
				leaveHomeScreen();
			}
			// Stored choice: 0 means the female atlas, 1 means the male atlas.
			PlayerPrefs.SetInt("_load_content", 0);
		}
		
        _BoxX+=_FirstColumnWidth;

        if(GUI.Button(new Rect(_BoxX+(_FirstColumnWidth-_OrigBoxWidth)/2 + ((_OrigBoxWidth - 126) / 2),
		                       _BoxY+28,126,82), "", "male")
		   || GUI.Button(new Rect(_BoxX+(_FirstColumnWidth-_OrigBoxWidth)/2,
		                          _BoxY,_OrigBoxWidth,_BoxHeight), "", "noBG")) {
			if(mainScriptReference.gender=="male" && !isQuizModeActive) {
				leaveHomeScreen();
			}
			else {
				if(isQuizModeActive) {
					leaveQuizMenuMode(); 
					refMan.quizManager().endQuiz();     
					reposition(true);
				}
				quickviewsSelection = "skeletal";
				leaveHomeScreen();
			}
			PlayerPrefs.SetInt("_load_content", 1);
		}
		
        _BoxX+=_FirstColumnWidth;

		if(GUI.Button(new Rect(_BoxX+(_FirstColumnWidth-_OrigBoxWidth)/2 + ((_OrigBoxWidth - 123) / 2),
		                       _BoxY+28,123,82), "", "tutorial") || GUI.Button(new Rect(_BoxX+(_FirstColumnWidth-_OrigBoxWidth)/2,
		                _BoxY,_OrigBoxWidth,_BoxHeight), "", "noBG")) {
			Application.OpenURL(systemLoadingBarReference.uiTextHash["tutorial_link"] as string);
}
		
        _BoxX+=_FirstColumnWidth;

        if(GUI.Button(new Rect(_BoxX+(_FirstColumnWidth-_OrigBoxWidth)/2 + ((_OrigBoxWidth - 129) / 2),
		                       _BoxY+31,129,82), "", "store")
		   || GUI.Button(new Rect(_BoxX+(_FirstColumnWidth-_OrigBoxWidth)/2,
		                          _BoxY,_OrigBoxWidth,_BoxHeight), "", "noBG")) {
			leaveHomeScreen();
			
			// The store only draws once storeLoaded is set, so this coroutine must run before
			// storeFlag matters.
			StartCoroutine( externalAssetFunctionsReference.loadStoreAssets() );
			
			storeFlag = true;
		}
		
        _BoxX+=_FirstColumnWidth;
	}

	
	/// <summary>
	/// This is called to show the draw popup. It calls captureScreenshot()
	/// to take a screenshot.
	/// </summary>
	public virtual void displayDraw(Rect drawRegion) {
		
		GUI.Box(drawRegion, Resources.Load("popups/"+systemLoadingBarReference.currentLanguage+"/"+texFolder+"/draw"+bgString) as Texture);
		GUI.BeginGroup(drawRegion);
		
		// The joystick and wheel stay hidden while the draw popup is shown. They come back only
		// when the close is confirmed with OK.
		mainScriptReference.joystick.renderer.enabled = false;
		mainScriptReference.wheel.guiTexture.enabled = false;
		
		// If the user hit the x
		if(showingDrawPopupWarning) {
			GUI.Label(new Rect(16,35,315,20), systemLoadingBarReference.uiTextHash["draw_warning"] as string, "blueCenteredText");
			GUI.Label(new Rect(74,55,200,20), systemLoadingBarReference.uiTextHash["draw_warning_go_ahead"] as string, "blueCenteredText");
			
			// When the user hits 'Cancel' - the close btn from the popup
			if(GUI.Button(new Rect(24,75,100,30), systemLoadingBarReference.uiTextHash["cancel"] as string)) {
				showingDrawPopupWarning = false;
			}

			//When the user hits 'OK'
			if(GUI.Button(new Rect(224,75,100,30), systemLoadingBarReference.uiTextHash["ok"] as string)) {
				// hide the buttons
				showingDrawPopupWarning = false;
				drawFlag = false;
				// hide the colored markers and eraser
				refMan.telestrater().setActive(drawFlag);
				
				mainScriptReference.joystick.renderer.enabled = true;
				mainScriptReference.wheel.guiTexture.enabled = true;
				
				// Open the quickviews menu
				quickviewsFlag = true;
				quickviewsOffset = 0;
				
				// Only the landscape orientations need an additional
				// offset amount to move the Quickviews tabs down by.
				if(ppOrientation >= 2
				   || testLandscape) {
					// Landscape orientations move the Quickviews tabs down by 27 pixels.
					landscapeOffset = 27;
				}
				else {
					landscapeOffset = 0;
				}
				
				// Leaves the marker selected, so the next time the popup opens it starts with the
				// marker.
				refMan.telestrater().useMarker();
			}
			
			// The position of the 'X' close button
			GUI.Box(new Rect(drawRect.width-71, 1,65,28), "", "blueBoxSolid");
		}
		// If the user hit the 'x'
		// laying in the buttons for drawing, eraser, and erase all
		// and the close x btn that opens the popup
		else {
			// The outline is drawn around whichever tool is active, matching the marker and eraser
			// button positions.
			if(refMan.telestrater().isUsingMarker()) {
					GUI.Box(new Rect(31, 38, 47, 1), "", "blueBox");
					GUI.Box(new Rect(31, 38, 1, 55), "", "blueBox");
					GUI.Box(new Rect(31, 92, 47, 1), "", "blueBox");
					GUI.Box(new Rect(78, 38, 1, 55), "", "blueBox");
			}
			else if(refMan.telestrater().isUsingEraser()) {
					GUI.Box(new Rect(108, 38, 47, 1), "", "blueBox");
					GUI.Box(new Rect(108, 38, 1, 55), "", "blueBox");
					GUI.Box(new Rect(108, 92, 47, 1), "", "blueBox");
					GUI.Box(new Rect(155, 38, 1, 55), "", "blueBox");
			}
			
			if(GUI.Button(new Rect(31,39,45,50), "", "markerBtn")) {
				refMan.telestrater().useMarker();
			}
			
			if(GUI.Button(new Rect(108,39,45,50), "", "eraserBtn")) {
				refMan.telestrater().useEraser();
			}
			
			if(GUI.Button(new Rect(185,39,45,50), "", "eraseAllBtn")) {
				refMan.telestrater().eraseAll();
			}
			
			if(GUI.Button(new Rect(262,39,45,50), "", "saveBtn")) {
				captureScreenshot();
			}
			
			// Position for the close x btn
			// at the top right of the popup
			if(GUI.Button(new Rect(drawRect.width-71, 0,65,30), "", "noBG")) {
				// The close button does not close the popup. It shows the confirmation warning,
				// and only OK ends drawing.
				showingDrawPopupWarning = true;
			}
		}

		GUI.EndGroup();
		
		if(refMan.telestrater().telestraterIsActive()) {
			if(refMan.telestrater().isUsingMarker()  && refMan.telestrater().showCustomCursor == true) {
				// GUI y runs top-down while mouse y runs bottom-up, hence the flip. Over the top
				// bar the system cursor comes back so the bar stays usable.
				if(Screen.height-Input.mousePosition.y > topBarHeight) {
					Screen.showCursor = false;
					
					// The marker image is shifted up by its own height (21), so its lower-left
					// corner sits at the pointer.
					GUI.Box(new Rect(Input.mousePosition.x, Screen.height-Input.mousePosition.y-21,19,21), "", "markerCursor");
				}
				else {
					Screen.showCursor = true;
				}
			}
			else if(refMan.telestrater().isUsingEraser()  && refMan.telestrater().showCustomCursor == true) {
					if(Screen.height-Input.mousePosition.y > topBarHeight) {
					Screen.showCursor = false;
					
					// The eraser image is offset by about half its size, so it sits roughly
					// centred on the pointer.
					GUI.Box(new Rect(Input.mousePosition.x-9, Screen.height-Input.mousePosition.y-6,19,13), "", "eraserCursor");
				}
				else {
					Screen.showCursor = true;
				}
			}
			else {
				Screen.showCursor = true;
			}
		}
	}
	
	/// <summary>
	/// This is called when a user wants to take a screenshot. It saves the picture into the pictures directory
	/// on Mac, otherwise onto the desktop.
	/// </summary>
	public virtual void captureScreenshot() {
		
		tookScreenshot = true;
		
		// The local date and time make the file name unique for each second. "/" and ":" are
		// replaced because they cannot appear in a file name.
		string _Time = System.DateTime.Now.ToString();
		_Time = _Time.Replace("/","-");
		_Time = _Time.Replace(":",".");
		
		if(Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.OSXEditor ) {
			string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures)
				+ "/Human Anatomy Atlas";
			// The pictures subfolder is created on first use, before the capture writes into it.
			if(!System.IO.Directory.Exists(folderPath))
				System.IO.Directory.CreateDirectory(folderPath);

			Application.CaptureScreenshot(folderPath+"/Screen Shot "+_Time+".png");
			}
		else {
			Application.CaptureScreenshot(
				Environment.GetFolderPath(Environment.SpecialFolder.Desktop) 
				+ "/Screen Shot "+_Time+".png");
		}
	}
	
	/// <summary>
	/// This is called to show the modal "More" menu that serves as a portal to four links:
	/// the about (help), tutorial, contact, and store screens.
	/// </summary>
	public virtual void displayMore(Rect drawRegion) {		
		
		GUI.Box(drawRegion, Resources.Load("popups/"+systemLoadingBarReference.currentLanguage+"/"+texFolder+"/more"+bgString) as Texture);
		GUI.BeginGroup(drawRegion);

		// this function has a portal to four sections. here by the user is presented options
		
		if(GUI.Button(new Rect(35,42,150,32),systemLoadingBarReference.uiTextHash["help"] as string)) {
			// Every option clears moreFlag, so picking one also closes this menu.
			aboutOpen = true;
			moreFlag = false;
		}
		
		// Tutorial
		if(GUI.Button(new Rect(35,81,150,32),systemLoadingBarReference.uiTextHash["tutorial"] as string)) {
			Application.OpenURL(systemLoadingBarReference.uiTextHash["tutorial_link"] as string);
			moreFlag = false;
		
		}
		
		if(GUI.Button(new Rect(35,120,150,32),systemLoadingBarReference.uiTextHash["contact"] as string)) {
			contactFlag = true; 
			moreFlag = false;
		}
		
		// This is the store
		if(GUI.Button(new Rect(35,159,150,32),systemLoadingBarReference.uiTextHash["store"] as string)) {

			StartCoroutine( externalAssetFunctionsReference.loadStoreAssets() );


			storeFlag = true;
			moreFlag = false;
		}

		// Closes the popup
		if(GUI.Button(new Rect(screenshotRect.width-71, 0,65,30), "", "noBG")) {
			moreFlag = false;
		}
		
		GUI.EndGroup();
	}
	
	/// <summary>
	/// This is called to display the store, a webview portal for purchasing additional
	/// image packs and accessories for the app.
	/// </summary>
	public virtual void displayStore(Rect drawRegion) {
		
		Rect _ClosePos;
		float _StoreWidth = 0;
		float _PosX = 0;
		string _Tag = string.Empty;
		GUIStyle _Style = null;
		int _PopupPadding = 30;
		int _FontHeight = 50;
		int _BoxWidth;
		int _BoxHeight;
		int _XPadding = 20;
		int _YPadding = 20;
		string _Skin = string.Empty;
		
		if(skinMode == "DARK")
			_Skin = "_dark";
		else
			_Skin = string.Empty;
		

		// With quickviews open, the store starts after the tab and its width shrinks to
		// Screen.width minus the tab width.
		if(quickviewsFlag == true) {
			_PosX = Screen.width-quickviewsTabWidth;
			_Tag = "definitionHeader";
			_StoreWidth = quickviewsTabWidth;
		}
		else {
			_PosX = Screen.width;
			_Tag = "definitionHeader";
		}
		
		if(externalAssetFunctionsReference.storeLoaded) {
			GUI.BeginGroup(storeRect);
			
			// Position for the close x btn
			// at the top right of the popup
			_ClosePos = new Rect(storeRect.width-45, 0,45,30);
			
			// body
			_Style = new GUIStyle(_Tag);
			
			// storeRect is reassigned after BeginGroup has already used it. The new size and
			// position take effect on the next GUI pass.
			storeRect = new Rect(0+_StoreWidth, Screen.height-bottomBarHeight-externalAssetFunctionsReference.storeHeight, _PosX, externalAssetFunctionsReference.storeHeight);
			
			// Cell width example: a width of 1024 with 20 padding on each side gives 984, so 4
			// columns give 246 per cell.
			_BoxWidth = (int)((_PosX - (_XPadding * 2))/externalAssetFunctionsReference.storeColCount);
			// The title bar height (_PopupPadding) is taken from the store height before splitting
			// the rest into rows.
			_BoxHeight = (int)((externalAssetFunctionsReference.storeHeight - (_YPadding * 2) - _PopupPadding) / externalAssetFunctionsReference.storeRowCount);
			
			GUI.Box(new Rect(70, 0, _PosX-140,_PopupPadding), "", "blueBoxSolid");
			GUI.Box(new Rect(0, 0, _PosX-140,_PopupPadding), Resources.Load("popups/global/"+texFolder+"/bar_left"+_Skin) as Texture);
			GUI.Box(new Rect(_PosX-70, 0, _PosX-140,_PopupPadding), Resources.Load("popups/"+systemLoadingBarReference.currentLanguage+"/"+texFolder+"/bar_right"+_Skin) as Texture);
			// title
			GUI.Box(new Rect(0,0,_PosX,_PopupPadding), systemLoadingBarReference.uiTextHash["store"] as string, _Style);
			
			// main box
			GUI.Box(new Rect(0,_PopupPadding,_PosX,externalAssetFunctionsReference.storeHeight), "", "whiteBox");
			
			int _J = 0;
			int _I = 0;

			// this for loop creates horizontal lines between the boxes
			for(_J=0; _J<=externalAssetFunctionsReference.storeRowCount; _J++) {
				GUI.Box(new Rect(_XPadding,_J*_BoxHeight+_YPadding+_PopupPadding, _BoxWidth*externalAssetFunctionsReference.storeColCount,1), "", "blueBoxSolid");
			}
			
			// this for loop creates vertical lines between the boxes
		for(_I=0; _I<=externalAssetFunctionsReference.storeColCount; _I++) {
			// The left and right borders are always drawn. Inner dividers are drawn only when
			// storeShowInnerLines is set.
			if(_I==0 || _I==externalAssetFunctionsReference.storeColCount) {
				GUI.Box(new Rect(_I*_BoxWidth +_XPadding,_YPadding+_PopupPadding, 1,_BoxHeight*externalAssetFunctionsReference.storeRowCount), "", "blueBoxSolid");
			}
			else if(externalAssetFunctionsReference.storeShowInnerLines) {
				GUI.Box(new Rect(_I*_BoxWidth +_XPadding,_YPadding+_PopupPadding, 1,_BoxHeight*externalAssetFunctionsReference.storeRowCount), "", "blueBoxSolid");
			}

			
			}
			
			
			// This for loop decides whether the box should be vertical and horizontally centered
			for(_I=0; _I<externalAssetFunctionsReference.storeColCount; _I++) {
				for(_J=0; _J<externalAssetFunctionsReference.storeRowCount; _J++) {


					// Measured content size is divided by retinaFactor to bring it back into
					// layout units.
					int _Width = (int)((GUI.skin.GetStyle("storeContent").CalcSize(externalAssetFunctionsReference.storeContentArray[_I,_J]).x)/retinaFactor);
			int _Height = (int)((GUI.skin.GetStyle("storeContent").CalcSize(externalAssetFunctionsReference.storeContentArray[_I,_J]).y)/retinaFactor);
			
			int _BoxX= 0;
			int _BoxY= 0;

					// using the dimension of the box and of the actual size of the loaded image, center the displayed image

						if(externalAssetFunctionsReference.storeCenterArray[_I,_J]==true) {
				_BoxX = (_BoxWidth - (_Width *retinaFactor))/2;
				_BoxY = ((_BoxHeight - (_Height *retinaFactor))/2) - (_BoxHeight-_Height)/2/retinaFactor;
			}
					
			GUI.Box(new Rect(_XPadding+_I*_BoxWidth+_BoxX,_J*_BoxHeight+_YPadding+_PopupPadding+(_BoxHeight-_Height)/2/retinaFactor+_BoxY,(_BoxWidth-_BoxX),(_BoxHeight-((_BoxHeight-_Height)/2))), externalAssetFunctionsReference.storeContentArray[_I,_J], "storeContent");
						if(GUI.Button(new Rect(_XPadding+_I*_BoxWidth,_J*_BoxHeight+_YPadding+_PopupPadding, _BoxWidth,_BoxHeight), "", "noBG")) {
				        Application.OpenURL(externalAssetFunctionsReference.storeActionArray[_I,_J]);
				        }
					
					}
		}
			
			// Closes the popup
			if(GUI.Button(_ClosePos, "", "noBG")) {
				storeFlag = false;
				
				// Store assets are released when the store closes, so reopening it runs
				// loadStoreAssets again.
				externalAssetFunctionsReference.unloadStoreAssets();
			}
			
			// Prevents the closing of the popup on the close click
			if(GUI.Button(new Rect(0,0,_PosX,externalAssetFunctionsReference.storeHeight), "", "noBG")) {
				Debug.Log("you clicked on the click eater!");
			}
			
			GUI.EndGroup();
		}
	}
}
