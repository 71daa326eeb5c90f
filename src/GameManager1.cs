/// <summary>
/// Static volumes and selection flags read by scripts in either scene.
/// </summary>
public class GameManager1
{
	public static float music_volume;
	public static float sound_volume;
	public static bool make_character_selection;
	public static bool make_weapon_selection;
}
