/// <summary>
/// A static end-of-game flag, set true by Wave_manager after its last wave.
/// </summary>
public class game_data
{
	public static bool is_game_end;
}
