/// <summary>
/// Life restored by rate for kills; killCount counts the kills on the current floor (reset by GameData).
/// </summary>
public class HeroLifeRestoreByRateSkill : SkillBase
{
    public static int killCount;
}
