/*
 * Toggles its Image between the on and off sprites; Awake shows off at once when the stored volume
 * picked by is_sound is exactly 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class music_sound_btn : MonoBehaviour
{
	public Sprite on_sprite, off_sprite;
	public bool is_sound;

	void Awake ()
	{
		if ((is_sound ? GameManager1.sound_volume : GameManager1.music_volume) == 0f)
			sprite_swap ();
	}

	public void sprite_swap ()
	{
		Image btn_image = GetComponent<Image> ();
		btn_image.sprite = btn_image.sprite == on_sprite ? off_sprite : on_sprite;
	}

	public void sprite_swap2 ()
	{
		sprite_swap ();
	}
}
