/*
 * Checks search and the browse index on the skeleton view: Search types a term and submits it,
 * Browse opens the index by name, and Results reads the original names of the latest results from
 * SearchFunctions.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SearchTests
{
	static Run Search(string term, string gender = "female")
	{
		return new Run().Body(gender).Do("click Skeleton", "wait 2", "click searchBtn", "click resultsText", "type " + term + "\\n", "wait 1");
	}
	static Run Browse()
	{
		return new Run().Body().Do("click Skeleton", "wait 2", "click searchBtn", "click Browse by Name", "frames 2");
	}
	static string[] Results(Run run)
	{
		var results = run.Body<SearchFunctions>().getLatestResults();
		return Enumerable.Range(0, results.length).Select(i => ((ResultObject)results[i]).origStr).ToArray();
	}

	[Fact]
	public void ResultsComeInScoreOrderWithTheArteryAddition()
	{
		var run = Search("artery");
		Assert.Equal(new[] { "Femoral artery, L", "Common carotid artery, L" }, Results(run));
		// A result is labelled with its name and the matched term in parentheses; Go To selects
		// and shows the part and moves the pivot to it.
		Assert.Equal("Button", run.Drawn("Femoral artery, L (artery)").kind);
		run.Do("click Go To", "wait 1");
		Assert.Equal("Femoral artery, L#~000031", run.Body<SelectionFunctions>().lastSelectedObject.name);
		Assert.True(GameObject.Find("Femoral artery, L#~000031").renderer.enabled);
		Assert.Equal(new Vector3(9, 65, 3), Run.Script<ObjectInspectionCamera>("Main Camera").pivotPosition);
	}

	[Fact]
	public void ShortAndUnmatchedTermsShowTheirMessages()
	{
		Assert.NotNull(Search("ab").Drawn("Please type more than two letters."));
		Assert.NotNull(Search("xyz").Drawn("No results found."));
	}

	[Fact]
	public void EachBodyFindsOnlyItsOwnParts()
	{
		Assert.Equal(new[] { "Pelvis (female)" }, Results(Search("pelvis")));
		Assert.Equal(new[] { "Pelvis (male)" }, Results(Search("pelvis", "male")));
	}

	[Fact]
	public void TheIndexIsInOrderAndALetterJumpsToIt()
	{
		var run = Browse();
		string[] names = Results(run);
		// The index must already be in current-culture order, and the S letter scrolls so Skin
		// sits 14 below the scroll view's top.
		Assert.Equal(names.OrderBy(n => n, System.StringComparer.CurrentCulture).ToArray(), names);
		Assert.Equal("Adrenal gland, L", names[0]);
		run.Do("click S");
		var scroll = run.Drawn("scrollview").rect;
		Assert.Equal(scroll.y + 14, run.Drawn("Skin").rect.y);
	}

	[Fact]
	public void ADragBegunOnARowScrollsTheListWithoutAddingTheRow()
	{
		var run = Browse();
		float top = run.Drawn("Brain").rect.y;
		// A 200-pixel upward drag begun on a row moves the list by exactly 200 and leaves the
		// femoral vein hidden.
		run.Do("hold 700 600 to 700 400");
		Assert.Equal(top - 200, run.Drawn("Brain").rect.y);
		Assert.False(GameObject.Find("Femoral vein, L#~000051").renderer.enabled);
	}

	[Fact]
	public void ADragScrollsNoFurtherThanTheList()
	{
		var run = Search("vein");
		float top = run.Drawn("Veins of the trunk").rect.y;
		// A short result list does not move at all; four long drags in the index stop where the
		// top of Veins of the trunk is 30 above the scroll view's bottom.
		run.Do("hold 650 585 to 650 385");
		Assert.Equal(top, run.Drawn("Veins of the trunk").rect.y);
		run = Browse();
		for (int i = 0; i < 4; i++) run.Do("hold 650 700 to 650 100");
		var scroll = run.Drawn("scrollview").rect;
		Assert.Equal(scroll.yMax, run.Drawn("Veins of the trunk").rect.y + 30);
	}
}
