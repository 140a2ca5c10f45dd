using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Drawing on the screen: while drawing mode is on, a drag outside every off-limit zone draws with
/// the marker, or erases with the eraser, on a drawing texture of textureWidth x textureHeight shown
/// at texturePosition, where it is drawn while drawing mode is on. Leaving drawing mode erases it.
/// </summary>
[System.Serializable]
public class TelestraterManager : MonoBehaviour {

	public int textureWidth = 1024;
	public int textureHeight = 768;
	public Rect texturePosition;
	public bool showCustomCursor;
	public Texture2D drawing;
	public int markerRadius = 2;
	public int eraserRadius = 12;
	public Color lightMarkerColor = new Color(0.85f, 0.1f, 0.1f, 1);
	public Color darkMarkerColor = new Color(1, 0.9f, 0.2f, 1);

	private bool active;
	private bool usingEraser;
	private Color markerColor;
	private Dictionary<string, Rect> offLimitZones = new Dictionary<string, Rect>();
	private bool stroking;
	private Vector2 lastPoint;

	public virtual void Awake() {
		drawing = new Texture2D(textureWidth, textureHeight);
		drawing.name = "drawing";
		markerColor = lightMarkerColor;
		eraseAll();
	}

	public virtual bool telestraterIsActive() {
		return active;
	}

	public virtual void setActive(bool on) {
		if (active && !on) eraseAll();
		active = on;
		stroking = false;
		if (!on) showCustomCursor = false;
	}

	public virtual void useMarker() {
		usingEraser = false;
	}

	public virtual void useEraser() {
		usingEraser = true;
	}

	public virtual bool isUsingMarker() {
		return !usingEraser;
	}

	public virtual bool isUsingEraser() {
		return usingEraser;
	}

	public virtual void eraseAll() {
		for (int y = 0; y < textureHeight; y++) {
			for (int x = 0; x < textureWidth; x++) drawing.SetPixel(x, y, Color.clear);
		}
		drawing.Apply();
	}

	/// <summary>
	/// The marker is dark on the LIGHT skin and light on the DARK one.
	/// </summary>
	public virtual void setColorMode(string skinMode) {
		markerColor = skinMode == "DARK" ? darkMarkerColor : lightMarkerColor;
	}

	public virtual void addOffLimitZone(string zoneName, Rect zone) {
		offLimitZones[zoneName] = zone;
	}

	/// <summary>
	/// Moves a zone; a name not seen before is added.
	/// </summary>
	public virtual void updateOffLimitZone(string zoneName, Rect zone) {
		offLimitZones[zoneName] = zone;
	}

	bool isOffLimits(Vector2 guiPoint) {
		foreach (Rect zone in offLimitZones.Values) {
			if (zone.Contains(guiPoint)) return true;
		}
		return false;
	}

	public virtual void Update() {
		if (!active || !Input.GetMouseButton(0) || texturePosition.width <= 0) {
			stroking = false;
			return;
		}
		Vector2 guiPoint = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		if (isOffLimits(guiPoint)) {
			stroking = false;
			return;
		}
		// From screen to texture pixels; the texture's rows start at its bottom.
		Vector2 point = new Vector2((guiPoint.x - texturePosition.x) / texturePosition.width * textureWidth, (1 - (guiPoint.y - texturePosition.y) / texturePosition.height) * textureHeight);
		if (!stroking) lastPoint = point;
		float length = Vector2.Distance(lastPoint, point);
		int steps = Mathf.Max(1, Mathf.CeilToInt(length));
		for (int i = 0; i <= steps; i++) paint(lastPoint + (point - lastPoint) * ((float) i / steps));
		drawing.Apply();
		lastPoint = point;
		stroking = true;
	}

	public virtual void OnGUI() {
		if (active && texturePosition.width > 0) GUI.DrawTexture(texturePosition, drawing);
	}

	void paint(Vector2 at) {
		int radius = usingEraser ? eraserRadius : markerRadius;
		for (int y = -radius; y <= radius; y++) {
			for (int x = -radius; x <= radius; x++) {
				if (x * x + y * y <= radius * radius) drawing.SetPixel((int) at.x + x, (int) at.y + y, usingEraser ? Color.clear : markerColor);
			}
		}
	}
}
