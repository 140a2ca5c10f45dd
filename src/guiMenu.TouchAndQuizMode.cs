/*
 * Decides whether the pointer or a touch is over an open menu element, so that scene input can be
 * ignored there. It also switches the menu, quickview and quiz states that decide which elements
 * are open. toggleButtons closes every panel except the named one and unloads assets as panels
 * close. The quiz methods move between the quiz menu, a running quiz and the normal selection
 * view, and each one sets the saved _quizMode preference to 0. While a quiz runs,
 * displayFinalResults or displayQuiz draws inside quizRect, a 170-pixel strip at the bottom that
 * Touch also treats as menu area, and their buttons call back into the quiz manager and
 * enterQuizMenuMode.
 */
using UnityEngine;

public partial class guiMenu : MonoBehaviour
{
	public virtual bool Touch( bool excludeNav )
	{	
		//This function is basically checking to receive input (Touch) of the mouse or touches.
		//The booleans are there to check whether input is valid. So, if the touch/mouse is within bound of the UI (If we want to exclude them)
		//then the function returns true
		
		if( screenMode != "MIN" )
		{
		if ( Input.touchCount >= 1 || Input.GetMouseButton( 0 ) )
		{
			Vector3 clickPosition = new Vector3();
			// A single touch gives the position; with two or more touches the mouse position is
			// used instead.
			if( Input.touchCount == 1 )
					clickPosition = Input.touches[0].position;
				else
					clickPosition = Input.mousePosition;
				// Input positions have their origin at the bottom left, but the GUI rects below
				// measure y from the top, so y is flipped; on a 768-pixel screen a touch at y 700
				// becomes 68, which falls inside a top bar.
				clickPosition.y = Screen.height - clickPosition.y;
			
			// While a screenshot or one of the saved-view dialogs is pending, every touch belongs
			// to the menu wherever it lands.
			if( needScreenshot || waitScreenshot || tooManySavedFlag || openSaveViewFlag )
				return true;
			if( clickPosition.y >= this.bottomBarRect.y && clickPosition.y <= this.bottomBarRect.y + this.bottomBarRect.height && clickPosition.x >= this.bottomBarRect.x && clickPosition.x <= this.bottomBarRect.x + this.bottomBarRect.width )
				return true;
			if( refMan.telestrater().telestraterIsActive() )
				return true;
			if( clickPosition.y >= this.topBarRect.y && clickPosition.y <= this.topBarRect.y + this.topBarRect.height && clickPosition.x >= this.topBarRect.x && clickPosition.x <= this.topBarRect.x + this.topBarRect.width )
				return true;
			// The navigation area is a single box from the top of arrowRect to the bottom of
			// controlRect, spanning the outermost left and right edges of both rects; passing
			// excludeNav as true leaves this area out.
			if( !excludeNav && clickPosition.y >= this.arrowRect.y && clickPosition.y <= this.controlRect.y + this.controlRect.height && clickPosition.x >= Mathf.Min(this.controlRect.x, this.arrowRect.x) && clickPosition.x <= Mathf.Max(this.controlRect.x + this.controlRect.width, this.arrowRect.x + this.arrowRect.width) ) {
				return true;
			}
			// Only one panel rect is tested because the first set flag in this chain wins: with
			// both toolsFlag and drawFlag set only toolsRect counts, and quizRect counts only when
			// no panel flag before it is set.
			if( this.definitionFlag )
			{
				if( clickPosition.y >= this.definitionRect.y && clickPosition.y <= this.definitionRect.y + this.definitionRect.height && clickPosition.x >= this.definitionRect.x && clickPosition.x <= this.definitionRect.x + this.definitionRect.width )
					return true;
			}
			else if( this.toolsFlag )
			{
				if( clickPosition.y >= this.toolsRect.y && clickPosition.y <= this.toolsRect.y + this.toolsRect.height && clickPosition.x >= this.toolsRect.x && clickPosition.x <= this.toolsRect.x + this.toolsRect.width )
					return true;
			}
			else if( this.searchFlag )
			{
				if( clickPosition.y >= this.searchTypeRect.y && clickPosition.y <= this.searchTypeRect.y + this.searchTypeRect.height && clickPosition.x >= this.searchTypeRect.x && clickPosition.x <= this.searchTypeRect.x + this.searchTypeRect.width )
					return true;
			}
			else if( this.drawFlag )
			{
				if( clickPosition.y >= this.drawRect.y && clickPosition.y <= this.drawRect.y + this.drawRect.height && clickPosition.x >= this.drawRect.x && clickPosition.x <= this.drawRect.x + this.drawRect.width )
					return true;
			}
			else if( this.screenshotFlag )
			{
				if( clickPosition.y >= this.screenshotRect.y && clickPosition.y <= this.screenshotRect.y + this.screenshotRect.height && clickPosition.x >= this.screenshotRect.x && clickPosition.x <= this.screenshotRect.x + this.screenshotRect.width )
					return true;
			}
			else if( this.moreFlag )
			{
				if( clickPosition.y >= this.moreRect.y && clickPosition.y <= this.moreRect.y + this.moreRect.height && clickPosition.x >= this.moreRect.x && clickPosition.x <= this.moreRect.x + this.moreRect.width )
					return true;
			}
			else if( this.contactFlag )
			{
				if( clickPosition.y >= this.contactRect.y && clickPosition.y <= this.contactRect.y + this.contactRect.height && clickPosition.x >= this.contactRect.x && clickPosition.x <= this.contactRect.x + this.contactRect.width )
					return true;
			}
			else if( this.storeFlag )
			{
				if( clickPosition.y >= this.storeRect.y && clickPosition.y <= this.storeRect.y + this.storeRect.height && clickPosition.x >= this.storeRect.x && clickPosition.x <= this.storeRect.x + this.storeRect.width )
					return true;
			}
			else if( this.isQuizModeActive )
			{
				if(clickPosition.y >= this.quizRect.y && clickPosition.y <= this.quizRect.y + this.quizRect.height && clickPosition.x >= this.quizRect.x && clickPosition.x <= this.quizRect.x + this.quizRect.width)
					return true;
			}
			// The breadcrumb band starts under the top bar and is one row taller than
			// breadcrumbRows; with a height of 20, padding of 5 and 1 row it covers 50 pixels.
			if( this.breadcrumbWasDisplayed && clickPosition.y >= this.topBarRect.y + this.topBarRect.height && clickPosition.y <= this.topBarRect.y + this.topBarRect.height + ( (this.breadcrumbHeight+this.breadcrumbPadding)*(this.breadcrumbRows+1) ))
				return true;
			if( touchingHelp() == true )
				return true;
			if( touchingSearchResults() == true )
				return true;
			// Any non-empty quickview selection, or an open about screen, makes the whole screen
			// count as menu.
			if( this.quickviewsSelection != string.Empty )
				return true;
			if( this.aboutOpen )
				return true;
		}
		}
		return false;
	}
	
