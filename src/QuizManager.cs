using System;
using System.Collections.Generic;
using System.Xml;

[System.Serializable]
public class QuizManager : UnityEngine.MonoBehaviour {
	// script references
	public ReferenceManager refMan;

	// quiz state vars
	public List<Quiz> skeletalQuizViews;
	public List<Quiz> digestiveQuizViews;
	public List<Quiz> circulatoryQuizViews;
	public List<Quiz> nervousQuizViews;
	public List<Quiz> muscularQuizViews;
	public List<Quiz> reproductiveQuizViews;
	public List<Quiz> respiratoryQuizViews;
	public List<Quiz> urinaryQuizViews;
	
	public bool quizInProgress = false;
	public bool showingFeedback = false;
	public bool showingFinalResults = false;
	public bool lastQuestionCorrect = false;
	public int remainingTries = 0;
	public bool sawAnswer = false;
	
	public Quiz chosenQuiz = null;
	public int questionIdx = -1;
	public int correctQuestions = 0;
	public List<QuizQuestion> randomQuestions = null;
	
	// quizview thumbnail variables
	public bool showingQuizviews = false;
	private int rowCount = 6;
	private int qvStart;
	private int qvEnd;
	private int quizPage = 1;
	private UnityEngine.Rect quizRect;
	
	//make separate quiz thumbnail positions for each quiz body
	public UnityEngine.Vector2 quiz1Pos = new UnityEngine.Vector2(0, 0);
	public UnityEngine.Vector2 quiz2Pos = new UnityEngine.Vector2(0, 0);
	public UnityEngine.Vector2 quiz3Pos = new UnityEngine.Vector2(0, 0);
	
	//this enables the slider to fix the positions when it stops moving
	public UnityEngine.Vector2 storedPos = new UnityEngine.Vector2(0, 0);	

	// current quiz title
	public String quizFullName;
		
	
	public virtual void  Awake() {
		//	find reference to other scripts
		refMan = (ReferenceManager)(UnityEngine.GameObject.Find("RefMan").GetComponent("ReferenceManager"));
		
		// set initial values
		quizInProgress = false;
		showingFeedback = false;
		showingFinalResults = false;
		lastQuestionCorrect = false;
		chosenQuiz = null;
		remainingTries = 0;
		sawAnswer = false;
		randomQuestions = null;
		quizFullName = "";
	}
	
	
	// call at start to load the quiz data
	public virtual void  Start() {
		//dimensions for quiz thumbs
		quizRect = new UnityEngine.Rect(0, 0, 100, 100);
		
		// list of loaded quiz data
		skeletalQuizViews = new List<Quiz>();
		digestiveQuizViews = new List<Quiz>();
		circulatoryQuizViews = new List<Quiz>();
		nervousQuizViews = new List<Quiz>();
		muscularQuizViews = new List<Quiz>();
		reproductiveQuizViews = new List<Quiz>();
		respiratoryQuizViews = new List<Quiz>();
		urinaryQuizViews = new List<Quiz>();
		
		// add quizviews from data in text asset files
		prepareQuizviewsFromXML("quiz/skeletal_quizzes", skeletalQuizViews);
		prepareQuizviewsFromXML("quiz/digestive_quizzes", digestiveQuizViews);
		prepareQuizviewsFromXML("quiz/circulatory_quizzes", circulatoryQuizViews);
		prepareQuizviewsFromXML("quiz/nervous_quizzes", nervousQuizViews);
		prepareQuizviewsFromXML("quiz/muscular_quizzes", muscularQuizViews);
		prepareQuizviewsFromXML("quiz/reproductive_quizzes", reproductiveQuizViews);
		prepareQuizviewsFromXML("quiz/respiratory_quizzes", respiratoryQuizViews);
		prepareQuizviewsFromXML("quiz/urinary_quizzes", urinaryQuizViews);
	}
	
