// Stand-in for the game engine's built-in components: Renderer with materials and shaders, Camera
// (projection between screen and world), Light, GUITexture, box colliders with Physics.Raycast,
// Animation, and AudioSource (which only records what plays). Nothing is drawn or heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Gives scripts simplified components and box-only physics to find on objects. Shader.Find
	/// makes a shader for any name, where the engine gives null for a shader it does not have.
	/// </summary>
	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
		public static Shader Find(string name)
		{
			if (!shaders.TryGetValue(name, out Shader s)) shaders[name] = s = new Shader { name = name };
			return s;
		}
	}

	public class Material : Object
	{
		public Shader shader;
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public Material(Shader shader) { this.shader = shader; name = shader?.name; }
		public Material(Material source)
		{
			name = source.name; shader = source.shader;
			colors = new Dictionary<string, Color>(source.colors); textures = new Dictionary<string, Texture>(source.textures);
		}
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Color GetColor(string property) { return colors.TryGetValue(property, out Color c) ? c : new Color(0, 0, 0, 0); }
		public void SetColor(string property, Color value) { colors[property] = value; }
		public void SetTexture(string property, Texture value) { textures[property] = value; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = new Material[0];
		/// <summary>
		/// The getter returns the shared material itself, unlike the engine, which copies it for
		/// this renderer on first use; a change here reaches every renderer sharing it.
		/// </summary>
		public Material material { get { return materials.Length > 0 ? materials[0] : null; } set { materials = new[] { value }; } }
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public int cullingMask = -1;
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 1);
		public float nearClipPlane = 0.3f, farClipPlane = 1000, fieldOfView = 60;
		public float depth;

		/// <summary>The enabled camera tagged "MainCamera".</summary>
		public static Camera main
		{
			get { return EngineHost.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.camera).FirstOrDefault(c => c != null && c.enabled); }
		}

		public Rect pixelRect { get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); } }
		float Aspect { get { Rect p = pixelRect; return p.height > 0 ? p.width / p.height : 1; } }
		float HalfHeightAt(float depth) { return depth * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); }

		/// <summary>A screen point (pixels, origin bottom-left) at distance z in front of the camera, in world space.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Rect r = pixelRect;
			float nx = (p.x - r.x) / r.width * 2 - 1, ny = (p.y - r.y) / r.height * 2 - 1, h = HalfHeightAt(p.z);
			return transform.position + transform.rotation * new Vector3(nx * h * Aspect, ny * h, p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			Rect r = pixelRect;
			float h = HalfHeightAt(local.z);
			if (h == 0) h = 1e-6f;
			return new Vector3(r.x + (local.x / (h * Aspect) + 1) / 2 * r.width, r.y + (local.y / h + 1) / 2 * r.height, local.z);
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 near = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane));
			// The ray starts at the camera position, whereas the engine's starts on the near clip
			// plane.
			return new Ray(transform.position, near - transform.position);
		}
	}

	public class Light : Behaviour
	{
		public int cullingMask = -1;
		public Color color = Color.white;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	/// <summary>A box collider: an axis-aligned box of size (scaled by the object) around its center.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public Vector3 center, size = Vector3.one;
		/// <summary>
		/// Ignores rotation and parent scale, where the engine's bounds enclose the rotated, fully
		/// scaled box.
		/// </summary>
		public Bounds bounds { get { Vector3 s = transform.localScale; return new Bounds(transform.position + center, new Vector3(size.x * s.x, size.y * s.y, size.z * s.z)); } }

		internal bool Hit(Ray ray, out float distance)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			Vector3 min = bounds.min, max = bounds.max;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			distance = 0;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f) { if (o[i] < lo[i] || o[i] > hi[i]) return false; continue; }
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2)); far = Math.Min(far, Math.Max(t1, t2));
			}
			// A ray that starts inside the box hits at distance 0, while the engine's raycasts do
			// not report a collider they start inside.
			if (near > far || far < 0) return false;
			distance = Math.Max(near, 0);
			return true;
		}
	}
	public class BoxCollider : Collider { }

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 extents { get { return size / 2; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
		public void Encapsulate(Bounds b)
		{
			Vector3 lo = new Vector3(Math.Min(min.x, b.min.x), Math.Min(min.y, b.min.y), Math.Min(min.z, b.min.z));
			Vector3 hi = new Vector3(Math.Max(max.x, b.max.x), Math.Max(max.y, b.max.y), Math.Max(max.z, b.max.z));
			center = (lo + hi) / 2; size = hi - lo;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider?.transform; } }
	}

	public static class Physics
	{
		/// <summary>The nearest collider of an active object that the ray meets within the distance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = RaycastAll(ray, distance).OrderBy(h => h.distance).FirstOrDefault();
			return hit.collider != null;
		}
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity); }

		/// <summary>Every collider of an active object that the ray meets within the distance.</summary>
		public static RaycastHit[] RaycastAll(Ray ray, float distance)
		{
			var hits = new List<RaycastHit>();
			foreach (GameObject go in EngineHost.objects.ToArray())
			{
				Collider c = go.collider;
				if (c != null && c.enabled && go.activeInHierarchy && c.Hit(ray, out float d) && d <= distance)
					hits.Add(new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) });
			}
			return hits.ToArray();
		}
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AnimationState
	{
		public string name;
		public float length, speed = 1, time;
		internal bool playing;
		public float normalizedTime { get { return length > 0 ? time / length : 0; } set { time = value * length; } }
		public bool enabled { get { return playing; } set { playing = value; } }
	}

	/// <summary>Clips whose time advances by speed each frame while the animation plays; a clip holds at its ends.</summary>
	public class Animation : Behaviour, IEnumerable
	{
		internal static readonly List<Animation> playing = new List<Animation>();
		readonly List<AnimationState> states = new List<AnimationState>();

		public void AddClip(AnimationClip clip, string newName) { states.Add(new AnimationState { name = newName, length = clip.length }); }
		public AnimationState this[string clipName] { get { return states.FirstOrDefault(s => s.name == clipName); } }
		public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }
		public bool isPlaying { get { return states.Any(s => s.playing); } }

		public bool Play()
		{
			if (states.Count == 0) return false;
			states[0].playing = true;
			if (!playing.Contains(this)) playing.Add(this);
			return true;
		}
		/// <summary>Stops every clip and rewinds it.</summary>
		public void Stop() { foreach (AnimationState s in states) { s.playing = false; s.time = 0; } }

		internal static void Advance(float dt)
		{
			foreach (Animation a in playing.ToArray())
			{
				// A clip that reaches its end stays playing here, while the engine's default wrap
				// mode stops it.
				foreach (AnimationState s in a.states.Where(s => s.playing)) s.time = Mathf.Clamp(s.time + s.speed * dt, 0, s.length);
				if (a.destroyed || !a.isPlaying) playing.Remove(a);
			}
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public void Play() { if (clip != null) EngineHost.Print("sound: ", clip.name); }
		public void PlayOneShot(AudioClip c) { if (c != null) EngineHost.Print("sound: ", c.name); }
	}
}
