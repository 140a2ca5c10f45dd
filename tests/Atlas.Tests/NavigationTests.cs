/*
 * Checks how the view galleries, the orbit camera and the timeline move the scene in response to
 * clicks, arrow holds, drags, pinches and device turns. Orbit looks up the ObjectInspectionCamera
 * on Main Camera at each use, so it follows the Run started last, and Shown tells whether a named
 * part's renderer is on.
 */
using UnityEngine;
using Xunit;

public class NavigationTests
{
	static bool Shown(string part) { return GameObject.Find(part).renderer.enabled; }
	static ObjectInspectionCamera Orbit { get { return Run.Script<ObjectInspectionCamera>("Main Camera"); } }

	[Fact]
	public void OpeningAViewPlaysItsTimeline()
	{
		var run = new Run().Body().Do("click circulatoryTextWhite");
		Assert.NotNull(run.Drawn("Circulatory Views"));
		run.Do("click Heart", "wait 2");
		// After the Heart view's two-second timeline the pivot and the distance of 50 are the
		// view's, other systems are hidden, the lung uses the see-through shader and the gallery
		// has closed.
		Assert.Equal(new Vector3(3, 130, 4), Orbit.pivotPosition);
		Assert.Equal(50, Orbit.distance, 3);
		Assert.False(Shown("Stomach#~001250"));
		Assert.True(Shown("Aorta#~000021"));
		Assert.Equal(run.Body<Main_VB>().transSecretShader, GameObject.Find("Lung, L#~001364").renderer.material.shader);
		Assert.Same(GameObject.Find("Heart#~000010"), run.Body<SelectionFunctions>().lastSelectedObject);
		Assert.Equal(2049, Camera.main.cullingMask);
		Assert.Null(run.Drawn("Circulatory Views"));
	}

	[Fact]
	public void TheRegionalGalleryHasTwoPagesOf36Views()
	{
		var run = new Run().Body().Do("click regionalTextWhite");
		// Each page shows 36 thumbnails in the quickviewsThumb style, so the 72 regional views
		// fill two pages; Back 135 is only on the first.
		Assert.Equal(36, GUI.drawn.FindAll(c => c.style == "quickviewsThumb").Count);
		Assert.NotNull(run.Drawn("Back 135"));
		run.Do("click Go to Page 2 >");
		Assert.Equal(36, GUI.drawn.FindAll(c => c.style == "quickviewsThumb").Count);
		Assert.Null(run.Drawn("Back 135"));
		run.Do("click Back 315", "wait 2");
		Assert.Equal(new Vector3(0, 120, 0), Orbit.pivotPosition);
		Assert.Equal(135, Orbit.x, 3);
		Assert.Same(GameObject.Find("Spinal cord#~001603"), run.Body<SelectionFunctions>().lastSelectedObject);
		// With 50 views the first page still holds 36, and the second the other 14.
		run = new Run().Body();
		// Removing 22 views from index 50 cuts the 72 down to 50.
		run.Body<guiMenu>().regionalViews.RemoveRange(50, 22);
		run.Do("click regionalTextWhite");
		Assert.Equal(36, GUI.drawn.FindAll(c => c.style == "quickviewsThumb").Count);
		run.Do("click Go to Page 2 >");
		Assert.Equal(14, GUI.drawn.FindAll(c => c.style == "quickviewsThumb").Count);
	}

	[Fact]
	public void TheTitleButtonReplaysTheView()
	{
		var run = new Run().Body().Do("click circulatoryTextWhite", "click Heart", "wait 2", "hold arrowLeft for 1");
		// The arrow hold moves the pivot off the view's, which clicking the view's title must put
		// back.
		Assert.NotEqual(new Vector3(3, 130, 4), Orbit.pivotPosition);
		run.Do("click Heart, anterior", "wait 2");
		Assert.Equal(new Vector3(3, 130, 4), Orbit.pivotPosition);
		// While drawing, the title is shown disabled and does not replay the view.
		run.Do("hold arrowLeft for 1", "click drawBtn", "click Heart, anterior", "wait 2");
		Assert.NotEqual(new Vector3(3, 130, 4), Orbit.pivotPosition);
	}

