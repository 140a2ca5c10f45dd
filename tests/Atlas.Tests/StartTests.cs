/*
 * Checks the startup handshake with the hosting page and the routing of page messages written as
 * object~method~argument to scene scripts. Run records output lines by prefix: "page:" for calls
 * to the page, "page>" for messages received, plus "load:" and "log:".
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void HandshakeTellsThePageOnceAndLoadsLevelOneOnlyAfterJsReady()
	{
		var run = new Run().Do("frames 1");
		Assert.Equal(new[] { "page: pluginReady(\"unity\")", "page: ready(\"vb\", true)" }, run.lines.FindAll(l => l.StartsWith("page:")));
		Assert.Equal(0, Application.loadedLevel);

		// Later frames must not repeat the handshake, and level 1 loads only once the jsReady
		// message has arrived.
		run.Do("frames 3");
		Assert.Equal(1, run.Count("page: pluginReady(\"unity\")"));
		Assert.Equal(1, run.Count("page: ready(\"vb\", true)"));
		Assert.True(run.lines.IndexOf("page> Loader~startPresentation~jsReady") < run.lines.IndexOf("load: level 1 (main)"));
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(GameObject.Find("Dispatcher"));
		Assert.Null(GameObject.Find("Loader"));
	}

	[Fact]
	public void PageMessageReachesItsMethodWithTheParameter()
	{
		new Run().Do("page Loader~startPresentation~hello");
		// Any argument other than jsReady leaves jsStart false.
		Assert.False(Run.Script<loadFirstScene>("Loader").jsStart);
		new Run().Do("page Loader~startPresentation~jsReady");
		Assert.True(Run.Script<loadFirstScene>("Loader").jsStart);
	}

	[Fact]
	public void PageMessageForAMissingObjectIsLogged()
	{
		var run = new Run().Do("frames 1", "page Nobody~x~y");
		Assert.Contains("log: DEBUG! Game Object: Nobody does not exist!", run.lines);
		// An unknown target is only logged; it raises no engine error.
		Assert.Empty(EngineHost.errors);
	}
}
