/*
 * Round affix that, after a successful base step and while not suspended, calls DoModifyHpRate
 * with affectVal on the owner if any skill in its release list is released.
 */
using UnityEngine;

/// <summary>
/// 场上每有一言术者被释放，恢复8%最大生命值词条.
/// </summary>
public class HpRestoreBySkillUsedAffix : RoundAffixBase
{
    public HpRestoreBySkillUsedAffix()
        : base()
    {
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        for (int i = 0; i < owner.skillReleaseStateList.Count; ++i)
        {
            if (owner.skillReleaseStateList[i] == SkillReleaseState.eRelease 
                && !isSuspend)
            {
                owner.DoModifyHpRate(affectVal);
                // Stops after one heal, so two released skills still heal only once per call.
                break;
            }
        }

        return true;
    }
}
