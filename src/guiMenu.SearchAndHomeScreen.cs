/*
 * Draws, with Unity's immediate-mode GUI, the search popup, the search results list with its A–Z
 * index and the home screen, and fits the main camera's viewport between the top and bottom bars.
 * The search popup only sets flags such as triggeredSearch, showSearch and showSearchAZIndex;
 * displaySearchingItems reads them on later GUI passes. It runs the search once per submit, shows
 * an animated "searching" line while the search is busy, then lays out result rows above the
 * bottom bar with buttons that add, select or zoom to the matching scene object. The home screen
 * scales a background image and draws five buttons, most of which call leaveHomeScreen to clear
 * homeFlag and release home assets. Because they call GUI functions, these methods are meant to
 * run inside an OnGUI pass every frame.
 */
using UnityEngine;
using System;

public partial class guiMenu : MonoBehaviour
{
    /// <summary>
    /// Converts the bar heights from pixels into fractions of the screen height and sets the
    /// camera's normalized viewport, whose origin is the bottom-left corner. The bottom fraction is
    /// therefore the rect's y. Example: a 768 px screen with 44 px bars gives fractions of about
    /// 0.057 each, so the rect starts at y 0.057 and is about 0.885 tall.
    /// </summary>
    public virtual void adjustCameraWindowSize()
    {
        float topFraction = topBarHeight / ((float) Screen.height);
        float bottomFraction = bottomBarHeight / ((float) Screen.height);
        mainScriptReference.mainCamera.camera.rect = new Rect(0f, bottomFraction, 1f, 1f - (topFraction + bottomFraction));
    }

    /// <summary>
    /// The scroll offset is clamped only at zero, so a negative adjustment can never scroll above
    /// the first row. No upper limit is applied here.
    /// </summary>
    public virtual void  incrementSearchScroll(float adjustment)
    {
        searchScrollPosition.y += adjustment;
        if (searchScrollPosition.y < 0)
        {
            searchScrollPosition.y = 0;
        }
    }

    /// <summary>
    /// Draws the search popup inside drawRegion and only raises flags for the other methods to act
    /// on. The search itself runs later, in displaySearchingItems.
    /// </summary>
    public virtual void  displaySearchType(Rect drawRegion)
    {
        // The background texture path is built from the current language, texFolder and bgString,
        // so each language and texture set can use its own image.
        GUI.Box(drawRegion, (Texture) Resources.Load("popups/" + systemLoadingBarReference.currentLanguage + "/" + texFolder + "/search" + bgString));
        // Every rect from here until EndGroup is relative to drawRegion's top-left corner.
        GUI.BeginGroup(drawRegion);
        // An invisible close button in the top-right corner of the popup. It passes an empty
        // string to toggleButtons.
        if (GUI.Button(new Rect(drawRegion.width - 56, 0f, 45, 30), "", "noBG"))
        {
            this.toggleButtons(string.Empty);
        }
        float fieldHeight = 20;
        Rect position = new Rect(30, 45, drawRegion.width - 80, fieldHeight);
        Rect searchButtonRect = new Rect(drawRegion.width - 50, 45, 20, fieldHeight);
        // Draws a box one pixel larger on every side behind the field, which shows as a thin
        // border.
        GUI.Box(new Rect(position.x - 1, position.y - 1, position.width + 2, position.height + 2), "", "blueBox");
        // The prompt image is drawn only while the field is empty, on top of the white box, so it
        // disappears as soon as the user types.
        if (this.searchString == string.Empty)
        {
            GUI.Box(position, "", "whiteBox");
            GUI.Box(new Rect(position.x, position.y, 245, 20), (Texture) Resources.Load("textures/" + systemLoadingBarReference.currentLanguage + "/" + texFolder + "/searchPrompt"));
        }
        else
        {
            GUI.Box(position, "", "whiteBox");
        }
        // The text field accepts at most 100 characters, and the value it returns replaces
        // searchString on every pass.
        this.searchString = GUI.TextField(new Rect(position.x + 4, position.y + 2, position.width - 4, position.height - 2), this.searchString, 100, "resultsText");
        // A newline in the text acts as a submit. It is stripped and the same flags as the search
        // button are raised, but unlike the button this path leaves the scroll position where it
        // was.
        if (this.searchString.IndexOf("\n") > -1)
        {
            this.searchString = this.searchString.Replace("\n", string.Empty);
            this.triggeredSearch = true;
            this.searchFlag = true;
            this.showSearchAZIndex = false;
            this.toggleButtons(string.Empty);
            this.showSearch = true;
        }
        GUI.Box(new Rect(searchButtonRect.x - 1, searchButtonRect.y - 1, searchButtonRect.width + 2, searchButtonRect.height + 2), "", "blueBox");
        GUI.Box(searchButtonRect, "", "whiteBox");
        // Raises triggeredSearch, which displaySearchingItems uses once to start the search. The
        // results scroll is also reset to the top.
        if (GUI.Button(searchButtonRect, (Texture) Resources.Load("textures/global/universal/searchButton" + bgString), "noBG"))
        {
            this.triggeredSearch = true;
            this.searchFlag = true;
            this.showSearchAZIndex = false;
            this.toggleButtons(string.Empty);
            this.showSearch = true;
            this.searchScrollPosition = Vector2.zero;
        }
        // The browse button asks the search functions for the alphabetical index and turns on the
        // A–Z column. It skips the length check by clearing stringTooSmall directly.
        if (GUI.Button(new Rect(30, 75, drawRegion.width - 60, 32), this.systemLoadingBarReference.uiTextHash["browse_name"] as string))
        {
            this.refMan.searchFunctions().returnAlphabeticalIndex();
            this.showSearchAZIndex = true;
            this.showSearchResults = true;
            this.stringTooSmall = false;
            this.toggleButtons(string.Empty);
            this.tempString = string.Empty;
            this.showSearch = true;
        }
        GUI.EndGroup();
    }

