/*
 * Level-load affix that, after a successful base step, lowers the resist rate of every living
 * monster in GameData.monsterList by affectVal.
 */
using UnityEngine;

/// <summary>
/// 魔抗降低词条.
/// </summary>
public class ResistDecMAffix : LevelLoadAffixBase
{
    public ResistDecMAffix():base()
    {
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        foreach (Actor item in GameData.monsterList)
        {
            // target is reassigned on each pass, so after the loop it holds the last list entry.
            target = (Monster)item;

            if (target != null && target.state != ActorState.eDied)
            {
                SetEffect(-1f * affectVal);
            }
        }

        return true;
    }

    protected void SetEffect(float val)
    {
        BaseAttribute incAttr = new BaseAttribute();
        incAttr.extAttr.resistRate = val;

        target.AddAttrBase(incAttr, false);

        Debug.Log("ResistDecMAffix " + "trigger!");
    }
}
