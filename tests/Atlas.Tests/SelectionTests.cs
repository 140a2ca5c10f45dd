/*
 * Drives a scripted Run through the skeleton scene and checks picking, shift and multiple select,
 * hiding, fading and the definition panel. Each test starts from Skeleton(), which opens the body
 * view, clicks the Skeleton entry and waits two seconds. Later steps go through Run.Do. State is
 * then read back from SelectionFunctions, Main_VB, scene renderers or Run.Drawn. A disabled
 * renderer counts as hidden, and a material using transSecretShader counts as faded.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SelectionTests
{
	/// <summary>
	/// Screen points clicked to hit each bone; the expected names in the assertions show which part
	/// each one lands on.
	/// </summary>
	const string FemurL = "562 440", FemurR = "522 440", TibiaL = "562 527";

	static Run Skeleton() { return new Run().Body().Do("click Skeleton", "wait 2"); }
	static string[] Selected(Run run)
	{
		var selection = run.Body<SelectionFunctions>().selectedObjects;
		// Names come back in selection order, so array assertions check order as well as
		// membership.
		return Enumerable.Range(0, selection.length).Select(i => ((GameObject)selection[i]).name).ToArray();
	}
	static Renderer Part(string name) { return GameObject.Find(name).renderer; }

	[Fact]
	public void AClickPicksAPartAndShiftAddsOne()
	{
		var run = Skeleton().Do("click " + FemurL);
		Assert.Equal(new[] { "Femur, L#~000800" }, Selected(run));
		// Holding shift across the click adds to the selection; releasing it makes the next plain
		// click replace the selection again.
		run.Do("key shift down", "click " + FemurR, "key shift up");
		Assert.Equal(new[] { "Femur, L#~000800", "Femur, R#~000801" }, Selected(run));
		run.Do("click " + TibiaL);
		Assert.Equal(new[] { "Tibia, L#~000802" }, Selected(run));
		// A press that drags off the femur leaves the selection unchanged, so a moving press is
		// not taken as a click.
		run.Do("hold " + FemurL + " to 600 440");
		Assert.Equal(new[] { "Tibia, L#~000802" }, Selected(run));
		run.Do("click Multiple Select", "click " + FemurL, "click Deselect All");
		Assert.Empty(Selected(run));
	}

	[Fact]
	public void HideOthersThenShowAll()
	{
		// Hide Others disables the renderer of every part except the selected femur.
		var run = Skeleton().Do("click " + FemurL, "click actionsBtn", "click Hide Others");
		Assert.True(Part("Femur, L#~000800").enabled);
		Assert.False(Part("Femur, R#~000801").enabled);
		run.Do("click actionsBtn", "click Show All");
		Assert.True(Part("Femur, R#~000801").enabled);
		// The stomach stays disabled after Show All, as it is not a skeleton part.
		Assert.False(Part("Stomach#~001250").enabled);
	}

	[Fact]
	public void ATwoFingerTapCyclesTheSelectedPart()
	{
		// Each two-finger tap steps the selected part: faded, then hidden, then shown again with
		// its normal shader.
		var run = Skeleton().Do("click " + FemurL, "touch tap2 600 400");
		Assert.Equal(run.Body<Main_VB>().transSecretShader, Part("Femur, L#~000800").material.shader);
		run.Do("touch tap2 600 400");
		Assert.False(Part("Femur, L#~000800").enabled);
		run.Do("touch tap2 600 400");
		Assert.True(Part("Femur, L#~000800").enabled);
		Assert.NotEqual(run.Body<Main_VB>().transSecretShader, Part("Femur, L#~000800").material.shader);
	}

	[Fact]
	public void TheDefinitionShowsTheNameLatinTermAndText()
	{
		// One frame lets the GUI draw before Drawn is read; with nothing selected the panel shows
		// its placeholder.
		var run = Skeleton().Do("click definitionBtn", "frames 1");
		Assert.NotNull(run.Drawn("No Structure Selected"));
		run.Do("click " + FemurL, "frames 1");
		Assert.NotNull(run.Drawn("Femur, L"));
		Assert.Equal("latinText", run.Drawn("Os femoris").style);
		Assert.NotNull(run.Drawn("The femur is the longest and strongest bone of the body."));
		run.Do("click " + TibiaL, "frames 1");
		// The tibia has a name but no definition text.
		Assert.NotNull(run.Drawn("No definition is available for this structure."));
		run.Do("click 543 375", "frames 1");
		Assert.NotNull(run.Drawn("Pelvis, female"));
		// Under the French language the menu entry and part name are translated, while the Latin
		// term keeps its text and style.
		var french = new Run("--lang", "fr").Body().Do("click Squelette", "wait 2", "click definitionBtn", "click " + FemurL, "frames 1");
		Assert.Equal("latinText", french.Drawn("Os femoris").style);
		Assert.NotNull(french.Drawn("Fémur, G"));
	}

	[Fact]
	public void ABreadcrumbSelectsItsStructureWithItsParts()
	{
		var run = new Run().Body().Do("click Skull", "wait 2", "frames 1");
		Assert.Equal("boldBreadcrumbText", run.Drawn("Cranium").style);
		run.Do("click Skull");
		Assert.Equal("Skull#dummy~000900", run.Body<SelectionFunctions>().lastSelectedObject.name);
		// A breadcrumb selects its dummy parent plus each child part; sorting removes any
		// dependence on selection order.
		Assert.Equal(new[] { "Cranium#~000901", "Mandible#~000902", "Skull#dummy~000900" }, Selected(run).OrderBy(n => n));
		run.Do("click Hide");
		Assert.False(Part("Cranium#~000901").enabled || Part("Mandible#~000902").enabled);
		run.Do("click Fade");
		// Fade keeps the parts enabled but switches them to the transparent shader.
		Assert.All(new[] { Part("Cranium#~000901"), Part("Mandible#~000902") }, p => Assert.True(p.enabled && p.material.shader == run.Body<Main_VB>().transSecretShader));
		run.Do("click Show");
		Assert.All(new[] { Part("Cranium#~000901"), Part("Mandible#~000902") }, p => Assert.True(p.enabled && p.material.shader != run.Body<Main_VB>().transSecretShader));
	}
}
