/*
 * Builds and drives the main on-screen menu, scaling and layout for a MonoBehaviour that works
 * alongside sibling function components. Awake looks up those components by type name and finds
 * scene objects by name. It then scales the GUI against a 1024x768 design size, picks the language
 * and loads skins, resets flags and empty view lists, and starts the external asset coroutine.
 * Start registers the draw popup and bottom bar with the telestrater as zones it must not draw in.
 * Update then runs every frame: it reads PlayerPrefs, and once the timeline manager reports
 * initialized it blanks or restores the 3D scene around quickview selection, closes search
 * overlays on outside taps, tracks touches on the top and bottom bars, and swaps the drawing
 * cursor.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Array = UnityScript.Lang.Array;

[System.Serializable]
public partial class guiMenu : MonoBehaviour {
    public bool testLandscape;
    bool testDesktop = true, screenshotMode, macAppStore, rateDialog;
    int opensBeforeDialog = 9, applicationOpens;
    public bool retinaDisplay;
    public int retinaFactor;
    string retinaString;
    /// <summary>
    /// Design size in pixels; Awake gives the larger value to the horizontal axis in landscape and
    /// to the vertical axis in portrait.
    /// </summary>
    int intendedDimension1 = 768, intendedDimension2 = 1024;
    float loadingYPos, loadWidth, loadHeight;
    public Hashtable latinHash;
    /// <summary>
    /// Scale-only matrix built in Awake from scaleRatioX and scaleRatioY. On a 2048x1536 screen it
    /// scales both axes by 2, mapping 1024x768 design coordinates onto the real screen.
    /// </summary>
    public Matrix4x4 transformMat;
    bool underStandardResolution;
    public float scaleRatioX, scaleRatioY;
    Texture2D tabImage;
    string tabImageString, lastTabImageString, landscapeString;
    Texture2D[] thumbTexArray;
    string newImagePath = "", imagePath = "", lastImagePath = "";
    int thumbTexLength;
    object keyboard;
    public int quickviewsTabWidth = 35;
    int quickviewsTabHeight = 922;
    public int bottomBarHeight, topBarHeight;
    int breadcrumbHeight = 18, breadcrumbRows = 1, breadcrumbPadding = 3;
    int navTop = 104, navBottom = 445, navRight = 143;
    int lastHeight, lastWidth;
    bool lastQuickviewsFlag = true;
    int lastQuickviewsTabWidth = 35;
    public float quickviewsScale = 850;
    public bool genderChanged;
    public bool inTabSwitch;
    bool initReposition = true;
    int maxViewNameLength = 14;
    string viewNameString;
    bool deleteScreensMode;
    bool renameScreensMode, editScreensMode;
    int renameScreensTarget = -1;
    string previousNameString;
    Array renameArray;
    bool kbIsSearching, kbIsScreening, kbIsRenaming;
    public bool needScreenshot, waitScreenshot;
    bool needRename;
    bool showBottomBar, showTopBar, showLogo;
    GameObject wheel;
    string homeScreenImageString;
    Texture2D homeScreenImage;
    string loadingScreenImageString;
    Texture2D loadingScreenImage;
    Texture2D[] spinnerTextures;
    GameObject spinner;
    int currentSpinner;
    float lastTime;
    int guiTextMessageWidth;
    bool loadingComplete;
    /// <summary>
    /// Panel rectangles in GUI space (top-down y). Awake zeroes most of them before any layout code
    /// fills them in.
    /// </summary>
    Rect arrowRect, controlRect, bottomBarRect, topBarRect, searchTypeRect, definitionRect, toolsRect, menuRect, quickviewsRect, popupRect, helpRect, contactRect, storeRect, drawRect, screenshotRect, moreRect, aboutRect;
    public Rect navBoundaryRect;
    Rect quizRect;
    int popupWidth, popupHeight;
    bool popupBool;
    string popupStyle = "";
    Array stepStyles, numberStyles;
    bool contentLoaded;
    int arrowSize = 32;
    public int landscapeOffset;
    int quickviewsOffset;
    Main_VB mainScriptReference;
    TimelineManagerFunctions timelineManagerFunctionsReference;
    ObjectInspectionCamera objectInspectionScript;
    GUIFunctions guiFunctionsReference;
    CameraFunctions cameraFunctionsReference;
    CannedAnimationFunctions cannedAnimationFunctionsReference;
    VisibilityFunctions visibilityFunctionsReference;
    SelectionFunctions selectionFunctionsReference;
    UtilityFunctions utilityFunctionsReference;
    systemLoadingBar systemLoadingBarReference;
    SearchFunctions searchFunctionsReference;
    XMLFunctions xmlFunctionsReference;
    LoadingFunctions loadingFunctionsReference;
    ViewSaver viewSaverReference;
    ReferenceManager refMan;
    ExternalAssetFunctions externalAssetFunctionsReference;
    VersionChecker versionCheckerReference;
    Array disabledObjects;
    /// <summary>
    /// Open or closed state of each menu panel; Update clears several of these while a quickview
    /// selection is active.
    /// </summary>
    bool menuFlag, quickviewsFlag, definitionFlag, homeFlag, toolsFlag, helpFlag, contactFlag, storeFlag, moreFlag, searchFlag, drawFlag, screenshotFlag;
    public bool landscapeFlag;
    bool tooManySavedFlag, hideScreen, aboutOpen;
    public bool openSaveViewFlag = false;
    int regionalPage, lastRegionalPage;
    bool customThumbsLoaded;
    public GUISkin vbSkin;
    GUISkin homeScreenSkin;
    string transparentSolidLabel = "Transparent", hideShowLabel = "Hide", controlLabel = "Joystick Control", autoCameraLabel = "Auto Off";
    GameObject joy, lastBreadcrumbObj;
    int lastBreadcrumbWidth;

    Array ancestorList;
    Rect[] bcRect;
    String[] bcText;
    bool breadcrumbWasDisplayed;

    string gender = "female";
    public string quickviewsFullName = "";
    string quickviewsTimeline = "";
    public string quickviewsSelection = "skeletal", lastQuickviewsSelection = "";
    /// <summary>
    /// systems and systemFlags are parallel arrays of 11 entries, matched by index. Awake replaces
    /// both, setting every flag to true.
    /// </summary>
    string[] systems = new string[11];
    bool[] systemFlags = new bool[11];
    public List<quickviewsObject> digestiveViews, respiratoryViews, lymphaticViews, skeletalViews, reproductiveViews, muscularViews, urinaryViews, circulatoryViews, nervousViews, endocrineViews, regionalViews, maleReproductiveViews, maleUrinaryViews;

    int rowCount = 6, qvStart, qvEnd, qvStartCustom, qvEndCustom;
    bool loading, touchingGUI;
    int loadContent;
    int ppOrientation;
    bool focusOnSaveViewField;
    string searchString;
    Rect searchRect;
    public bool showSearchResults;
    bool showSearch;
    Rect searchResultsRect;
    float searchResultsHeight;
    int searchResultsWidth = 418;
    string tempString;
    string removeSpacesString;
    bool triggeredSearch;
    public bool mouseDownOverSearch;
    int searchResultsAddWidth, searchResultsSelectWidth, searchResultsGoToWidth, goToPageWidth, backToPageWidth;
    bool calculatedTextWidth, kbVisible, openedKeyboard;
    string searchingIndicator = "";
    float lastSearchTime, addedTime, addedViewTime, addedGenderTime;
    string addedDisplay = "", addedViewDisplay = "", addedGenderDisplay = "";
    int resultsPage, searchItemHeight = 44;
    float resultsPerPage = 14;
    bool stringTooSmall, touchWhileSearching;
    bool showSearchAZIndex;
    Rect AZIndexRect;
    Vector2 searchScrollPosition = Vector2.zero;
    string activeHelpTab = "use_views";
    /// <summary>
    /// Culling mask saved before Update blanks the scene; -1 means nothing has been saved yet, so
    /// nothing is restored.
    /// </summary>
    public int lastCullingMask = -1;
    public bool showingDrawPopupWarning;
    bool tookScreenshot, emailScreenshot, screenshotMessage;
    float screenshotMessageTime;
    Vector2 touchPos;
    bool isQuizModeActive, hasQuizBeenChosen;
    string lastQuizChosen;

    int navButtonHeight = 32;
    int navButtonWidth = 117;
    string texFolder, bgString, skinMode, screenMode;

    public string testString = "";

    public virtual GUISkin getVBSkin() {
        return vbSkin;
    }
    
    public virtual int getBottomBarHeight() {
        return bottomBarHeight;
    }

    public virtual int getQuickviewsTabWidth() {
        return quickviewsTabWidth;
    }

    public virtual int getLandscapeOffset() {
        return landscapeOffset;
    }

    public virtual bool getLandscapeFlag() {
        return landscapeFlag;
    }

    public virtual void Awake() {
        Debug.Log("Language is: " + Application.systemLanguage);
        // GameObject.Find returns null when no object has this name, so the scene must contain
        // "Main Camera" carrying an ObjectInspectionCamera or the next lookup throws.
        GameObject mainCamera = GameObject.Find("Main Camera");
        // String-based GetComponent returns null when the component is absent, so each of these
        // references is null unless that component sits on this same GameObject.
        timelineManagerFunctionsReference = (TimelineManagerFunctions) GetComponent("TimelineManagerFunctions");
        objectInspectionScript = (ObjectInspectionCamera) mainCamera.GetComponent("ObjectInspectionCamera");
        guiFunctionsReference = (GUIFunctions) GetComponent("GUIFunctions");
        cameraFunctionsReference = (CameraFunctions) GetComponent("CameraFunctions");
        cannedAnimationFunctionsReference = (CannedAnimationFunctions) GetComponent("CannedAnimationFunctions");
        visibilityFunctionsReference = (VisibilityFunctions) GetComponent("VisibilityFunctions");
        selectionFunctionsReference = (SelectionFunctions) GetComponent("SelectionFunctions");
        utilityFunctionsReference = (UtilityFunctions) GetComponent("UtilityFunctions");
        searchFunctionsReference = (SearchFunctions) GetComponent("SearchFunctions");
        xmlFunctionsReference = (XMLFunctions) GetComponent("XMLFunctions");
        mainScriptReference = (Main_VB) GetComponent("Main_VB");
        loadingFunctionsReference = (LoadingFunctions) GetComponent("LoadingFunctions");
        viewSaverReference = (ViewSaver) GetComponent("ViewSaver");
        // Requires an object named "RefMan" with a ReferenceManager; Start and Update call through
        // refMan every frame.
        refMan = ((ReferenceManager) GameObject.Find("RefMan").GetComponent("ReferenceManager"));
        externalAssetFunctionsReference = (ExternalAssetFunctions) GetComponent("ExternalAssetFunctions");
        versionCheckerReference = (VersionChecker) GetComponent("VersionChecker");

        toolsRect = new Rect(0,0,0,0);
        menuRect = new Rect(0,0,0,0);
        quickviewsRect = new Rect(0,0,0,0);
        // Starts at x 1025, just past the 1024 design width, so the definition panel begins off
        // the right edge.
        definitionRect = new Rect(1025, 0, 0, 0);
        popupRect = new Rect(0,0,0,0);
        // Starts at y = Screen.height, so the help panel begins below the bottom of the screen.
        helpRect = new Rect(0, Screen.height, 0,0);
        contactRect = new Rect(0,0,0,0);
        storeRect = new Rect(0,0,0,0);
        drawRect = new Rect(0,0,0,0);
        screenshotRect = new Rect(0,0,0,0);
        moreRect = new Rect(0,0,0,0);
        quizRect = new Rect(0,0,0,0);

        // Like the camera lookup, this needs an object named "systemLoadBarFill"; the language
        // code is stored on its systemLoadingBar and later used to build skin paths.
        GameObject systemLoadBar = GameObject.Find("systemLoadBarFill");
        systemLoadingBarReference = (systemLoadingBar) systemLoadBar.GetComponent("systemLoadingBar");

        // Counts launches in PlayerPrefs. GetInt returns 0 for a missing key, so the first launch
        // stores 1 and later launches add one. A stored showRateDialog of -1 turns the dialog off,
        // and any other value, including a missing key, leaves it on.
        if(macAppStore) {
            if(PlayerPrefs.GetInt("applicationOpens") != 0) {
                PlayerPrefs.SetInt("applicationOpens", PlayerPrefs.GetInt("applicationOpens") + 1);
                applicationOpens = PlayerPrefs.GetInt("applicationOpens");
            } else {
                PlayerPrefs.SetInt("applicationOpens", 1);
                applicationOpens = 1;
            }
            if(PlayerPrefs.GetInt("showRateDialog") == -1)
                rateDialog = false;
            else
                rateDialog = true;
        }
        testLandscape = true;
        needScreenshot = false;
        waitScreenshot = false;
        triggeredSearch = false;
        isQuizModeActive = false;
        hasQuizBeenChosen = false;
        homeFlag = true;
        wheel = GameObject.Find("GUI/Wheel");

        float intendedDimensionX = 0;
        float intendedDimensionY = 0;
        // Example: an 800x600 window is landscape, so X = 1024 and Y = 768. Both sides fall short,
        // underStandardResolution becomes true, and both scale ratios become 0.78125.
        if(Screen.width >= Screen.height) { //landscape
            intendedDimensionX = Mathf.Max(intendedDimension1, intendedDimension2);
            intendedDimensionY = Mathf.Min(intendedDimension1, intendedDimension2);
        }
        else { //portrait
            intendedDimensionX = Mathf.Min(intendedDimension1, intendedDimension2);
            intendedDimensionY = Mathf.Max(intendedDimension1, intendedDimension2);
        }

        if (Screen.width < intendedDimensionX || Screen.height < intendedDimensionY) //this is the standard resolution on a iPad.
            underStandardResolution = true;
        else
            underStandardResolution = false;
        // The float cast keeps these as real ratios rather than integer division.
        scaleRatioX = (Screen.width / (float)intendedDimensionX);
        scaleRatioY = (Screen.height / (float)intendedDimensionY);

        Vector3 pos = new Vector3(0, 0, 0);
        Quaternion q = Quaternion.Euler(0, 0, 0);
        Vector3 s = new Vector3(scaleRatioX, scaleRatioY, 1.0f);
        transformMat = Matrix4x4.TRS(pos, q, s);

        // Only French maps to "fr"; every other system language, English included, falls back to
        // "en".
        switch(Application.systemLanguage) {
            case SystemLanguage.English:
                systemLoadingBarReference.currentLanguage = "en";
            break;

            case SystemLanguage.French:
                systemLoadingBarReference.currentLanguage = "fr";
            break;

            default:
                systemLoadingBarReference.currentLanguage = "en";
            break;
        }
        // Saves the chosen code under "_vb_lang" so other code can read it from PlayerPrefs.
        PlayerPrefs.SetString("_vb_lang", systemLoadingBarReference.currentLanguage);

        retinaDisplay = false;
        retinaFactor = 1;

        // For French this loads "skins/fr/VB_GUISkin". Resources.Load returns null for a missing
        // asset, and the GetStyle calls below then fail.
        vbSkin = (GUISkin)Resources.Load("skins/" + systemLoadingBarReference.currentLanguage + "/" + "VB_GUISkin");
        retinaString = "";

        wheel.guiTexture.texture = (Texture)Resources.Load("textures/global/standard/light/wheel");
        homeScreenSkin = (GUISkin)Resources.Load("skins/" + systemLoadingBarReference.currentLanguage + "/" + "VB_Atlas_Home_Screen");

        // Below the design size the quickview thumbnails use the dynamic font; at or above it they
        // use the fixed 12-point font.
        if(underStandardResolution) {
            vbSkin.GetStyle("quickviewsThumb").font = (Font)Resources.Load("fonts/HelveticaDynamic");
        } else {
            vbSkin.GetStyle("quickviewsThumb").font = (Font)Resources.Load("fonts/Helvetica12");
        }

        systems = new string[] {	"Circulatory (Cardiovascular) System#dummy~000001",
                                   "Digestive System#dummyDigestive~001245",
                                   "Endocrine System#dummy~001589",
                                   "Integumentary System#dummy~001540",
                                   "Lymphatic System#dummy~001583",
                                   "Muscular System#dummy~1000276",
                                   "Nervous System#dummy~001599",
                                   "Reproductive System#dummy~001415",
                                   "Respiratory System#dummy~001363",
                                   "Skeletal System#dummy~000755",
                                   "Urinary System#dummy~001547"	};
        systemFlags = new bool[] {  true, 
                                    true, 
                                    true, 
                                    true, 
                                    true, 
                                    true, 
                                    true, 
                                    true, 
                                    true, 
                                    true, 
                                    true	};

        digestiveViews = new List<quickviewsObject>();
        respiratoryViews = new List<quickviewsObject>();
        lymphaticViews = new List<quickviewsObject>();
        skeletalViews = new List<quickviewsObject>();
        reproductiveViews = new List<quickviewsObject>();
        muscularViews = new List<quickviewsObject>();
        urinaryViews = new List<quickviewsObject>();
        circulatoryViews = new List<quickviewsObject>();
        nervousViews = new List<quickviewsObject>();
        endocrineViews = new List<quickviewsObject>();
        regionalViews = new List<quickviewsObject>();
        maleReproductiveViews = new List<quickviewsObject>();
        maleUrinaryViews = new List<quickviewsObject>();

        disabledObjects = new Array();
        ancestorList = new Array();

        touchingGUI = false;

        topBarHeight = 43;
        bottomBarHeight = 59;

        quickviewsOffset = 0;

        // ppOrientation is only read from PlayerPrefs in Update, so during Awake it still holds
        // its default 0 and only testLandscape can choose this branch. Landscape widens the
        // quickviews tab from 35 to 62 and shifts content by 27.
        if(ppOrientation >= 2 || testLandscape) {
            quickviewsTabWidth = 62;
            landscapeOffset = 27;
        } else {
            quickviewsTabWidth = 35;
            landscapeOffset = 0;
        }

        quickviewsFlag = false;
        spinnerTextures = new Texture2D[8];
        // Loads "loading/spinner1" through "loading/spinner8" with retinaString appended, which is
        // empty here. The as cast leaves an entry null if the asset is missing or is not a
        // Texture2D.
        for (int i = 0; i < 8; i++) spinnerTextures[i] = Resources.Load("loading/spinner" + (i + 1) + retinaString) as Texture2D;
        currentSpinner = 0;

        loadingComplete = false;

        showingDrawPopupWarning = false;

        tookScreenshot = false;
        emailScreenshot = false;
        screenshotMessage = false;

        hideScreen = false;
        breadcrumbWasDisplayed = false;
        homeScreenImageString = "";
        skinMode = "LIGHT";
        screenMode = "MAX";

        renameArray = new Array();
        navBoundaryRect = new Rect(0, 0, 0, 0);
        openSaveViewFlag = false;

        // The coroutine runs on this behaviour, so it stops if this GameObject is disabled or
        // destroyed.
        StartCoroutine(externalAssetFunctionsReference.loadOtherProductsAssets());
    }

    public virtual void Start() {
        // Unity runs every Awake before any Start, so refMan is already set here. drawRect is
        // still all zeros at this point. The bottom bar zone is given in top-down GUI coordinates,
        // covering the last bottomBarHeight rows of the screen.
        refMan.telestrater().updateOffLimitZone("drawBubble", drawRect);
        refMan.telestrater().updateOffLimitZone("bottomBar", new Rect(0, Screen.height - bottomBarHeight, Screen.width, bottomBarHeight));
        refMan.telestrater().setColorMode(skinMode);
        searchString = "";
        viewNameString = "";

        tempString = searchString;

        kbVisible = false;
        openedKeyboard = false;

        // Called only after the search strings are cleared, so the header begins in its shown
        // state with empty text.
        toggleHeader(true);

        searchResultsAddWidth = 0;
        searchResultsSelectWidth = 0;
        searchResultsGoToWidth = 0;
        // Both added widths are zero just above, so the results panel starts 315 wide.
        searchResultsWidth = 315 + searchResultsSelectWidth + searchResultsGoToWidth;

        calculatedTextWidth = false;
    }

    public virtual void Update() {
        // Rechecked each frame because the window or orientation can change after Awake; the
        // longer side is held to 1024 and the shorter to 768.
        if (Mathf.Max(Screen.width, Screen.height) < 1024 || Mathf.Min(Screen.width, Screen.height) < 768) //this is the standard resolution on a iPad.
            underStandardResolution = true;
        else
            underStandardResolution = false;
        // texFolder and bgString are chosen every frame before establishGUITextures runs further
        // down, so a retina or skin mode change takes effect on the next frame.
        if(retinaDisplay) texFolder  = "retina";
        else texFolder = "standard";

        if(skinMode == "DARK") bgString = "_dark";
        else bgString = "";

        // Read every frame so that changes written by other code are picked up at once;
        // PlayerPrefs returns 0 for keys that were never set.
        loadContent = PlayerPrefs.GetInt("_load_content");
        ppOrientation = PlayerPrefs.GetInt("Orientation");

        // Until the timeline manager reports initialized, the menu is inactive: the camera keeps
        // the full viewport (unless in screenshot mode) and controls stay off.
        if(timelineManagerFunctionsReference.initialized) {
            establishGUITextures();
            showTopBar = true;
            // The logo is hidden for regional and custom selections and shown again otherwise. The
            // !showLogo test only avoids a redundant assignment.
            if(quickviewsSelection == "regional" || quickviewsSelection == "custom" || quickviewsSelection == "muscular" && isQuizModeActive) showLogo = false;
            else if(!showLogo) showLogo = true;
            refMan.telestrater().updateOffLimitZone("drawBubble", drawRect);
            refMan.telestrater().updateOffLimitZone("bottomBar", new Rect(0, Screen.height - bottomBarHeight, Screen.width, bottomBarHeight));
            
            // While a quickview selection is open outside quiz mode, the side panels are closed
            // and the 3D scene is blanked by setting camera and light culling masks to 0. The != 0
            // guard saves the mask only on the first such frame; without it, the next frame would
            // overwrite the saved value with 0. Example: mask 255 is saved, then both masks become
            // 0, and 255 is restored once the selection clears or quiz mode starts.
            if(quickviewsSelection != "" && !isQuizModeActive) {
                toolsFlag = false;
                definitionFlag = false;
                searchFlag = false;
                screenshotFlag = false;
                drawFlag = false;
                if(mainScriptReference.mainCamera.camera.cullingMask != 0) {
                    lastCullingMask = mainScriptReference.mainCamera.camera.cullingMask;
                    mainScriptReference.mainCamera.camera.cullingMask = 0;
                    mainScriptReference.mainLight.light.cullingMask = 0;
                }
            } else if(lastCullingMask != -1 && mainScriptReference.mainCamera.camera.cullingMask != lastCullingMask) {
                mainScriptReference.mainCamera.camera.cullingMask = lastCullingMask;
                mainScriptReference.mainLight.light.cullingMask = lastCullingMask;
            }

            // Open search results close on a press that starts outside them (mouse down or any
            // touch). Taps inside are left for the results list to handle.
            if(showSearchResults) {
                if(!touchingSearchResults()) {
                    if(Input.touchCount > 0 || Input.GetMouseButtonDown(0)) {
                        showSearchResults = false;
                        showSearch = false;
                    }
                }
            } else if(stringTooSmall) {
                // When the search string was too short, a held press outside dismisses the
                // message, while a press on the field reopens search with the keyboard ready to
                // open again.
                if(!touchingSearchResults()) { //we are touching anywhere else than the search results.
                    if(Input.touchCount > 0 || Input.GetMouseButton(0)) {
                        stringTooSmall = false;
                        showSearch = false;
                    }
                } else {
                    //i.e. tapping again on the field means you want to change strings
                    if(Input.touchCount > 0 || Input.GetMouseButton(0)) {
                        searchFlag = true;
                        showSearchAZIndex = false;
                        toggleButtons("");
                        openedKeyboard = false;
                        showSearch = true;
                    }
                }
            }

            //handle touch:
            if(Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Began) {
                float y = Input.GetTouch(0).position.y;
                // The band checked is in bottom-up touch coordinates: the bottom bar height from
                // the bottom, and the top bar height from the top of the screen, in either
                // orientation.
                if(y <= bottomBarHeight || y >= Screen.height - topBarHeight) { //you can't touch in regions above and below the "video game"
                    touchingGUI = true;
                }
                // The last press position is kept for touches and mouse clicks alike, whether or
                // not it landed on a bar.
                touchPos = Input.GetTouch(0).position;
            } else if(Input.GetMouseButtonDown(0)) {
                touchPos = Input.mousePosition;
            }


            // The label names the action the button performs, so it reads "Auto Off" while the
            // camera is on rails.
            if(timelineManagerFunctionsReference.onRails) autoCameraLabel = "Auto Off";
            else autoCameraLabel = "Auto On";


            // touchingGUI is cleared only on a frame with no touches and no mouse release. On the
            // release frame it stays set; the following frame, with no touches, clears it, so
            // input ending on a bar is still treated as GUI input.
            if(touchingGUI || Input.GetMouseButtonUp(0)) {
                if(Input.touchCount == 0 && !Input.GetMouseButtonUp(0)) {
                    touchingGUI = false;
                }
            }

            // Repeated after this frame's input handling so the telestrater sees any drawRect
            // change made above.
            refMan.telestrater().updateOffLimitZone("drawBubble", drawRect);
            refMan.telestrater().updateOffLimitZone("bottomBar", new Rect(0, Screen.height - bottomBarHeight, Screen.width, bottomBarHeight));

            // A finished screenshot becomes a timed message: the flag is consumed once and the
            // start time is recorded for later display.
            if(tookScreenshot) {
                screenshotMessage = true;
                screenshotMessageTime = Time.time;
                tookScreenshot = false;
            }
        } else { //not initialized
            if(!screenshotMode)
                mainScriptReference.mainCamera.camera.rect = new Rect(0, 0, 1, 1);
            toggleControls(false);
        }
        // While drawing, the system cursor appears over the draw popup (minus its lower 49 rows)
        // or the bottom bar, and the custom drawing cursor appears elsewhere. Example: with
        // Screen.height 768, a mouse at y 700 is at GUI y 68 for the drawRect test. The
        // showCustomCursor checks change state only on transitions.
        if(drawFlag) {
            // Mouse y is bottom-up, while drawRect is in GUI top-down space, hence Screen.height
            // minus y. The lower 49 pixels of the popup count as the drawing area.
            if((Input.mousePosition.x >= drawRect.x && Input.mousePosition.x <= drawRect.x + drawRect.width &&
               Mathf.Abs(Screen.height - Input.mousePosition.y) >= drawRect.y && Mathf.Abs(Screen.height - Input.mousePosition.y) <= (drawRect.y + drawRect.height - 49)) ||
               (Input.mousePosition.y <= bottomBarHeight && Input.mousePosition.y >= 0)) {
                   if(refMan.telestrater().showCustomCursor) {
                       refMan.telestrater().showCustomCursor = false;
                       Screen.showCursor = true;
                   }
            } else {
                if(!refMan.telestrater().showCustomCursor) {
                    refMan.telestrater().showCustomCursor = true;
                    Screen.showCursor = false;
                }
            }
        } else Screen.showCursor = true;
    }
}
