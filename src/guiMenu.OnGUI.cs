using System;
using UnityEngine;
using Boo.Lang.Runtime;

public partial class guiMenu : MonoBehaviour
{
    /// <summary>
    /// Draws the whole menu once per GUI event, choosing one of three states: content not requested
    /// yet (home or loading backdrop with bottom bar), content initialized (full navigation UI), or
    /// still loading (spinner and progress message). The rate prompt is drawn last in every state
    /// so it stays on top.
    /// </summary>
    public virtual void OnGUI()
    {
        // Boxed into a bool so RuntimeServices.EqualityOperator can compare the flag fields
        // against it; it stays true for the whole call.
        bool kx = (bool)(true);
        // While the rate prompt is pending, every control drawn before it is disabled so it acts
        // as a modal dialog; the matching re-enable happens just before the prompt itself is
        // drawn.
        if (macAppStore && rateDialog && applicationOpens > opensBeforeDialog)
            UnityEngine.GUI.enabled = false;
        // The skin has to be set before any CalcSize or named style lookup below, or the
        // measurements would use the default skin.
        UnityEngine.GUI.skin = vbSkin;
        // Button widths depend on the localized labels, so they are measured once and cached;
        // calculatedTextWidth must be cleared if the language or skin changes, or the old widths
        // stay in use.
        if (!calculatedTextWidth)
        {
            // Width is label width plus fixed padding, for example a 60 px label gives 60 + 9 + 4
            // = 73 px.
            searchResultsAddWidth = (int)(UnityEngine.GUI.skin.GetStyle("resultsText").CalcSize(new UnityEngine.GUIContent((string)RuntimeServices.Coerce(systemLoadingBarReference.uiTextHash[(object)"add"], typeof(string)))).x + 9 + 4);
            searchResultsSelectWidth = (int)(UnityEngine.GUI.skin.GetStyle("resultsText").CalcSize(new UnityEngine.GUIContent((string)RuntimeServices.Coerce(systemLoadingBarReference.uiTextHash[(object)"select"], typeof(string)))).x + 9 + 4);
            searchResultsGoToWidth = (int)(UnityEngine.GUI.skin.GetStyle("resultsText").CalcSize(new UnityEngine.GUIContent((string)RuntimeServices.Coerce(systemLoadingBarReference.uiTextHash[(object)"go_to"], typeof(string)))).x + 4 + 16);
            // The results panel is a fixed 315 px plus the measured select and go-to columns; the
            // add width is not part of this sum.
            searchResultsWidth = (int)((int)(315 + searchResultsSelectWidth + searchResultsGoToWidth));
            backToPageWidth = (int)(UnityEngine.GUI.skin.GetStyle("topBarText").CalcSize(new UnityEngine.GUIContent(RuntimeServices.op_Addition(systemLoadingBarReference.uiTextHash[(object)"go_to_page2"] as string, " >"))).x + 18);
            // The negative padding makes this button 8 px narrower than its measured text.
            goToPageWidth = (int)(UnityEngine.GUI.skin.GetStyle("topBarText").CalcSize(new UnityEngine.GUIContent(RuntimeServices.op_Addition("< ", systemLoadingBarReference.uiTextHash[(object)"back_to_page1"] as string))).x + -8);
            calculatedTextWidth = (bool)true;
        }
        // A full-screen empty button is drawn first so it swallows clicks while a view screenshot
        // is pending; controls drawn later in this call still get input.
        if (needScreenshot || waitScreenshot)
            UnityEngine.GUI.Button(new UnityEngine.Rect((float)0, (float)0, (float)UnityEngine.Screen.width, (float)UnityEngine.Screen.height), (string)string.Empty, (UnityEngine.GUIStyle)"noBG");
        // These locals are reused by several branches below and are assigned again before each
        // use.
        int a;
        float b;
        bool f;
        UnityEngine.Vector2 g;
        string h;
        int i;
        int k;
        float l;
        UnityEngine.Vector3 n;
        // loadContent of -1 with nothing loaded is the state before any content has been
        // requested.
        if (loadContent == (int)(-1) && !contentLoaded)
        {
            if (homeFlag)
            {
                // reposition(false) lays out the rects without the initial quickviews setup done
                // on the first loaded frame.
                reposition((bool)false);
                if (RuntimeServices.EqualityOperator(systemLoadingBarReference.currentLanguage, "fr"))
                    displayHomeScreenFrench();
                else
                    displayHomeScreen();
            }
            else
            {
                reposition((bool)false);
                // The backdrop is reloaded only when its name changes, so Resources.Load runs once
                // rather than every GUI event.
                if (RuntimeServices.op_Inequality(loadingScreenImageString, "landscape"))
                {
                    loadingScreenImageString = (string)"landscape";
                    // Path is "loading/<language>/bg_landscape" plus retinaString, so each
                    // language and retina variant needs its own asset.
                    loadingScreenImage = UnityEngine.Resources.Load(RuntimeServices.op_Addition((string)RuntimeServices.op_Addition((string)RuntimeServices.op_Addition((string)RuntimeServices.op_Addition("loading/", systemLoadingBarReference.currentLanguage), "/"), "bg_landscape"), retinaString)) as UnityEngine.Texture2D;
                    // Frees the previously loaded backdrop texture now that nothing refers to it.
                    UnityEngine.Resources.UnloadUnusedAssets();
                }
                // On smaller screens the 4:3 backdrop is scaled to cover the screen, never below
                // 800x600; otherwise it is drawn at a fixed 1024x768.
                if (underStandardResolution)
                {
                    // Screen relatively taller than 4:3 means fitting by width, otherwise by
                    // height.
                    if (!((double)((float)UnityEngine.Screen.width / (float)1024) >= (double)((float)UnityEngine.Screen.height / (float)768)))
                    {
                        loadWidth = (int)(UnityEngine.Mathf.Max((float)UnityEngine.Screen.width, (float)800));
                        // loadWidth and loadHeight are floats, so the division keeps its fraction:
                        // 900 gives 900 / 1024 * 768 = 675.
                        loadHeight = (int)((int)(loadWidth / 1024 * 768));
                    }
                    else
                    {
                        loadHeight = (int)(UnityEngine.Mathf.Max((float)UnityEngine.Screen.height, (float)600));
                        loadWidth = (int)((int)(loadHeight / 768 * 1024));
                    }
                }
                else
                {
                    loadWidth = (int)(1024);
                    loadHeight = (int)(768);
                }
                // Centered backdrop; on screens smaller than the image the offsets go negative and
                // the edges are cropped.
                UnityEngine.GUI.Box(new UnityEngine.Rect((float)((UnityEngine.Screen.width - loadWidth) / 2), (float)((UnityEngine.Screen.height - loadHeight) / 2), (float)loadWidth, (float)loadHeight), (UnityEngine.Texture)loadingScreenImage, (UnityEngine.GUIStyle)"noBG");
                // Only one of more, contact or store panels is shown, in that priority order.
                if (moreFlag)
                    displayMore((UnityEngine.Rect)moreRect);
                else
                    if (contactFlag)
                {
                    if (macAppStore)
                        displayContactMacAppStore((UnityEngine.Rect)contactRect);
                    else
                        displayContact((UnityEngine.Rect)contactRect);
                }
                else
                    if (storeFlag)
                        displayStore((UnityEngine.Rect)storeRect);
                // The about window is resized to the full screen every frame before GUI.Window so
                // it always covers the whole view; id 99 must not clash with other window ids.
                if (aboutOpen)
                {
                    aboutRect = (UnityEngine.Rect)new UnityEngine.Rect((float)0, (float)0, (float)UnityEngine.Screen.width, (float)UnityEngine.Screen.height);
                    aboutRect = (UnityEngine.Rect)UnityEngine.GUI.Window((int)(99), (UnityEngine.Rect)aboutRect, (UnityEngine.GUI.WindowFunction)new UnityEngine.GUI.WindowFunction(displayAbout), (string)string.Empty);
                }
                // The bottom bar is pinned to the bottom edge and recomputed each frame so it
                // follows resolution changes.
                bottomBarRect = (UnityEngine.Rect)new UnityEngine.Rect((float)0, (float)((int)(((int)(UnityEngine.Screen.height - bottomBarHeight)))), (float)UnityEngine.Screen.width, (float)bottomBarHeight);
                showBottomBar = (bool)true;
                displayBottomBar((UnityEngine.Rect)bottomBarRect);
            }
        }
        else
            if (timelineManagerFunctionsReference.initialized)
        {
            // Set once initialization is seen, so the first branch is never taken again even if
            // loadContent returns to -1.
            contentLoaded = (bool)true;
            if (homeFlag)
            {
                reposition((bool)false);
                if (RuntimeServices.EqualityOperator(systemLoadingBarReference.currentLanguage, "fr"))
                    displayHomeScreenFrench();
                else
                    displayHomeScreen();
            }
            else
            {
                // On the first loaded frame the quickviews panel opens by default, unless a quiz
                // has been chosen.
                if (RuntimeServices.EqualityOperator(initReposition, kx) && !hasQuizBeenChosen)
                    quickviewsFlag = (bool)true;
                reposition((bool)initReposition);
                // Cleared after one use so the initial layout is done only once.
                initReposition = (bool)false;
                if (refMan.telestrater().telestraterIsActive())
                {
                    // The telestrator texture is scaled by the screen ratios and centered; its
                    // position is written back for the telestrator's own use.
                    refMan.telestrater().texturePosition = (UnityEngine.Rect)new UnityEngine.Rect((UnityEngine.Screen.width - refMan.telestrater().textureWidth * scaleRatioX) / 2, (UnityEngine.Screen.height - refMan.telestrater().textureHeight * scaleRatioY) / 2, refMan.telestrater().textureWidth * scaleRatioX, refMan.telestrater().textureHeight * scaleRatioY);
                    UnityEngine.GUI.Box((UnityEngine.Rect)refMan.telestrater().texturePosition, (string)string.Empty, (UnityEngine.GUIStyle)"TS_Overlay");
                }
                // Landscape layouts with quickviews open, or testLandscape, push every left-side
                // control 27 px right; quiz mode keeps them unshifted.
                if (((ppOrientation >= 2 && RuntimeServices.EqualityOperator(quickviewsFlag, kx)) || RuntimeServices.EqualityOperator(testLandscape, kx)) && !isQuizModeActive)
                    landscapeOffset = (int)27;
                else
                    landscapeOffset = (int)0;
                // keyboard is accessed through late-bound property calls, so its type is only
                // known at runtime.
                if (!RuntimeServices.EqualityOperator(keyboard, null))
                {
                    // While the keyboard is open for a view name, text is trimmed to
                    // maxViewNameLength; this is skipped while searching so search text is not
                    // cut.
                    if (RuntimeServices.ToBool(UnityScript.Lang.UnityRuntimeServices.GetProperty(keyboard, "active")) && RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(keyboard, "text"), "length"), maxViewNameLength)) && !showSearch)
                        RuntimeServices.SetProperty(keyboard, "text", UnityScript.Lang.UnityRuntimeServices.Invoke(UnityScript.Lang.UnityRuntimeServices.GetProperty(keyboard, "text"), "Substring", new object[] { 0, maxViewNameLength }, typeof(MonoBehaviour)));
                    // The keyboard text replaces viewNameString every frame while a keyboard
                    // exists, including after it closes.
                    viewNameString = (string)RuntimeServices.Coerce(UnityScript.Lang.UnityRuntimeServices.GetProperty(keyboard, "text"), typeof(string));
                }
                // Set by the Save View OK button; it arms both screenshot flags for the next frame
                // so the dialog is gone before the view image is taken.
                if (kbIsScreening)
                {
                    needScreenshot = (bool)true;
                    waitScreenshot = (bool)true;
                    kbIsScreening = (bool)false;
                }
                // Renames are applied only after edit mode ends. Each entry carries screenTarget,
                // newName and prevName, and an empty new name falls back to the previous name.
                if (needRename && !editScreensMode)
                {
                    a = (int)(0);
                    while ((int)a < (int)renameArray.length)
                    {
                        if (!RuntimeServices.EqualityOperator(UnityScript.Lang.UnityRuntimeServices.GetProperty(renameArray[a], "newName"), string.Empty))
                            viewSaverReference.renameView((int)RuntimeServices.UnboxInt32(UnityScript.Lang.UnityRuntimeServices.GetProperty(renameArray[a], "screenTarget")), (string)RuntimeServices.Coerce(UnityScript.Lang.UnityRuntimeServices.GetProperty(renameArray[a], "newName"), typeof(string)));
                        else
                            viewSaverReference.renameView((int)RuntimeServices.UnboxInt32(UnityScript.Lang.UnityRuntimeServices.GetProperty(renameArray[a], "screenTarget")), (string)RuntimeServices.Coerce(UnityScript.Lang.UnityRuntimeServices.GetProperty(renameArray[a], "prevName"), typeof(string)));
                        a++;
                    }
                    // The list is replaced rather than cleared, so pending renames are applied
                    // only once.
                    renameArray = new UnityScript.Lang.Array();
                    needRename = (bool)false;
                    // -1 means no view is being renamed.
                    renameScreensTarget = (int)(-1);
                    // The list is sorted again after renaming because names affect alpha order;
                    // then the page's thumbs are loaded again, as after a sort button.
                    if (RuntimeServices.EqualityOperator(viewSaverReference.sortBy, "alpha"))
                        viewSaverReference.alphaSort();
                    else
                        viewSaverReference.timeSort();
                    customThumbsLoaded = (bool)false;
                }
                if (refMan.quizManager().isQuizInProgress())
                    displayQuiz();
                else
                    if (refMan.quizManager().isShowingFinalResults())
                    displayFinalResults();
                if (mainScriptReference.readyForGUI)
                {
                    // navBoundaryRect is the open side panel. A zero rect (yMax 0) means no panel,
                    // so all nav controls stay active.
                    navBoundaryRect = (UnityEngine.Rect)new UnityEngine.Rect((float)0, (float)0, (float)0, (float)0);
                    if (definitionFlag)
                        navBoundaryRect = (UnityEngine.Rect)definitionRect;
                    else
                        if (contactFlag)
                        navBoundaryRect = (UnityEngine.Rect)contactRect;
                    else
                        if (storeFlag)
                            navBoundaryRect = (UnityEngine.Rect)storeRect;
                    // The zoom slider is hidden while drawing or in screenshot mode.
                    if (!drawFlag && !screenshotMode)
                    {
                        // The distance is saved before the slider so a change made elsewhere can
                        // be noticed too.
                        b = (float)objectInspectionScript.distance;
                        f = (bool)false;
                        // The slider is drawn disabled during camera animation, when an open panel
                        // starts above its row, or while the save dialog is open. f records that
                        // the slider was drawn read-only.
                        if (cameraFunctionsReference.animating || (!RuntimeServices.EqualityOperator(navBoundaryRect.yMin >= 240 + arrowSize ? 1 : 0, 1) && navBoundaryRect.yMax != 0 || openSaveViewFlag))
                        {
                            bool wasEnabled = UnityEngine.GUI.enabled;
                            UnityEngine.GUI.enabled = (bool)false;
                            // An alpha of 2 offsets the dimming Unity applies to disabled
                            // controls, so the slider keeps full brightness.
                            UnityEngine.GUI.color = (UnityEngine.Color)new UnityEngine.Color((float)1, (float)1, (float)1, (float)2);
                            // Max and min are passed in reverse order, so dragging right lowers
                            // the distance, which zooms in and matches the zoom-in icon on the
                            // right.
                            UnityEngine.GUI.HorizontalSlider(new UnityEngine.Rect((float)((int)(((int)(65 + landscapeOffset))) - quickviewsOffset), (float)((int)(((int)(240 + arrowSize)))), (float)93, (float)20), (float)objectInspectionScript.distance, (float)objectInspectionScript.distanceMax, (float)objectInspectionScript.distanceMin);
                            f = (bool)true;
                            // The earlier state comes back, so the rate prompt's disable holds
                            // for the rest of the frame.
                            UnityEngine.GUI.enabled = wasEnabled;
                            UnityEngine.GUI.color = (UnityEngine.Color)new UnityEngine.Color((float)1, (float)1, (float)1, (float)1);
                        }
                        else
                            objectInspectionScript.distance = UnityEngine.GUI.HorizontalSlider(new UnityEngine.Rect((float)((int)(((int)(65 + landscapeOffset))) - quickviewsOffset), (float)((int)(((int)(240 + arrowSize)))), (float)93, (float)20), (float)objectInspectionScript.distance, (float)objectInspectionScript.distanceMax, (float)objectInspectionScript.distanceMin);
                        if (UnityEngine.GUI.changed || objectInspectionScript.distance != b)
                        {
                            // The camera is moved only when the slider was interactive; its z is
                            // set to the distance and rail playback stops so the manual zoom is
                            // kept.
                            if (!f)
                            {
                                l = (float)objectInspectionScript.distance;
                                n = (UnityEngine.Vector3)mainScriptReference.mainCamera.transform.position;
                                float t = (float)(n.z = l);
                                UnityEngine.Vector3 v;
                                mainScriptReference.mainCamera.transform.position = (UnityEngine.Vector3)(v = n);
                                timelineManagerFunctionsReference.onRails = (bool)false;
                            }
                        }
                        UnityEngine.GUI.Box(new UnityEngine.Rect((float)((int)(((int)(55 + landscapeOffset))) - quickviewsOffset), (float)((int)(((int)(241 + arrowSize)))), (float)12, (float)24), (string)string.Empty, (UnityEngine.GUIStyle)"zoomOutIcon");
                        UnityEngine.GUI.Box(new UnityEngine.Rect((float)((int)(((int)(150 + landscapeOffset))) - quickviewsOffset), (float)((int)(((int)(237 + arrowSize)))), (float)16, (float)31), (string)string.Empty, (UnityEngine.GUIStyle)"zoomInIcon");
                    }
                    if (screenshotMessage)
                    {
                        // The notice shows between 0.5 s and 3.5 s after the screenshot so it is
                        // not captured in the image.
                        if (!(UnityEngine.Time.time - screenshotMessageTime >= 3.5f) && !(UnityEngine.Time.time - screenshotMessageTime <= 0.5f))
                        {
                            g = (UnityEngine.Vector2)new UnityEngine.Vector2();
                            h = (string)null;
                            // macOS builds say Pictures and others say Desktop, matching where the
                            // screenshot is written.
                            if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXPlayer || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXEditor)
                                h = (string)RuntimeServices.Coerce(systemLoadingBarReference.uiTextHash[(object)"screenshot_saved_to_pictures"], typeof(string));
                            else
                                h = (string)RuntimeServices.Coerce(systemLoadingBarReference.uiTextHash[(object)"screenshot_saved_to_desktop"], typeof(string));
                            g = (UnityEngine.Vector2)UnityEngine.GUI.skin.GetStyle("addedObject").CalcSize(new UnityEngine.GUIContent(h));
                            // A screenshot taken for email shows no notice; both flags are cleared
                            // at once.
                            if (!emailScreenshot)
                                UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width - (g.x + 10), UnityEngine.Screen.height - (bottomBarHeight + g.y + 16), g.x + 10, g.y * 2), h, (UnityEngine.GUIStyle)"addedObject");
                            else
                            {
                                screenshotMessage = (bool)false;
                                emailScreenshot = (bool)false;
                            }
                        }
                        else
                            if (!(UnityEngine.Time.time - screenshotMessageTime < 3.5f))
                        {
                            screenshotMessage = (bool)false;
                            emailScreenshot = (bool)false;
                            UnityEngine.Resources.UnloadUnusedAssets();
                            System.GC.Collect();
                        }
                    }
                    // The arrows and selection buttons show only when no quickview is selected and
                    // drawing is off.
                    if (RuntimeServices.EqualityOperator(quickviewsSelection, string.Empty) && !RuntimeServices.EqualityOperator(drawFlag, kx))
                    {
                        if (!screenshotMode)
                        {
                            // Each arrow is drawn as an inert box when an open panel reaches above
                            // its row or the save dialog is open; otherwise it is a RepeatButton
                            // that fires every frame while held.
                            if (!RuntimeServices.EqualityOperator(navBoundaryRect.yMin >= 139 ? 1 : 0, 1) && navBoundaryRect.yMax != 0 || openSaveViewFlag)
                                UnityEngine.GUI.Box(new UnityEngine.Rect((float)((int)(((int)(97 + landscapeOffset))) - quickviewsOffset), (float)((int)(((int)(139)))), (float)arrowSize, (float)arrowSize), new UnityEngine.GUIContent(string.Empty, "Up Arrow"), (UnityEngine.GUIStyle)"arrowUp");
                            else
                                if (UnityEngine.GUI.RepeatButton(new UnityEngine.Rect((float)((int)(((int)(97 + landscapeOffset))) - quickviewsOffset), (float)((int)(((int)(139)))), (float)arrowSize, (float)arrowSize), new UnityEngine.GUIContent(string.Empty, "Up Arrow"), (UnityEngine.GUIStyle)"arrowUp"))
                            {
                                // Dragging happens only while the pointer is inside the window and
                                // the left button is held, so a release outside the screen does
                                // not keep rotating.
                                if (!(UnityEngine.Input.mousePosition.x < 0))
                                {
                                    if (!(UnityEngine.Input.mousePosition.x > UnityEngine.Screen.width))
                                    {
                                        if (!(UnityEngine.Input.mousePosition.y < 0))
                                        {
                                            if (!(UnityEngine.Input.mousePosition.y > UnityEngine.Screen.height))
                                            {
                                                if (UnityEngine.Input.GetMouseButton((int)0) && !cameraFunctionsReference.animating)
                                                    guiFunctionsReference.dragBody((float)0, mainScriptReference.dragBodySpeed * 2 * UnityEngine.Application.targetFrameRate / mainScriptReference.currentFPS);
                                            }
                                        }
                                    }
                                }
                            }
                            if (!RuntimeServices.EqualityOperator(navBoundaryRect.yMin >= 237 ? 1 : 0, 1) && navBoundaryRect.yMax != 0 || openSaveViewFlag)
                                UnityEngine.GUI.Box(new UnityEngine.Rect((float)((int)(((int)(97 + landscapeOffset))) - quickviewsOffset), (float)((int)(((int)(237)))), (float)arrowSize, (float)arrowSize), new UnityEngine.GUIContent(string.Empty, "Down Arrow"), (UnityEngine.GUIStyle)"arrowDown");
                            else
                                if (UnityEngine.GUI.RepeatButton(new UnityEngine.Rect((float)((int)(((int)(97 + landscapeOffset))) - quickviewsOffset), (float)((int)(((int)(237)))), (float)arrowSize, (float)arrowSize), new UnityEngine.GUIContent(string.Empty, "Down Arrow"), (UnityEngine.GUIStyle)"arrowDown"))
                            {
                                if (!(UnityEngine.Input.mousePosition.x < 0))
                                {
                                    if (!(UnityEngine.Input.mousePosition.x > UnityEngine.Screen.width))
                                    {
                                        if (!(UnityEngine.Input.mousePosition.y < 0))
                                        {
                                            if (!(UnityEngine.Input.mousePosition.y > UnityEngine.Screen.height))
                                            {
                                                if (UnityEngine.Input.GetMouseButton((int)0) && !cameraFunctionsReference.animating)
                                                    guiFunctionsReference.dragBody((float)0, -mainScriptReference.dragBodySpeed * 2 * UnityEngine.Application.targetFrameRate / mainScriptReference.currentFPS);
                                            }
                                        }
                                    }
                                }
                            }
                            if (!RuntimeServices.EqualityOperator(navBoundaryRect.yMin >= 190 ? 1 : 0, 1) && navBoundaryRect.yMax != 0 || openSaveViewFlag)
                            {
                                UnityEngine.GUI.Box(new UnityEngine.Rect((float)((int)(((int)(46 + landscapeOffset))) - quickviewsOffset), (float)((int)(((int)(190)))), (float)arrowSize, (float)arrowSize), new UnityEngine.GUIContent(string.Empty, "Left Arrow"), (UnityEngine.GUIStyle)"arrowLeft");
                                UnityEngine.GUI.Box(new UnityEngine.Rect((float)((int)(((int)(143 + landscapeOffset))) - quickviewsOffset), (float)((int)(((int)(190)))), (float)arrowSize, (float)arrowSize), new UnityEngine.GUIContent(string.Empty, "Right Arrow"), (UnityEngine.GUIStyle)"arrowRight");
                            }
                            else
                            {
                                if (UnityEngine.GUI.RepeatButton(new UnityEngine.Rect((float)((int)(((int)(46 + landscapeOffset))) - quickviewsOffset), (float)((int)(((int)(190)))), (float)arrowSize, (float)arrowSize), new UnityEngine.GUIContent(string.Empty, "Left Arrow"), (UnityEngine.GUIStyle)"arrowLeft"))
                                {
                                    if (!(UnityEngine.Input.mousePosition.x < 0))
                                    {
                                        if (!(UnityEngine.Input.mousePosition.x > UnityEngine.Screen.width))
                                        {
                                            if (!(UnityEngine.Input.mousePosition.y < 0))
                                            {
                                                if (!(UnityEngine.Input.mousePosition.y > UnityEngine.Screen.height))
                                                {
                                                    if (UnityEngine.Input.GetMouseButton((int)0) && !cameraFunctionsReference.animating)
                                                        guiFunctionsReference.dragBody(-mainScriptReference.dragBodySpeed * 2 * UnityEngine.Application.targetFrameRate / mainScriptReference.currentFPS, (float)0);
                                                }
                                            }
                                        }
                                    }
                                }
                                if (UnityEngine.GUI.RepeatButton(new UnityEngine.Rect((float)((int)(((int)(143 + landscapeOffset))) - quickviewsOffset), (float)((int)(((int)(190)))), (float)arrowSize, (float)arrowSize), new UnityEngine.GUIContent(string.Empty, "Right Arrow"), (UnityEngine.GUIStyle)"arrowRight"))
                                {
                                    if (!(UnityEngine.Input.mousePosition.x < 0))
                                    {
                                        if (!(UnityEngine.Input.mousePosition.x > UnityEngine.Screen.width))
                                        {
                                            if (!(UnityEngine.Input.mousePosition.y < 0))
                                            {
                                                if (!(UnityEngine.Input.mousePosition.y > UnityEngine.Screen.height))
                                                {
                                                    if (UnityEngine.Input.GetMouseButton((int)0) && !cameraFunctionsReference.animating)
                                                        guiFunctionsReference.dragBody(mainScriptReference.dragBodySpeed * 2 * UnityEngine.Application.targetFrameRate / mainScriptReference.currentFPS, (float)0);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // A 125x125 area covering the arrow cluster, starting at the up arrow.
                            arrowRect = (UnityEngine.Rect)new UnityEngine.Rect((float)((int)(((int)(46 + landscapeOffset))) - quickviewsOffset), (float)((int)(((int)(139)))), (float)125, (float)125);
                        }
                        else
                        {
                            // In screenshot mode the joystick and wheel are hidden so they are not
                            // captured.
                            mainScriptReference.joystick.renderer.enabled = (bool)false;
                            mainScriptReference.wheel.guiTexture.enabled = (bool)false;
                        }
                        // navBottom grows by one button height for each button drawn below 305, so
                        // controlRect matches the column actually shown.
                        navBottom = (int)305;
                        i = (int)0;
                        // In quiz mode a refresh button takes the first slot, and i moves the
                        // later buttons down by 32 px.
                        if (isQuizModeActive && hasQuizBeenChosen)
                        {
                            if (UnityEngine.GUI.Button(new UnityEngine.Rect((float)((int)(((int)(52 + landscapeOffset))) - quickviewsOffset), (float)((int)(((int)(307)))), (float)navButtonWidth, (float)navButtonHeight), (string)RuntimeServices.Coerce(systemLoadingBarReference.uiTextHash[(object)"refresh_view"], typeof(string))))
                            {
                                guiFunctionsReference.resetAll((string)"unity");
                                toolsFlag = (bool)false;
                            }
                            navBottom += (int)navButtonHeight;
                            i = (int)32;
                        }
                        else
                            i = (int)0;
                        if (selectionFunctionsReference.lastSelectedObject != null)
                        {
                            // Buttons above an open panel's top edge are drawn inert so clicks go
                            // to the panel.
                            if (!RuntimeServices.EqualityOperator(navBoundaryRect.yMin >= 307 + i ? 1 : 0, 1) && navBoundaryRect.yMax != 0)
                                UnityEngine.GUI.Box(new UnityEngine.Rect((float)((int)(((int)(52 + landscapeOffset))) - quickviewsOffset), (float)((int)(((int)(307 + i)))), (float)navButtonWidth, (float)navButtonHeight), (string)RuntimeServices.Coerce(systemLoadingBarReference.uiTextHash[(object)"show"], typeof(string)), (UnityEngine.GUIStyle)"button");
                            else
                                if (UnityEngine.GUI.Button(new UnityEngine.Rect((float)((int)(((int)(52 + landscapeOffset))) - quickviewsOffset), (float)((int)(((int)(307 + i)))), (float)navButtonWidth, (float)navButtonHeight), (string)RuntimeServices.Coerce(systemLoadingBarReference.uiTextHash[(object)"show"], typeof(string))))
                            {
                                // Show makes the selection solid before showing it, and Fade shows
                                // it before making it transparent, so hidden objects become
                                // visible either way.
                                guiFunctionsReference.solidSelectedObjects();
                                guiFunctionsReference.showSelectedObjects();
                            }
                            navBottom += (int)navButtonHeight;
                            if (!RuntimeServices.EqualityOperator(navBoundaryRect.yMin >= 339 + i ? 1 : 0, 1) && navBoundaryRect.yMax != 0)
                                UnityEngine.GUI.Box(new UnityEngine.Rect((float)((int)(((int)(52 + landscapeOffset))) - quickviewsOffset), (float)((int)(((int)(339 + i)))), (float)navButtonWidth, (float)navButtonHeight), (string)RuntimeServices.Coerce(systemLoadingBarReference.uiTextHash[(object)"fade"], typeof(string)), (UnityEngine.GUIStyle)"button");
                            else
                                if (UnityEngine.GUI.Button(new UnityEngine.Rect((float)((int)(((int)(52 + landscapeOffset))) - quickviewsOffset), (float)((int)(((int)(339 + i)))), (float)navButtonWidth, (float)navButtonHeight), (string)RuntimeServices.Coerce(systemLoadingBarReference.uiTextHash[(object)"fade"], typeof(string))))
                            {
                                guiFunctionsReference.showSelectedObjects();
                                guiFunctionsReference.transparentSelectedObjects();
                            }
                            navBottom += (int)navButtonHeight;
                            if (!RuntimeServices.EqualityOperator(navBoundaryRect.yMin >= 371 + i ? 1 : 0, 1) && navBoundaryRect.yMax != 0)
                                UnityEngine.GUI.Box(new UnityEngine.Rect((float)((int)(((int)(52 + landscapeOffset))) - quickviewsOffset), (float)((int)(((int)(371 + i)))), (float)navButtonWidth, (float)navButtonHeight), (string)RuntimeServices.Coerce(systemLoadingBarReference.uiTextHash[(object)"hide"], typeof(string)), (UnityEngine.GUIStyle)"button");
                            else
                                if (UnityEngine.GUI.Button(new UnityEngine.Rect((float)((int)(((int)(52 + landscapeOffset))) - quickviewsOffset), (float)((int)(((int)(371 + i)))), (float)navButtonWidth, (float)navButtonHeight), (string)RuntimeServices.Coerce(systemLoadingBarReference.uiTextHash[(object)"hide"], typeof(string))))
                                guiFunctionsReference.hideSelectedObjects();
                            navBottom += (int)navButtonHeight;
                            if (!isQuizModeActive)
                            {
                                // One of the two select-mode buttons is offered; shift, held or
                                // toggled in the GUI, means multiple select is on.
                                if (!mainScriptReference.shiftDown && !mainScriptReference.guiShiftDown)
                                {
                                    // These rows use fixed y values without i; the quiz offset
                                    // does not apply because this block runs only outside quiz
                                    // mode.
                                    if (!RuntimeServices.EqualityOperator(navBoundaryRect.yMin >= 403 ? 1 : 0, 1) && navBoundaryRect.yMax != 0)
                                        UnityEngine.GUI.Box(new UnityEngine.Rect((float)((int)(((int)(52 + landscapeOffset))) - quickviewsOffset), (float)((int)(((int)(403)))), (float)navButtonWidth, (float)navButtonHeight), (string)RuntimeServices.Coerce(systemLoadingBarReference.uiTextHash[(object)"multiple_select"], typeof(string)), (UnityEngine.GUIStyle)"button");
                                    else
                                        if (UnityEngine.GUI.Button(new UnityEngine.Rect((float)((int)(((int)(52 + landscapeOffset))) - quickviewsOffset), (float)((int)(((int)(403)))), (float)navButtonWidth, (float)navButtonHeight), (string)RuntimeServices.Coerce(systemLoadingBarReference.uiTextHash[(object)"multiple_select"], typeof(string))))
                                    {
                                        mainScriptReference.guiShiftDown = (bool)true;
                                        toolsFlag = (bool)false;
                                    }
                                    navBottom += (int)navButtonHeight;
                                }
                                else
                                {
                                    if (!RuntimeServices.EqualityOperator(navBoundaryRect.yMin >= 403 ? 1 : 0, 1) && navBoundaryRect.yMax != 0)
                                        UnityEngine.GUI.Box(new UnityEngine.Rect((float)((int)(((int)(52 + landscapeOffset))) - quickviewsOffset), (float)((int)(((int)(403)))), (float)navButtonWidth, (float)navButtonHeight), (string)RuntimeServices.Coerce(systemLoadingBarReference.uiTextHash[(object)"single_select"], typeof(string)), (UnityEngine.GUIStyle)"button");
                                    else
                                        if (UnityEngine.GUI.Button(new UnityEngine.Rect((float)((int)(((int)(52 + landscapeOffset))) - quickviewsOffset), (float)((int)(((int)(403)))), (float)navButtonWidth, (float)navButtonHeight), (string)RuntimeServices.Coerce(systemLoadingBarReference.uiTextHash[(object)"single_select"], typeof(string))))
                                    {
                                        mainScriptReference.guiShiftDown = (bool)false;
                                        toolsFlag = (bool)false;
                                    }
                                    navBottom += (int)navButtonHeight;
                                    if (!RuntimeServices.EqualityOperator(navBoundaryRect.yMin >= 435 ? 1 : 0, 1) && navBoundaryRect.yMax != 0)
                                        UnityEngine.GUI.Box(new UnityEngine.Rect((float)((int)(((int)(52 + landscapeOffset))) - quickviewsOffset), (float)((int)(((int)(435)))), (float)navButtonWidth, (float)navButtonHeight), (string)RuntimeServices.Coerce(systemLoadingBarReference.uiTextHash[(object)"deselect_all"], typeof(string)), (UnityEngine.GUIStyle)"button");
                                    else
                                        if (UnityEngine.GUI.Button(new UnityEngine.Rect((float)((int)(((int)(52 + landscapeOffset))) - quickviewsOffset), (float)((int)(((int)(435)))), (float)navButtonWidth, (float)navButtonHeight), (string)RuntimeServices.Coerce(systemLoadingBarReference.uiTextHash[(object)"deselect_all"], typeof(string))))
                                        selectionFunctionsReference.deselectAll(string.Empty);
                                    navBottom += (int)navButtonHeight;
                                }
                            }
                        }
                        controlRect = (UnityEngine.Rect)new UnityEngine.Rect((float)((int)(((int)(46 + landscapeOffset))) - quickviewsOffset), (float)((int)(((int)(305)))), (float)125, (float)((int)(((int)(navBottom - 305)))));
                        // The added-object notice lasts 3 s; after that addedDisplay is cleared,
                        // which allows the breadcrumb again.
                        if (!RuntimeServices.EqualityOperator(addedDisplay, string.Empty) && !(UnityEngine.Time.time - addedTime >= 3))
                            displayAddedInfo((string)RuntimeServices.Coerce(addedDisplay, typeof(string)), RuntimeServices.op_Addition(" ", systemLoadingBarReference.uiTextHash[(object)"xxx_added"] as string));
                        else
                            addedDisplay = (string)string.Empty;
                        // The breadcrumb shares space with search results, notices and the save
                        // dialog, so it shows only when none of them is open.
                        if (!showSearchResults && !searchFunctionsReference.isSearching() && RuntimeServices.EqualityOperator(addedDisplay, string.Empty) && !stringTooSmall && !openSaveViewFlag)
                        {
                            displayBreadcrumb((UnityEngine.GameObject)selectionFunctionsReference.lastSelectedObject);
                            if (selectionFunctionsReference.lastSelectedObject != null)
                                breadcrumbWasDisplayed = (bool)true;
                        }
                        // When the selection is cleared, the cached breadcrumb state is reset and
                        // its memory freed once.
                        if (breadcrumbWasDisplayed && selectionFunctionsReference.lastSelectedObject == null)
                        {
                            breadcrumbWasDisplayed = (bool)false;
                            lastBreadcrumbObj = null;
                            bcRect = null;
                            bcText = null;
                            UnityEngine.Resources.UnloadUnusedAssets();
                            System.GC.Collect();
                        }
                    }
                }
                // Only one tool panel is shown per frame, in this priority order.
                if (toolsFlag)
                    displayTools((UnityEngine.Rect)toolsRect);
                else
                    if (definitionFlag)
                    displayDefinition((UnityEngine.Rect)definitionRect);
                else
                    if (drawFlag)
                {
                    // While drawing, the drawing panel and bottom bar are marked as off-limits
                    // zones for the telestrator; nothing is drawn while a screenshot or its notice
                    // is in progress.
                    if (!tookScreenshot && !screenshotMessage)
                    {
                        refMan.telestrater().updateOffLimitZone("drawBubble", (UnityEngine.Rect)drawRect);
                        refMan.telestrater().updateOffLimitZone("bottomBar", (UnityEngine.Rect)new UnityEngine.Rect((float)0, (float)((int)(((int)(UnityEngine.Screen.height - bottomBarHeight)))), (float)UnityEngine.Screen.width, (float)bottomBarHeight));
                        displayDraw((UnityEngine.Rect)drawRect);
                    }
                }
                else
                    if (screenshotFlag)
                {
                    // The flag is cleared before capturing so the screenshot is taken only once.
                    screenshotFlag = (bool)false;
                    captureScreenshot();
                }
                else
                    if (searchFlag)
                    displaySearchType((UnityEngine.Rect)searchTypeRect);
                if (tooManySavedFlag)
                {
                    UnityEngine.GUI.Box(new UnityEngine.Rect((float)((int)(((int)(RuntimeServices.UnboxInt32(UnityEngine.Screen.width / 2) - 150)))), (float)((int)(((int)(RuntimeServices.UnboxInt32(UnityEngine.Screen.height / 2) - 110)))), (float)300, (float)110), (string)string.Empty, (UnityEngine.GUIStyle)"borderBox");
                    UnityEngine.GUI.Label(new UnityEngine.Rect((float)((int)(((int)(((int)(RuntimeServices.UnboxInt32(UnityEngine.Screen.width / 2) - 150)) + 6)))), (float)((int)(((int)(RuntimeServices.UnboxInt32(UnityEngine.Screen.height / 2) - 100)))), (float)290, (float)100), (string)RuntimeServices.Coerce(systemLoadingBarReference.uiTextHash[(object)"maximum_saved_views"], typeof(string)), (UnityEngine.GUIStyle)"resultsText");
                    // Centered OK button; it closes the too-many-views notice.
                    if (UnityEngine.GUI.Button(new UnityEngine.Rect((float)((int)(((int)(((int)(((int)(UnityEngine.Screen.width / 2)) - ((int)(((int)(navButtonWidth / 2)))))))))), (float)((int)(((int)(RuntimeServices.UnboxInt32(UnityEngine.Screen.height / 2) - 43)))), (float)navButtonWidth, (float)navButtonHeight), (string)RuntimeServices.Coerce(systemLoadingBarReference.uiTextHash[(object)"ok"], typeof(string))))
                        tooManySavedFlag = (bool)false;
                }
                if (openSaveViewFlag)
                {
                    UnityEngine.GUI.Box(new UnityEngine.Rect((float)((int)(((int)(RuntimeServices.UnboxInt32(UnityEngine.Screen.width / 2) - 150)))), (float)((int)(((int)(RuntimeServices.UnboxInt32(UnityEngine.Screen.height / 2) - 115)))), (float)300, (float)30), (string)RuntimeServices.Coerce(systemLoadingBarReference.uiTextHash[(object)"save_view"], typeof(string)), (UnityEngine.GUIStyle)"saveViewHead");
                    UnityEngine.GUI.Box(new UnityEngine.Rect((float)((int)(((int)(RuntimeServices.UnboxInt32(UnityEngine.Screen.width / 2) - 150)))), (float)((int)(((int)(RuntimeServices.UnboxInt32(UnityEngine.Screen.height / 2) - 85)))), (float)300, (float)100), (string)string.Empty, (UnityEngine.GUIStyle)"borderBox");
                    UnityEngine.GUI.Box(new UnityEngine.Rect((float)((int)(((int)(((int)(((int)(((int)(RuntimeServices.UnboxInt32(UnityEngine.Screen.width / 2) - 150)) + 6)) + 22)) + 45)))), (float)((int)(((int)(RuntimeServices.UnboxInt32(UnityEngine.Screen.height / 2) - 66)))), (float)155, (float)20), (string)string.Empty, (UnityEngine.GUIStyle)"borderBox");
                    // When the field is empty, a prompt image is drawn behind it as a placeholder.
                    if (RuntimeServices.EqualityOperator(viewNameString, string.Empty))
                        UnityEngine.GUI.Box(new UnityEngine.Rect((float)((int)(((int)(((int)(((int)(((int)(RuntimeServices.UnboxInt32(UnityEngine.Screen.width / 2) - 150)) + 8)) + 22)) + 45)))), (float)((int)(((int)(RuntimeServices.UnboxInt32(UnityEngine.Screen.height / 2) - 66)))), (float)155, (float)20), (UnityEngine.Texture)RuntimeServices.Coerce(UnityEngine.Resources.Load("textures/ui/saveViewPrompt"), typeof(UnityEngine.Texture)));
                    UnityEngine.GUI.SetNextControlName("newSaveViewField");
                    // The name is limited to maxViewNameLength and newlines are removed, so Enter
                    // cannot put a line break in a view name.
                    viewNameString = (string)UnityEngine.GUI.TextField(new UnityEngine.Rect((float)((int)(((int)(((int)(((int)(((int)(RuntimeServices.UnboxInt32(UnityEngine.Screen.width / 2) - 150)) + 12)) + 22)) + 45)))), (float)((int)(((int)(RuntimeServices.UnboxInt32(UnityEngine.Screen.height / 2) - 64)))), (float)245, (float)20), viewNameString, maxViewNameLength, (UnityEngine.GUIStyle)"resultsText");
                    viewNameString = (string)viewNameString.Replace("\n", string.Empty);
                    // Focus is given to the field on the first frame after the dialog opens.
                    if (RuntimeServices.ToBool(focusOnSaveViewField))
                    {
                        UnityEngine.Debug.Log((object)"Switching direct control.");
                        UnityEngine.GUI.FocusControl("newSaveViewField");
                        focusOnSaveViewField = (bool)false;
                    }
                    if (UnityEngine.GUI.Button(new UnityEngine.Rect((float)((int)(((int)(((int)(((int)(UnityEngine.Screen.width / 2)) - ((int)(((int)(navButtonWidth / 2)))))))))), (float)((int)(((int)(RuntimeServices.UnboxInt32(UnityEngine.Screen.height / 2) - 32)))), (float)navButtonWidth, (float)navButtonHeight), (string)RuntimeServices.Coerce(systemLoadingBarReference.uiTextHash[(object)"ok"], typeof(string))))
                    {
                        // OK only arms kbIsScreening; the view itself is saved on a later frame
                        // once the dialog is gone.
                        kbIsScreening = (bool)true;
                        stringTooSmall = (bool)false;
                        openSaveViewFlag = (bool)false;
                    }
                    // A full-screen empty button drawn after the dialog blocks clicks on the scene
                    // while the dialog is open; it has no action.
                    if (UnityEngine.GUI.Button(new UnityEngine.Rect((float)0, (float)0, (float)UnityEngine.Screen.width, (float)UnityEngine.Screen.height), string.Empty, (UnityEngine.GUIStyle)"noBG"))
                    {
                    }
                }
                topBarRect = (UnityEngine.Rect)new UnityEngine.Rect((float)0, (float)0, (float)UnityEngine.Screen.width, (float)topBarHeight);
                displayTopBar((UnityEngine.Rect)topBarRect);
                if (RuntimeServices.EqualityOperator(quickviewsFlag, kx) && RuntimeServices.EqualityOperator(screenMode, "MAX") && !hasQuizBeenChosen)
                    displayQuickviews();
                // In edit mode a full-screen empty button blocks all controls drawn before it.
                if (editScreensMode)
                    UnityEngine.GUI.Button(new UnityEngine.Rect((float)0, (float)0, (float)UnityEngine.Screen.width, (float)UnityEngine.Screen.height), string.Empty, (UnityEngine.GUIStyle)"noBG");
                if (needScreenshot)
                {
                    // Saves the view with the current name; addedName is read right after
                    // StartCoroutine returns, before the coroutine's later steps have run.
                    StartCoroutine_Auto(viewSaverReference.makeNewView((string)RuntimeServices.Coerce(viewNameString, typeof(string))));
                    addedViewDisplay = (string)RuntimeServices.Coerce(viewSaverReference.addedName, typeof(string));
                    needScreenshot = (bool)false;
                }
                // Only one notice is shown at a time: an object notice cancels the view and gender
                // notices, and a view notice cancels the gender notice. A cancelled view notice
                // has no first frame to skip, so the screenshot wait ends too.
                if (!RuntimeServices.EqualityOperator(addedDisplay, string.Empty))
                {
                    addedViewDisplay = string.Empty;
                    addedGenderDisplay = string.Empty;
                    waitScreenshot = (bool)false;
                    viewSaverReference.addedTime = (int)0;
                }
                else
                    if (!RuntimeServices.EqualityOperator(addedViewDisplay, string.Empty))
                    addedGenderDisplay = string.Empty;
                // addedViewTime is copied from the view saver only while no view notice is active,
                // so the 3 s timer starts from a fixed time.
                if (!RuntimeServices.EqualityOperator(addedViewDisplay, string.Empty) && addedViewTime != 0)
                {
                    if (!(UnityEngine.Time.time - addedViewTime >= 3))
                    {
                        // The first notice frame is skipped while a screenshot is pending, so the
                        // notice is not in the saved image.
                        if (waitScreenshot)
                            waitScreenshot = (bool)false;
                        else
                            displayAddedInfo((string)RuntimeServices.Coerce(addedViewDisplay, typeof(string)), RuntimeServices.op_Addition(" ", systemLoadingBarReference.uiTextHash[(object)"xxx_added_my_views"] as string));
                    }
                    else
                    {
                        addedViewDisplay = string.Empty;
                        viewSaverReference.addedTime = (int)0;
                        UnityEngine.Resources.UnloadUnusedAssets();
                        System.GC.Collect();
                    }
                }
                else
                    addedViewTime = viewSaverReference.addedTime;
                if (!RuntimeServices.EqualityOperator(addedGenderDisplay, string.Empty) && !(UnityEngine.Time.time - addedGenderTime >= 3))
                    displayAddedInfo((string)RuntimeServices.Coerce(addedGenderDisplay, typeof(string)), string.Empty);
                else
                    addedGenderDisplay = string.Empty;
                if (moreFlag)
                    displayMore((UnityEngine.Rect)moreRect);
                else
                    if (contactFlag)
                {
                    if (macAppStore)
                        displayContactMacAppStore((UnityEngine.Rect)contactRect);
                    else
                        displayContact((UnityEngine.Rect)contactRect);
                }
                else
                    if (storeFlag)
                        displayStore((UnityEngine.Rect)storeRect);
                if (showSearch)
                    displaySearchingItems();
                if (aboutOpen)
                {
                    aboutRect = (UnityEngine.Rect)new UnityEngine.Rect((float)0, (float)0, (float)UnityEngine.Screen.width, (float)UnityEngine.Screen.height);
                    aboutRect = (UnityEngine.Rect)UnityEngine.GUI.Window((int)(99), (UnityEngine.Rect)aboutRect, (UnityEngine.GUI.WindowFunction)new UnityEngine.GUI.WindowFunction(displayAbout), (string)string.Empty);
                }
                bottomBarRect = (UnityEngine.Rect)new UnityEngine.Rect((float)0, (float)((int)(((int)(UnityEngine.Screen.height - bottomBarHeight)))), (float)UnityEngine.Screen.width, (float)bottomBarHeight);
                displayBottomBar((UnityEngine.Rect)bottomBarRect);
                // After a gender change the scene area is covered with white for one frame.
                if (RuntimeServices.ToBool(genderChanged))
                {
                    UnityEngine.GUI.Box(new UnityEngine.Rect((float)quickviewsTabWidth, (float)topBarHeight, (float)((int)(((int)(UnityEngine.Screen.width - quickviewsTabWidth)))), (float)((int)(((int)(UnityEngine.Screen.height - bottomBarHeight - topBarHeight))))), (string)string.Empty, (UnityEngine.GUIStyle)"whiteBox");
                    genderChanged = (bool)false;
                }
                // Once, after loading finishes, the spinner and backdrop textures are released so
                // they can be unloaded.
                if (!RuntimeServices.ToBool(loadingComplete))
                {
                    k = (int)(0);
                    while ((int)k < 8)
                    {
                        spinnerTextures[k] = (UnityEngine.Texture2D)null;
                        k++;
                    }
                    loadingScreenImage = null;
                    UnityEngine.Resources.UnloadUnusedAssets();
                    System.GC.Collect();
                    loadingComplete = (bool)true;
                }
            }
        }
        else
        {
            // The spinner moves to the next of its 8 frames every 0.15 s.
            if (!(UnityEngine.Time.time - lastTime < 0.15f))
            {
                lastTime = (float)UnityEngine.Time.time;
                currentSpinner++;
            }
            if (currentSpinner > 7)
                currentSpinner = (int)0;
            if (RuntimeServices.op_Inequality(loadingScreenImageString, "landscape"))
            {
                loadingScreenImageString = (string)"landscape";
                loadingScreenImage = UnityEngine.Resources.Load(RuntimeServices.op_Addition((string)RuntimeServices.op_Addition((string)RuntimeServices.op_Addition((string)RuntimeServices.op_Addition("loading/", systemLoadingBarReference.currentLanguage), "/"), "bg_landscape"), retinaString)) as UnityEngine.Texture2D;
                UnityEngine.Resources.UnloadUnusedAssets();
            }
            if (underStandardResolution)
            {
                if (!((double)((float)UnityEngine.Screen.width / (float)1024) >= (double)((float)UnityEngine.Screen.height / (float)768)))
                {
                    loadWidth = (int)(UnityEngine.Mathf.Max((float)UnityEngine.Screen.width, (float)800));
                    loadHeight = (int)((int)(loadWidth / 1024 * 768));
                }
                else
                {
                    loadHeight = (int)(UnityEngine.Mathf.Max((float)UnityEngine.Screen.height, (float)600));
                    loadWidth = (int)((int)(loadHeight / 768 * 1024));
                }
            }
            else
            {
                loadWidth = (int)(1024);
                loadHeight = (int)(768);
            }
            // This is the bottom edge of the centered backdrop; the spinner and message are placed
            // above it.
            loadingYPos = (int)((int)(loadHeight + ((int)(((int)(UnityEngine.Screen.height - loadHeight)))) / 2));
            UnityEngine.GUI.Box(new UnityEngine.Rect((float)((UnityEngine.Screen.width - loadWidth) / 2), (float)((UnityEngine.Screen.height - loadHeight) / 2), (float)loadWidth, (float)loadHeight), (UnityEngine.Texture)loadingScreenImage, (UnityEngine.GUIStyle)"noBG");
            // The spinner shows only until progress goes above 4 percent.
            if (!(systemLoadingBarReference.percentage > 4))
                UnityEngine.GUI.Box(new UnityEngine.Rect((float)((int)(((int)(((int)(UnityEngine.Screen.width - 58)))) / 2)), (float)((int)(((int)(((int)(loadingYPos - 123)) - 17)))), (float)58, (float)58), (UnityEngine.Texture)spinnerTextures[currentSpinner], (UnityEngine.GUIStyle)"noBG");
            guiTextMessageWidth = (int)(UnityEngine.GUI.skin.GetStyle("blueCenteredText").CalcSize(new UnityEngine.GUIContent(systemLoadingBarReference.guiTextMessage)).x);
            UnityEngine.GUI.Label(new UnityEngine.Rect((float)((int)(((int)(((int)(UnityEngine.Screen.width - guiTextMessageWidth)))) / 2)), (float)((int)(((int)(((int)(loadingYPos - 65)) - 5)))), (float)guiTextMessageWidth, (float)65), systemLoadingBarReference.guiTextMessage, (UnityEngine.GUIStyle)"blueCenteredText");
        }
        // Controls are re-enabled before the prompt so its own buttons work.
        if (macAppStore && rateDialog && applicationOpens > opensBeforeDialog)
            UnityEngine.GUI.enabled = (bool)true;
        if (macAppStore && applicationOpens > opensBeforeDialog && rateDialog)
        {
            // The box is 370 px wide but centered as if 350, so it sits 10 px right of center, and
            // the buttons are offset to match.
            UnityEngine.GUI.Box(new UnityEngine.Rect((float)((int)(((int)(((int)(UnityEngine.Screen.width - 350)))) / 2)), (float)((int)(((int)(((int)(UnityEngine.Screen.height - 200)))) / 2)), (float)370, (float)200), RuntimeServices.op_Addition("\n\n", systemLoadingBarReference.uiTextHash[(object)"please_rate"] as string), (UnityEngine.GUIStyle)"rateUsBox");
            UnityEngine.GUI.Box(new UnityEngine.Rect((float)((int)(((int)(((int)(UnityEngine.Screen.width - 350)))) / 2)), (float)((int)(((int)(((int)(UnityEngine.Screen.height - 200)))) / 2)), (float)370, (float)30), (string)RuntimeServices.Coerce(systemLoadingBarReference.uiTextHash[(object)"enjoying"], typeof(string)), (UnityEngine.GUIStyle)"rateUsHead");
            if (UnityEngine.GUI.Button(new UnityEngine.Rect((float)((UnityEngine.Screen.width - 120) / 2 + 10), (float)((int)(((int)(((int)(RuntimeServices.UnboxInt32(UnityEngine.Screen.height - 200) / 2)) + 88)))), (float)120, (float)30), (string)RuntimeServices.Coerce(systemLoadingBarReference.uiTextHash[(object)"rate_it"], typeof(string))))
            {
                // Rate it and No thanks store -1 in showRateDialog; Remind me only hides the
                // prompt for this session.
                UnityEngine.Application.OpenURL("macappstore://itunes.apple.com/us/app/sample-viewer/id000000000?mt=12");
                UnityEngine.PlayerPrefs.SetInt("showRateDialog", (int)-1);
                rateDialog = (bool)false;
            }
            if (UnityEngine.GUI.Button(new UnityEngine.Rect((float)((UnityEngine.Screen.width - 120) / 2 + 10), (float)((int)(((int)(((int)(((int)(RuntimeServices.UnboxInt32(UnityEngine.Screen.height - 200) / 2)) + 88)))) + 35)), (float)120, (float)30), (string)RuntimeServices.Coerce(systemLoadingBarReference.uiTextHash[(object)"remind_me"], typeof(string))))
                rateDialog = (bool)false;
            if (UnityEngine.GUI.Button(new UnityEngine.Rect((float)((UnityEngine.Screen.width - 120) / 2 + 10), (float)((int)(((int)(((int)(((int)(RuntimeServices.UnboxInt32(UnityEngine.Screen.height - 200) / 2)) + 88)))) + 70)), (float)120, (float)30), (string)RuntimeServices.Coerce(systemLoadingBarReference.uiTextHash[(object)"no_thanks"], typeof(string))))
            {
                rateDialog = (bool)false;
                UnityEngine.PlayerPrefs.SetInt("showRateDialog", (int)-1);
            }
        }
    }
}
