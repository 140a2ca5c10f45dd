// Stand-in for the game engine's player loop: scenes (levels) that the host registers, script
// messages found by reflection (Awake, Start, FixedUpdate, Update, OnGUI, OnLevelWasLoaded),
// coroutines, and the frame clock. The host program (player/) drives it; nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
		static readonly Dictionary<int, Level> levels = new Dictionary<int, Level>();
		static readonly Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();
		static readonly List<AsyncOperation> asyncLoads = new List<AsyncOperation>();
		static int building, pendingLevel = -1;
		static bool inEndOfFrame;

		/// <summary>Game time that passes each frame.</summary>
		public static float frameStep = 1f / 30;
		public static int frameCount { get; private set; }
		public static int loadedLevel { get; private set; } = -1;
		/// <summary>Every line the engine reports (log, page calls, level loads, opened URLs), with its prefix.</summary>
		public static Action<string> output = Console.WriteLine;
		/// <summary>What the page does when the program calls one of its functions.</summary>
		public static Action<string, object[]> externalCall;
		public static readonly List<string> errors = new List<string>();

		class Level { public string name; public Action build; public float loadSeconds; }

		public static void AddLevel(int index, string name, Action build, float loadSeconds = 0)
		{
			levels[index] = new Level { name = name, build = build, loadSeconds = loadSeconds };
		}

		/// <summary>Forgets every object, level, script and setting, so a new run starts clean.</summary>
		public static void Reset()
		{
			objects.Clear(); behaviours.Clear(); coroutines.Clear(); pendingAwake.Clear(); levels.Clear(); asyncLoads.Clear(); errors.Clear();
			building = 0; pendingLevel = -1; loadedLevel = -1; frameCount = 0; inEndOfFrame = false;
			Time.time = 0; externalCall = null; output = Console.WriteLine;
			Input.Reset(); GUI.Reset(); PlayerPrefs.Reset(); Application.Reset(); Screen.Reset(); Resources.Reset(); Animation.playing.Clear();
			Random.InitState(1);
		}

		internal static void Print(string prefix, string text) { output?.Invoke(prefix + text); }

		internal static void Error(Exception e)
		{
			Exception inner = e is TargetInvocationException t && t.InnerException != null ? t.InnerException : e;
			errors.Add(inner.ToString());
			Print("error: ", inner.GetType().Name + ": " + inner.Message + " " + inner.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
		}

		internal static void Added(MonoBehaviour mb)
		{
			behaviours.Add(mb);
			if (building > 0) pendingAwake.Add(mb);
			else Call(mb, "Awake");
		}

		static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.gameObject.activeInHierarchy; }

		static MethodInfo Find(Type type, string name)
		{
			var key = (type, name);
			if (!methodCache.TryGetValue(key, out MethodInfo m))
			{
				for (Type t = type; t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
				methodCache[key] = m;
			}
			return m;
		}

		/// <summary>Calls a script method by name; one that returns IEnumerator starts as a coroutine. False when there is none.</summary>
		internal static bool Invoke(MonoBehaviour mb, string name, object arg)
		{
			MethodInfo m = Find(mb.GetType(), name);
			if (m == null) return false;
			try
			{
				object result = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
				if (result is IEnumerator routine) StartCoroutine(mb, routine);
			}
			catch (Exception e) { Error(e); }
			return true;
		}

		static void Call(MonoBehaviour mb, string name, object arg = null) { Invoke(mb, name, arg); }

		static void CallAll(string name, object arg = null, bool startedOnly = true)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if ((mb.started || !startedOnly) && mb.enabled && Live(mb)) Call(mb, name, arg);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			c.Step(frameCount, inEndOfFrame);
			return c;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			inEndOfFrame = endOfFrame;
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done || c.owner.destroyed) { coroutines.Remove(c); continue; }
				if (c.Ready(frameCount, endOfFrame)) c.Step(frameCount, endOfFrame);
				if (c.done) coroutines.Remove(c);
			}
			inEndOfFrame = false;
		}

		/// <summary>Runs a scene builder, then wakes the scripts it added in the order they were added.</summary>
		static void Build(Level level)
		{
			building++;
			try { level.build(); } finally { building--; }
			MonoBehaviour[] awake = pendingAwake.ToArray();
			pendingAwake.Clear();
			foreach (MonoBehaviour mb in awake) if (Live(mb)) Call(mb, "Awake");
		}

		/// <summary>Loads a level in place of the running one; objects kept with DontDestroyOnLoad stay.</summary>
		public static void LoadLevelNow(int index)
		{
			foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.keepOnLoad).ToArray()) go.DestroyTree();
			behaviours.RemoveAll(b => b.destroyed);
			coroutines.RemoveAll(c => c.owner.destroyed);
			loadedLevel = index;
			Print("load: ", "level " + index + " (" + levels[index].name + ")");
			Build(levels[index]);
			CallAll("OnLevelWasLoaded", index, false);
		}

		internal static void RequestLevel(int index) { pendingLevel = index; }
		internal static bool HasLevel(int index) { return levels.ContainsKey(index); }

		internal static AsyncOperation RequestLevelAsync(string name)
		{
			int index = levels.First(l => l.Value.name == name).Key;
			var op = new AsyncOperation { level = index, readyTime = Time.time + levels[index].loadSeconds, requestFrame = frameCount };
			asyncLoads.Add(op);
			Print("load: ", "streaming " + name);
			return op;
		}

		/// <summary>One frame: Start for new scripts, FixedUpdate, Update, coroutines, OnGUI, end-of-frame waits, then level loads.</summary>
		public static void Frame()
		{
			frameCount++;
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.started && mb.enabled && Live(mb)) { mb.started = true; Call(mb, "Start"); }
			CallAll("FixedUpdate");
			CallAll("Update");
			RunCoroutines(false);
			Animation.Advance(frameStep);
			GUI.BeginFrame();
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.started && mb.enabled && Live(mb) && Find(mb.GetType(), "OnGUI") != null) { GUI.BeginScript(); Call(mb, "OnGUI"); }
			GUI.EndFrame();
			RunCoroutines(true);
			foreach (AsyncOperation op in asyncLoads.ToArray())
			{
				if (frameCount <= op.requestFrame || Time.time < op.readyTime) continue;
				asyncLoads.Remove(op);
				Print("load: ", "added " + levels[op.level].name);
				Build(levels[op.level]);
				op.isDone = true;
				CallAll("OnLevelWasLoaded", op.level, false);
			}
			if (pendingLevel >= 0) { int level = pendingLevel; pendingLevel = -1; LoadLevelNow(level); }
			Input.EndFrame();
			Time.time += frameStep;
		}
	}

	public class YieldInstruction { }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		object wait;
		int yieldFrame;
		bool yieldedAtEnd;

		internal void Step(int frame, bool atEnd)
		{
			try
			{
				if (!routine.MoveNext()) { done = true; return; }
			}
			catch (Exception e) { EngineHost.Error(e); done = true; return; }
			wait = routine.Current;
			yieldFrame = frame;
			yieldedAtEnd = atEnd;
		}

		/// <summary>null or a number waits one frame; WWW, AsyncOperation and Coroutine wait until done; WaitForEndOfFrame for the end of the frame.</summary>
		internal bool Ready(int frame, bool atEnd)
		{
			if (wait is WaitForEndOfFrame) return atEnd && (frame > yieldFrame || !yieldedAtEnd);
			if (atEnd || frame <= yieldFrame) return false;
			switch (wait)
			{
				case WWW www: return www.isDone;
				case AsyncOperation op: return op.isDone;
				case Coroutine c: return c.done;
				default: return true;
			}
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		internal int level, requestFrame;
		internal float readyTime;
		public bool isDone { get; internal set; }
		public float progress { get { return isDone ? 1 : 0; } }
	}
}
