/*
 * Builds a skill attribute from a temple record by copying its type, id, name, detail and round
 * count. Because the parameterless constructor is private, this is the only public way to create
 * one.
 */
using UnityEngine;

public class TempleSkillAttribute : SkillBaseAttribute 
{
    //===================================Variable==================================//
    private TempleType type;



    //===================================Function==================================//

    private TempleSkillAttribute()
    {

    }

    public TempleSkillAttribute(TempleAttribute attr)
    {
        type = attr.type;
        id = attr.id;
        skillName = attr.name;
        skillDetail = attr.detail;
        round = attr.round;

    }
}
