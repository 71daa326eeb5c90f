using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the music slider, GameManager1.music_volume and the stored music_value in step.
/// </summary>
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
		
		float temp_f = sen_slider.value;
		float temp_f1 = temp_f * 1.0f;
		// Limits the volume to 0–1, so 1.3 becomes 1.
		temp_f1 = Mathf.Clamp (temp_f1, 0.0f, 1.0f);
		
		GameManager1.music_volume = temp_f1;
		
		set_value ();
		
		
	}
	
	public void set_value ()
	{
		
		
		float temp_f = GameManager1.music_volume;
		temp_f /= 1.0f;
		sen_slider.value = temp_f;
		PlayerPrefs.SetFloat ("music_value", temp_f);
		
	}
}
