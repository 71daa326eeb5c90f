/*
 * Hides every character object in its array, one SetActive call each.
 */
using UnityEngine;

public class characer_selection_env : MonoBehaviour
{
	public GameObject[] characters;

	public void make_allcharater_off ()
	{
		foreach (GameObject character in characters) {
			character.SetActive (false);
		}
	}
}
