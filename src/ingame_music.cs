/*
 * Switches the battle music to the alarm clip at the stored music volume and sets the static
 * is_alarm flag, which each Awake clears.
 */
using UnityEngine;

public class ingame_music : MonoBehaviour
{
    public static bool is_alarm;
    public AudioClip alarm_music;

    void Awake()
    {
        is_alarm = false;
    }

    public void change_music()
    {
        is_alarm = true;
        AudioSource source = GetComponent<AudioSource>();
        source.clip = alarm_music;
        source.volume = GameManager1.music_volume;
        source.Play();
    }
}
