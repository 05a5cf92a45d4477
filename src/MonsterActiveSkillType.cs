// Active skill of a monster; MonsterSkillFactory maps each value to its skill class.
public enum MonsterActiveSkillType
{
    eUnknow,
    ePoison
}
