/*
 * Self-targeted affix that gives the hero the restore-hp-by-soul buff and lowers the magic UI max
 * level by 30 on Init, then reverses both on UnInit after the base teardown.
 */
using UnityEngine;

/// <summary>
/// 灵魂爆发四倍的效果.
/// </summary>
public class CureBuffAffix : AffixSkillBase 
{
    public CureBuffAffix():base()
    {
        isTargetSelf = true;		
    }
	
	protected override bool Init()
    {
        base.Init();

        Hero.getInstance().SetBuff(ActorBuffState.eRestoreHpBySoul);

        MagicBltUI.IncMaxLvl(-30);

        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();

        Hero.getInstance().RemoveBuff(ActorBuffState.eRestoreHpBySoul);

        MagicBltUI.IncMaxLvl(30);
    }
}
