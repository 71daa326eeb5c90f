/*
 * Returns to a remembered panel: back_pressed shows it and hides this screen, and needs
 * set_prev_panel called first.
 */
using UnityEngine;

public class nec_screen : MonoBehaviour
{
	GameObject prev_panel;

	public void set_prev_panel (GameObject panel)
	{
		prev_panel = panel;
	}

	public void back_pressed ()
	{
		prev_panel.SetActive (true);
		gameObject.SetActive (false);
	}
}
