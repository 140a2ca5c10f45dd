/*
 * Exercises the telestrator overlay, the colour toggle, the update check, the store and a canned
 * animation segment. Drawn() counts non-transparent pixels in the one texture the GUI drew, which
 * is the drawing overlay. The store test serves content from a local ContentServer reached through
 * http_proxy. It then points the proxy at a port with no server, so a fresh run has to fall back
 * to the built-in grid.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ToolTests
{
	static Run Skeleton(params string[] args) { return new Run(args).Body().Do("click Skeleton", "wait 2"); }
	static TelestraterManager Telestrater { get { return Run.Script<TelestraterManager>("Telestrater"); } }
	/// <summary>
	/// Single throws unless exactly one DrawTexture call was made, so this also checks that only
	/// one overlay is drawn.
	/// </summary>
	static int Drawn() { return ((Texture2D)GUI.drawn.Single(c => c.kind == "DrawTexture").texture).GetPixels().Count(p => p.a > 0); }

	[Fact]
	public void DrawingMarksOutsideTheOffLimitZonesAndErasesAll()
	{
		var run = Skeleton().Do("click drawBtn", "hold 300 300 to 400 350 for 1");
		int stroke = Drawn();
		// A loose range, so brush size changes don't break the test, while still proving a stroke
		// was drawn.
		Assert.InRange(stroke, 200, 2000);
		Rect marker = run.Drawn("markerBtn").rect, eraser = run.Drawn("eraserBtn").rect;
		// This drag runs in the gap between the marker and eraser buttons, an off-limit zone, so
		// the pixel count must not change.
		run.Do(string.Format("hold {0} {1} to {2} {3}", marker.xMax + 2, marker.y + 5, eraser.x - 2, marker.yMax));
		Assert.Equal(stroke, Drawn());
		run.Do("click searchBtn");
		Assert.NotNull(run.Drawn("Leave drawing mode?"));
		run.Do("click Cancel");
		Assert.Equal(stroke, Drawn());
		// Cancel keeps the drawing; OK leaves drawing mode and stops the overlay being drawn, and
		// re-entering starts blank.
		run.Do("click searchBtn", "click OK");
		Assert.False(Telestrater.telestraterIsActive());
		Assert.DoesNotContain(GUI.drawn, c => c.kind == "DrawTexture");
		run.Do("click drawBtn");
		Assert.Equal(0, Drawn());
		run.Do("hold 300 300 to 400 350 for 1", "click eraseAllBtn");
		Assert.Equal(0, Drawn());
	}

	[Fact]
	public void TheColourToggleSwitchesSkinBackgroundAndMarker()
	{
		var run = Skeleton().Do("click colorToggleWB");
		Assert.Equal(Color.black, Camera.main.backgroundColor);
		Assert.Equal("VB_GUISkin_dark", run.Body<guiMenu>().getVBSkin().name);
		run.Do("click drawBtn", "hold 300 300 to 400 350 for 1");
		// After the toggle the stroke uses the dark marker colour, checked on its first opaque
		// pixel.
		Assert.Equal(Telestrater.darkMarkerColor, Telestrater.drawing.GetPixels().First(p => p.a > 0));
		run.Do("click colorToggleBW");
		Assert.Equal(Color.white, Camera.main.backgroundColor);
	}

	[Fact]
	public void TheUpdateCheckSaysCurrentOrOutOfSync()
	{
		var newer = Path.Combine(Path.GetTempPath(), "atlas-newer-version.txt");
		File.WriteAllText(newer, "3.2.0\n");
		var about = new[] { "click moreBtn", "click Help", "click Check for Updates", "frames 2" };
		Assert.NotNull(Skeleton().Do(about).Drawn("The atlas is up to date."));
		// The default run reports up to date; pointing --version-url at the temp file reports a
		// newer version.
		Assert.NotNull(Skeleton("--version-url", "file://" + newer).Do(about).Drawn("A newer version is available."));
	}

	[Fact]
	public void TheStoreComesFromTheContentServerOrFromTheBuiltInGrid()
	{
		var run = new Run();
		var server = ContentServer.Start(Path.Combine(AppContext.BaseDirectory, "content"), 0);
		// Port 0 lets the server pick a free port, and the proxy is set to whichever port it
		// bound.
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ((System.Net.IPEndPoint)server.LocalEndpoint).Port);
		try
		{
			run.Home().Do("wait 1");
			Assert.Equal("http://www.productsvendor.example/atlas_ad", run.Body<ExternalAssetFunctions>().adForAtlasLink);
			run.Do("click store", "wait 1");
			Assert.EndsWith("store_muscles.png", run.Drawn("Muscles").image);
			run.Do("click Muscles");
			Assert.Contains("url: http://www.productsvendor.example/muscles", run.lines);
		}
		finally { server.Stop(); Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:9"); }
		// The proxy now points at a port with no server, so the store shows its built-in entries.
		run = new Run().Home().Do("click store", "wait 1");
		Assert.NotNull(run.Drawn("PC/Mac Download"));
		run.Do("click Skeleton Premium 2");
		Assert.Contains("url: http://www.productsvendor.example/skeletal_download_overview/", run.lines);
	}

	[Fact]
	public void ACannedSegmentStopsAtItsEnd()
	{
		var run = new Run().Body().Do("page Body~playSegment~seg2", "wait 1");
		var canned = run.Body<CannedAnimationFunctions>();
		Assert.InRange(canned.myCurrentAnimationTime, 0.13f, 0.3f);
		run.Do("wait 4");
		// After the segment's length the time sits at its end and does not advance or loop over
		// the next second.
		Assert.InRange(canned.myCurrentAnimationTime, 0.3089f, 0.315f);
		run.Do("wait 1");
		Assert.InRange(canned.myCurrentAnimationTime, 0.3089f, 0.315f);
	}
}