	public virtual void toggleHeader( bool inValue )
	{
		showTopBar = inValue;
		showLogo = inValue;
	}
	
	public virtual void toggleControls( bool inValue )
	{
		showBottomBar = inValue;
	}
	
	/// <summary>
	/// Closes every panel whose name differs from inValue and leaves the named one's flag as it is,
	/// so opening it is up to the caller; an empty string closes them all.
	/// </summary>
	public virtual void toggleButtons( string inValue )
	{		
		if( inValue != "definition" )
			definitionFlag = false;
		
		if( inValue != "home" )
		{
			homeFlag = false;
		}
		
		if( inValue != "tools" )
			toolsFlag = false;

		// With "draw", the telestrator gets whatever drawFlag holds at the time of the call,
		// because this method does not change that flag.
		if( inValue != "draw" )
		{
			drawFlag = false;
			// "maximize" also turns drawing off in the telestrator and, unless a quiz has been
			// chosen, reopens the quickviews bar, shifted 27 pixels when ppOrientation is 2 or
			// more or testLandscape is set.
			if( inValue == "maximize" )
			{
				showingDrawPopupWarning = false;
				drawFlag = false;
				refMan.telestrater().setActive( drawFlag );
				if( !hasQuizBeenChosen )
				{
					quickviewsFlag = true;
					quickviewsOffset = 0;
					if( ppOrientation >= 2 || testLandscape )
						landscapeOffset = 27;
					else
						landscapeOffset = 0;
				}
			}
		} else
			refMan.telestrater().setActive( drawFlag );

		if( inValue != "screenshot" )
		{
			screenshotFlag = false;
		}
		
		if( inValue != "more" )
			moreFlag = false;
		
		if( inValue != "help" )
		{
			// Assets are unloaded and garbage collected only when this panel was actually open, so
			// closing a panel that is already closed costs nothing.
			if( helpFlag == true )
			{
				Resources.UnloadUnusedAssets();
				System.GC.Collect();
			}
			helpFlag = false;
			// Moves helpRect to the bottom edge of the screen with zero size.
			helpRect = new Rect( 0, Screen.height, 0, 0);
		}
		
		if( inValue != "contact" )
		{
			if( contactFlag == true )
			{
				Resources.UnloadUnusedAssets();
				System.GC.Collect();
			}
			contactFlag = false;
		}
		
		if( inValue != "store" )
		{
			if( storeFlag == true )
				externalAssetFunctionsReference.unloadStoreAssets();
			storeFlag = false;
		}
		
		if( inValue != "search" )
			searchFlag = false;

		// An empty name means every panel was just closed, so unused resources are freed in one
		// pass.
		if( inValue == string.Empty )
		{
			Resources.UnloadUnusedAssets();
			System.GC.Collect();
		}
	}
	
