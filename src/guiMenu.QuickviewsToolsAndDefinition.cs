/*
 * Draws several overlay parts of the menu with Unity's immediate-mode GUI: the quickviews screen
 * (a header, thumbnails for the selected body system and a column of system tabs), the tools
 * popup, and the structure definition panel. It also provides two hit tests that report whether
 * the pointer is over the search UI or over an open help-style popup. GUI.Button returns true only
 * in the call that handles the click, so every state change here happens then: flags, the
 * PlayerPrefs "_load_content" toggle and switchQuickviews. displayQuickviews sets
 * quickviewsTabWidth, and displayDefinition reads it to narrow and shift its panel while
 * quickviews are shown. displayDefinition also stores definitionRect for the next time it draws.
 */
using System;
using System.Collections.Generic;

public partial class guiMenu : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Draws content for quickviewsSelection first, then the tab column over the left edge. Outside
    /// quiz mode it shows a localized header and thumbnails. In quiz mode it delegates the drawing
    /// to the quiz manager.
    /// </summary>
    public virtual void  displayQuickviews()
    {
        string orientationStr = string.Empty;
        string quickviewsBGString = string.Empty;
        if (!this.isQuizModeActive)
        {
            // Width of the tab strip: 62 in normal mode, 32 in quiz mode. The switch_gender
            // buttons below use it to center themselves in the area right of the tabs, and
            // displayDefinition uses it to narrow and shift its panel.
            this.quickviewsTabWidth = 62;
        }
        else
        {
            this.quickviewsTabWidth = 32;
        }
        // The tab column height is the screen height less 102. Later, tabHeight divides it evenly
        // among the rows.
        this.quickviewsTabHeight = (UnityEngine.Screen.height - 102);
        orientationStr = "_land";
        string screenDensity = string.Empty;
        if (this.retinaDisplay)
        {
            screenDensity = "retina";
        }
        else
        {
            screenDensity = "standard";
        }
        if (this.skinMode == "DARK")
        {
            quickviewsBGString = "_dark";
        }
        else
        {
            quickviewsBGString = string.Empty;
        }
        string selection;
        string quizSelection;
        if (!this.isQuizModeActive)
        {
            selection = this.quickviewsSelection;
            // An empty selection draws no header or thumbnails here, but the tab column below
            // still draws and highlights lastQuickviewsSelection.
            if (selection == string.Empty)
            {
            }
            else if (selection == "custom")
            {
                // Each system branch follows the same three steps: a header from uiTextHash at the
                // top-left of the top bar, a background box filling the space between the top and
                // bottom bars, then thumbnails. "custom" alone uses showCustomThumbs and has no
                // tab in the column below.
                UnityEngine.GUI.Label(new UnityEngine.Rect(5, 0, 300, this.topBarHeight), this.systemLoadingBarReference.uiTextHash["my_views"] as string, "topBarText");
                UnityEngine.GUI.Box(new UnityEngine.Rect(0, this.topBarHeight, UnityEngine.Screen.width, UnityEngine.Screen.height - this.topBarHeight - this.bottomBarHeight), string.Empty, "quickviewsBG");
                this.showCustomThumbs();
            }
            else if (selection == "regional")
            {
                UnityEngine.GUI.Label(new UnityEngine.Rect(5, 0, 300, this.topBarHeight), this.systemLoadingBarReference.uiTextHash["regional_views"] as string, "topBarText");
                UnityEngine.GUI.Box(new UnityEngine.Rect(0, this.topBarHeight, UnityEngine.Screen.width, UnityEngine.Screen.height - this.topBarHeight - this.bottomBarHeight), string.Empty, "quickviewsBG");
                this.showThumbs(this.regionalViews);
            }
            else if (selection == "skeletal")
            {
                UnityEngine.GUI.Label(new UnityEngine.Rect(5, 0, 300, this.topBarHeight), this.systemLoadingBarReference.uiTextHash["skeletal_views"] as string, "topBarText");
                UnityEngine.GUI.Box(new UnityEngine.Rect(0, this.topBarHeight, UnityEngine.Screen.width, UnityEngine.Screen.height - this.topBarHeight - this.bottomBarHeight), string.Empty, "quickviewsBG");
                this.showThumbs(this.skeletalViews);
            }
            else if (selection == "digestive")
            {
                UnityEngine.GUI.Label(new UnityEngine.Rect(5, 0, 300, this.topBarHeight), this.systemLoadingBarReference.uiTextHash["digestive_views"] as string, "topBarText");
                UnityEngine.GUI.Box(new UnityEngine.Rect(0, this.topBarHeight, UnityEngine.Screen.width, UnityEngine.Screen.height - this.topBarHeight - this.bottomBarHeight), string.Empty, "quickviewsBG");
                this.showThumbs(this.digestiveViews);
            }
            else if (selection == "circulatory")
            {
                UnityEngine.GUI.Label(new UnityEngine.Rect(5, 0, 300, this.topBarHeight), this.systemLoadingBarReference.uiTextHash["circulatory_views"] as string, "topBarText");
                UnityEngine.GUI.Box(new UnityEngine.Rect(0, this.topBarHeight, UnityEngine.Screen.width, UnityEngine.Screen.height - this.topBarHeight - this.bottomBarHeight), string.Empty, "quickviewsBG");
                this.showThumbs(this.circulatoryViews);
            }
            else if (selection == "nervous")
            {
                UnityEngine.GUI.Label(new UnityEngine.Rect(5, 0, 300, this.topBarHeight), this.systemLoadingBarReference.uiTextHash["nervous_views"] as string, "topBarText");
                UnityEngine.GUI.Box(new UnityEngine.Rect(0, this.topBarHeight, UnityEngine.Screen.width, UnityEngine.Screen.height - this.topBarHeight - this.bottomBarHeight), string.Empty, "quickviewsBG");
                this.showThumbs(this.nervousViews);
            }
            else if (selection == "muscular")
            {
                UnityEngine.GUI.Label(new UnityEngine.Rect(5, 0, 300, this.topBarHeight), this.systemLoadingBarReference.uiTextHash["muscular_views"] as string, "topBarText");
                UnityEngine.GUI.Box(new UnityEngine.Rect(0, this.topBarHeight, UnityEngine.Screen.width, UnityEngine.Screen.height - this.topBarHeight - this.bottomBarHeight), string.Empty, "quickviewsBG");
                this.showThumbs(this.muscularViews);
            }
            else if (selection == "reproductive")
            {
                // Any gender value other than "male" takes the female header key and the shared
                // reproductiveViews list.
                if (this.mainScriptReference.gender == "male")
                {
                    UnityEngine.GUI.Label(new UnityEngine.Rect(5, 0, 300, this.topBarHeight), this.systemLoadingBarReference.uiTextHash["reproductive_views_male"] as string, "topBarText");
                }
                else
                {
                    UnityEngine.GUI.Label(new UnityEngine.Rect(5, 0, 300, this.topBarHeight), this.systemLoadingBarReference.uiTextHash["reproductive_views_female"] as string, "topBarText");
                }
                UnityEngine.GUI.Box(new UnityEngine.Rect(0, this.topBarHeight, UnityEngine.Screen.width, UnityEngine.Screen.height - this.topBarHeight - this.bottomBarHeight), string.Empty, "quickviewsBG");
                if (this.mainScriptReference.gender == "male")
                {
                    this.showThumbs(this.maleReproductiveViews);
                }
                else
                {
                    this.showThumbs(this.reproductiveViews);
                }
                // The button x centers it in the area to the right of the tabs. For example, with
                // a width of 1024, tab width 62 and button width 120, the x is 962/2 - 60 + 62 =
                // 483. The y is 74 below the screen's vertical middle.
                if (UnityEngine.GUI.Button(new UnityEngine.Rect(((UnityEngine.Screen.width - this.quickviewsTabWidth) / 2) - (this.navButtonWidth / 2) + this.quickviewsTabWidth, (UnityEngine.Screen.height / 2) + 74, this.navButtonWidth, this.navButtonHeight), this.systemLoadingBarReference.uiTextHash["switch_gender"] as string))
                {
                    // Toggles "_load_content": any nonzero value becomes 0, and 0 (also what
                    // GetInt returns for a missing key) becomes 1. inTabSwitch is then raised for
                    // code elsewhere to act on.
                    if (UnityEngine.PlayerPrefs.GetInt("_load_content") != 0)
                    {
                        UnityEngine.PlayerPrefs.SetInt("_load_content", 0);
                    }
                    else
                    {
                        UnityEngine.PlayerPrefs.SetInt("_load_content", 1);
                    }
                    this.inTabSwitch = true;
                }
            }
            else if (selection == "respiratory")
            {
                UnityEngine.GUI.Label(new UnityEngine.Rect(5, 0, 300, this.topBarHeight), this.systemLoadingBarReference.uiTextHash["respiratory_views"] as string, "topBarText");
                UnityEngine.GUI.Box(new UnityEngine.Rect(0, this.topBarHeight, UnityEngine.Screen.width, UnityEngine.Screen.height - this.topBarHeight - this.bottomBarHeight), string.Empty, "quickviewsBG");
                this.showThumbs(this.respiratoryViews);
            }
            else if (selection == "urinary")
            {
                // Same gender handling as the reproductive branch: "male" selects the male header
                // and maleUrinaryViews, and anything else the female ones.
                if (this.mainScriptReference.gender == "male")
                {
                    UnityEngine.GUI.Label(new UnityEngine.Rect(5, 0, 300, this.topBarHeight), this.systemLoadingBarReference.uiTextHash["urinary_views_male"] as string, "topBarText");
                }
                else
                {
                    UnityEngine.GUI.Label(new UnityEngine.Rect(5, 0, 300, this.topBarHeight), this.systemLoadingBarReference.uiTextHash["urinary_views_female"] as string, "topBarText");
                }
                UnityEngine.GUI.Box(new UnityEngine.Rect(0, this.topBarHeight, UnityEngine.Screen.width, UnityEngine.Screen.height - this.topBarHeight - this.bottomBarHeight), string.Empty, "quickviewsBG");
                if (this.mainScriptReference.gender == "male")
                {
                    this.showThumbs(this.maleUrinaryViews);
                }
                else
                {
                    this.showThumbs(this.urinaryViews);
                }
                // Same placement and "_load_content" toggle as the reproductive switch_gender
                // button.
                if (UnityEngine.GUI.Button(new UnityEngine.Rect(((UnityEngine.Screen.width - this.quickviewsTabWidth) / 2) - (this.navButtonWidth / 2) + this.quickviewsTabWidth, (UnityEngine.Screen.height / 2) + 74, this.navButtonWidth, this.navButtonHeight), this.systemLoadingBarReference.uiTextHash["switch_gender"] as string))
                {
                    if (UnityEngine.PlayerPrefs.GetInt("_load_content") != 0)
                    {
                        UnityEngine.PlayerPrefs.SetInt("_load_content", 0);
                    }
                    else
                    {
                        UnityEngine.PlayerPrefs.SetInt("_load_content", 1);
                    }
                    this.inTabSwitch = true;
                }
            }
            else if (selection == "lymphatic")
            {
                UnityEngine.GUI.Label(new UnityEngine.Rect(5, 0, 300, this.topBarHeight), this.systemLoadingBarReference.uiTextHash["lymphatic_views"] as string, "topBarText");
                UnityEngine.GUI.Box(new UnityEngine.Rect(0, this.topBarHeight, UnityEngine.Screen.width, UnityEngine.Screen.height - this.topBarHeight - this.bottomBarHeight), string.Empty, "quickviewsBG");
                this.showThumbs(this.lymphaticViews);
            }
            else if (selection == "endocrine")
            {
                UnityEngine.GUI.Label(new UnityEngine.Rect(5, 0, 300, this.topBarHeight), this.systemLoadingBarReference.uiTextHash["endocrine_views"] as string, "topBarText");
                UnityEngine.GUI.Box(new UnityEngine.Rect(0, this.topBarHeight, UnityEngine.Screen.width, UnityEngine.Screen.height - this.topBarHeight - this.bottomBarHeight), string.Empty, "quickviewsBG");
                this.showThumbs(this.endocrineViews);
            }
        }
        else
        {
            // Quiz mode passes a quiz list, a resource path prefix under "quiz/thumbs/" plus
            // texFolder, and a fixed English title. No branch exists for regional, lymphatic,
            // endocrine or custom, so those selections draw nothing here in quiz mode.
            quizSelection = this.quickviewsSelection;
            if (quizSelection == string.Empty)
            {
            }
            else if (quizSelection == "skeletal")
            {
                this.refMan.quizManager().showQuizThumbs(this.refMan.quizManager().skeletalQuizViews, (("quiz/thumbs/" + this.texFolder) + "/Quiz_skeletal_thumb_"), "Skeletal System Quizzes");
            }
            else if (quizSelection == "digestive")
            {
                this.refMan.quizManager().showQuizThumbs(this.refMan.quizManager().digestiveQuizViews, (("quiz/thumbs/" + this.texFolder) + "/Quiz_digestive_thumb_"), "Digestive System Quizzes");
            }
            else if (quizSelection == "circulatory")
            {
                this.refMan.quizManager().showQuizThumbs(this.refMan.quizManager().circulatoryQuizViews, (("quiz/thumbs/" + this.texFolder) + "/Quiz_circulatory_thumb_"), "Circulatory System Quizzes");
            }
            else if (quizSelection == "nervous")
            {
                this.refMan.quizManager().showQuizThumbs(this.refMan.quizManager().nervousQuizViews, (("quiz/thumbs/" + this.texFolder) + "/Quiz_nervous_thumb_"), "Nervous System Quizzes");
            }
            else if (quizSelection == "muscular")
            {
                this.refMan.quizManager().showQuizThumbs(this.refMan.quizManager().muscularQuizViews, (("quiz/thumbs/" + this.texFolder) + "/Quiz_muscular_thumb_"), "Muscular System Quizzes");
            }
            else if (quizSelection == "reproductive")
            {
                this.refMan.quizManager().showQuizThumbs(this.refMan.quizManager().reproductiveQuizViews, (("quiz/thumbs/" + this.texFolder) + "/Quiz_reproductive_thumb_"), "Reproductive System Quizzes");
            }
            else if (quizSelection == "respiratory")
            {
                this.refMan.quizManager().showQuizThumbs(this.refMan.quizManager().respiratoryQuizViews, (("quiz/thumbs/" + this.texFolder) + "/Quiz_respiratory_thumb_"), "Respiratory System Quizzes");
            }
            else if (quizSelection == "urinary")
            {
                this.refMan.quizManager().showQuizThumbs(this.refMan.quizManager().urinaryQuizViews, (("quiz/thumbs/" + this.texFolder) + "/Quiz_urinary_thumb_"), "Urinary System Quizzes");
            }
        }
        // List order sets the top-to-bottom, then left-to-right, order of the tabs. cY starts at
        // the top of the tab column, just above the bottom bar.
        System.Collections.Generic.List<string> tabsRef = new System.Collections.Generic.List<string>();
        float cX = 0;
        float cY = (UnityEngine.Screen.height - this.bottomBarHeight - this.quickviewsTabHeight);
        float numberOfRows;
        if (!this.isQuizModeActive)
        {
            tabsRef.Add("regional");
            tabsRef.Add("skeletal");
            tabsRef.Add("digestive");
            tabsRef.Add("circulatory");
            tabsRef.Add("nervous");
            tabsRef.Add("muscular");
            tabsRef.Add("reproductive");
            tabsRef.Add("respiratory");
            tabsRef.Add("urinary");
            tabsRef.Add("lymphatic");
            tabsRef.Add("endocrine");
            // Eleven tabs over six rows fill one column and wrap five into a second. In quiz mode,
            // eight tabs over eight rows fit in a single column.
            numberOfRows = 6;
        }
        else
        {
            tabsRef.Add("skeletal");
            tabsRef.Add("digestive");
            tabsRef.Add("circulatory");
            tabsRef.Add("nervous");
            tabsRef.Add("muscular");
            tabsRef.Add("reproductive");
            tabsRef.Add("respiratory");
            tabsRef.Add("urinary");
            numberOfRows = 8;
        }
        // The rows split the column height evenly. For example, 666 / 6 = 111 per tab normally, or
        // 666 / 8 = 83.25 in quiz mode.
        float tabHeight = (this.quickviewsTabHeight / numberOfRows);
        int tabWidth = 32;
        int iconWidth = 18;
        int iconHeight = 80;
        string currentTabStyleString = null;
        string currentIconImageString = null;
        // When nothing is selected, the last selection stays highlighted so the tabs still show
        // where the user was.
        string currentQuickviewsSelection = this.quickviewsSelection;
        if (currentQuickviewsSelection == string.Empty)
        {
            currentQuickviewsSelection = this.lastQuickviewsSelection;
        }
        // Backing box width is the column count times 32. For example, ceil(11 / 6) = 2 gives 64
        // normally, and ceil(8 / 8) = 1 gives 32 in quiz mode. The division is in float because
        // numberOfRows is a float.
        UnityEngine.GUI.Box(new UnityEngine.Rect(0, cY, UnityEngine.Mathf.Ceil(tabsRef.Count / numberOfRows) * tabWidth, numberOfRows * tabHeight), string.Empty, "quickviewsBG");
        for (int i = 0; i < tabsRef.Count; i++)
        {
            // The selected tab uses "qvTabSelected" with the "<name>Text" icon. The others use
            // "qvTab" with the "<name>TextWhite" icon.
            if (currentQuickviewsSelection == tabsRef[i])
            {
                currentTabStyleString = "qvTabSelected";
                currentIconImageString = tabsRef[i] + "Text";
            }
            else
            {
                currentTabStyleString = "qvTab";
                currentIconImageString = tabsRef[i] + "TextWhite";
            }
            // The button carries no content; the icon is a separate box drawn over it. Clicking a
            // tab passes its name to switchQuickviews.
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(cX, cY, tabWidth, tabHeight), string.Empty, currentTabStyleString))
            {
                this.switchQuickviews(tabsRef[i]);
            }
            // Centers an 18x80 icon in the tab. Horizontally (32 - 18) / 2 = 7, and vertically
            // (111 - 80) / 2 = 15.5 for a 111-high tab. The texture is loaded from
            // "tabs/<currentLanguage>/<icon name>" on every draw.
            UnityEngine.GUI.Box(new UnityEngine.Rect(cX + ((tabWidth - iconWidth) / 2), cY + ((tabHeight - iconHeight) / 2), iconWidth, iconHeight), (UnityEngine.Texture) UnityEngine.Resources.Load("tabs/" + this.systemLoadingBarReference.currentLanguage + "/" + currentIconImageString), "noBG");
            cY = (cY + tabHeight);
            // Wraps to a new column once the next tab's bottom would pass 5 px below the bottom
            // bar's top. With six rows, the sixth tab leaves cY exactly at that top, so the
            // seventh wraps; after the fifth, cY + tabHeight only equals that line and does not
            // wrap.
            if ((cY + tabHeight) > (UnityEngine.Screen.height - this.bottomBarHeight + 5))
            {
                cX = (cX + tabWidth);
                // A short last column is centered vertically. For example, 5 remaining tabs in 6
                // rows start half a tab down: (6·h - 5·h) / 2. In quiz mode the wrap after the
                // eighth tab leaves 0 remaining, and the loop then ends.
                int remainingTabs = tabsRef.Count - (i + 1);
                if (remainingTabs < numberOfRows)
                {
                    cY = (UnityEngine.Screen.height - (this.bottomBarHeight + this.quickviewsTabHeight) + ((this.quickviewsTabHeight - (remainingTabs * tabHeight)) / 2));
                }
                else
                {
                    cY = UnityEngine.Screen.height - (this.bottomBarHeight + this.quickviewsTabHeight);
                }
            }
        }
    }
    /// <summary>
    /// Draws the tools popup in drawRegion. Inside the group, all button positions are relative to
    /// the region's top-left, in two rows of three at x 12, 150 and 288 and y 39 and 75.
    /// </summary>
    public virtual void  displayTools(UnityEngine.Rect drawRegion)
    {
        UnityEngine.GUI.Box(drawRegion, (UnityEngine.Texture) UnityEngine.Resources.Load("popups/" + this.systemLoadingBarReference.currentLanguage + "/" + this.texFolder + "/actions" + this.bgString));
        UnityEngine.GUI.BeginGroup(drawRegion);
        // Each action button calls guiFunctionsReference with "unity", then clears toolsFlag so
        // the popup closes after one action.
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(12, 39, this.navButtonWidth, this.navButtonHeight), this.systemLoadingBarReference.uiTextHash["show_all"] as string))
        {
            this.guiFunctionsReference.showAllActive("unity");
            this.toolsFlag = false;
        }
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(150, 39, this.navButtonWidth, this.navButtonHeight), this.systemLoadingBarReference.uiTextHash["fade_others"] as string))
        {
            this.guiFunctionsReference.transparentOthers("unity");
            this.toolsFlag = false;
        }
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(288, 39, this.navButtonWidth, this.navButtonHeight), this.systemLoadingBarReference.uiTextHash["hide_others"] as string))
        {
            this.guiFunctionsReference.hideOthers("unity");
            this.toolsFlag = false;
        }
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(12, 75, this.navButtonWidth, this.navButtonHeight), this.systemLoadingBarReference.uiTextHash["refresh_position"] as string))
        {
            this.guiFunctionsReference.resetView("unity");
            this.toolsFlag = false;
        }
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(150, 75, this.navButtonWidth, this.navButtonHeight), this.systemLoadingBarReference.uiTextHash["refresh_view"] as string))
        {
            this.guiFunctionsReference.resetAll("unity");
            this.toolsFlag = false;
        }
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(288, 75, this.navButtonWidth, this.navButtonHeight), this.systemLoadingBarReference.uiTextHash["switch_gender"] as string))
        {
            // Besides closing the popup, switch_gender here opens quickviews scrolled to 0. It
            // sets landscapeOffset to 27 when ppOrientation is 2 or more or testLandscape is set,
            // and toggles "_load_content" the same way the quickviews button does. Unlike that
            // button, it does not set inTabSwitch.
            this.quickviewsFlag = true;
            this.quickviewsOffset = 0;
            if (this.ppOrientation >= 2 || this.testLandscape)
            {
                this.landscapeOffset = 27;
            }
            else
            {
                this.landscapeOffset = 0;
            }
            if (UnityEngine.PlayerPrefs.GetInt("_load_content") != 0)
            {
                UnityEngine.PlayerPrefs.SetInt("_load_content", 0);
            }
            else
            {
                UnityEngine.PlayerPrefs.SetInt("_load_content", 1);
            }
            this.toolsFlag = false;
        }
        // An invisible 45x30 button at x 361 in group coordinates calls toggleButtons with an
        // empty string.
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(361, 0, 45, 30), string.Empty, "noBG"))
        {
            this.toggleButtons(string.Empty);
        }
        // Closes the group opened above; each BeginGroup needs its matching EndGroup in the same
        // pass.
        UnityEngine.GUI.EndGroup();
    }
    /// <summary>
    /// With quickviews open, the panel is narrowed by the tab width, shifted right by it, and its
    /// close hit area moves left. Otherwise the panel spans the full width and uses the "Long" text
    /// style.
    /// </summary>
    public virtual void  displayDefinition(UnityEngine.Rect drawArea)
    {
        string id = string.Empty;
        string definitionStr = string.Empty;
        string structureStr = string.Empty;
        float defWidth = 0;
        float defHeight = 0;
        string defStyle = string.Empty;
        string defHeadingStyle = string.Empty;
        UnityEngine.Rect closeButton;
        float iconOffset = 0;
        UnityEngine.GUIStyle definitionHeadingStyle = null;
        int latinYPos = 50;
        int latinHeight = 30;
        string latinStr = string.Empty;
        int latinTextHeight = 0;
        if (this.quickviewsFlag)
        {
            defWidth = (UnityEngine.Screen.width - this.quickviewsTabWidth);
            defStyle = "definitionLandText";
            defHeadingStyle = "definitionHeader";
            closeButton = new UnityEngine.Rect(UnityEngine.Screen.width - 108, 0, 45, 30);
            iconOffset = this.quickviewsTabWidth;
        }
        else
        {
            defWidth = UnityEngine.Screen.width;
            defStyle = "definitionLandTextLong";
            defHeadingStyle = "definitionHeader";
            closeButton = new UnityEngine.Rect(UnityEngine.Screen.width - 46, 0, 45, 30);
        }
        // The group opens with the definitionRect stored by the previous call. The rect is
        // recomputed below from this call's text, so a size change shows from the next draw on.
        UnityEngine.GUI.BeginGroup(this.definitionRect);
        // Makes a GUIStyle copy of the named skin style for the heading.
        definitionHeadingStyle = new UnityEngine.GUIStyle(defHeadingStyle);
        if (this.selectionFunctionsReference.lastSelectedObject != null)
        {
            // For any language other than "en" (PlayerPrefs "_vb_lang"), a translated name from
            // structureNameHash replaces the object name when one exists for the id.
            id = this.utilityFunctionsReference.getID(this.selectionFunctionsReference.lastSelectedObject.gameObject);
            structureStr = this.selectionFunctionsReference.lastSelectedObject.name;
            if (UnityEngine.PlayerPrefs.GetString("_vb_lang") != "en" && this.systemLoadingBarReference.structureNameHash.Contains(id))
            {
                structureStr = this.systemLoadingBarReference.structureNameHash[id] as string;
            }
            // Drops everything from the first "#", so "Femur#2" becomes "Femur". Square brackets
            // then become parentheses, so "Rib [left]" becomes "Rib (left)".
            if (structureStr.IndexOf("#") != -1)
            {
                structureStr = structureStr.Substring(0, structureStr.IndexOf("#"));
            }
            structureStr = structureStr.Replace("[", "(");
            structureStr = structureStr.Replace("]", ")");
            // A null entry for the id falls back to the localized "no_definition_available" text.
            if (this.systemLoadingBarReference.definitionsHash[id] != null)
            {
                definitionStr = this.systemLoadingBarReference.definitionsHash[id] as string;
            }
            else
            {
                definitionStr = this.systemLoadingBarReference.uiTextHash["no_definition_available"] as string;
            }
            if (this.latinHash[id] != null)
            {
                latinStr = this.latinHash[id] as string;
                // Measures the Latin line at the panel width, plus 2 px, so the definition text
                // can be pushed below it.
                latinTextHeight = (int) (UnityEngine.GUI.skin.GetStyle("latinText").CalcHeight(new UnityEngine.GUIContent(latinStr), defWidth) + 2);
            }
            // Panel height is the measured definition text plus the bottom bar height plus the
            // Latin line. The panel's bottom sits on the bottom bar. For example, with text 60,
            // bar 50, Latin 20 and screen height 768, defHeight is 130 and y is 768 - 50 - 130 =
            // 588.
            defHeight = (UnityEngine.GUI.skin.GetStyle(defStyle).CalcHeight(new UnityEngine.GUIContent(definitionStr), defWidth) + this.bottomBarHeight + latinTextHeight);
            this.definitionRect = new UnityEngine.Rect(0 + iconOffset, UnityEngine.Screen.height - this.bottomBarHeight - defHeight, defWidth, defHeight);
            // Builds a 30 px header strip from a solid middle from x 70, a left cap at x 0 and a
            // right cap at defWidth - 70. The title is drawn last, across the full width, so it
            // lies on top.
            UnityEngine.GUI.Box(new UnityEngine.Rect(70, 0, defWidth - 140, latinHeight), string.Empty, "blueBoxSolid");
            UnityEngine.GUI.Box(new UnityEngine.Rect(0, 0, defWidth - 140, latinHeight), (UnityEngine.Texture) UnityEngine.Resources.Load("popups/global/" + this.texFolder + "/bar_left" + this.bgString));
            UnityEngine.GUI.Box(new UnityEngine.Rect(defWidth - 70, 0, defWidth - 140, latinHeight), (UnityEngine.Texture) UnityEngine.Resources.Load("popups/" + this.systemLoadingBarReference.currentLanguage + "/" + this.texFolder + "/bar_right" + this.bgString));
            UnityEngine.GUI.Box(new UnityEngine.Rect(0, 0, defWidth, latinHeight), structureStr, definitionHeadingStyle);
            // With a Latin name, the Latin line sits at y 30 and the definition moves down by its
            // height from y 50. Without one, the definition starts at y 50.
            if (latinStr != string.Empty)
            {
                UnityEngine.GUI.Box(new UnityEngine.Rect(0, latinHeight, defWidth, latinTextHeight), latinStr, "latinText");
                UnityEngine.GUI.Box(new UnityEngine.Rect(0, latinYPos + latinTextHeight, defWidth, defHeight), definitionStr, defStyle);
            }
            else
            {
                UnityEngine.GUI.Box(new UnityEngine.Rect(0, latinYPos, defWidth, defHeight), definitionStr, defStyle);
            }
            // The invisible close area only clears definitionFlag.
            if (UnityEngine.GUI.Button(closeButton, string.Empty, "noBG"))
            {
                this.definitionFlag = false;
            }
        }
        else
        {
            // With no selection, definitionStr is still empty. The height is then the style's
            // empty-text height plus the bottom bar, and prompt texts from uiTextHash replace the
            // name and definition.
            defHeight = (UnityEngine.GUI.skin.GetStyle(defStyle).CalcHeight(new UnityEngine.GUIContent(definitionStr), defWidth) + this.bottomBarHeight);
            this.definitionRect = new UnityEngine.Rect(0 + iconOffset, UnityEngine.Screen.height - this.bottomBarHeight - defHeight, defWidth, defHeight);
            UnityEngine.GUI.Box(new UnityEngine.Rect(70, 0, defWidth - 140, latinHeight), string.Empty, "blueBoxSolid");
            UnityEngine.GUI.Box(new UnityEngine.Rect(0, 0, defWidth - 140, latinHeight), (UnityEngine.Texture) UnityEngine.Resources.Load("popups/global/" + this.texFolder + "/bar_left" + this.bgString));
            UnityEngine.GUI.Box(new UnityEngine.Rect(defWidth - 70, 0, defWidth - 140, latinHeight), (UnityEngine.Texture) UnityEngine.Resources.Load("popups/" + this.systemLoadingBarReference.currentLanguage + "/" + this.texFolder + "/bar_right" + this.bgString));
            UnityEngine.GUI.Box(new UnityEngine.Rect(0, 0, defWidth, latinHeight), this.systemLoadingBarReference.uiTextHash["no_structure_selected"] as string, definitionHeadingStyle);
            UnityEngine.GUI.Box(new UnityEngine.Rect(0, latinYPos, defWidth, defHeight), this.systemLoadingBarReference.uiTextHash["select_structure_definition"] as string, defStyle);
            if (UnityEngine.GUI.Button(closeButton, string.Empty, "noBG"))
            {
                this.definitionFlag = false;
            }
        }
        // An invisible button covering the whole panel is drawn after the close button. It takes
        // clicks that reach it anywhere else on the panel and does nothing with them.
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(0, 0, defWidth, defHeight), string.Empty, "noBG"))
        {
        }
        UnityEngine.GUI.EndGroup();
    }
    /// <summary>
    /// Reports whether the current pointer action belongs to the search UI, and records in
    /// mouseDownOverSearch whether a left press this frame landed there. The checks run in order,
    /// and the first match returns true.
    /// </summary>
    public virtual bool  touchingSearchResults()
    {
        bool mouseDown = false;
        if (UnityEngine.Input.GetMouseButtonDown(0))
        {
            mouseDown = true;
        }
        UnityEngine.Vector3 touchInput;
        // Exactly one touch uses that touch's position. No touches, or several, fall back to the
        // mouse position.
        if (UnityEngine.Input.touchCount == 1)
        {
            touchInput = UnityEngine.Input.touches[0].position;
        }
        else
        {
            touchInput = UnityEngine.Input.mousePosition;
        }
        // After a touch during a search, the first frame with no touches clears
        // touchWhileSearching and still returns true once. That way the release frame is also
        // claimed by the search.
        if (this.touchWhileSearching && UnityEngine.Input.touchCount == 0)
        {
            this.touchWhileSearching = false;
            if (mouseDown)
            {
                this.mouseDownOverSearch = true;
            }
            return true;
        }
        else
        {
            // While a search is running, every call returns true and marks touchWhileSearching.
            if (this.searchFunctionsReference.isSearching())
            {
                this.touchWhileSearching = true;
                if (mouseDown)
                {
                    this.mouseDownOverSearch = true;
                }
                return true;
            }
        }
        if (this.showSearchResults)
        {
            // Input y runs up from the screen bottom while GUI rects run down from the top, so the
            // rect's vertical span is mirrored. For example, at height 768 with y 100 and
            // searchResultsHeight 300, the y must lie in (368, 668]. The height comes from
            // searchResultsHeight, not the rect's own height.
            if (touchInput.x >= this.searchResultsRect.x && touchInput.x <= this.searchResultsRect.x + this.searchResultsRect.width && touchInput.y <= UnityEngine.Screen.height - this.searchResultsRect.y && touchInput.y > UnityEngine.Screen.height - (this.searchResultsRect.y + this.searchResultsHeight))
            {
                if (mouseDown)
                {
                    this.mouseDownOverSearch = true;
                }
                return true;
            }
            else
            {
                // The A–Z index strip counts only while showSearchAZIndex is set, using the same
                // mirrored vertical test.
                if (this.showSearchAZIndex && touchInput.x >= this.AZIndexRect.x && touchInput.x <= this.AZIndexRect.x + this.AZIndexRect.width && touchInput.y <= UnityEngine.Screen.height - this.AZIndexRect.y && touchInput.y > UnityEngine.Screen.height - (this.AZIndexRect.y + this.AZIndexRect.height))
                {
                    if (mouseDown)
                    {
                        this.mouseDownOverSearch = true;
                    }
                    return true;
                }
            }
        }
        // A press outside every search area clears mouseDownOverSearch. Frames without a press
        // leave it unchanged.
        if (mouseDown)
        {
            this.mouseDownOverSearch = false;
        }
        return false;
    }
    /// <summary>
    /// Returns true when the pointer is over any open help, more, contact or store popup. The first
    /// touch is used whenever there is one, otherwise the mouse.
    /// </summary>
    public virtual bool  touchingHelp()
    {
        UnityEngine.Vector3 touchInput;
        if (UnityEngine.Input.touchCount >= 1)
        {
            touchInput = UnityEngine.Input.touches[0].position;
        }
        else
        {
            touchInput = UnityEngine.Input.mousePosition;
        }
        // Each popup counts only while its flag is set. The vertical test has only an upper bound
        // in input coordinates (measured up from the bottom): y must not exceed the bottom bar
        // height plus the popup height. So anything from the screen bottom up to the popup's top
        // counts. For example, a 50 px bar and a 300 px help popup accept y ≤ 350 within the
        // popup's x span.
        return (this.helpFlag && touchInput.x >= this.helpRect.x && touchInput.x <= this.helpRect.x + this.helpRect.width && touchInput.y <= this.bottomBarRect.height + this.helpRect.height) || (this.moreFlag && touchInput.x >= this.moreRect.x && touchInput.x <= this.moreRect.x + this.moreRect.width && touchInput.y <= this.bottomBarRect.height + this.moreRect.height) || (this.contactFlag && touchInput.x >= this.contactRect.x && touchInput.x <= this.contactRect.x + this.contactRect.width && touchInput.y <= this.bottomBarRect.height + this.contactRect.height) || (this.storeFlag && touchInput.x >= this.storeRect.x && touchInput.x <= this.storeRect.x + this.storeRect.width && touchInput.y <= this.bottomBarRect.height + this.storeRect.height);
    }
}
