/*
 * Asks SceneManager to load the named scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class loading_screen : MonoBehaviour
{
	public void start_loading (string scene_name)
	{
		SceneManager.LoadScene (scene_name);
	}
}
