using System.Collections.Generic;

/// <summary>
/// A quiz read from the quiz XML: its names, id, the body it is for, the timeline that sets up the
/// view and its questions in file order.
/// </summary>
[System.Serializable]
public class Quiz {
	public string shortName;
	public string fullName;
	public string id;
	public string gender;
	public string timelineString;
	public List<QuizQuestion> questions = new List<QuizQuestion>();
}
