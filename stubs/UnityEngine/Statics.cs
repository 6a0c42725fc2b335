// Stand-in for the Unity engine's static services the scripts call: Time, Application (scene
// loading through EngineHost), PlayerPrefs (in memory), Screen, Input, Debug, and the small types
// that go with them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public const float fixedDeltaTime = 0.02f;
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static int loadedLevel { get { return EngineHost.LoadedLevel; } }

		// Takes effect at the end of the current frame or host command.
		public static void LoadLevel(string name) { EngineHost.RequestLoad(EngineHost.SceneIndex(name)); }

		public static void LoadLevel(int index) { EngineHost.RequestLoad(index); }

		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

		// Whether this machine has a network interface up, other than loopback.
		public static NetworkReachability internetReachability
		{
			get
			{
				bool up = NetworkInterface.GetAllNetworkInterfaces().Any(n =>
					n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
				return up ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
			}
		}
	}

	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, int> ints = new SortedDictionary<string, int>();

		public static int GetInt(string key) { int v; return ints.TryGetValue(key, out v) ? v : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static bool HasKey(string key) { return ints.ContainsKey(key); }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }

		// No renderer here: nothing is drawn.
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) { }
	}

	public class SpaceAttribute : Attribute
	{
		public readonly float height;
		public SpaceAttribute(float height) { this.height = height; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal double resumeAt;
		internal long resumeFrame;
	}
}