	/// <summary>
	/// Copies the quickview's size and timeline, starts the timeline as a coroutine, saves the
	/// current selection to lastQuickviewsSelection and then clears it, which also stops Touch from
	/// treating the whole screen as menu.
	/// </summary>
	public virtual void executeView( quickviewsObject qvObj )
	{
		quickviewsScale = qvObj.originalSize;
		quickviewsTimeline = qvObj.timeline;
		StartCoroutine( timelineManagerFunctionsReference.initTimeline( quickviewsTimeline ) );
		lastQuickviewsSelection = quickviewsSelection;
		quickviewsFullName = qvObj.fullName;
		quickviewsSelection = string.Empty;
	}
	
	/* Below are quiz mode specific functions */
	
	//This function initializes the quiz variabls/menu
	public virtual void enterQuizMenuMode()
	{
		isQuizModeActive = true;
		hasQuizBeenChosen = false;
		
		mainScriptReference.guiShiftDown = false;
		
		quickviewsFlag = true;
		// An empty selection, or any of the four listed names, is replaced by "skeletal" before
		// the layout is rebuilt.
		if( quickviewsSelection == string.Empty || quickviewsSelection == "regional" || quickviewsSelection == "endocrine" || quickviewsSelection == "lymphatic" 
		   					    || quickviewsSelection == "custom" )
			quickviewsSelection = "skeletal";
						
		reposition( true );
		
		PlayerPrefs.SetInt( "_quizMode", 0 );
	}
	
	//Returns user to quiz menu
	public virtual void leaveQuizMenuMode()
	{
		isQuizModeActive = false;
		hasQuizBeenChosen = false;
			
		quickviewsFlag = true;
		
		moreFlag = false;
		Resources.UnloadUnusedAssets();
		
		PlayerPrefs.SetInt( "_quizMode", 0 );
		
		// Because lastQuizChosen is cleared here, a later call to leaveQuizMode restores an empty
		// selection.
		lastQuizChosen = string.Empty;
	}
	
	//Enters the actual quiz
	public virtual void enterQuizMode()
	{
		isQuizModeActive = true;
		hasQuizBeenChosen = true;
		
		quickviewsSelection = string.Empty;

		moreFlag = false;
			
		quickviewsFlag = false;
		// The quickviews bar is hidden and offset by 35 while the quiz runs; leaveQuizMode sets
		// the offset back to 0.
		quickviewsOffset = 35;
		
		reposition( true );
		
		// The strip is the 30-pixel header plus the 140-pixel white box that both display methods
		// draw; on a 768-pixel-high screen it spans y 598 to 768.
		quizRect = new Rect( 0, Screen.height - 170, Screen.width, 170 );
		
		PlayerPrefs.SetInt( "_quizMode", 0 );
	}
	
	//Goes back to the standard selection interface
	public virtual void leaveQuizMode()
	{
		isQuizModeActive = false;
		hasQuizBeenChosen = false;

		quickviewsFlag = true;
		quickviewsOffset = 0;
		
		reposition( true );
				
		// Brings back the selection that was stored through setLastQuizChosen.
		quickviewsSelection = lastQuizChosen;
		
		PlayerPrefs.SetInt( "_quizMode", 0 );
	}
	
