/*
 * Draws the whole interface once per GUI event and picks one of three screens. Before content
 * starts loading it shows the home screen or a static loading backdrop with its panels and bottom
 * bar. Once the timeline manager reports initialized it draws the working interface: zoom slider,
 * arrow pad, selection buttons, panels, dialogs, top and bottom bars, and timed notices. In every
 * other case it shows the backdrop with an animated spinner and a progress message. Fields carry
 * state across frames: one-shot flags such as kbIsScreening, needScreenshot and needRename hand
 * work to the next frame, and stored timestamps limit notices to a few seconds. When the rate
 * prompt is due, every control drawn before it is disabled, and the prompt is drawn last with
 * input enabled.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

public partial class guiMenu : MonoBehaviour
{
    public virtual void OnGUI()
    {
        // GUI.enabled stays false until the same test switches it back on near the end of the
        // method, so while the rate prompt is due only the prompt's own buttons react.
        if (macAppStore && rateDialog && applicationOpens > opensBeforeDialog)
            GUI.enabled = false;
        // The skin must be set before the width measurements below, because CalcSize reads the
        // skin's named styles.
        GUI.skin = vbSkin;
        // Label widths are measured only once and cached through calculatedTextWidth. Each width
        // is the localized text size plus fixed padding; for example, an "add" label measuring 40
        // px gives searchResultsAddWidth = 40 + 9 + 4 = 53.
        if (!calculatedTextWidth)
        {
            searchResultsAddWidth = (int)(GUI.skin.GetStyle("resultsText").CalcSize(new GUIContent(systemLoadingBarReference.uiTextHash["add"] as string)).x + 9 + 4);
            searchResultsSelectWidth = (int)(GUI.skin.GetStyle("resultsText").CalcSize(new GUIContent(systemLoadingBarReference.uiTextHash["select"] as string)).x + 9 + 4);
            searchResultsGoToWidth = (int)(GUI.skin.GetStyle("resultsText").CalcSize(new GUIContent(systemLoadingBarReference.uiTextHash["go_to"] as string)).x + 4 + 16);
            // The results width is a fixed 315 px plus the measured select and go-to widths; with
            // 50 and 70 it comes to 435.
            searchResultsWidth = 315 + searchResultsSelectWidth + searchResultsGoToWidth;
            backToPageWidth = (int)(GUI.skin.GetStyle("topBarText").CalcSize(new GUIContent((systemLoadingBarReference.uiTextHash["go_to_page2"] as string) + " >")).x + 18);
            goToPageWidth = (int)(GUI.skin.GetStyle("topBarText").CalcSize(new GUIContent("< " + (systemLoadingBarReference.uiTextHash["back_to_page1"] as string))).x + -8);
            calculatedTextWidth = true;
        }
        // This invisible full-screen button is drawn before any other control, so it takes mouse
        // presses and later controls cannot react while a view screenshot is pending or being
        // waited on.
        if (needScreenshot || waitScreenshot)
            GUI.Button(new Rect(0, 0, Screen.width, Screen.height), string.Empty, "noBG");
        // This is the pre-content mode. contentLoaded is set once the timeline manager is
        // initialized and is not cleared in this method, so after that this branch no longer runs.
        if (loadContent == -1 && !contentLoaded)
        {
            if (homeFlag)
            {
                reposition(false);
                // Only French has its own home screen; every other language code falls to
                // displayHomeScreen.
                if (systemLoadingBarReference.currentLanguage == "fr")
                    displayHomeScreenFrench();
                else
                    displayHomeScreen();
            }
            else
            {
                reposition(false);
                // loadingScreenImageString records which backdrop is loaded, so Resources.Load
                // runs once rather than on every GUI event. The path is built from the language
                // and retinaString, for example "loading/en/bg_landscape" followed by
                // retinaString.
                if (loadingScreenImageString != "landscape")
                {
                    loadingScreenImageString = "landscape";
                    loadingScreenImage = Resources.Load("loading/" + systemLoadingBarReference.currentLanguage + "/" + "bg_landscape" + retinaString) as Texture2D;
                    Resources.UnloadUnusedAssets();
                }
                // On small screens the backdrop keeps a 4:3 shape and is at least 800x600. The
                // ratio test picks the side that limits the fit: a 900x800 screen gives 0.88 <
                // 1.04, so the width decides.
                if (underStandardResolution)
                {
                    if (Screen.width / 1024f < Screen.height / 768f)
                    {
                        loadWidth = Mathf.Max(Screen.width, 800);
                        // loadWidth and loadHeight are floats, so the division keeps its fraction:
                        // 900 gives 900 / 1024 * 768 = 675.
                        loadHeight = (int)(loadWidth / 1024 * 768);
                    }
                    else
                    {
                        // On a screen that is wider than 4:3, the height decides: 1000x600 gives
                        // loadHeight 600 and loadWidth 600 / 768 * 1024 = 800.
                        loadHeight = Mathf.Max(Screen.height, 600);
                        loadWidth = (int)(loadHeight / 768 * 1024);
                    }
                }
                else
                {
                    // At standard resolution the backdrop keeps its native 1024x768 and is only
                    // centred.
                    loadWidth = 1024;
                    loadHeight = 768;
                }
                // The backdrop is centred with half the leftover space on each side; a 1280 px
                // wide screen gives x = (1280 - 1024) / 2 = 128.
                GUI.Box(new Rect((Screen.width - loadWidth) / 2, (Screen.height - loadHeight) / 2, loadWidth, loadHeight), loadingScreenImage, "noBG");
                // At most one of the More, Contact and Store panels is drawn, in that order of
                // precedence; Mac App Store builds get their own contact panel.
                if (moreFlag)
                    displayMore(moreRect);
                else
                    if (contactFlag)
                {
                    if (macAppStore)
                        displayContactMacAppStore(contactRect);
                    else
                        displayContact(contactRect);
                }
                else
                    if (storeFlag)
                        displayStore(storeRect);
                if (aboutOpen)
                {
                    // The About window covers the whole screen and uses window id 99. It is
                    // rebuilt each frame, and its returned rect is stored back.
                    aboutRect = new Rect(0, 0, Screen.width, Screen.height);
                    aboutRect = GUI.Window(99, aboutRect, displayAbout, string.Empty);
                }
                // The bottom bar spans the full width at the bottom of the screen; it is drawn
                // after the panels and the About window call.
                bottomBarRect = new Rect(0, Screen.height - bottomBarHeight, Screen.width, bottomBarHeight);
                showBottomBar = true;
                displayBottomBar(bottomBarRect);
            }
        }
        else
            if (timelineManagerFunctionsReference.initialized)
        {
            // Reaching this branch marks content as loaded for good, which keeps the pre-content
            // branch from running again.
            contentLoaded = true;
            if (homeFlag)
            {
                reposition(false);
                if (systemLoadingBarReference.currentLanguage == "fr")
                    displayHomeScreenFrench();
                else
                    displayHomeScreen();
            }
            else
            {
                // On the first loaded frame initReposition is true: quickviews open unless a quiz
                // was chosen, and reposition gets true only on that frame because the flag is then
                // cleared.
                if (initReposition && !hasQuizBeenChosen)
                    quickviewsFlag = true;
                reposition(initReposition);
                initReposition = false;
                if (refMan.telestrater().telestraterIsActive())
                {
                    // The telestrater overlay is scaled by scaleRatioX and scaleRatioY and
                    // centred. For example, textureWidth 1024 at scale 0.5 on an 800 px screen
                    // gives width 512 and x = (800 - 512) / 2 = 144.
                    refMan.telestrater().texturePosition = new Rect((Screen.width - refMan.telestrater().textureWidth * scaleRatioX) / 2, (Screen.height - refMan.telestrater().textureHeight * scaleRatioY) / 2, refMan.telestrater().textureWidth * scaleRatioX, refMan.telestrater().textureHeight * scaleRatioY);
                    GUI.Box(refMan.telestrater().texturePosition, string.Empty, "TS_Overlay");
                }
                // landscapeOffset moves the navigation controls 27 px right in the orientations
                // where ppOrientation >= 2 with quickviews open, or under testLandscape, but never
                // in quiz mode. Every nav x position adds landscapeOffset and subtracts
                // quickviewsOffset.
                if (((ppOrientation >= 2 && quickviewsFlag) || testLandscape) && !isQuizModeActive)
                    landscapeOffset = 27;
                else
                    landscapeOffset = 0;
                // keyboard is reached through late-bound runtime calls, so its members are looked
                // up when this runs. While it is active and search is hidden, text longer than
                // maxViewNameLength is cut to that length (25 characters with a limit of 20 keep
                // the first 20). The text is then copied into viewNameString each frame.
                if (keyboard != null)
                {
                    if (RuntimeServices.ToBool(UnityScript.Lang.UnityRuntimeServices.GetProperty(keyboard, "active")) && RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(keyboard, "text"), "length"), maxViewNameLength)) && !showSearch)
                        RuntimeServices.SetProperty(keyboard, "text", UnityScript.Lang.UnityRuntimeServices.Invoke(UnityScript.Lang.UnityRuntimeServices.GetProperty(keyboard, "text"), "Substring", new object[] { 0, maxViewNameLength }, typeof(MonoBehaviour)));
                    viewNameString = (string)RuntimeServices.Coerce(UnityScript.Lang.UnityRuntimeServices.GetProperty(keyboard, "text"), typeof(string));
                }
                // kbIsScreening is set when OK is pressed in the save dialog. One frame later it
                // becomes needScreenshot, which starts the view save at the end of this frame, and
                // waitScreenshot, which hides the view-added notice for one frame. It is cleared
                // so this happens once.
                if (kbIsScreening)
                {
                    needScreenshot = true;
                    waitScreenshot = true;
                    kbIsScreening = false;
                }
                // Pending renames are applied only after edit screens mode ends. An entry whose
                // newName is empty gets its prevName back, so a view is never given an empty name.
                if (needRename && !editScreensMode)
                {
                    // renameArray is untyped, so each entry is cast to renameObject on every
                    // access.
                    int a = 0;
                    while (a < renameArray.length)
                    {
                        if ((renameArray[a] as renameObject).newName != string.Empty)
                            viewSaverReference.renameView((renameArray[a] as renameObject).screenTarget, (renameArray[a] as renameObject).newName);
                        else
                            viewSaverReference.renameView((renameArray[a] as renameObject).screenTarget, (renameArray[a] as renameObject).prevName);
                        a++;
                    }
                    // The array and the target index are reset after the loop so the same renames
                    // are not applied again; -1 means no screen is targeted.
                    renameArray = new UnityScript.Lang.Array();
                    needRename = false;
                    renameScreensTarget = -1;
                    // The list is sorted again after renaming because names affect alpha order;
                    // then the page's thumbs are loaded again, as after a sort button.
                    if (viewSaverReference.sortBy == "alpha")
                        viewSaverReference.alphaSort();
                    else
                        viewSaverReference.timeSort();
                    customThumbsLoaded = false;
                }
                // The live quiz takes precedence, and final results are drawn only when no quiz is
                // in progress.
                if (refMan.quizManager().isQuizInProgress())
                    displayQuiz();
                else
                    if (refMan.quizManager().isShowingFinalResults())
                    displayFinalResults();
                // Navigation controls are drawn only once the main script reports it is ready for
                // GUI.
                if (mainScriptReference.readyForGUI)
                {
                    // navBoundaryRect holds the rect of the open panel, and an all-zero rect means
                    // none is open; definition wins over contact, and contact over store. A
                    // control whose top lies below the panel's yMin is drawn as an inert Box so
                    // clicks do not pass through. With contactRect.yMin 200, the up arrow at 139
                    // stays live and the down arrow at 237 becomes a Box.
                    navBoundaryRect = new Rect(0, 0, 0, 0);
                    if (definitionFlag)
                        navBoundaryRect = definitionRect;
                    else
                        if (contactFlag)
                        navBoundaryRect = contactRect;
                    else
                        if (storeFlag)
                            navBoundaryRect = storeRect;
                    // The zoom slider is hidden while drawing and in screenshot mode.
                    if (!drawFlag && !screenshotMode)
                    {
                        // The distance is saved before the slider so a change can be detected this
                        // frame. The slider's left end is distanceMax and its right end is
                        // distanceMin, so dragging right (toward the zoom-in icon) lowers the
                        // distance.
                        float distanceBeforeSlider = objectInspectionScript.distance;
                        bool sliderReadOnly = false;
                        // The slider is drawn disabled during camera animation, when an open panel
                        // starts above its row, or while the save dialog is open. sliderReadOnly
                        // records that the slider was drawn read-only.
                        if (cameraFunctionsReference.animating || (navBoundaryRect.yMin < 240 + arrowSize && navBoundaryRect.yMax != 0 || openSaveViewFlag))
                        {
                            bool wasEnabled = GUI.enabled;
                            GUI.enabled = false;
                            GUI.color = new Color(1, 1, 1, 2);
                            GUI.HorizontalSlider(new Rect(65 + landscapeOffset - quickviewsOffset, 240 + arrowSize, 93, 20), objectInspectionScript.distance, objectInspectionScript.distanceMax, objectInspectionScript.distanceMin);
                            sliderReadOnly = true;
                            // The earlier state comes back, so the rate prompt's disable holds
                            // for the rest of the frame.
                            GUI.enabled = wasEnabled;
                            GUI.color = new Color(1, 1, 1, 1);
                        }
                        else
                            objectInspectionScript.distance = GUI.HorizontalSlider(new Rect(65 + landscapeOffset - quickviewsOffset, 240 + arrowSize, 93, 20), objectInspectionScript.distance, objectInspectionScript.distanceMax, objectInspectionScript.distanceMin);
                        // GUI.changed can already be true from controls drawn earlier this frame,
                        // so the camera moves only if the slider was live.
                        if (GUI.changed || objectInspectionScript.distance != distanceBeforeSlider)
                        {
                            if (!sliderReadOnly)
                            {
                                // Only the camera's z is set to the slider distance; x and y are
                                // kept. After a manual zoom, the timeline manager's onRails is
                                // cleared.
                                Vector3 cameraPosition = mainScriptReference.mainCamera.transform.position;
                                cameraPosition.z = objectInspectionScript.distance;
                                mainScriptReference.mainCamera.transform.position = cameraPosition;
                                timelineManagerFunctionsReference.onRails = false;
                            }
                        }
                        GUI.Box(new Rect(55 + landscapeOffset - quickviewsOffset, 241 + arrowSize, 12, 24), string.Empty, "zoomOutIcon");
                        GUI.Box(new Rect(150 + landscapeOffset - quickviewsOffset, 237 + arrowSize, 16, 31), string.Empty, "zoomInIcon");
                    }
                    // The saved-screenshot notice appears 0.5 s after screenshotMessageTime and
                    // ends at 3.5 s. A stamp of 10.0 shows it for 10.5 < t < 13.5, and at 13.5 the
                    // flags are cleared and memory is freed. For an emailed screenshot the notice
                    // is skipped and the flags are cleared at once.
                    if (screenshotMessage)
                    {
                        if (Time.time - screenshotMessageTime < 3.5f && Time.time - screenshotMessageTime > 0.5f)
                        {
                            string noticeText = null;
                            // Mac players and the Mac editor use the Pictures text key; every
                            // other platform uses the Desktop key.
                            if (Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.OSXEditor)
                                noticeText = systemLoadingBarReference.uiTextHash["screenshot_saved_to_pictures"] as string;
                            else
                                noticeText = systemLoadingBarReference.uiTextHash["screenshot_saved_to_desktop"] as string;
                            // The notice box is sized from its text, placed at the right edge 16
                            // px above the bottom bar, and made twice the text height.
                            Vector2 noticeSize = GUI.skin.GetStyle("addedObject").CalcSize(new GUIContent(noticeText));
                            if (!emailScreenshot)
                                GUI.Box(new Rect(Screen.width - (noticeSize.x + 10), Screen.height - (bottomBarHeight + noticeSize.y + 16), noticeSize.x + 10, noticeSize.y * 2), noticeText, "addedObject");
                            else
                            {
                                screenshotMessage = false;
                                emailScreenshot = false;
                            }
                        }
                        else
                            if (Time.time - screenshotMessageTime >= 3.5f)
                        {
                            screenshotMessage = false;
                            emailScreenshot = false;
                            Resources.UnloadUnusedAssets();
                            System.GC.Collect();
                        }
                    }
                    // The arrow pad and the selection buttons appear only when no quickview is
                    // selected and drawing is off.
                    if (quickviewsSelection == string.Empty && !drawFlag)
                    {
                        if (!screenshotMode)
                        {
                            // RepeatButton returns true on each frame the button is held, so
                            // dragBody runs repeatedly. The step scales by targetFrameRate /
                            // currentFPS to keep the speed per second steady: speed 1, target 60
                            // and 30 fps give 1 * 2 * 60 / 30 = 4 per call, against 2 at 60 fps. A
                            // call is made only while the mouse is on screen, the left button is
                            // down and the camera is not animating.
                            if (navBoundaryRect.yMin < 139 && navBoundaryRect.yMax != 0 || openSaveViewFlag)
                                GUI.Box(new Rect(97 + landscapeOffset - quickviewsOffset, 139, arrowSize, arrowSize), new GUIContent(string.Empty, "Up Arrow"), "arrowUp");
                            else
                                if (GUI.RepeatButton(new Rect(97 + landscapeOffset - quickviewsOffset, 139, arrowSize, arrowSize), new GUIContent(string.Empty, "Up Arrow"), "arrowUp"))
                            {
                                if (Input.mousePosition.x >= 0 && Input.mousePosition.x <= Screen.width && Input.mousePosition.y >= 0 && Input.mousePosition.y <= Screen.height && Input.GetMouseButton(0) && !cameraFunctionsReference.animating)
                                    guiFunctionsReference.dragBody(0, mainScriptReference.dragBodySpeed * 2 * Application.targetFrameRate / mainScriptReference.currentFPS);
                            }
                            // Down uses the same step negated, so up and down move along the
                            // second dragBody argument in opposite directions.
                            if (navBoundaryRect.yMin < 237 && navBoundaryRect.yMax != 0 || openSaveViewFlag)
                                GUI.Box(new Rect(97 + landscapeOffset - quickviewsOffset, 237, arrowSize, arrowSize), new GUIContent(string.Empty, "Down Arrow"), "arrowDown");
                            else
                                if (GUI.RepeatButton(new Rect(97 + landscapeOffset - quickviewsOffset, 237, arrowSize, arrowSize), new GUIContent(string.Empty, "Down Arrow"), "arrowDown"))
                            {
                                if (Input.mousePosition.x >= 0 && Input.mousePosition.x <= Screen.width && Input.mousePosition.y >= 0 && Input.mousePosition.y <= Screen.height && Input.GetMouseButton(0) && !cameraFunctionsReference.animating)
                                    guiFunctionsReference.dragBody(0, -mainScriptReference.dragBodySpeed * 2 * Application.targetFrameRate / mainScriptReference.currentFPS);
                            }
                            // Left and right share one test at y = 190 and move along the first
                            // dragBody argument: negative for left, positive for right.
                            if (navBoundaryRect.yMin < 190 && navBoundaryRect.yMax != 0 || openSaveViewFlag)
                            {
                                GUI.Box(new Rect(46 + landscapeOffset - quickviewsOffset, 190, arrowSize, arrowSize), new GUIContent(string.Empty, "Left Arrow"), "arrowLeft");
                                GUI.Box(new Rect(143 + landscapeOffset - quickviewsOffset, 190, arrowSize, arrowSize), new GUIContent(string.Empty, "Right Arrow"), "arrowRight");
                            }
                            else
                            {
                                if (GUI.RepeatButton(new Rect(46 + landscapeOffset - quickviewsOffset, 190, arrowSize, arrowSize), new GUIContent(string.Empty, "Left Arrow"), "arrowLeft"))
                                {
                                    if (Input.mousePosition.x >= 0 && Input.mousePosition.x <= Screen.width && Input.mousePosition.y >= 0 && Input.mousePosition.y <= Screen.height && Input.GetMouseButton(0) && !cameraFunctionsReference.animating)
                                        guiFunctionsReference.dragBody(-mainScriptReference.dragBodySpeed * 2 * Application.targetFrameRate / mainScriptReference.currentFPS, 0);
                                }
                                if (GUI.RepeatButton(new Rect(143 + landscapeOffset - quickviewsOffset, 190, arrowSize, arrowSize), new GUIContent(string.Empty, "Right Arrow"), "arrowRight"))
                                {
                                    if (Input.mousePosition.x >= 0 && Input.mousePosition.x <= Screen.width && Input.mousePosition.y >= 0 && Input.mousePosition.y <= Screen.height && Input.GetMouseButton(0) && !cameraFunctionsReference.animating)
                                        guiFunctionsReference.dragBody(mainScriptReference.dragBodySpeed * 2 * Application.targetFrameRate / mainScriptReference.currentFPS, 0);
                                }
                            }
                            // arrowRect is the 125x125 area holding the four arrows, from x 46 and
                            // y 139 down to 264.
                            arrowRect = new Rect(46 + landscapeOffset - quickviewsOffset, 139, 125, 125);
                        }
                        else
                        {
                            // In screenshot mode the joystick and wheel are hidden so they do not
                            // appear in the capture.
                            mainScriptReference.joystick.renderer.enabled = false;
                            mainScriptReference.wheel.guiTexture.enabled = false;
                        }
                        // navBottom starts at 305 and grows by navButtonHeight for each button
                        // row; controlRect later spans from 305 to navBottom. For example, three
                        // rows at 32 px give navBottom 401 and a height of 96, and with no rows
                        // the height is 0.
                        navBottom = 305;
                        int quizRowOffset = 0;
                        // In quiz mode a refresh button takes the first slot, and quizRowOffset
                        // moves the later buttons down by 32 px.
                        if (isQuizModeActive && hasQuizBeenChosen)
                        {
                            // In quiz mode the refresh button resets everything through
                            // resetAll("unity") and closes the tools panel.
                            if (GUI.Button(new Rect(52 + landscapeOffset - quickviewsOffset, 307, navButtonWidth, navButtonHeight), systemLoadingBarReference.uiTextHash["refresh_view"] as string))
                            {
                                guiFunctionsReference.resetAll("unity");
                                toolsFlag = false;
                            }
                            navBottom += navButtonHeight;
                            quizRowOffset = 32;
                        }
                        else
                            quizRowOffset = 0;
                        // Show, Fade and Hide appear only while an object is selected; each is
                        // drawn as an inert Box when an open panel reaches its row.
                        if (selectionFunctionsReference.lastSelectedObject != null)
                        {
                            if (navBoundaryRect.yMin < 307 + quizRowOffset && navBoundaryRect.yMax != 0)
                                GUI.Box(new Rect(52 + landscapeOffset - quickviewsOffset, 307 + quizRowOffset, navButtonWidth, navButtonHeight), systemLoadingBarReference.uiTextHash["show"] as string, "button");
                            else
                                if (GUI.Button(new Rect(52 + landscapeOffset - quickviewsOffset, 307 + quizRowOffset, navButtonWidth, navButtonHeight), systemLoadingBarReference.uiTextHash["show"] as string))
                            {
                                // Show makes the selected objects solid and then shows them; Fade
                                // below shows them first and then makes them transparent.
                                guiFunctionsReference.solidSelectedObjects();
                                guiFunctionsReference.showSelectedObjects();
                            }
                            navBottom += navButtonHeight;
                            if (navBoundaryRect.yMin < 339 + quizRowOffset && navBoundaryRect.yMax != 0)
                                GUI.Box(new Rect(52 + landscapeOffset - quickviewsOffset, 339 + quizRowOffset, navButtonWidth, navButtonHeight), systemLoadingBarReference.uiTextHash["fade"] as string, "button");
                            else
                                if (GUI.Button(new Rect(52 + landscapeOffset - quickviewsOffset, 339 + quizRowOffset, navButtonWidth, navButtonHeight), systemLoadingBarReference.uiTextHash["fade"] as string))
                            {
                                guiFunctionsReference.showSelectedObjects();
                                guiFunctionsReference.transparentSelectedObjects();
                            }
                            navBottom += navButtonHeight;
                            if (navBoundaryRect.yMin < 371 + quizRowOffset && navBoundaryRect.yMax != 0)
                                GUI.Box(new Rect(52 + landscapeOffset - quickviewsOffset, 371 + quizRowOffset, navButtonWidth, navButtonHeight), systemLoadingBarReference.uiTextHash["hide"] as string, "button");
                            else
                                if (GUI.Button(new Rect(52 + landscapeOffset - quickviewsOffset, 371 + quizRowOffset, navButtonWidth, navButtonHeight), systemLoadingBarReference.uiTextHash["hide"] as string))
                                guiFunctionsReference.hideSelectedObjects();
                            navBottom += navButtonHeight;
                            // The selection-mode buttons appear only outside quiz mode. With
                            // either shift flag set, Single select and Deselect all are offered;
                            // otherwise only Multiple select. The mode buttons set or clear
                            // guiShiftDown and close tools.
                            if (!isQuizModeActive)
                            {
                                if (!mainScriptReference.shiftDown && !mainScriptReference.guiShiftDown)
                                {
                                    // These rows use fixed y values without quizRowOffset; the
                                    // quiz offset does not apply because this block runs only
                                    // outside quiz mode.
                                    if (navBoundaryRect.yMin < 403 && navBoundaryRect.yMax != 0)
                                        GUI.Box(new Rect(52 + landscapeOffset - quickviewsOffset, 403, navButtonWidth, navButtonHeight), systemLoadingBarReference.uiTextHash["multiple_select"] as string, "button");
                                    else
                                        if (GUI.Button(new Rect(52 + landscapeOffset - quickviewsOffset, 403, navButtonWidth, navButtonHeight), systemLoadingBarReference.uiTextHash["multiple_select"] as string))
                                    {
                                        mainScriptReference.guiShiftDown = true;
                                        toolsFlag = false;
                                    }
                                    navBottom += navButtonHeight;
                                }
                                else
                                {
                                    if (navBoundaryRect.yMin < 403 && navBoundaryRect.yMax != 0)
                                        GUI.Box(new Rect(52 + landscapeOffset - quickviewsOffset, 403, navButtonWidth, navButtonHeight), systemLoadingBarReference.uiTextHash["single_select"] as string, "button");
                                    else
                                        if (GUI.Button(new Rect(52 + landscapeOffset - quickviewsOffset, 403, navButtonWidth, navButtonHeight), systemLoadingBarReference.uiTextHash["single_select"] as string))
                                    {
                                        mainScriptReference.guiShiftDown = false;
                                        toolsFlag = false;
                                    }
                                    navBottom += navButtonHeight;
                                    if (navBoundaryRect.yMin < 435 && navBoundaryRect.yMax != 0)
                                        GUI.Box(new Rect(52 + landscapeOffset - quickviewsOffset, 435, navButtonWidth, navButtonHeight), systemLoadingBarReference.uiTextHash["deselect_all"] as string, "button");
                                    else
                                        if (GUI.Button(new Rect(52 + landscapeOffset - quickviewsOffset, 435, navButtonWidth, navButtonHeight), systemLoadingBarReference.uiTextHash["deselect_all"] as string))
                                        selectionFunctionsReference.deselectAll(string.Empty);
                                    navBottom += navButtonHeight;
                                }
                            }
                        }
                        // controlRect is rebuilt each frame from navBottom, so its height always
                        // matches the number of button rows drawn.
                        controlRect = new Rect(46 + landscapeOffset - quickviewsOffset, 305, 125, navBottom - 305);
                        // The object-added notice lasts 3 s from addedTime; after that
                        // addedDisplay is cleared so the notice and the breadcrumb test below see
                        // no notice.
                        if (addedDisplay != string.Empty && Time.time - addedTime < 3)
                            displayAddedInfo(addedDisplay, " " + (systemLoadingBarReference.uiTextHash["xxx_added"] as string));
                        else
                            addedDisplay = string.Empty;
                        // The breadcrumb is drawn only when no search results, search in progress,
                        // added notice, short-string state or save dialog would overlap it.
                        // breadcrumbWasDisplayed remembers that one was shown for a real
                        // selection.
                        if (!showSearchResults && !searchFunctionsReference.isSearching() && addedDisplay == string.Empty && !stringTooSmall && !openSaveViewFlag)
                        {
                            displayBreadcrumb(selectionFunctionsReference.lastSelectedObject);
                            if (selectionFunctionsReference.lastSelectedObject != null)
                                breadcrumbWasDisplayed = true;
                        }
                        // When the selection is cleared after a breadcrumb, the cached breadcrumb
                        // data is dropped and memory is freed once, because the flag is reset
                        // here.
                        if (breadcrumbWasDisplayed && selectionFunctionsReference.lastSelectedObject == null)
                        {
                            breadcrumbWasDisplayed = false;
                            lastBreadcrumbObj = null;
                            bcRect = null;
                            bcText = null;
                            Resources.UnloadUnusedAssets();
                            System.GC.Collect();
                        }
                    }
                }
                // At most one of tools, definition, draw, screenshot and search is handled per
                // frame, in that order of precedence.
                if (toolsFlag)
                    displayTools(toolsRect);
                else
                    if (definitionFlag)
                    displayDefinition(definitionRect);
                else
                    if (drawFlag)
                {
                    // The drawing panel is hidden while a screenshot is taken or its message
                    // shows. Each frame, before drawing, the bubble and bottom bar are registered
                    // as off-limit zones for the telestrater.
                    if (!tookScreenshot && !screenshotMessage)
                    {
                        refMan.telestrater().updateOffLimitZone("drawBubble", drawRect);
                        refMan.telestrater().updateOffLimitZone("bottomBar", new Rect(0, Screen.height - bottomBarHeight, Screen.width, bottomBarHeight));
                        displayDraw(drawRect);
                    }
                }
                else
                    if (screenshotFlag)
                {
                    // screenshotFlag is cleared before capturing so the capture runs on one frame
                    // only.
                    screenshotFlag = false;
                    captureScreenshot();
                }
                else
                    if (searchFlag)
                    displaySearchType(searchTypeRect);
                // The too-many-views notice stays until OK clears tooManySavedFlag.
                if (tooManySavedFlag)
                {
                    GUI.Box(new Rect(Screen.width / 2 - 150, Screen.height / 2 - 110, 300, 110), string.Empty, "borderBox");
                    GUI.Label(new Rect(Screen.width / 2 - 150 + 6, Screen.height / 2 - 100, 290, 100), systemLoadingBarReference.uiTextHash["maximum_saved_views"] as string, "resultsText");
                    if (GUI.Button(new Rect(Screen.width / 2 - navButtonWidth / 2, Screen.height / 2 - 43, navButtonWidth, navButtonHeight), systemLoadingBarReference.uiTextHash["ok"] as string))
                        tooManySavedFlag = false;
                }
                // The save-view dialog draws a header, a frame and a field. The prompt image shows
                // behind the field only while the name is empty.
                if (openSaveViewFlag)
                {
                    GUI.Box(new Rect(Screen.width / 2 - 150, Screen.height / 2 - 115, 300, 30), systemLoadingBarReference.uiTextHash["save_view"] as string, "saveViewHead");
                    GUI.Box(new Rect(Screen.width / 2 - 150, Screen.height / 2 - 85, 300, 100), string.Empty, "borderBox");
                    GUI.Box(new Rect(Screen.width / 2 - 150 + 6 + 22 + 45, Screen.height / 2 - 66, 155, 20), string.Empty, "borderBox");
                    if (viewNameString == string.Empty)
                        GUI.Box(new Rect(Screen.width / 2 - 150 + 8 + 22 + 45, Screen.height / 2 - 66, 155, 20), Resources.Load("textures/ui/saveViewPrompt") as Texture);
                    GUI.SetNextControlName("newSaveViewField");
                    // The field limits the name to maxViewNameLength characters, and newlines are
                    // stripped so the name stays on one line.
                    viewNameString = GUI.TextField(new Rect(Screen.width / 2 - 150 + 12 + 22 + 45, Screen.height / 2 - 64, 245, 20), viewNameString, maxViewNameLength, "resultsText");
                    viewNameString = viewNameString.Replace("\n", string.Empty);
                    // focusOnSaveViewField moves keyboard focus to the named field once and is
                    // then cleared.
                    if (focusOnSaveViewField)
                    {
                        Debug.Log("Switching direct control.");
                        GUI.FocusControl("newSaveViewField");
                        focusOnSaveViewField = false;
                    }
                    // OK closes the dialog and sets kbIsScreening, so the view is saved over the
                    // next two frames.
                    if (GUI.Button(new Rect(Screen.width / 2 - navButtonWidth / 2, Screen.height / 2 - 32, navButtonWidth, navButtonHeight), systemLoadingBarReference.uiTextHash["ok"] as string))
                    {
                        kbIsScreening = true;
                        stringTooSmall = false;
                        openSaveViewFlag = false;
                    }
                    // This full-screen button comes after the dialog's own buttons, so they still
                    // work, but it takes clicks meant for controls drawn later this frame. The nav
                    // controls drawn earlier are already Boxes while the dialog is open.
                    if (GUI.Button(new Rect(0, 0, Screen.width, Screen.height), string.Empty, "noBG"))
                    {
                    }
                }
                // The top bar is rebuilt at full width every frame.
                topBarRect = new Rect(0, 0, Screen.width, topBarHeight);
                displayTopBar(topBarRect);
                // Quickviews appear only in "MAX" screen mode and not after a quiz is chosen.
                if (quickviewsFlag && screenMode == "MAX" && !hasQuizBeenChosen)
                    displayQuickviews();
                // This blocker comes after the top bar and quickviews, so they stay usable in edit
                // screens mode while the controls drawn after it do not.
                if (editScreensMode)
                    GUI.Button(new Rect(0, 0, Screen.width, Screen.height), string.Empty, "noBG");
                if (needScreenshot)
                {
                    // The save coroutine starts at the end of the frame that set needScreenshot.
                    // StartCoroutine_Auto returns at the coroutine's first yield, and addedName is
                    // read right after that.
                    StartCoroutine_Auto(viewSaverReference.makeNewView(viewNameString));
                    addedViewDisplay = viewSaverReference.addedName;
                    needScreenshot = false;
                }
                // Only one notice is shown at a time: an object notice cancels the view and gender
                // notices, and a view notice cancels the gender notice. A cancelled view notice
                // has no first frame to skip, so the screenshot wait ends too.
                if (addedDisplay != string.Empty)
                {
                    addedViewDisplay = string.Empty;
                    addedGenderDisplay = string.Empty;
                    waitScreenshot = false;
                    viewSaverReference.addedTime = 0;
                }
                else
                    if (addedViewDisplay != string.Empty)
                    addedGenderDisplay = string.Empty;
                // The view-added notice waits until addedViewTime picks up
                // viewSaverReference.addedTime, which the else branch copies each frame. It then
                // lasts 3 s (a stamp of 20.0 shows it until 23.0). The first frame is skipped
                // while waitScreenshot is still set. On expiry addedTime is reset to 0 so a stale
                // time is not copied again.
                if (addedViewDisplay != string.Empty && addedViewTime != 0)
                {
                    if (!(Time.time - addedViewTime >= 3))
                    {
                        if (waitScreenshot)
                            waitScreenshot = false;
                        else
                            displayAddedInfo(addedViewDisplay, " " + (systemLoadingBarReference.uiTextHash["xxx_added_my_views"] as string));
                    }
                    else
                    {
                        addedViewDisplay = string.Empty;
                        viewSaverReference.addedTime = 0;
                        Resources.UnloadUnusedAssets();
                        System.GC.Collect();
                    }
                }
                else
                    addedViewTime = viewSaverReference.addedTime;
                // The gender notice lasts 3 s from addedGenderTime and has no suffix text.
                if (addedGenderDisplay != string.Empty && Time.time - addedGenderTime < 3)
                    displayAddedInfo(addedGenderDisplay, string.Empty);
                else
                    addedGenderDisplay = string.Empty;
                // These panels are drawn after the top bar, quickviews and notices so they appear
                // above them.
                if (moreFlag)
                    displayMore(moreRect);
                else
                    if (contactFlag)
                {
                    if (macAppStore)
                        displayContactMacAppStore(contactRect);
                    else
                        displayContact(contactRect);
                }
                else
                    if (storeFlag)
                        displayStore(storeRect);
                if (showSearch)
                    displaySearchingItems();
                if (aboutOpen)
                {
                    aboutRect = new Rect(0, 0, Screen.width, Screen.height);
                    aboutRect = GUI.Window(99, aboutRect, displayAbout, string.Empty);
                }
                bottomBarRect = new Rect(0, Screen.height - bottomBarHeight, Screen.width, bottomBarHeight);
                displayBottomBar(bottomBarRect);
                // genderChanged shows a white box over the content area, between the quickviews
                // tab and the top and bottom bars, for a single frame, because the flag is cleared
                // right away.
                if (genderChanged)
                {
                    GUI.Box(new Rect(quickviewsTabWidth, topBarHeight, Screen.width - quickviewsTabWidth, Screen.height - bottomBarHeight - topBarHeight), string.Empty, "whiteBox");
                    genderChanged = false;
                }
                // After the first loaded frame, the eight spinner textures and the backdrop are
                // released and memory is freed once; loadingComplete keeps this from repeating.
                if (!loadingComplete)
                {
                    int k = 0;
                    while (k < 8)
                    {
                        spinnerTextures[k] = null;
                        k++;
                    }
                    loadingScreenImage = null;
                    Resources.UnloadUnusedAssets();
                    System.GC.Collect();
                    loadingComplete = true;
                }
            }
        }
        else
        {
            // The spinner frame advances at most once every 0.15 s and wraps from 7 to 0, so the
            // eight frames take 1.2 s per cycle.
            if (!(Time.time - lastTime < 0.15f))
            {
                lastTime = Time.time;
                currentSpinner++;
            }
            if (currentSpinner > 7)
                currentSpinner = 0;
            if (loadingScreenImageString != "landscape")
            {
                loadingScreenImageString = "landscape";
                loadingScreenImage = Resources.Load("loading/" + systemLoadingBarReference.currentLanguage + "/" + "bg_landscape" + retinaString) as Texture2D;
                Resources.UnloadUnusedAssets();
            }
            if (underStandardResolution)
            {
                if (Screen.width / 1024f < Screen.height / 768f)
                {
                    loadWidth = Mathf.Max(Screen.width, 800);
                    loadHeight = (int)(loadWidth / 1024 * 768);
                }
                else
                {
                    loadHeight = Mathf.Max(Screen.height, 600);
                    loadWidth = (int)(loadHeight / 768 * 1024);
                }
            }
            else
            {
                loadWidth = 1024;
                loadHeight = 768;
            }
            // loadingYPos is the bottom edge of the centred backdrop: loadHeight plus the top
            // margin. A 900 px screen with loadHeight 768 gives 768 + 66 = 834. The spinner and
            // the message are placed above this edge.
            loadingYPos = (int)(loadHeight + (int)(Screen.height - loadHeight) / 2);
            GUI.Box(new Rect((Screen.width - loadWidth) / 2, (Screen.height - loadHeight) / 2, loadWidth, loadHeight), loadingScreenImage, "noBG");
            // The spinner shows only while the loading percentage is 4 or less; after that only
            // the message remains.
            if (!(systemLoadingBarReference.percentage > 4))
                GUI.Box(new Rect((Screen.width - 58) / 2, loadingYPos - 123 - 17, 58, 58), spinnerTextures[currentSpinner], "noBG");
            // The message width is measured every frame because guiTextMessage can change during
            // loading; the label is centred on that width.
            guiTextMessageWidth = (int)(GUI.skin.GetStyle("blueCenteredText").CalcSize(new GUIContent(systemLoadingBarReference.guiTextMessage)).x);
            GUI.Label(new Rect((Screen.width - guiTextMessageWidth) / 2, loadingYPos - 65 - 5, guiTextMessageWidth, 65), systemLoadingBarReference.guiTextMessage, "blueCenteredText");
        }
        // Input is enabled again so the rate prompt below can be used.
        if (macAppStore && rateDialog && applicationOpens > opensBeforeDialog)
            GUI.enabled = true;
        if (macAppStore && applicationOpens > opensBeforeDialog && rateDialog)
        {
            GUI.Box(new Rect((Screen.width - 350) / 2, (Screen.height - 200) / 2, 370, 200), "\n\n" + (systemLoadingBarReference.uiTextHash["please_rate"] as string), "rateUsBox");
            GUI.Box(new Rect((Screen.width - 350) / 2, (Screen.height - 200) / 2, 370, 30), systemLoadingBarReference.uiTextHash["enjoying"] as string, "rateUsHead");
            if (GUI.Button(new Rect((Screen.width - 120) / 2 + 10, (Screen.height - 200) / 2 + 88, 120, 30), systemLoadingBarReference.uiTextHash["rate_it"] as string))
            {
                // Rate it opens the store page, writes -1 to the showRateDialog PlayerPref and
                // hides the prompt.
                Application.OpenURL("macappstore://itunes.apple.com/us/app/sample-viewer/id000000000?mt=12");
                PlayerPrefs.SetInt("showRateDialog", -1);
                rateDialog = false;
            }
            // Remind me only clears the field, so the saved preference is unchanged.
            if (GUI.Button(new Rect((Screen.width - 120) / 2 + 10, (Screen.height - 200) / 2 + 88 + 35, 120, 30), systemLoadingBarReference.uiTextHash["remind_me"] as string))
                rateDialog = false;
            // No thanks hides the prompt and writes the same -1 as Rate it, without opening the
            // store page.
            if (GUI.Button(new Rect((Screen.width - 120) / 2 + 10, (Screen.height - 200) / 2 + 88 + 70, 120, 30), systemLoadingBarReference.uiTextHash["no_thanks"] as string))
            {
                rateDialog = false;
                PlayerPrefs.SetInt("showRateDialog", -1);
            }
        }
    }
}
