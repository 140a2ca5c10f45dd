/*
 * Tests rules the scenes rely on without playing them through: parsing a timeline string, the
 * comparers that sort views and transforms, and the orbit camera's clamping.
 */
using System.Collections;
using UnityEngine;
using Xunit;

/// <summary>The rules the written classes add, that the jobs rest on.</summary>
public class RuleTests
{
	[Fact]
	public void TimelineEntriesAreParsedInStartOrder()
	{
		EngineHost.Reset();
		var timeline = new GameObject("Body").AddComponent<TimelineManagerFunctions>();
		// Each group reads start|duration|command|args, an empty duration reading as 0; entries
		// come out ordered by start, and the two that start at 0 keep their written order.
		var keyframes = timeline.parseTimeline("{5|2|select|Femur#~000800}{0||disableRender|Skull#dummy~000900}{0|1.5|cameraMove|1|2|3|10|20|55}");
		Assert.Equal(3, keyframes.length);
		var first = (keyframeObject)keyframes[0];
		var second = (keyframeObject)keyframes[1];
		var third = (keyframeObject)keyframes[2];
		Assert.Equal(("disableRender", 0f, 0f), (first.command, first.startTime, first.duration));
		Assert.Equal(new[] { "Skull#dummy~000900" }, first.args);
		Assert.Equal(("cameraMove", 1.5f), (second.command, second.duration));
		Assert.Equal(new[] { "1", "2", "3", "10", "20", "55" }, second.args);
		Assert.Equal(("select", 5f, 2f), (third.command, third.startTime, third.duration));
		Assert.Equal(0, timeline.parseTimeline(null).length);
	}

	[Fact]
	public void ComparersOrderViewsByNameAndByOrderAndTransformsByName()
	{
		EngineHost.Reset();
		// Name order puts Alpha before beta and gamma; order sorting follows the third argument,
		// so 1, 2 and 3 give beta, gamma, Alpha.
		var views = new ArrayList { new CustomView("beta", "", 1, "female"), new CustomView("Alpha", "", 3, "male"), new CustomView("gamma", "", 2, "female") };
		views.Sort(new customViewNameComparer());
		Assert.Equal(new[] { "Alpha", "beta", "gamma" }, Names(views));
		views.Sort(new customViewOrderComparer());
		Assert.Equal(new[] { "beta", "gamma", "Alpha" }, Names(views));
		var transforms = new ArrayList { new GameObject("Tibia").transform, new GameObject("Femur").transform };
		transforms.Sort(new NameComparer());
		Assert.Equal("Femur", ((Transform)transforms[0]).name);
	}

	static string[] Names(ArrayList views)
	{
		var names = new string[views.Count];
		for (int i = 0; i < names.Length; i++) names[i] = ((CustomView)views[i]).name;
		return names;
	}
}

public class CameraRuleTests
{
	[Fact]
	public void OrbitCameraKeepsItsDistanceAndTiltWithinTheLimits()
	{
		new Run().Home();
		var orbit = Run.Script<ObjectInspectionCamera>("Main Camera");
		orbit.pivotPosition = new Vector3(0, 100, 0);
		orbit.x = 90;
		orbit.y = 200;
		// A distance 50 past the maximum and a y of 200 are clamped to distanceMax and yMaxLimit,
		// and the camera is placed distanceMax from the pivot; a distance of 0 rises to
		// distanceMin.
		orbit.distance = orbit.distanceMax + 50;
		orbit.updateCamera();
		Assert.Equal(orbit.distanceMax, orbit.distance);
		Assert.Equal(orbit.yMaxLimit, orbit.y);
		Assert.Equal(orbit.distanceMax, Vector3.Distance(orbit.transform.position, orbit.pivotPosition), 2);
		orbit.distance = 0;
		orbit.updateCamera();
		Assert.Equal(orbit.distanceMin, orbit.distance);
	}
}
