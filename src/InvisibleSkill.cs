using UnityEngine;

public class InvisibleSkill : PropSkillBase {

	public InvisibleSkill()
    {
        isTargetSelf = true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        // target is used without a null check; isTargetSelf is expected to supply the owner.
        target.SetBuff(ActorBuffState.eInvisible);
        SkillFxManager.ShowSmokePuff();
        foreach (Monster win in GameData.visiableMonsterList)
        {
            if(win!=null && win.state != ActorState.eDied)
            {
                GridWork.yh((int)win.matrixPos.x, (int)win.matrixPos.y, true, false, true);
            }
        }
        return true;
    }

    /// <summary>
    /// Close-range monsters get their grid flags restored; ranged monsters are left as they are.
    /// </summary>
    public static void UnInit(Actor target)
    {
        target.RemoveBuff(ActorBuffState.eInvisible);
        foreach (Monster win in GameData.visiableMonsterList)
        {
            if (win != null && win.state != ActorState.eDied && win.rangeMode == AttackRange.eClose )
            {
                GridWork.yh((int)win.matrixPos.x, (int)win.matrixPos.y, true, true, false);
            }
        }
    }
}