	///////////////////////////////////////////////////////////////
	//////////////QUIZVIEW THUMB GUI FUNCTIONS//////////////////////
	///////////////////////////////////////////////////////////////
	
	public virtual void  showQuizviews(bool trueOrFalse) {
		showingQuizviews = trueOrFalse;
	}
	
	
	
	// helper function to load data file, create quizview array and map it to the quiz XML data
	public virtual void  prepareQuizviewsFromXML(String filename, List<Quiz> quizviews) {
		
		//load the xml file containing quiz data
		UnityEngine.TextAsset quizFile = UnityEngine.Resources.Load(filename) as UnityEngine.TextAsset;
		//variables for dumping out the strings found in data file
		String problem = "";
		String answer = "";
		String correct = "";
		
		
		// variables for filling out the quizview, question and answer objects
		Quiz quizForSys = null;
		QuizQuestion questionForSys = null;
		String element = "";
		
		
		// If the resource is missing or isn't a TextAsset, nothing is added and the list stays
		// empty.
		if (quizFile != null) {
			// create an XML reader from the xml text file data
			XmlTextReader reader = new XmlTextReader(new System.IO.StringReader(quizFile.text));
			
			while (reader.Read())//parse data, set values to quizview quiz questions and answer objects
			{
				
				switch (reader.NodeType) {
				
					
					
					// case : element is a start tag
					case XmlNodeType.Element: 
						// element stays set to the last start tag until another start tag arrives.
						// End tags don't clear it, so text after a closing tag is still assigned
						// to that tag.
						element = reader.Name;
						// A new qv tag closes the quiz being built. Its pending question is added
						// first, then the quiz itself, so questions never spill into the next
						// quiz. Any question that appears before the first qv would have no quiz
						// to join.
						if (element == "qv") {
							//finish off old objects
							if (questionForSys != null) {
								quizForSys.questions.Add(questionForSys);
								// This is reset so the same question isn't added again when the
								// next qv or the end of the file is reached.
								questionForSys = null;
							}
							if (quizForSys != null) {
								quizviews.Add(quizForSys);
							}
							
							//make new quiz
							quizForSys = new Quiz();
							quizForSys.shortName = reader.GetAttribute("short");
							//remove formatting [br]'s by replacing them with newline characters
							
							quizForSys.shortName = quizForSys.shortName.Replace("[br]", "\n");
							quizForSys.fullName = reader.GetAttribute("full");
							quizForSys.id = reader.GetAttribute("id");
							quizForSys.gender = reader.GetAttribute("gender");
							
						}
						else if (element == "timeline") {
							// do nothing - when reader reade text, will modify quiz object
						}
						else if (element == "question") {
							//when hit a question, create a new question object, and append it to the list of quiz questions questions
							if (questionForSys != null) {
								quizForSys.questions.Add(questionForSys);									 
							}
							questionForSys = new QuizQuestion();									
						}
						else if (element == "prompt") {
							// do nothing
						}
						else if (element == "answer") {
							//do nothing - when reader reads text, will modify quiz object
						}
						break;
					
					
					
					
					// case : node is some text
					case XmlNodeType.Text: 
						if (element == "qv") {
							//do nothing
						}
						else if (element == "timeline") {
							if (quizForSys != null) {
								quizForSys.timelineString = reader.Value;
							}
						}
						else if (element == "question") {
							// do nothing
						}
						else if (element == "prompt") // add question prompt to current question object
						{
							if (questionForSys != null) {
								questionForSys.prompt = reader.Value;
							}
						}
						else if (element == "answer") {
							if (questionForSys != null) {
								// Every answer element's text is added as one more accepted
								// answer. A question can have several correct structures.
								questionForSys.addPossibleAnswer(reader.Value);									
							}
						}
						break;
					
					
					
					
					// case : node is final tag
					case XmlNodeType.EndElement: 
						break;
					
					
					
					
					default: 
						break;
					
					
					
				}
			}
			
			// if no more nodes to read and still have the last question - add it
			if (questionForSys != null) {
				quizForSys.questions.Add(questionForSys);
			}
				
			// if no more nodes to read and still have the last quiz - add it
			if (quizForSys != null) {
				quizviews.Add(quizForSys);
			}
			
		}
			
		quizFile = null;
		return ;
	}
	
	
	
	
	/// <summary>
	/// Compares ids by string equality and returns on the first match. Returns false for an empty
	/// list.
	/// </summary>
	public virtual bool  doesQuizWithIDExist(String quizID, List<Quiz> quizviews) {
		bool quizExists = false;
		for (int i = 0;i < quizviews.Count;i++) {
			if (quizID == quizviews[i].id) {
				quizExists = true;
				return quizExists;
			}
		}
		return quizExists;
	}
	
	
	/// <summary>
	/// Returns the first quiz whose id matches, or null when none does.
	/// </summary>
	public virtual Quiz getQuizWithID(String quizID, List<Quiz> quizviews) {
		Quiz quizToReturn = null;
		for (int i = 0;i < quizviews.Count;i++) {
			if (quizID == quizviews[i].id) {
				quizToReturn = quizviews[i];
				return quizToReturn;
			}
		}
		return quizToReturn;
	}
	
	
	/// <summary>
	/// This doesn't stop at the first match. Duplicate ids would start each match in turn, and the
	/// last one would stay as chosenQuiz.
	/// </summary>
	public virtual void  runQuizWithID(String quizID, List<Quiz> quizviews) {
		for (int i = 0;i < quizviews.Count;i++) {
			if (quizID == quizviews[i].id) {
				startQuiz(quizviews[i]);
			}
		}
	}
	
	
	// start quiz functions
	public virtual void  startQuiz(int i, List<Quiz> quizviews) {
		startQuiz(quizviews[i]);
	}
	
