/*
 * Plays quizzes end to end. ClickPart clicks the screen point where the main camera shows a part's
 * collider centre, flipping y with Screen.height because WorldToScreenPoint counts from the
 * bottom, and Question reads the current question from the QuizManager on QuizMan.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class QuizTests
{
	/// <summary>Clicks where the main camera shows the part.</summary>
	static void ClickPart(Run run, string id)
	{
		var part = (GameObject)run.Body<XMLFunctions>().gameobjectIDHash[id];
		Vector3 p = Camera.main.WorldToScreenPoint(part.collider.bounds.center);
		run.Do(string.Format(System.Globalization.CultureInfo.InvariantCulture, "click {0:0} {1:0}", p.x, Screen.height - p.y));
	}
	static QuizQuestion Question() { return Run.Script<QuizManager>("QuizMan").getCurrentQuestion(); }

	[Fact]
	public void AQuizRunsToItsScore()
	{
		var run = new Run().Home().Do("click quizzes", "wait 4", "click Leg\\nbones", "wait 2");
		Assert.Equal(3, Run.Script<QuizManager>("QuizMan").chosenQuiz.questions.Count);
		Assert.NotNull(run.Drawn(Question().prompt + " (3 tries left)"));

		// Question one is answered right with its last listed answer, question two wrong and then
		// right on the second try, and question three submitted with nothing chosen, for 2 of 3.
		ClickPart(run, Question().answers.Last());
		run.Do("click Submit");
		Assert.NotNull(run.Drawn("That is correct."));
		run.Do("click Next");

		string right = Question().answers[0];
		// The wrong pick is the first of three leg-bone IDs that the question does not accept.
		ClickPart(run, new[] { "000800", "000802", "000820" }.First(id => !Question().answers.Contains(id)));
		run.Do("click Submit");
		Assert.NotNull(run.Drawn("That is incorrect."));
		run.Do("click Try Again");
		Assert.NotNull(run.Drawn(Question().prompt + " (2 tries left)"));
		ClickPart(run, right);
		run.Do("click Submit", "click Next");

		var answers = Question().answers.ToArray();
		run.Do("click Submit", "click Highlight");
		var selection = run.Body<SelectionFunctions>().selectedObjects;
		// Highlight must select every accepted answer, in the order the question lists them.
		Assert.Equal(answers, Enumerable.Range(0, selection.length).Select(i => run.Body<UtilityFunctions>().getID((GameObject)selection[i])).ToArray());
		run.Do("click Next");
		Assert.NotNull(run.Drawn("You got 2 of 3 questions correct."));
		run.Do("click More Quizzes");
		Assert.NotNull(run.Drawn("Leg\nbones"));
	}

	[Fact]
	public void AQuizForTheMaleBodySwitchesTheBody()
	{
		var run = new Run().Home().Do("click quizzes", "wait 4", "click reproductiveTextWhite", "click Male\\norgans", "wait 2");
		Assert.Equal("male", run.Body<Main_VB>().gender);
		Assert.Equal(1025, Camera.main.cullingMask);
		Assert.Contains(Question().prompt, new[] { "Select the prostate", "Select a testis" });
		ClickPart(run, Question().answers[0]);
		run.Do("click Submit");
		Assert.NotNull(run.Drawn("That is correct."));
	}
}
