/*
 * Drives the player through the home screen and its first load with typed commands, then checks
 * the controls the GUI drew, the lines it printed and the state left on the Body and loading-bar
 * scripts. Each test starts its own Run and reaches the home screen with Home or the main screen
 * with Body.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MainScreenTests
{
	[Fact]
	public void StartShowsTheHomeScreenWhoseTutorialOpensItsLink()
	{
		var run = new Run().Home();
		// Drawn matches a textless control by its style or image, so each of the five choices is
		// found that way and must be drawn as a Button.
		foreach (string button in new[] { "female", "male", "quizzes", "tutorial", "store" }) Assert.Equal("Button", run.Drawn(button).kind);
		Assert.NotNull(run.Drawn("Version 3.0.1"));
		Assert.NotNull(run.Drawn("Copyright 2026 the atlas authors"));
		run.Do("click tutorial");
		Assert.Contains("url: http://www.anatomyviewer.example/tutorial", run.lines);
	}

	[Fact]
	public void FrenchHomeScreenHasNoQuizButton()
	{
		var run = new Run("--lang", "fr").Home();
		Assert.NotNull(run.Drawn("male"));
		Assert.Null(run.Drawn("quizzes"));
		Assert.NotNull(run.Drawn("Copyright 2026 les auteurs de l'atlas"));
	}

	[Fact]
	public void ChoosingABodyLoadsItBehindTheLoadingScreenAndIndexesTheModel()
	{
		// Two frames after the click the loading label shows; one second later the atlas stage is
		// up with the bar past 4 percent, and three more seconds finish the load.
		var run = new Run().Home().Do("click female", "frames 2");
		Assert.Equal("Label", run.Drawn("Loading the skeletal system...").kind);
		run.Do("wait 1");
		Assert.NotNull(run.Drawn("Loading the atlas..."));
		Assert.True(Run.Script<systemLoadingBar>("systemLoadBarFill").percentage > 4);
		run.Do("wait 3");

		Assert.NotNull(run.Drawn("Skeletal Views"));
		Assert.NotNull(run.Drawn("Skull"));
		Assert.Equal("Box", run.Drawn("inactiveSearchBtn").kind);
		Assert.Equal("Button", run.Drawn("homeBtn").kind);
		var xml = run.Body<XMLFunctions>();
		var main = run.Body<Main_VB>();
		// All 40 renderers under Anatomy must be keyed by their ID in gameobjectIDHash and listed
		// in allRenderers in the same order.
		var parts = GameObject.Find("Anatomy").GetComponentsInChildren(typeof(Renderer));
		Assert.Equal(40, parts.Length);
		Assert.All(parts, p => Assert.Same(p.gameObject, xml.gameobjectIDHash[run.Body<UtilityFunctions>().getID(p.gameObject)]));
		Assert.Equal(parts, main.allRenderers);
		var table = Run.Script<systemLoadingBar>("systemLoadBarFill");
		Assert.Equal("The femur is the longest and strongest bone of the body.", table.definitionsHash["000801"]);
		Assert.Equal("Os femoris", run.Body<guiMenu>().latinHash["000800"]);
		Assert.Equal("Femur, L", table.structureNameHash["000800"]);
		Assert.Equal(3, run.Body<guiMenu>().skeletalViews.Count);
		Assert.Equal(72, run.Body<guiMenu>().regionalViews.Count);
		Assert.Equal(ThreadPriority.Low, Application.backgroundLoadingPriority);
		Assert.Empty(EngineHost.errors);
	}

	[Fact]
	public void PageMessageReachesAScriptOnBody()
	{
		var run = new Run().Body().Do("click Skull", "wait 2");
		Assert.Equal(1, run.Body<SelectionFunctions>().selectedObjects.length);
		run.Do("page Body~deselectAll~unity");
		Assert.Equal(0, run.Body<SelectionFunctions>().selectedObjects.length);
		Assert.Contains("log: DEBUG! Calling deselectAll with unity on Body", run.lines);
	}
}