	/// <summary>
	/// Tries start at 3 per question. The questions are shuffled before questionIdx is set to 0, so
	/// getCurrentQuestion reads the shuffled order. The timeline is started as a coroutine from the
	/// quiz's timeline text, which may be null if the XML had none.
	/// </summary>
	public virtual void  startQuiz(Quiz quizToBegin) {
		quizInProgress = true;
		showingFeedback = false;
		sawAnswer = false;
		remainingTries = 3;
		
		chosenQuiz = quizToBegin;
		//randomize the order of the questions
		randomizeQuestions();
		questionIdx = 0;
		correctQuestions = 0;
		
		
		//change gui to quizMode
		refMan.guiMenu().enterQuizMode();
		//deselect all selected objects
		refMan.selectionFunctions().deselectAll("placeholder");
		//parse the timeline from the list in the quiz
		StartCoroutine(refMan.timelineManager().initTimeline(chosenQuiz.timelineString));
	}
	
	
	//ending a quiz
	public virtual void  endQuiz() {
		//change gui back to regular mode
		refMan.guiMenu().leaveQuizMode();
		//deselect all selected objects
		refMan.selectionFunctions().deselectAll("placeholder");
		
		
		quizInProgress = false;
		showingFeedback = false;
		sawAnswer = false;
		showingFinalResults = false;
	}
	
	
	