	[Fact]
	public void AnArrowPansAsFarAtEveryStep()
	{
		var run = new Run().Body().Do("click circulatoryTextWhite", "click Heart", "wait 2");
		// Three one-second holds are measured separately; the first must pan more than one unit
		// and the third must match it to one decimal place.
		var steps = new float[3];
		for (int i = 0; i < steps.Length; i++)
		{
			float x = Orbit.pivotPosition.x;
			run.Do("hold arrowLeft for 1");
			steps[i] = Orbit.pivotPosition.x - x;
		}
		Assert.True(steps[0] > 1);
		Assert.Equal(steps[0], steps[2], 1);
	}

	[Fact]
	public void TurningTheDeviceOverKeepsTheZoom()
	{
		// Landscape-right keeps the distance of 50; portrait may differ, but turning it upside
		// down must not change it.
		var run = new Run().Body().Do("click circulatoryTextWhite", "click Heart", "wait 2", "rotate landscape-right");
		Assert.Equal(50, Orbit.distance, 3);
		run.Do("rotate portrait");
		float portrait = Orbit.distance;
		run.Do("rotate portrait-upside-down");
		Assert.Equal(portrait, Orbit.distance, 3);
	}

	[Fact]
	public void ACameraMoveRunsOnRailsForItsDuration()
	{
		// The slow Heart view is still on rails after one second, with the distance between 51 and
		// 220 on its way to 50, and has landed four seconds later.
		var run = new Run().Body().Do("click circulatoryTextWhite", "click Heart\\nslow", "wait 1");
		var timeline = run.Body<TimelineManagerFunctions>();
		Assert.True(timeline.onRails);
		Assert.True(run.Body<CameraFunctions>().animating);
		Assert.InRange(Orbit.distance, 51, 220);
		run.Do("wait 4");
		Assert.False(timeline.onRails);
		Assert.Equal(50, Orbit.distance, 3);
	}

	[Fact]
	public void SwitchingGenderFromTheToolsShowsTheMaleBodyAndGalleries()
	{
		// After the switch the menu's mask is 1025, and a male view opened from the reproductive
		// gallery must show with that same mask.
		var run = new Run().Body().Do("click Skeleton", "wait 2", "click actionsBtn", "click Switch Gender", "wait 1");
		Assert.Equal("male", run.Body<Main_VB>().gender);
		Assert.Equal(1025, run.Body<guiMenu>().lastCullingMask);
		run.Do("click reproductiveTextWhite");
		Assert.NotNull(run.Drawn("Male Reproductive Views"));
		run.Do("click Male\\npelvis", "wait 2");
		Assert.Equal(1025, Camera.main.cullingMask);
	}

	[Fact]
	public void APinchZoomsNoCloserThanTheMinimum()
	{
		new Run().Body().Do("click Skeleton", "wait 2", "touch pinch 600 400 300 200");
		Assert.InRange(Orbit.distance, 261, 300);
		new Run().Body().Do("click circulatoryTextWhite", "click Heart", "wait 2", "touch pinch 600 400 20 1000");
		Assert.Equal(Orbit.distanceMin, Orbit.distance);
	}

	[Fact]
	public void AJoystickDragTurnsTheCameraOnlyWithTheGalleryClosed()
	{
		// With the gallery still open the drag leaves x at 0; after the skeleton view the same
		// drag turns x by 20 to 40 and y by -40 to -20, without going on rails.
		var run = new Run().Body().Do("hold 139 206 to 169 176 for 1");
		Assert.Equal(0, Orbit.x);
		run.Do("click Skeleton", "wait 2", "hold 139 206 to 169 176 for 1");
		Assert.InRange(Orbit.x, 20, 40);
		Assert.InRange(Orbit.y, -40, -20);
		Assert.False(run.Body<TimelineManagerFunctions>().onRails);
	}

	[Fact]
	public void AnOrbitDragAcrossTheArrowsDoesNotPan()
	{
		// The drag from x 500 to 60 on row 206 crosses the arrows, yet only turns the orbit past
		// -100 and leaves the skeleton view's pivot in place.
		new Run().Body().Do("click Skeleton", "wait 2", "hold 500 206 to 60 206");
		Assert.Equal(new Vector3(0, 90, 0), Orbit.pivotPosition);
		Assert.True(Orbit.x < -100);
	}
}
