/// <summary>
/// Life restored by kills; killCount counts the kills on the current floor (reset by GameData).
/// </summary>
public class HeroLifeRestoreSkill : SkillBase
{
    public static int killCount;
}
