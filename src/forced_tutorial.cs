/*
 * Shows its steps one at a time, hiding the previous one and staying on the last; CloseAll hides
 * every step and the tutorial itself.
 */
using UnityEngine;

public class forced_tutorial : MonoBehaviour
{
	public GameObject[] steps;
	int step = -1;

	public void SwitchNext ()
	{
		if (step >= 0) {
			steps [step].SetActive (false);
		}
		step = System.Math.Min (step + 1, steps.Length - 1);
		steps [step].SetActive (true);
	}

	public void CloseAll ()
	{
		foreach (GameObject tut_step in steps) {
			tut_step.SetActive (false);
		}
		gameObject.SetActive (false);
	}
}
