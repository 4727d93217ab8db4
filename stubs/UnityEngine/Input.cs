// A plain stand-in for the Unity engine, not Unity: the player's input (set by the host), time, the application and the log.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		static bool mouseWasHeld;
		public static Touch[] touches;
		public static List<KeyCode> keysHeld;
		public static Vector3 acceleration;

		static Input() => Reset();

		internal static void Reset()
		{
			mousePosition = acceleration = new Vector3(0, 0, 0);
			mouseHeld = mouseWasHeld = false;
			touches = new Touch[0];
			keysHeld = new List<KeyCode>();
		}

		internal static void EndFrame() => mouseWasHeld = mouseHeld;

		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
		public static bool GetMouseButtonDown(int button) => GetMouseButton(button) && !mouseWasHeld;
		public static bool GetMouseButtonUp(int button) => button == 0 && !mouseHeld && mouseWasHeld;
		public static bool GetKey(KeyCode key) => keysHeld.Contains(key);
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum TouchPhase { Began, Stationary }
	public enum KeyCode { Escape, Home, Menu }
	public enum RuntimePlatform { WindowsPlayer, Android, IPhonePlayer }

	public static class Time
	{
		public static float timeScale = 1, deltaTime, time;
	}

	// What a player would see: the scene loaded and the page opened, each a line on standard output.
	public static class Application
	{
		public static RuntimePlatform platform;
		public static string loadedLevelName = "";

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Console.WriteLine("LoadLevel " + name);
		}

		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}
}
