/*
 * Plays its clip once on the same object's AudioSource, scaled by GameManager1.sound_volume; both
 * methods do the same.
 */
using UnityEngine;

public class interactive_sound : MonoBehaviour
{
	public AudioClip sound_clip;

	public void Click ()
	{
		GetComponent<AudioSource> ().PlayOneShot (sound_clip, GameManager1.sound_volume);
	}

	public void play_enemy_hit_sound ()
	{
		Click ();
	}
}
