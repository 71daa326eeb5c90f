/// <summary>
/// A static count of alarmed enemies, not tied to any instance.
/// </summary>
public class enemy_alarm_manager
{
    public static int enemy_alarmed;
}
