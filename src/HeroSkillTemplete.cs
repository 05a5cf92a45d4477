using System.Collections.Generic;

/// <summary>
/// A row of the hero skill table; isLearnable rows make the pool of skills a hero can learn.
/// </summary>
public class HeroSkillTemplete : DbObjectBase<HeroSkillTemplete>
{
    public int id;
    public SkillType skillType;
    public string skillName;
    public string skillDetail;
    public int round;
    public int mpCost;
    public float val;
    public bool isLearnable;

    public void CopyToSkillAttr(HeroSkillAttribute attr)
    {
        attr.id = id;
        attr.skillType = skillType;
        attr.skillName = skillName;
        attr.skillDetail = skillDetail;
        attr.round = round;
        attr.mpCost = mpCost;
        attr.val = val;
    }

    public HeroSkillAttribute ToSkillAttr()
    {
        HeroSkillAttribute attr = new HeroSkillAttribute();
        CopyToSkillAttr(attr);
        return attr;
    }

    public static List<HeroSkillAttribute> GetLearnableSkillList()
    {
        List<HeroSkillAttribute> list = new List<HeroSkillAttribute>();
        foreach (HeroSkillTemplete temp in Select("isLearnable = 1"))
        {
            list.Add(temp.ToSkillAttr());
        }
        return list;
    }

    /// <summary>
    /// Null when the table has no such skill.
    /// </summary>
    public static HeroSkillAttribute GetSkillByType(SkillType type)
    {
        HeroSkillTemplete temp = SelectOne("skillType = @p0", type);
        return temp == null ? null : temp.ToSkillAttr();
    }
}