    /// <summary>
    /// Called each GUI pass. It starts a pending search, draws the busy or too-short message, and
    /// then lays out whichever slice of the latest results can be on screen.
    /// </summary>
    public virtual void  displaySearchingItems()
    {
        // Every text row is pushed 14 px down inside its row. The same value also pads the height
        // of short result lists.
        int searchIndicatorYOffset = 14;
        // triggeredSearch is cleared at once, so each submit runs the search exactly once and not
        // on every frame.
        if (this.triggeredSearch)
        {
            this.triggeredSearch = false;
            this.tempString = searchString;
            // The length check ignores spaces, but the search is given the original string with
            // its spaces. Example: "a b" becomes "ab", which has length 2 and shows the too-short
            // message, while "abc" has length 3 and runs the search.
            removeSpacesString = searchString.Replace(" ", string.Empty);
            if (removeSpacesString.Length > 2)
            {
                this.searchFunctionsReference.search(this.searchString);
                this.showSearchResults = true;
                this.stringTooSmall = false;
            }
            else
            {
                this.showSearchResults = false;
                this.stringTooSmall = true;
            }
        }
        // Gives a default panel tall enough for resultsPerPage + 1 rows. It is right-aligned with
        // a 21 px margin, and its bottom edge rests on the bottom bar. Example: with 10 per page
        // and 30 px rows it is 330 px tall at y = Screen.height − 330 − bottomBarHeight.
        this.searchResultsRect = new Rect((float) (Screen.width - (this.searchResultsWidth + 21)), (Screen.height - (this.searchItemHeight * (this.resultsPerPage + 1f))) - this.bottomBarHeight, (float) this.searchResultsWidth, (float) (this.searchItemHeight * (this.resultsPerPage + 1f)));
        this.searchResultsHeight = this.searchResultsRect.height;
        // While the search is running, a single status row replaces the results. The results block
        // below is skipped because it also checks isSearching.
        if (this.refMan.searchFunctions().isSearching())
        {
            // On the first busy pass, the timer starts and the localized "searching" text is
            // loaded.
            if (this.searchingIndicator == string.Empty)
            {
                this.lastSearchTime = UnityEngine.Time.time;
                this.searchingIndicator = this.systemLoadingBarReference.uiTextHash["searching"] as String;
            }
            else if ((Time.time - this.lastSearchTime) >= 0.15f)
            {
                this.lastSearchTime = Time.time;
                // Every 0.15 s one dot is added to the text. Once it reaches 32 characters it
                // resets to the base text, so the dots keep cycling.
                if (this.searchingIndicator.Length < 32)
                {
                    this.searchingIndicator = this.searchingIndicator + ".";
                }
                else
                {
                    this.searchingIndicator = this.systemLoadingBarReference.uiTextHash["searching"] as String;
                }
            }
            // The status row is one item high and sits directly above the bottom bar.
            GUI.Box(new Rect(this.searchResultsRect.x, (float) ((Screen.height - this.bottomBarHeight) - this.searchItemHeight), this.searchResultsRect.width, (float) this.searchItemHeight), string.Empty, "borderBox");
            GUI.Label(new Rect(this.searchResultsRect.x + 5, (float) (((Screen.height - this.bottomBarHeight) - this.searchItemHeight) + searchIndicatorYOffset), this.searchResultsRect.width, (float) this.searchItemHeight), this.searchingIndicator, "resultsText");
            // The page is held at 0 while searching, so new results always start from the first
            // page.
            this.resultsPage = 0;
        }
        // This row uses the same place and size as the searching row, and the height is shrunk to
        // one item.
        if (this.stringTooSmall)
        {
            GUI.Box(new Rect(this.searchResultsRect.x, (float) ((Screen.height - this.bottomBarHeight) - this.searchItemHeight), this.searchResultsRect.width, (float) this.searchItemHeight), string.Empty, "borderBox");
            GUI.Label(new Rect(this.searchResultsRect.x + 5, (float) (((Screen.height - this.bottomBarHeight) - this.searchItemHeight) + searchIndicatorYOffset), this.searchResultsRect.width, (float) this.searchItemHeight), this.systemLoadingBarReference.uiTextHash["search_string_short"] as String, "resultsText");
            this.searchResultsHeight = this.searchItemHeight;
        }
        // Results are drawn only after the search has finished, and only while showSearchResults
        // is set. Picking an entry clears showSearchResults, which closes the list.
        if (this.showSearchResults && !this.refMan.searchFunctions().isSearching())
        {
            UnityScript.Lang.Array results = this.refMan.searchFunctions().getLatestResults();
            if (results != null)
            {
                int counter;
                // Short lists are sized to their row count plus the 14 px offset, for example 3
                // rows of 30 px giving 104. An empty list would come out as 14 px, so it is given
                // one full row instead, which leaves room for the zero-results message.
                if (results.length <= this.resultsPerPage)
                {
                    this.searchResultsHeight = results.length * this.searchItemHeight + searchIndicatorYOffset;
                    if (this.searchResultsHeight == searchIndicatorYOffset)
                    {
                        this.searchResultsHeight = this.searchItemHeight;
                    }
                }
                else
                {
                    // For longer lists, the height is one full page if the current page is full,
                    // otherwise the leftover rows. Example: 25 results at 10 per page give 10 rows
                    // on page 0, and 25 % 10 = 5 rows on page 2.
                    counter = 0;
                    if (results.length >= (this.resultsPerPage * (this.resultsPage + 1f)))
                    {
                        counter = (int) this.resultsPerPage;
                    }
                    else
                    {
                        counter = (int) (results.length % this.resultsPerPage);
                    }
                    this.searchResultsHeight = counter * this.searchItemHeight;
                }
                // The rect is rebuilt with the computed height, so the panel grows upward from the
                // bottom bar instead of downward.
                this.searchResultsRect = new Rect((float) (Screen.width - (this.searchResultsWidth + 21)), (float) ((Screen.height - this.searchResultsHeight) - this.bottomBarHeight), (float) this.searchResultsWidth, (float) this.searchResultsHeight);
                // The content height is the visible height scaled by the ratio of result count to
                // page size. This lets the scroll view move through every row and not just the
                // first page.
                this.searchScrollPosition = GUI.BeginScrollView(this.searchResultsRect, this.searchScrollPosition, new Rect(0f, 0f, (float) this.searchResultsWidth, this.searchResultsHeight * (results.length / this.resultsPerPage)));
                int firstIndex;
                int lastIndex;
                int targetIndex;
                if (results.length > 0)
                {
                    // The background box is at least as tall as all rows plus 30 px, so it is
                    // still behind the last rows when they are scrolled into view.
                    GUI.Box(new Rect(0f, 0f, this.searchResultsRect.width, Mathf.Max((float) ((results.length * this.searchItemHeight) + 30), this.searchResultsHeight * Mathf.Ceil(((float) results.length) / this.resultsPerPage))), string.Empty, "borderBox");
                    // Works out which row is at the top of the view from the scroll fraction, then
                    // draws only from one page above it to two pages below it. Example: 100
                    // results, 30 px rows and scroll 600 give floor(0.2 × 99) = 19, so rows 9 to
                    // 39 are drawn.
                    counter = (int) Mathf.Floor((this.searchScrollPosition.y / ((float) (results.length * this.searchItemHeight))) * (results.length - 1));
                    firstIndex = (int) Mathf.Clamp((float) (counter - (this.resultsPerPage * 1)), 0f, (float) (results.length - 1));
                    lastIndex = (int) Mathf.Clamp((float) (counter + (this.resultsPerPage * 2)), 0f, (float) (results.length - 1));
                    for (int i = firstIndex; i <= lastIndex; i++)
                    {
                        // A row's y comes from its absolute index, so each row sits at its true
                        // place in the scroll content even though only a slice is drawn.
                        int row = i;
                        bool isVisible = true;
                        // The result's val is the key into gameobjectIDHash, which links the
                        // result to a scene object.
                        GameObject gameObject = (GameObject) this.refMan.xmlFunctions().gameobjectIDHash[(results[i] as ResultObject).val];
                        int groupVisibility;
                        // A missing object counts as hidden. An object with no renderer counts as
                        // hidden only when its group visibility is 0 and it is not in
                        // addedObjects. Otherwise the renderer's enabled flag decides.
                        if (gameObject == null)
                        {
                            isVisible = false;
                        }
                        else if (gameObject.transform.renderer == null)
                        {
                            groupVisibility = this.refMan.utilityFunctions().findGroupVisibility(gameObject);
                            if ((groupVisibility == 0) && (this.refMan.visibilityFunctions().addedObjects[this.utilityFunctionsReference.getID(gameObject)] == null))
                            {
                                isVisible = false;
                            }
                        }
                        else
                        {
                            isVisible = gameObject.transform.renderer.enabled;
                        }
                        // The system name is drawn at x 230, just right of the name column, whose
                        // width is capped at 220.
                        GUI.Label(new Rect(230f, (float) ((row * this.searchItemHeight) + searchIndicatorYOffset), 100f, (float) this.searchItemHeight), (results[i] as ResultObject).system, "resultsText");
                        string displayName = (results[i] as ResultObject).origStr;
                        bool isVein;
                        bool isArtery;
                        // Circulatory results get a localized vein or artery suffix, worked out
                        // from which loaded branch the object descends from. Veins are checked
                        // first, and an object with no scene match gets no suffix.
                        if ((results[i] as ResultObject).system == (this.systemLoadingBarReference.uiTextHash["circulatory"] as string))
                        {
                            isVein = false;
                            isArtery = false;
                            if (gameObject != null)
                            {
                                if (this.refMan.utilityFunctions().isAncestor(gameObject.transform, this.loadingFunctionsReference.veinsA) || this.refMan.utilityFunctions().isAncestor(gameObject.transform, this.loadingFunctionsReference.veinsB))
                                {
                                    isVein = true;
                                }
                                else if (this.refMan.utilityFunctions().isAncestor(gameObject.transform, this.loadingFunctionsReference.arteriesA) || this.refMan.utilityFunctions().isAncestor(gameObject.transform, this.loadingFunctionsReference.arteriesB))
                                {
                                    isArtery = true;
                                }
                            }
                            if (isVein)
                            {
                                displayName = displayName + " " + this.systemLoadingBarReference.uiTextHash["vein_search_addition"];
                            }
                            else if (isArtery)
                            {
                                displayName = displayName + " " + this.systemLoadingBarReference.uiTextHash["artery_search_addition"];
                            }
                        }
                        // Names wider than 220 px are capped at that width, and their height is
                        // recalculated so the text wraps instead of running into the system label.
                        Vector2 labelSize = GUI.skin.GetStyle("resultsText").CalcSize(new GUIContent(displayName));
                        if (labelSize.x > 220f)
                        {
                            labelSize.x = 220f;
                            labelSize.y = GUI.skin.GetStyle("resultsText").CalcHeight(new GUIContent(displayName), 220f);
                        }
                        // For a hidden object, clicking its name or "add" shows it, closes the
                        // search, and records the time and plain name for a confirmation display.
                        // The stored name is origStr, which has no vein or artery suffix.
                        if (!isVisible)
                        {
                            if (GUI.Button(new Rect(5f, (float) ((row * this.searchItemHeight) + searchIndicatorYOffset), labelSize.x, labelSize.y), displayName, "resultsText") || GUI.Button(new Rect((float) ((this.searchResultsRect.width - this.searchResultsAddWidth) - this.searchResultsGoToWidth), (float) ((row * this.searchItemHeight) + searchIndicatorYOffset), (float) this.searchResultsAddWidth, (float) this.searchItemHeight), this.systemLoadingBarReference.uiTextHash["add"] as String, "resultsText"))
                            {
                                this.refMan.visibilityFunctions().showObjectByID((results[i] as ResultObject).val.ToString());
                                this.showSearchResults = false;
                                this.showSearch = false;
                                this.addedTime = Time.time;
                                this.addedDisplay = (results[i] as ResultObject).origStr;
                            }
                        }
                        else if (GUI.Button(new Rect(5f, (float) ((row * this.searchItemHeight) + searchIndicatorYOffset), labelSize.x, labelSize.y), displayName, "resultsText") || GUI.Button(new Rect((float) ((this.searchResultsRect.width - this.searchResultsSelectWidth) - this.searchResultsGoToWidth), (float) ((row * this.searchItemHeight) + searchIndicatorYOffset), (float) this.searchResultsSelectWidth, (float) this.searchItemHeight), this.systemLoadingBarReference.uiTextHash["select"] as String, "resultsText"))
                        {
                            // For a visible object, the current selection is cleared first unless
                            // shift is held, so shift-clicking adds to the selection. The object
                            // is then shown, selected and stored as lastSelectedObject.
                            if (!this.refMan.main_VB().shiftDown)
                            {
                                this.refMan.selectionFunctions().deselectAll("placeholder");
                            }
                            this.refMan.visibilityFunctions().showObjectByID((results[i] as ResultObject).val.ToString());
                            this.refMan.selectionFunctions().selectObjectByID((results[i] as ResultObject).val.ToString());
                            this.refMan.selectionFunctions().lastSelectedObject = (GameObject) this.refMan.xmlFunctions().gameobjectIDHash[(results[i] as ResultObject).val];
                            this.showSearchResults = false;
                            this.showSearch = false;
                        }
                        // A "|" separator drawn just left of the go-to button.
                        GUI.Label(new Rect(((this.searchResultsRect.width - this.searchResultsGoToWidth) - 6f) - 2f, (float) (((row * this.searchItemHeight) - 1) + searchIndicatorYOffset), 4f, (float) this.searchItemHeight), "|", "resultsText");
                        // Go-to always clears the selection, whether or not shift is held. It then
                        // selects the object, sets zoom visibility, shows the object and zooms to
                        // it, in that order, before closing the search.
                        if (GUI.Button(new Rect(this.searchResultsRect.width - this.searchResultsGoToWidth, (float) ((row * this.searchItemHeight) + searchIndicatorYOffset), (float) this.searchResultsGoToWidth, (float) this.searchItemHeight), this.systemLoadingBarReference.uiTextHash["go_to"] as String, "resultsText"))
                        {
                            this.refMan.selectionFunctions().deselectAll("placeholder");
                            this.refMan.selectionFunctions().selectObjectByID((results[i] as ResultObject).val.ToString());
                            this.refMan.visibilityFunctions().setZoomVisibility();
                            this.refMan.visibilityFunctions().showObjectByID((results[i] as ResultObject).val.ToString());
                            this.refMan.visibilityFunctions().zoomObjectByID((results[i] as ResultObject).val.ToString());
                            this.refMan.selectionFunctions().lastSelectedObject = (GameObject) this.refMan.xmlFunctions().gameobjectIDHash[(results[i] as ResultObject).val];
                            this.showSearchResults = false;
                            this.showSearch = false;
                        }
                    }
                }
                else
                {
                    // An empty result list gets a single bordered row with the localized
                    // zero-results message.
                    GUI.Box(new Rect(0f, 0f, this.searchResultsRect.width, (float) this.searchItemHeight), string.Empty, "borderBox");
                    GUI.Label(new Rect(5f, (float) (0 + searchIndicatorYOffset), this.searchResultsRect.width, (float) this.searchItemHeight), this.systemLoadingBarReference.uiTextHash["zero_results"] as String, "resultsText");
                }
                // This closes the scroll view opened above, and it runs on both the empty and
                // non-empty paths so the GUI calls stay paired.
                GUI.EndScrollView();
                if (results.length > 0)
                {
                    // A one-pixel solid line marks the top edge of a non-empty results panel.
                    GUI.Box(new Rect((float) this.searchResultsRect.x, (float) this.searchResultsRect.y, (float) this.searchResultsRect.width, 1f), string.Empty, "blueBoxSolid");
                }
                if (this.showSearchAZIndex)
                {
                    // The index has 27 entries: the letters A to Z plus "0".
                    UnityScript.Lang.Array values = (UnityScript.Lang.Array) new string[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z", "0" };
                    // Each letter is the panel height divided by 27, kept between 20 and 25 px. A
                    // 300 px panel gives 11.1, which is raised to 20; a 600 px panel gives 22.2.
                    float letterHeight = Mathf.Max(Mathf.Min((float) (this.searchResultsRect.height / 27f), (float) 25), (float) 20);
                    // The index column is bottom-aligned with the panel and grows upward. With a
                    // 300 px panel and 20 px letters, the 540 px column rises 240 px above the
                    // panel's top.
                    int indexTop = (int) ((this.searchResultsRect.y + this.searchResultsRect.height) - (letterHeight * values.length) + 1);
                    GUI.Box(new Rect(this.searchResultsRect.x + this.searchResultsRect.width, (float) indexTop, 24f, (float) (letterHeight * values.length)), string.Empty, "borderBox");
                    for (counter = 0; counter < values.length; counter++)
                    {
                        if (GUI.Button(new Rect(this.searchResultsRect.x + this.searchResultsRect.width, indexTop + (letterHeight * counter), 20f, 20f), "  " + values[counter], "alphabetText"))
                        {
                            int resultIndex = 0;
                            targetIndex = -1;
                            string firstLetter = null;
                            // Scans the results in their stored order and stops at the first one
                            // whose lowercase first character is not before the letter, using a
                            // culture-sensitive compare. For "0", it stops at the first result
                            // whose first character compares at or below "0".
                            for (resultIndex = 0; resultIndex < results.length; resultIndex++)
                            {
                                // Each result's origStr needs at least one character for this
                                // first-character check.
                                firstLetter = (results[resultIndex] as ResultObject).origStr.Substring(0, 1).ToLower();
                                if ((values[counter] as string) == "0")
                                {
                                    if (string.Compare(firstLetter, (values[counter] as string).ToLower()) <= 0)
                                    {
                                        targetIndex = resultIndex;
                                        break;
                                    }
                                }
                                else if (string.Compare(firstLetter, (values[counter] as string).ToLower()) >= 0)
                                {
                                    targetIndex = resultIndex;
                                    break;
                                }
                            }
                            // When no result matches, the list jumps to the last result.
                            if (targetIndex == -1)
                            {
                                targetIndex = results.length - 1;
                            }
                            // Scrolls to that row's top at targetIndex × item height, which lines
                            // up with the row positions used above, apart from the 14 px text
                            // offset.
                            this.searchScrollPosition.y = targetIndex * ((int) this.searchItemHeight);
                        }
                    }
                    // Stores where the A–Z column is drawn, 20 px wide, so other code can refer to
                    // its area.
                    this.AZIndexRect = new Rect(this.searchResultsRect.x + this.searchResultsRect.width, (float) indexTop, 20f, letterHeight * values.length);
                }
            }
        }
    }

    /// <summary>
    /// Clears homeFlag, drops the home skin reference and unloads other-product assets.
    /// </summary>
    public virtual void  leaveHomeScreen()
    {
        this.homeFlag = false;
        this.homeScreenSkin = null;
        this.externalAssetFunctionsReference.unloadOtherProductsAssets();
    }

    /// <summary>
    /// Draws the full-screen home view. Its buttons either open links or leave the screen, writing
    /// the "_load_content" preference for the content choice.
    /// </summary>
    public virtual void  displayHomeScreen()
    {
        string suffix;
        // Switches to the home skin. The "female", "male", "quizzes", "tutorial" and "store"
        // styles used below come from this skin.
        GUI.skin = (GUISkin) homeScreenSkin;
        if (this.retinaDisplay)
        {
            suffix = "@2x";
        }
        else
        {
            suffix = string.Empty;
        }
        // homeScreenImageString acts as a cache key, so the image is loaded once and not on every
        // frame. Unused assets are then unloaded.
        if (this.homeScreenImageString != "landscape")
        {
            this.homeScreenImageString = "landscape";
            this.homeScreenImage = Resources.Load("home/" + systemLoadingBarReference.currentLanguage + "/" + texFolder + "/TELSANIA-for-iPad-Landscape" + suffix) as Texture2D;
            Resources.UnloadUnusedAssets();
        }
        Rect imageRect = new Rect();
        // On smaller screens, the 1024×768 image is scaled by the tighter of the two ratios, but
        // never below 800 px wide or 600 px tall. Example: on 800×480, 0.78 > 0.625, so the height
        // becomes max(480, 600) = 600 and the width 800. Other screens use a fixed 1024×768.
        if (this.underStandardResolution)
        {
            if ((((float) Screen.width) / 1024f) < (((float) Screen.height) / 768f))
            {
                imageRect.width = Mathf.Max((float) Screen.width, 800f);
                imageRect.height = (imageRect.width / 1024f) * 768f;
            }
            else
            {
                imageRect.height = Mathf.Max((float) Screen.height, 600f);
                imageRect.width = (imageRect.height / 768f) * 1024f;
            }
        }
        else
        {
            imageRect.width = 1024;
            imageRect.height = 768;
        }
        GUI.Box(new Rect(0, 0, (float) Screen.width, (float) Screen.height), string.Empty, "whiteBox");
        // The image is centered, so its offsets go negative when it is larger than the screen.
        GUI.Box(new Rect((Screen.width - imageRect.width) / 2f, (Screen.height - imageRect.height) / 2f, imageRect.width, imageRect.height), (Texture) this.homeScreenImage, "noBG");
        // imageBottom is the image's lower edge in screen pixels. The footer and button row are
        // placed relative to it.
        float imageBottom = imageRect.height + ((Screen.height - imageRect.height) / 2f);
        float imageWidth = imageRect.width;
        GUI.Box(new Rect(10 + ((Screen.width - imageRect.width) / 2f), imageBottom - 20f, 114f, 20f), "Version 3.0.1", "noBG");
        GUI.Box(new Rect((imageWidth + ((Screen.width - imageRect.width) / 2f)) - 330f, imageBottom - 20f, 330f, 20f), this.systemLoadingBarReference.uiTextHash["home_copyright"] as string, "noBG");
        // The banner is scaled by imageRect.width / 1024. Screen.height − imageBottom equals the
        // image's top offset, so the banner starts 164 px (unscaled) below the image's top edge.
        if (GUI.Button(new Rect((imageWidth + ((Screen.width - imageRect.width) / 2f)) - (914f * (imageRect.width / 1024f)), (Screen.height - imageBottom) + 164f, 914f * (imageRect.width / 1024f), 254f * (imageRect.width / 1024f)), (Texture) this.externalAssetFunctionsReference.adForAtlasTextureLandscape, "noBG"))
        {
            Application.OpenURL(this.externalAssetFunctionsReference.adForAtlasLink);
        }
        // Five equal columns span the image width, since rowCount is 1. Each cell has a centered
        // icon button plus an invisible 192×175 button covering the cell. Example: a 1024 px image
        // gives 204.8 px columns, with each cell inset 6.4 px.
        int buttonCount = 5;
        float buttonWidth = 192f;
        float buttonHeight = 175f;
        int rowCount = 1;
        float columnWidth = imageWidth / ((float) (buttonCount / rowCount));
        float buttonX = 0 + ((Screen.width - imageRect.width) / 2f);
        float buttonY = imageBottom - 190f;
        // If female content is already loaded and no quiz is running, this only leaves the home
        // screen. Otherwise an active quiz is ended, the quickview is reset to skeletal, and then
        // the screen is left. Either way "_load_content" is set to 0.
        if (GUI.Button(new Rect((buttonX + ((columnWidth - buttonWidth) / 2f)) + ((buttonWidth - 119f) / 2f), buttonY + 28f, 119f, 82f), string.Empty, "female") || GUI.Button(new Rect(buttonX + ((columnWidth - buttonWidth) / 2f), buttonY, buttonWidth, buttonHeight), string.Empty, "noBG"))
        {
            if ((this.mainScriptReference.gender == "female") && !this.isQuizModeActive)
            {
                this.leaveHomeScreen();
            }
            else
            {
                if (this.isQuizModeActive)
                {
                    this.leaveQuizMenuMode();
                    this.refMan.quizManager().endQuiz();
                    this.reposition(true);
                }
                this.quickviewsSelection = "skeletal";
                this.leaveHomeScreen();
            }
            PlayerPrefs.SetInt("_load_content", 0);
        }
        buttonX += columnWidth;
        // Works the same way as the female button, but checks for "male" and stores 1 in
        // "_load_content".
        if (GUI.Button(new Rect((buttonX + ((columnWidth - buttonWidth) / 2f)) + ((buttonWidth - 126f) / 2f), buttonY + 28f, 126f, 82f), string.Empty, "male") || GUI.Button(new Rect(buttonX + ((columnWidth - buttonWidth) / 2f), buttonY, buttonWidth, buttonHeight), string.Empty, "noBG"))
        {
            if ((this.mainScriptReference.gender == "male") && !this.isQuizModeActive)
            {
                this.leaveHomeScreen();
            }
            else
            {
                if (this.isQuizModeActive)
                {
                    this.leaveQuizMenuMode();
                    this.refMan.quizManager().endQuiz();
                    this.reposition(true);
                }
                this.quickviewsSelection = "skeletal";
                this.leaveHomeScreen();
            }
            PlayerPrefs.SetInt("_load_content", 1);
        }
        buttonX += columnWidth;
        // Leaves the home screen, sets "_load_content" to 0 and enters quiz menu mode.
        if (GUI.Button(new Rect((buttonX + ((columnWidth - buttonWidth) / 2f)) + ((buttonWidth - 62f) / 2f), buttonY + 28f, 62f, 82f), string.Empty, "quizzes") || GUI.Button(new Rect(buttonX + ((columnWidth - buttonWidth) / 2f), buttonY, buttonWidth, buttonHeight), string.Empty, "noBG"))
        {
            this.leaveHomeScreen();
            PlayerPrefs.SetInt("_load_content", 0);
            this.enterQuizMenuMode();
        }
        buttonX += columnWidth;
        // Opens the localized tutorial link. The home screen stays open.
        if (GUI.Button(new Rect((buttonX + ((columnWidth - buttonWidth) / 2f)) + ((buttonWidth - 123f) / 2f), buttonY + 28f, 123f, 82f), string.Empty, "tutorial") || GUI.Button(new Rect(buttonX + ((columnWidth - buttonWidth) / 2f), buttonY, buttonWidth, buttonHeight), string.Empty, "noBG"))
        {
            Application.OpenURL(this.systemLoadingBarReference.uiTextHash["tutorial_link"] as String);
        }
        buttonX += columnWidth;
        // The store icon sits 3 px lower than the others. Clicking it leaves the home screen,
        // starts the coroutine that loads store assets and raises storeFlag.
        if (GUI.Button(new Rect((buttonX + ((columnWidth - buttonWidth) / 2f)) + ((buttonWidth - 129f) / 2f), buttonY + 31f, 129f, 82f), string.Empty, "store") || GUI.Button(new Rect(buttonX + ((columnWidth - buttonWidth) / 2f), buttonY, buttonWidth, buttonHeight), string.Empty, "noBG"))
        {
            this.leaveHomeScreen();
            this.StartCoroutine(this.externalAssetFunctionsReference.loadStoreAssets());
            this.storeFlag = true;
        }
    }
}
