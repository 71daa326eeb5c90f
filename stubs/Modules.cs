// Stand-in for the Unity engine: the UI, navigation and scene management modules.
namespace UnityEngine.UI
{
	public class Slider : Behaviour
	{
		/// <summary>
		/// A plain field: Unity clamps a set value to the slider's range and fires onValueChanged.
		/// </summary>
		public float value;
	}

	public class Text : Behaviour
	{
		string shown;

		public string text {
			get => shown;
			set {
				shown = value;
				Host.show (gameObject.name + " shows " + value);
			}
		}
	}

	public class Image : Behaviour
	{
		Sprite shown;

		public Sprite sprite {
			get => shown;
			set {
				shown = value;
				Host.show (gameObject.name + " shows sprite " + value.name);
			}
		}
	}
}

namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		public bool isStopped;
		public Vector3 destination;

		public bool SetDestination (Vector3 target)
		{
			destination = target;
			return true;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene (string sceneName) => Host.load_scene (sceneName);
	}
}