	//Displays the final results of the quiz once the quiz is completed
	public virtual void displayFinalResults()
	{
		// Every rect below is relative to quizRect because of BeginGroup, and the EndGroup at the
		// end must balance it.
		GUI.BeginGroup( quizRect );
		
		//Boxes
		GUI.Box( new Rect(70, 0, quizRect.width - 140, 30), string.Empty, "blueBoxSolid");
		GUI.Box( new Rect(       0, 0, quizRect.width - 140,   30), (Texture2D)Resources.Load("popups/global/" + texFolder + "/bar_left" + bgString));
		GUI.Box(new Rect(quizRect.width - 70, 0, quizRect.width - 140, 30), (Texture2D)Resources.Load("popups/" + systemLoadingBarReference.currentLanguage + "/" + texFolder + "/bar_right" + bgString));
		GUI.Box( new Rect( 0, 0, quizRect.width, 30), refMan.quizManager().chosenQuiz.fullName, "definitionHeader" );
		
		GUI.Box( new Rect( 0, 30, quizRect.width, 140 ), string.Empty, "whiteBox" );
		// The score compares correctQuestions with the question count of chosenQuiz, giving for
		// example "You got 7 of 10 questions correct.".
		GUI.Box(new Rect(0, 35, quizRect.width, 30), "You got " + refMan.quizManager().correctQuestions + " of " + refMan.quizManager().chosenQuiz.questions.Count + " questions correct.", "quizText");
		
		//Buttons
		if( GUI.Button( new Rect(quizRect.width - 50, 0, 50, 30), string.Empty, "noBG" ) )
		{
			refMan.quizManager().endQuiz();
			enterQuizMenuMode();
		}
		
		// Both buttons are 110 wide and sit 110 to either side of the centre slot; with a width of
		// 1024 the centre slot is at 457, so More Quizzes sits at 347 and Home at 567.
		if( GUI.Button( new Rect( (quizRect.width - 110) / 2 - 110, 65, 110, 30 ), "More Quizzes" ) )
		{
			refMan.quizManager().endQuiz();
			enterQuizMenuMode();
		}
		
		// Home ends the quiz, closes every other panel and loads the home screen skin only once,
		// choosing the retina variant when retinaDisplay is set; later presses reuse the cached
		// skin.
		if( GUI.Button( new Rect( (quizRect.width - 110) / 2 + 110, 65, 110, 30 ), "Home" ) )
		{
			refMan.quizManager().endQuiz();
			toggleButtons("home");
			StartCoroutine(externalAssetFunctionsReference.loadOtherProductsAssets());
			if( homeScreenSkin == null )
			{
				if( retinaDisplay )
					homeScreenSkin = (GUISkin)Resources.Load("skins/" + systemLoadingBarReference.currentLanguage + "/" + "VB_Atlas_Home_Screen_retina");
				else
					homeScreenSkin = (GUISkin)Resources.Load("skins/" + systemLoadingBarReference.currentLanguage + "/" + "VB_Atlas_Home_Screen");
			}
			
			homeFlag = true;
			
		}
		
		GUI.EndGroup();
	}
	
