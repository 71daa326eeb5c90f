// Stand-in for the Unity engine: value types, assets, small components and the device.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString () => $"({x}, {y}, {z})";
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion ();
	}

	public struct Ray { }
	public struct Color { }
	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class Collider : Component { }
	public class HideInInspector : Attribute { }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		/// <summary>
		/// Stores any name, while Unity's Animator only knows parameters its controller defines and
		/// warns on any other.
		/// </summary>
		public void SetBool (string name, bool value) => bools [name] = value;
		public bool GetBool (string name) => bools.GetValueOrDefault (name);
	}

	public class Camera : Behaviour
	{
		public static Camera main => GameObject.FindGameObjectWithTag ("MainCamera")?.GetComponent<Camera> ();
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public void Play () => Host.show ("music " + clip.name + " plays at " + volume);
		public void PlayOneShot (AudioClip clip, float volumeScale = 1) => Host.show ("sound " + clip.name + " plays at " + volume * volumeScale);
	}

	public static class Mathf
	{
		public static float Clamp (float value, float min, float max) => Math.Clamp (value, min, max);
	}

	public static class Random
	{
		public static int Range (int min, int max) => System.Random.Shared.Next (min, max);
	}

	public enum RuntimePlatform { OSXPlayer, WindowsPlayer, LinuxPlayer, IPhonePlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform;
		public static void OpenURL (string url) => Host.show ("open " + url);

		public static void Quit ()
		{
			Host.quit = true;
			Host.show ("quit");
		}
	}

	public enum ScreenOrientation { Portrait, LandscapeLeft }

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout;
		public static ScreenOrientation orientation;
	}
}
