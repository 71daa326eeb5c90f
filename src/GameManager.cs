/*
 * Counts the battle's soldiers left and writes the count to its Text in Start and after each
 * DecreaseCount; the static fields belong to no instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public static int level_no;
    public static bool is_home_loading;
    public static int soldier_killed;
    public int soldiers_left;
    public Text soldiers_left_text;

    void Start()
    {
        soldiers_left_text.text = soldiers_left.ToString();
    }

    public void DecreaseCount()
    {
        soldiers_left--;
        soldiers_left_text.text = soldiers_left.ToString();
    }
}
