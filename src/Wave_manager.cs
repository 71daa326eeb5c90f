/*
 * When no active object tagged soldier remains, shows the next wave, or after the last sets
 * game_data.is_game_end; waves[0] is taken as already shown.
 */
using UnityEngine;

public class Wave_manager : MonoBehaviour
{
    public GameObject[] waves;
    int current_wave;

    public void check_for_waves()
    {
        if (GameObject.FindGameObjectsWithTag("soldier").Length > 0)
            return;
        current_wave++;
        if (current_wave < waves.Length)
            waves[current_wave].SetActive(true);
        else
            game_data.is_game_end = true;
    }
}
