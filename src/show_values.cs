/*
 * Shows the stored integer for pref_key, or 0 when the key is absent.
 */
using UnityEngine;
using UnityEngine.UI;

public class show_values : MonoBehaviour
{
	public string pref_key;

	public void show ()
	{
		GetComponent<Text> ().text = PlayerPrefs.GetInt (pref_key).ToString ();
	}
}
