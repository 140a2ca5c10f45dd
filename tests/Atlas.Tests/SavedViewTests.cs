/*
 * Saves, reopens, renames, deletes and sorts views in My Views, checking the PlayerPrefs entries
 * and the thumbnail files in the run's data folder. Save runs any setup commands, then opens the
 * save dialog, types a name and confirms; SavedTwo makes a named view with the skull selected and
 * a default-named one of the skeleton. A second Run given the first one's data folder stands for a
 * restart.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SavedViewTests
{
	static Run Save(Run run, string name, params string[] before)
	{
		// An empty name types nothing, leaving the dialog's default, such as Saved View 2.
		return run.Do(before).Do("click saveViewBtn", "click resultsText", "type " + name, "click OK", "wait 1");
	}
	static Run SavedTwo() { return Save(Save(new Run().Body(), "My skull", "click Skull", "wait 2", "click Skull"), "", "wait 3", "click skeletalText", "click Skeleton", "wait 2"); }
	/// <summary>
	/// The file name is each character's code in decimal, run together: My skull gives 77, 121, 32,
	/// 115, 107, 117, 108, 108, so 7712132115107117108108.png.
	/// </summary>
	static string Thumbnail(Run run, string name) { return Path.Combine(run.data, string.Concat(name.Select(c => (int)c)) + ".png"); }
	static string[] Views(Run run) { return run.Body<ViewSaver>().viewList.Select(v => v.name).ToArray(); }

	[Fact]
	public void SavedViewsAreKeptWithTheirThumbnails()
	{
		var run = SavedTwo();
		Assert.NotNull(run.Drawn("Saved View 2 added to My Views"));
		Assert.Equal("2", PlayerPrefs.GetString("_numberCustomViews"));
		// A view is stored as its name, $, its timeline, ? and the body, under _customViewNumber
		// and its index, with the count in _numberCustomViews.
		Assert.StartsWith("My skull${0|1|cameraMove|0|160|0|30|10|70}{0||disableRender|Circulatory", PlayerPrefs.GetString("_customViewNumber0"));
		Assert.EndsWith("{0||select|Skull#dummy~000900}?female", PlayerPrefs.GetString("_customViewNumber0"));
		Assert.StartsWith("Saved View 2${0|1|cameraMove|0|90|0|0|0|260}", PlayerPrefs.GetString("_customViewNumber1"));
		var thumb = new Texture2D(1, 1);
		Assert.True(thumb.LoadImage(File.ReadAllBytes(Thumbnail(run, "My skull"))));
		Assert.Equal((72, 72), (thumb.width, thumb.height));
		Assert.True(File.Exists(Thumbnail(run, "Saved View 2")));
	}

	[Fact]
	public void ASavedViewReopensOnItsBodyAfterARestart()
	{
		var first = SavedTwo();
		// The restart opens the male body, so reopening the female view must switch bodies and say
		// so.
		var run = new Run("--data", first.data).Body("male").Do("click myViews", "wait 1");
		Assert.Equal("Button", run.Drawn("My skull").kind);
		Assert.StartsWith("file://", run.Drawn("My skull").image);
		run.Do("click My skull", "wait 2");
		Assert.Equal("female", run.Body<Main_VB>().gender);
		Assert.Equal(new Vector3(0, 160, 0), Run.Script<ObjectInspectionCamera>("Main Camera").pivotPosition);
		Assert.False(GameObject.Find("Stomach#~001250").renderer.enabled);
		Assert.True(GameObject.Find("Cranium#~000901").renderer.enabled);
		var selection = run.Body<SelectionFunctions>().selectedObjects;
		// The selection comes back as the skull dummy with cranium and mandible, compared in name
		// order.
		Assert.Equal(new[] { "Cranium#~000901", "Mandible#~000902", "Skull#dummy~000900" }, Enumerable.Range(0, selection.length).Select(i => ((GameObject)selection[i]).name).OrderBy(n => n));
		Assert.NotNull(run.Drawn("Switched to the female body"));
	}

	[Fact]
	public void AViewWithAQuestionMarkInItsNameIsListedAfterARestart()
	{
		// A question mark also ends the name in the stored string, so such a name must still be
		// listed without errors after a restart.
		var first = Save(new Run().Body(), "Why?", "click Skull", "wait 2");
		var run = new Run("--data", first.data).Body().Do("click myViews", "wait 1");
		Assert.Equal("Button", run.Drawn("Why?").kind);
		Assert.Empty(EngineHost.errors);
	}

	[Fact]
	public void EditModeKeepsAFrenchDefaultName()
	{
		var run = new Run("--lang", "fr").Body().Do("click Crâne", "wait 2", "click saveViewBtn", "click OK", "wait 4", "click myViews", "wait 1", "click Edit-My-Views", "click Done", "frames 2");
		Assert.Equal(new[] { "Vue enregistrée 1" }, Views(run));
	}

	[Fact]
	public void SavingAViewWhileAPartsNoticeShowsLeavesTheScreenUsable()
	{
		// Adding a search result shows a parts notice, and saving during it must still let the
		// save dialog open again afterwards.
		var run = new Run().Body().Do("click Skeleton", "wait 2", "click searchBtn", "click resultsText", "type femoral vein\\n", "wait 1", "click Add", "frames 3");
		Assert.NotNull(run.Drawn("Femoral vein, L added"));
		Save(run, "Veins").Do("wait 4", "click saveViewBtn");
		Assert.NotNull(run.Drawn("Save View"));
	}

	[Fact]
	public void AViewSavedAfterADeleteIsListedLast()
	{
		var run = Save(Save(Save(new Run().Body(), "A", "click Skull", "wait 2"), "B", "wait 3"), "C", "wait 3");
		// In edit mode a click at 136 62 deletes whichever view is first, so two of them remove A
		// and B and the next save lands after C.
		run.Do("click myViews", "wait 1", "click Edit-My-Views", "click 136 62", "click 136 62", "click Done", "frames 2", "click myViewsSelected", "wait 1");
		Save(run, "D", "wait 3").Do("click myViews", "wait 1");
		Assert.Equal(new[] { "C", "D" }, Views(run));
	}

	[Fact]
	public void BeyondOnePageASortShowsEachThumbAndARenameSurvivesAPageChange()
	{
		var run = new Run();
		// 37 views written straight into PlayerPrefs overflow a 36-thumb page; in name order View
		// 36 moves from 37th to 31st, onto page one, and its thumb must load from a file there.
		for (int i = 0; i < 37; i++) PlayerPrefs.SetString("_customViewNumber" + i, "View " + i + "${0|1|cameraMove|0|90|0|0|0|260}?female");
		PlayerPrefs.SetString("_numberCustomViews", "37");
		run.Body().Do("click myViews", "wait 5", "click Sort-By-Name", "wait 5");
		Assert.StartsWith("file://", run.Drawn("View 36").image);
		run.Do("click Edit-My-Views", "click View 0", "type x", "click Go to Page 2 >", "wait 1", "click Done", "frames 2");
		Assert.Contains("View 0x", Views(run));
		Assert.Empty(EngineHost.errors);
	}

	[Fact]
	public void ViewsAreRenamedAndDeletedInEditMode()
	{
		// Five backspaces remove skull before head is typed, and 283 62 deletes the second view;
		// the thumbnail file follows the rename.
		var run = SavedTwo().Do("click myViews", "wait 1", "click Edit-My-Views", "click My skull", "type \\b\\b\\b\\b\\bhead", "click 283 62", "click Done", "frames 2");
		Assert.Equal(new[] { "My head" }, Views(run));
		Assert.True(File.Exists(Thumbnail(run, "My head")));
		Assert.Equal("1", PlayerPrefs.GetString("_numberCustomViews"));
		Assert.StartsWith("My head$", PlayerPrefs.GetString("_customViewNumber0"));
	}

	[Fact]
	public void ARenameAndADeleteInOneEditRenameTheRightView()
	{
		// 300 135 is the second view's name, so the x goes to Saved View 2 while 136 62 deletes My
		// skull in the same edit.
		var run = Save(SavedTwo(), "A view", "wait 3").Do("click myViews", "wait 1", "click Edit-My-Views", "click 300 135", "type x", "click 136 62", "click Done", "frames 2");
		Assert.Equal(new[] { "Saved View 2x", "A view" }, Views(run));
		Assert.Empty(EngineHost.errors);
	}

	[Fact]
	public void ARenameToATakenNameGetsANumberAndAThumbnailOfItsOwn()
	{
		var run = SavedTwo();
		DateTime written = File.GetLastWriteTimeUtc(Thumbnail(run, "My skull"));
		// Twelve backspaces clear the 12 letters of Saved View 2; the clash with My skull yields
		// My skull 2 with a new thumbnail, and the first file is not rewritten.
		run.Do("click myViews", "wait 1", "click Edit-My-Views", "click 300 135", "type " + string.Concat(Enumerable.Repeat("\\b", 12)) + "My skull", "click Done", "frames 2");
		Assert.Equal(new[] { "My skull", "My skull 2" }, Views(run));
		Assert.True(File.Exists(Thumbnail(run, "My skull 2")));
		Assert.Equal(written, File.GetLastWriteTimeUtc(Thumbnail(run, "My skull")));
	}

	[Fact]
	public void ViewsSortByNameAndByDate()
	{
		var run = Save(SavedTwo(), "A view", "wait 3").Do("click myViews", "wait 1");
		// Date order is saving order; name order is remembered as alpha, and a restart's
		// Sort-By-Date still brings back the saving order.
		Assert.Equal(new[] { "My skull", "Saved View 2", "A view" }, Views(run));
		run.Do("click Sort-By-Name");
		Assert.Equal(new[] { "A view", "My skull", "Saved View 2" }, Views(run));
		Assert.Equal("alpha", PlayerPrefs.GetString("_viewsSortPreference"));
		// The order the views were made in outlasts a restart in name order.
		run = new Run("--data", run.data).Body().Do("click myViews", "wait 1", "click Sort-By-Date");
		Assert.Equal(new[] { "My skull", "Saved View 2", "A view" }, Views(run));
	}

	[Fact]
	public void AScreenshotIsWrittenToTheDesktop()
	{
		var run = new Run().Body().Do("click Skeleton", "wait 2");
		string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
		// The new shot is found by listing the desktop before and after, and is deleted even if an
		// assertion fails.
		var before = Directory.GetFiles(desktop, "Screen Shot *.png");
		run.Do("click screenshotBtn", "wait 1");
		string shot = Directory.GetFiles(desktop, "Screen Shot *.png").Except(before).Single();
		try
		{
			Assert.True(new Texture2D(1, 1).LoadImage(File.ReadAllBytes(shot)));
			Assert.NotNull(run.Drawn("Screenshot saved to the desktop"));
		}
		finally { File.Delete(shot); }
	}
}
