/// <summary>
/// One entry of a timeline, {start|duration|command|arguments...}: the command runs at startTime
/// (seconds from the start of the timeline) and lasts duration seconds.
/// </summary>
[System.Serializable]
public class keyframeObject {
	public float startTime;
	public float duration;
	public string command;
	public string[] args;

	public keyframeObject(float s, float d, string c, string[] a) {
		startTime = s;
		duration = d;
		command = c;
		args = a;
	}
}