	//get the 'active' question
	public virtual QuizQuestion getCurrentQuestion() {
		// Only valid while 0 <= questionIdx < randomQuestions.Count. After the last
		// advanceQuestion, questionIdx equals Count and this would throw.
		return randomQuestions[questionIdx];
	}
	
	
	//checks to see if the player gets the question right
	//based on the 'selected' object in the scene
	public virtual void  gradeCurrentQuestion() {
		//get selected object
		var selectedObject = refMan.selectionFunctions().selectedObjects;
		UnityEngine.GameObject objectSelected = null;
		String answer = "";				
		
		
		// With nothing selected, or a name without "~", answer stays empty. That is graded wrong
		// unless an answer in the data is itself empty.
		if (selectedObject.length > 0) {
			objectSelected = selectedObject[0] as UnityEngine.GameObject;
			
			//check to see if object has tilde, get ID by removing everything but what's after the tilde
			int tildaPosition = objectSelected.name.IndexOf("~");
			if (tildaPosition != -1) {
				// Takes everything after the first tilde. For a name "A~B~C" this gives "B~C".
				answer = objectSelected.name.Substring(tildaPosition + 1, objectSelected.name.Length - (tildaPosition + 1));
			}
		}
		
		
		//decide if answer is right
		bool correct = false;
		// The selection counts as correct if it matches any of the question's accepted answers.
		for (int i = 0; i < this.getCurrentQuestion().answers.Count; i++) {
			if (this.getCurrentQuestion().answers[i] == answer) {
				correct = true;
			}
		}
		
		//if objectSelected = one of the current questions answers then answer is correct
		if (correct == true) {
			// A correct answer leaves remainingTries unchanged. A wrong one spends a try. Nothing
			// here checks for zero or ends the question, so that is left to the caller.
			giveFeedback(true);
			correctQuestions++;
		}
		else {
			//use up one of the remaining tries
			remainingTries--;
			giveFeedback(false);
		}
	}
	
	
	
	
	public virtual void  giveFeedback(bool correctness) {
		showingFeedback = true;
		lastQuestionCorrect = correctness;						
	}
	
	
	public virtual void  randomizeQuestions() {
		if (randomQuestions == null) {
			randomQuestions = new List<QuizQuestion>();
		}
		else {
			randomQuestions.Clear();
		}
		
		//deep copy random questions
		List<QuizQuestion> tmpRandomQuestions = new List<QuizQuestion>();
		// Each question is copied into a new QuizQuestion with the same prompt and answers list.
		// Shuffling and removing therefore never reorder or empty chosenQuiz.questions, which
		// advanceQuestion still counts against.
		foreach (QuizQuestion chooseFrom in chosenQuiz.questions) {
			tmpRandomQuestions.Add(new QuizQuestion(chooseFrom.prompt, chooseFrom.answers));
		}
		
		// Each pass moves one random item from the temp list to the end of randomQuestions. Every
		// permutation is possible and the temp list ends empty. An empty quiz leaves
		// randomQuestions empty.
		while (tmpRandomQuestions.Count > 0) {
			// Random.value can return exactly 1.0, which would give an index equal to Count, so
			// Min clamps it to Count - 1. With 4 questions left, 1.0 * 4 = 4 becomes 3, and 0.6 *
			// 4 = 2.4 truncates to 2.
			var randomIndex = (int)(UnityEngine.Mathf.Min(UnityEngine.Random.value * (tmpRandomQuestions.Count), tmpRandomQuestions.Count - 1));
			randomQuestions.Add(tmpRandomQuestions[randomIndex]);
			tmpRandomQuestions.RemoveAt(randomIndex);
		}
	}
	
	
	/// <summary>
	/// Clears the current selection, then reveals and selects every accepted answer that
	/// gameobjectIDHash maps to an object. Ids that map to nothing are skipped.
	/// </summary>
	public virtual void  selectCorrectAnswer() {
		UnityEngine.GameObject answerObject = null;
		refMan.selectionFunctions().deselectAll("placeholder");
		//select all the answers
		for (int i = 0;i < this.getCurrentQuestion().answers.Count;i++) {
			answerObject = (UnityEngine.GameObject)refMan.xmlFunctions().gameobjectIDHash[this.getCurrentQuestion().answers[i]];
			if (answerObject != null) {
				refMan.visibilityFunctions().showObjectByID(this.getCurrentQuestion().answers[i]);
				refMan.selectionFunctions().selectObject(answerObject);
			}
		}
	}
	
	
	
