using System.Collections.Generic;

/// <summary>
/// A quiz question: its prompt and the ids of the structures accepted as its answer.
/// </summary>
[System.Serializable]
public class QuizQuestion {
	public string prompt;
	public List<string> answers;

	public QuizQuestion() {
		answers = new List<string>();
	}

	public QuizQuestion(string p, List<string> a) {
		prompt = p;
		answers = a;
	}

	public virtual void addPossibleAnswer(string answerId) {
		answers.Add(answerId);
	}
}
