using UnityEngine;
using UnityEngine.UI;

public class music_sound_btn : MonoBehaviour
{
	public Sprite on_sprite, off_sprite;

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
