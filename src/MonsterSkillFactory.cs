/// <summary>
/// Maps a monster active skill type to a new skill; types that are not listed give null.
/// </summary>
public class MonsterSkillFactory
{
    public static MonsterSkillBase GenerateByType(MonsterActiveSkillType type)
    {
        switch (type)
        {
            case MonsterActiveSkillType.ePoison:
                return new MonsterSkillBase(type, typeof(MPosionSkill));
        }
        return null;
    }
}
