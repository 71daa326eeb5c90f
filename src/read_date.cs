/*
 * Copies its inspector flag into the static dev_release on Awake.
 */
using UnityEngine;

public class read_date : MonoBehaviour
{
	public static bool dev_release;
	public bool is_dev_release;

	void Awake ()
	{
		dev_release = is_dev_release;
	}
}
