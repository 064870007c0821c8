// Stand-in for the Unity engine's player loop, clock and log (PlayerLoop, Coroutine, WaitForSeconds, Time,
// Debug, Application). One call of Frame() is one frame of a fixed length: Start before a script's first
// Update, Update on the active objects, the coroutines, then what was destroyed and the scene to load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		public const float frameLength = 0.02f;
		internal static readonly List<GameObject> obiekty = new List<GameObject>();
		internal static readonly List<Object> doZniszczenia = new List<Object>();
		static readonly List<Coroutine> korutyny = new List<Coroutine>();
		static int klatka;

		/// <summary>The objects of the loaded scene, inactive ones too.</summary>
		public static IReadOnlyList<GameObject> objects => obiekty;
		public static int runningCoroutines => korutyny.Count;

		public static void Frame()
		{
			klatka++;
			Time.time = (float)(klatka * (double)frameLength);
			foreach (string metoda in new[] { "Start", "Update" })
				foreach (GameObject g in obiekty.ToArray())
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour m && m.enabled && g.activeInHierarchy && !doZniszczenia.Contains(g) && m.started == (metoda == "Update"))
						{
							m.started = true;
							m.Call(metoda);
						}
			foreach (Coroutine k in korutyny.ToArray())
				if (!k.done && k.Ready())
					k.Step();
			korutyny.RemoveAll(k => k.done);
			foreach (Object o in doZniszczenia.ToArray())
				Zniszcz(o);
			doZniszczenia.Clear();
			SceneManager.LoadPending();
		}

		/// <summary>Empties the scene: what the engine does before it loads another.</summary>
		public static void Clear()
		{
			obiekty.Clear();
			korutyny.Clear();
			doZniszczenia.Clear();
		}

		static void Zniszcz(Object o)
		{
			if (o is Component c)
			{
				c.gameObject.components.Remove(c);
				return;
			}
			GameObject g = (GameObject)o;
			foreach (Transform dziecko in g.transform)
				Zniszcz(dziecko.gameObject);
			g.transform.SetParent(null);
			obiekty.Remove(g);
			korutyny.RemoveAll(k => k.owner.gameObject == g);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine k = new Coroutine { owner = owner, routine = routine };
			korutyny.Add(k);
			k.Step();
			return k;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine k in korutyny)
				if (k.owner == owner)
					k.done = true;
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		object czeka;

		internal bool Ready() => czeka is WaitForSeconds w ? Time.time >= w.koniec : !(czeka is Coroutine k) || k.done;

		/// <summary>Runs the routine to its next yield; what it throws ends it and is logged.</summary>
		internal void Step()
		{
			try
			{
				if (routine.MoveNext())
					czeka = routine.Current;
				else
					done = true;
			}
			catch (Exception e)
			{
				done = true;
				Debug.LogException(e);
			}
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float koniec;

		public WaitForSeconds(float seconds)
		{
			koniec = Time.time + seconds;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime => PlayerLoop.frameLength;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
	}

	public static class Application
	{
		/// <summary>The setting UNITY_PERSISTENT_DATA_PATH, else a folder of the user's own.</summary>
		public static string persistentDataPath
		{
			get
			{
				string folder = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(folder))
					folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity3d");
				Directory.CreateDirectory(folder);
				return folder;
			}
		}

		public static bool isEditor => false;

		public static event Action quitting;

		public static void Quit() => quitting?.Invoke();
	}
}