	//Displays the current question
	public virtual void displayQuiz()
	{
		GUI.BeginGroup( quizRect );
		
		QuizQuestion currentQuestion = refMan.quizManager().getCurrentQuestion();
		
		//Boxes and Labels
		GUI.Box( new Rect(70, 0, quizRect.width - 140, 30), string.Empty, "blueBoxSolid");
		GUI.Box( new Rect(       0, 0, quizRect.width - 140,   30), (Texture2D)Resources.Load("popups/global/" + texFolder + "/bar_left" + bgString));
		GUI.Box(new Rect(quizRect.width - 70, 0, quizRect.width - 140, 30), (Texture2D)Resources.Load("popups/" + systemLoadingBarReference.currentLanguage + "/" + texFolder + "/bar_right" + bgString));
		GUI.Box( new Rect( 0, 0, quizRect.width, 30), refMan.quizManager().chosenQuiz.fullName, "definitionHeader" );
		// The counter shows questionIdx plus one, so the first question reads "1 of N".
		GUI.Box( new Rect(0, 0, 70, 30), (refMan.quizManager().questionIdx + 1) + " of " + refMan.quizManager().chosenQuiz.questions.Count, "definitionHeader" );
		
		GUI.Box( new Rect( 0, 30, quizRect.width, 140 ), string.Empty, "whiteBox" );

		//Button to return to quiz menu
		if( GUI.Button( new Rect(quizRect.width - 50, 0, 50, 30), string.Empty, "noBG" ) )
		{
			refMan.quizManager().endQuiz();
			enterQuizMenuMode();
		}
		
		//Quiz specific UI
		float offset = 82;
		
		// Without feedback only Submit is shown; after grading, a correct answer offers Next,
		// while a wrong one offers Highlight and/or Try Again, depending on remainingTries and
		// sawAnswer, plus Next.
		if( refMan.quizManager().showingFeedback )
		{
			GUI.Box(new Rect(0, 35, quizRect.width, 30), currentQuestion.prompt + " (" + refMan.quizManager().remainingTries + " tries left)", "quizText");
			
			if( refMan.quizManager().lastQuestionCorrect )
			{
				GUI.Box(new Rect( (quizRect.width - 150) / 2, offset, 150, 35), "That is correct.", "quizText");
				if( GUI.Button( new Rect((quizRect.width - 110) / 2, 130, 110, 30), "Next" ) )
					refMan.quizManager().advanceQuestion();
			} else
			{
				if( refMan.quizManager().remainingTries > 0 )
				{
					// Once the answer has been highlighted, only a centred Try Again button
					// remains.
					if( refMan.quizManager().sawAnswer == true )
					{
						if( GUI.Button( new Rect((quizRect.width - 110) / 2, 65, 110, 30), "Try Again" ) )
							refMan.quizManager().showingFeedback = false;
					} else
					{
						if( GUI.Button( new Rect((quizRect.width - 110) / 2 - 60, 65, 110, 30), "Highlight" ) )
						{
							// Highlight sets remainingTries to 0 and marks sawAnswer, so from the
							// next frame the no-tries branch is drawn and the "That is incorrect."
							// label no longer appears.
							refMan.quizManager().remainingTries = 0;
							refMan.quizManager().selectCorrectAnswer();
							
							refMan.quizManager().sawAnswer = true;
						}
						
						if( GUI.Button( new Rect((quizRect.width - 110) / 2 + 60, 65, 110, 30), "Try Again" ) )
							refMan.quizManager().showingFeedback = false;
					}
					
					// The buttons at y 65 to 95 take the label's space, so the label moves down
					// from 82 to 98.
					offset = 98;
				} else
				{
					if( GUI.Button( new Rect((quizRect.width - 110) / 2, 65, 110, 30), "Highlight" ) )
					{
						refMan.quizManager().remainingTries = 0;
						refMan.quizManager().selectCorrectAnswer();
						
						refMan.quizManager().sawAnswer = true;
					}
						
					offset = 98;
				}
				
				if( refMan.quizManager().sawAnswer != true )
					GUI.Box(new Rect( (quizRect.width - 150) / 2, offset, 150, 35), "That is incorrect.", "quizText");
				// Next is offered after a wrong answer as well, so a question can be passed
				// without using up every try.
				if( GUI.Button( new Rect((quizRect.width - 110) / 2, 130, 110, 30), "Next" ) )
					refMan.quizManager().advanceQuestion();
				
				
			}
		} else
		{
			GUI.Box(new Rect(0, 35, quizRect.width, 30), currentQuestion.prompt + " (" + refMan.quizManager().remainingTries + " tries left)", "quizText");
			// Submit calls gradeCurrentQuestion; the feedback branch above is drawn once
			// showingFeedback is set.
			if( GUI.Button( new Rect((quizRect.width - 110) / 2, 65, 110, 30), "Submit" ) )
				refMan.quizManager().gradeCurrentQuestion();
		}
		
		GUI.EndGroup();
	}
	
	//Setters
	public virtual void setHasQuizBeenChosen( bool value )
	{
		hasQuizBeenChosen = value;
	}
	
	public virtual void setLastQuizChosen( string value )
	{
		lastQuizChosen = value;
	}
	
	//Getters
	public virtual bool getHasQuizBeenChosen()
	{
		return hasQuizBeenChosen;
	}
	
	public virtual float getStandardHeight()
	{
		// Returns the live screen height rather than a fixed design height.
		return Screen.height;
	}
	
	public virtual float getStandardWidth()
	{
		return Screen.width;
	}
	
	public virtual Matrix4x4 getTransformMat()
	{
		return transformMat;
	}
	
	public virtual bool getIsQuizModeActive()
	{
		return isQuizModeActive;
	}
	
	public virtual float getScaleRatioX()
	{
		return scaleRatioX;
	}
	
	public virtual float getScaleRatioY()
	{
		return scaleRatioY;
	}
	
	public virtual int getTopBarHeight()
	{
		return topBarHeight;
	}
	
	public virtual bool areThumbsUnderMore( int rowX, int rowY, int thumbWidth, int thumbHeight )
	{
		// Returns true when the More panel is open and the thumbnail's bottom-right corner reaches
		// past moreRect's top-left; with moreRect at (600, 300), a 64 by 64 thumbnail at (550,
		// 280) reaches (614, 344) and counts as covered.
		return moreFlag && rowY + thumbHeight >= moreRect.y && rowX + thumbWidth >= moreRect.x;
	}
	
	public virtual bool shouldThumbsBeDisabled()
	{
		// Returns true while any of the More, contact, store or help panels is open.
		return moreFlag || contactFlag || storeFlag || helpFlag;
	}
}