	// move on to next question or end
	public virtual void  advanceQuestion() {
		// questionIdx is incremented before the end check. On the last question it becomes equal
		// to the question count, quizInProgress turns false and final results are shown.
		questionIdx++;
		
		// reset to default state
		refMan.guiFunctions().resetAll("unity");
		
		showingFeedback = false;
		remainingTries = 3;
		sawAnswer = false;		
		
		
		// if at end of questions - quiz is over
		if (questionIdx >= chosenQuiz.questions.Count) {
			showingFinalResults = true;
			quizInProgress = false;
		}
	}
	
	
	
	
	//so that quiz is not click-trough-able
	public virtual bool  touchingQuizPanel(UnityEngine.Vector2 coords) {
		bool touching = false;
		if (quizInProgress == true) {
			// quizRect is set to 100x100 at the origin in Start and isn't changed here. The check
			// only blocks clicks while a quiz is running.
			if (((coords.x >= quizRect.x) && (coords.x < (quizRect.x + quizRect.width))) && ((coords.y >= quizRect.y) && (coords.y < (quizRect.y + quizRect.height)))) {
				touching = true;
			}
		}
		return touching;
	}
	
	
	public virtual bool  isQuizInProgress() {
		return quizInProgress;
	}
	
	
	public virtual bool  isShowingFinalResults() {
		return showingFinalResults;
	}
	
	
	public virtual void  OnGUI() {
		UnityEngine.GUI.skin = refMan.guiMenu().getVBSkin();
	}
	
	
	
	
	public virtual bool  touchingScroll() {
		if (refMan.guiMenu().getIsQuizModeActive() && refMan.guiMenu().getHasQuizBeenChosen() == false) {
			var mousePos = new UnityEngine.Vector3(0, 0, 0);
			if (UnityEngine.Input.touchCount == 1) {
				mousePos =(UnityEngine.Vector3)UnityEngine.Input.touches[0].position;
				
			}
			else {
				mousePos = UnityEngine.Input.mousePosition;
			}
			
			// Screen coordinates are divided by the GUI scale ratios so they can be compared with
			// the fixed offsets below, which are measured from getStandardHeight.
			mousePos.x = (mousePos.x / refMan.guiMenu().getScaleRatioX());
			mousePos.y = (mousePos.y / refMan.guiMenu().getScaleRatioY());
			
			
			float thumbHeight = 120;
			if (UnityEngine.Screen.width > UnityEngine.Screen.height) {
				// Each test accepts y within a 110-unit band, for example from standardHeight -
				// 225 to standardHeight - 115, one band per thumbnail row. Landscape and portrait
				// use different bands. These must stay in step with the bands in
				// incrementQuizScroll.
				if (!(mousePos.y > refMan.guiMenu().getStandardHeight() - 115) && !(mousePos.y < refMan.guiMenu().getStandardHeight() - 225)) {
					return true;
				}
				
				if (!(mousePos.y > refMan.guiMenu().getStandardHeight() - 340) && !(mousePos.y < refMan.guiMenu().getStandardHeight() - 450)) {
					return true;
				}
				
				if (!(mousePos.y > refMan.guiMenu().getStandardHeight() - 562) && !(mousePos.y < refMan.guiMenu().getStandardHeight() - 672)) {
					return true;
				}
				
			}
			else {
				if (!(mousePos.y > refMan.guiMenu().getStandardHeight() - 160) && !(mousePos.y < refMan.guiMenu().getStandardHeight() - 270)) {
					return true;
				}
				
				if (!(mousePos.y > refMan.guiMenu().getStandardHeight() - 468) && !(mousePos.y < refMan.guiMenu().getStandardHeight() - 578)) {
					return true;
				}
				
				if (!(mousePos.y > refMan.guiMenu().getStandardHeight() - 775) && !(mousePos.y < refMan.guiMenu().getStandardHeight() - 885)) {
					return true;
				}
				
			}
		}
		
		return false;
	}
	
	
	
	
	public virtual void  incrementQuizScroll(float adjustment, UnityEngine.Vector2 fingerPos) {
		//if the function sends a zero fingerpos, use the stored value from the last drag
		if (fingerPos != UnityEngine.Vector2.zero) {
			storedPos = fingerPos;
		}
		else {
			fingerPos = storedPos;
		}
		
		
		fingerPos.x = (fingerPos.x / refMan.guiMenu().getScaleRatioX());															
		fingerPos.y = (fingerPos.y / refMan.guiMenu().getScaleRatioY());
		
		if (UnityEngine.Screen.width > UnityEngine.Screen.height) {
			if (!(fingerPos.y > refMan.guiMenu().getStandardHeight() - 115) && !(fingerPos.y < refMan.guiMenu().getStandardHeight() - 225)) {
				// Only the row under the finger scrolls. Its x offset never drops below 0, so it
				// can't scroll past the start.
				quiz1Pos.x -= adjustment;
				if (quiz1Pos.x < 0) {
					quiz1Pos.x = 0;
				}
				
			}
			
			if (!(fingerPos.y > refMan.guiMenu().getStandardHeight() - 340) && !(fingerPos.y < refMan.guiMenu().getStandardHeight() - 450)) {
				quiz2Pos.x -= adjustment;
				if (quiz2Pos.x < 0) {
					quiz2Pos.x = 0;
				}
			}
			
			if (!(fingerPos.y > refMan.guiMenu().getStandardHeight() - 562) && !(fingerPos.y < refMan.guiMenu().getStandardHeight() - 672)) {
				quiz3Pos.x -= adjustment;
				if (quiz3Pos.x < 0) {
					quiz3Pos.x = 0;
				}
				
			}
			
		}
		else {
			if (!(fingerPos.y > refMan.guiMenu().getStandardHeight() - 160) && !(fingerPos.y < refMan.guiMenu().getStandardHeight() - 270)) {
				quiz1Pos.x -= adjustment;
				if (quiz1Pos.x < 0) {
					quiz1Pos.x = 0;
				}
				
			}
			
			if (!(fingerPos.y > refMan.guiMenu().getStandardHeight() - 468) && !(fingerPos.y < refMan.guiMenu().getStandardHeight() - 578)) {
				quiz2Pos.x -= adjustment;
				if (quiz2Pos.x < 0) {
					quiz2Pos.x = 0;
				}
				
			}
			
			if (!(fingerPos.y > refMan.guiMenu().getStandardHeight() - 775) && !(fingerPos.y < refMan.guiMenu().getStandardHeight() - 885)) {
				quiz3Pos.x -= adjustment;
				if (quiz3Pos.x < 0) {
					quiz3Pos.x = 0;
				}
				
			}
		}
	}
	
	
	public virtual void  showQuizThumbs(List<Quiz> quizviews, String imagePath, String title) {
		int quizviewThumbWidth = 0;
		int quizviewThumbHeight = 0;
		int bottomPad = 0;
		int yPosition = 0;
		int xPosition = 0;
		
		float thumbWidth = 72f;
		float thumbHeight = 100f;
		
		// The horizontal gap between thumbnails is the free width split into 7 gaps around 6
		// thumbnails. On a 1024-wide screen with a 100-wide tab, (1024 - 100 - 432) / 7 = 70.
		quizviewThumbWidth = (int)((UnityEngine.Screen.width - refMan.guiMenu().getQuickviewsTabWidth() - (thumbWidth * 6)) / 7);
		quizviewThumbHeight = (int)((UnityEngine.Screen.height - refMan.guiMenu().getTopBarHeight() - refMan.guiMenu().getBottomBarHeight() - (thumbHeight * 6)) / 7 - 1);
		
		if (UnityEngine.Screen.height > 768) {
			
			bottomPad = quizviewThumbHeight;
		}
		else {
			//up the ante on iphone4 tablet specs
			bottomPad = 6;
			// Below 768 pixels of height, the thumbnails shrink by height / 768 and keep their
			// 72:100 aspect. At 640 high, height becomes 83.3 and width 60. The gaps are then
			// recomputed for the new size.
			thumbHeight = thumbHeight * (UnityEngine.Screen.height / (768f));
			thumbWidth = 72 * (thumbHeight / 100);
			
			quizviewThumbWidth = (int)((UnityEngine.Screen.width - refMan.guiMenu().getQuickviewsTabWidth() - (thumbWidth * 6)) / 7);
			quizviewThumbHeight = (int)((UnityEngine.Screen.height - refMan.guiMenu().getTopBarHeight() - refMan.guiMenu().getBottomBarHeight() - (thumbHeight * 6)) / 7 - 1);
			
		}
		
		
		UnityEngine.GUI.Label(new UnityEngine.Rect(5, 0, 300, refMan.guiMenu().getTopBarHeight()), title, "topBarText");
		UnityEngine.GUI.Box(new UnityEngine.Rect(0, refMan.guiMenu().getTopBarHeight(), UnityEngine.Screen.width, UnityEngine.Screen.height - refMan.guiMenu().getBottomBarHeight() - refMan.guiMenu().getTopBarHeight()), "", "quickviewsBG");
		
		
		// Pages hold 36 thumbnails, 6 rows of rowCount. The second page runs from 36 to the end,
		// so more than 72 quizzes would all land on page 2.
		if (quizviews.Count > 36) {
			if (qvStart == 0) {
				// While thumbnails are disabled, the arrow is drawn only as a Box and can't be
				// pressed. The text button stays active.
				if (refMan.guiMenu().shouldThumbsBeDisabled()) {
					UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width - 30, (UnityEngine.Screen.height - 75) / 2, 30, 75), "", "quickviewsNext");
					if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width - 120, 0, 100, (45 - 2)), "Go to Page 2 >", "topBarText")) {
						qvStart = 36;
					}
				}
				else {
					if ((UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width - 30, (UnityEngine.Screen.height - 75) / 2, 30, 75), "", "quickviewsNext")) || (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width - 120, 0, 100, (45 - 2)), "Go to Page 2 >", "topBarText"))) {
						qvStart = 36;
					}
				}
				qvEnd = 36;
			}
			else {
				if (refMan.guiMenu().shouldThumbsBeDisabled()) {
					UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width - 30, (UnityEngine.Screen.height - 75) / 2, 30, 75), "", "quickviewsPrev");
					if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width - 131, 0, 110, (45 - 2)), "< Back to Page 1", "topBarText")) {
						qvStart = 0;
					}
				}
				else {
					if ((UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width - 30, (UnityEngine.Screen.height - 75) / 2, 30, 75), "", "quickviewsPrev")) || (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width - 131, 0, 110, (45 - 2)), "< Back to Page 1", "topBarText"))) {
						qvStart = 0;
					}
				}
				qvEnd = quizviews.Count;
			}
		}
		else {
			qvStart = 0;
			qvEnd = quizviews.Count;
		}
		
		for (int thumbNumber = qvStart; thumbNumber < qvEnd; thumbNumber++) {
			if (thumbNumber == qvStart) {
				//leave room for the top bar above the first row
				UnityEngine.GUILayout.BeginVertical();
				//Add some space before the first row
				UnityEngine.GUILayout.Space(refMan.guiMenu().getTopBarHeight());
				UnityEngine.GUILayout.EndVertical();
				yPosition = refMan.guiMenu().getTopBarHeight();
			}
			
			// Each row of rowCount begins with vertical spacing and a BeginHorizontal. That row is
			// closed at column 5 or at the last quiz, so the Begin and End calls stay paired.
			if (thumbNumber % rowCount == 0) {
				if (thumbNumber != qvStart) {
					UnityEngine.GUILayout.BeginVertical();
					UnityEngine.GUILayout.Space(quizviewThumbHeight);
					UnityEngine.GUILayout.EndVertical();
					yPosition += quizviewThumbHeight;
				}
				else {
					UnityEngine.GUILayout.BeginVertical();
					UnityEngine.GUILayout.Space(bottomPad);
					UnityEngine.GUILayout.EndVertical();
					yPosition += bottomPad;
				}
				UnityEngine.GUILayout.BeginHorizontal();
				UnityEngine.GUILayout.Space(quizviewThumbWidth + refMan.guiMenu().getQuickviewsTabWidth());
				xPosition = quizviewThumbWidth + refMan.guiMenu().getQuickviewsTabWidth();
				// yPosition is tracked separately from the layout so areThumbsUnderMore can test
				// the thumbnail's rectangle.
				if (thumbNumber != qvStart) {
					yPosition = (int)(yPosition + thumbHeight);
				}
			}
			else {
				UnityEngine.GUILayout.Space(quizviewThumbWidth);
				xPosition = xPosition + quizviewThumbWidth;
				xPosition = (int)(xPosition + thumbWidth);
			}
			
			//build the thumbnail resource path from the quiz number
			String iconPath;
			// Image names are 1-based and padded to two digits. Index 0 loads "01", index 8 loads
			// "09", index 9 loads "10".
			if ((thumbNumber) >= 9) {
				iconPath = imagePath + (thumbNumber + 1);
			}
			else {
				//single digit numbers get one leading zero
				iconPath = imagePath + "0" + (thumbNumber + 1);
			}
			
			UnityEngine.Texture2D iconImage = UnityEngine.Resources.Load(iconPath) as UnityEngine.Texture2D;
			// Thumbnails that are covered or disabled are drawn as Box, so they show but can't be
			// clicked.
			if (refMan.guiMenu().areThumbsUnderMore(xPosition, yPosition, (int)thumbWidth, (int)thumbHeight)) {
				UnityEngine.GUILayout.Box(new UnityEngine.GUIContent(quizviews[thumbNumber].shortName, iconImage), "quickviewsThumb", UnityEngine.GUILayout.Width(thumbWidth), UnityEngine.GUILayout.Height(thumbHeight));
			}
			else if (refMan.guiMenu().shouldThumbsBeDisabled()) {
				UnityEngine.GUILayout.Box(new UnityEngine.GUIContent(quizviews[thumbNumber].shortName, iconImage), "quickviewsThumb", UnityEngine.GUILayout.Width(thumbWidth), UnityEngine.GUILayout.Height(thumbHeight));
			}
			else if (UnityEngine.GUILayout.Button(new UnityEngine.GUIContent(quizviews[thumbNumber].shortName, iconImage), "quickviewsThumb", UnityEngine.GUILayout.Width(thumbWidth), UnityEngine.GUILayout.Height(thumbHeight))) {
				String selectedSubject = refMan.guiMenu().quickviewsSelection;
				
				// A quiz whose gender isn't "male" is treated as female. If the loaded body
				// differs, a tab switch is flagged and a content choice is stored in PlayerPrefs
				// before the quiz starts.
				if (quizviews[thumbNumber].gender == "male") {
					if (refMan.main_VB().gender != "male") {
						refMan.guiMenu().inTabSwitch = true;
						UnityEngine.PlayerPrefs.SetInt("_load_content", 1);
					}
				}
				else {
					if (refMan.main_VB().gender != "female") {
						refMan.guiMenu().inTabSwitch = true;
						UnityEngine.PlayerPrefs.SetInt("_load_content", 0);
					}
				}
				
				refMan.guiMenu().setLastQuizChosen(selectedSubject);
				quizFullName = quizviews[thumbNumber].fullName;
				startQuiz(quizviews[thumbNumber]);
			}
			
			if (thumbNumber % rowCount == (rowCount - 1) || thumbNumber == (quizviews.Count - 1)) {
				UnityEngine.GUILayout.EndHorizontal();
			}
			
			iconImage = null;
		}
	}
	
	
	
	public virtual void  Update() {
	}
	
}
