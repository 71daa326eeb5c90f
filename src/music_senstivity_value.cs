/*
 * Keeps the music slider, GameManager1.music_volume and the "music_value" pref in step. Enabling
 * the script loads the current volume onto the slider, and moving the slider clamps it to 0–1 and
 * saves it.
 */
using UnityEngine;
using UnityEngine.UI;

public class music_senstivity_value : MonoBehaviour
{
	
	public Slider sen_slider;
	void OnEnable(){
		
		set_value ();
	}
	
	void Start ()
	{
		set_value ();
	}
	
	public void on_slider_change ()
	{
		
		GameManager1.music_volume = Mathf.Clamp (sen_slider.value, 0.0f, 1.0f);
		
		set_value ();
		
		
	}
	
	public void set_value ()
	{
		
		
		float volume = GameManager1.music_volume;
		sen_slider.value = volume;
		PlayerPrefs.SetFloat ("music_value", volume);
		
	}
}
