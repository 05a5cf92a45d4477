/*
 * Self-targeted prop that gives the target the eInvisible buff and refreshes the grid cell of
 * every living visible monster. The static UnInit removes the buff and refreshes only living
 * close-range monsters.
 */
using UnityEngine;

public class InvisibleSkill : PropSkillBase {

	public InvisibleSkill()
    {
        isTargetSelf = true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        target.SetBuff(ActorBuffState.eInvisible);
        SkillFxManager.ShowSmokePuff();
        foreach (Monster monster in GameData.visiableMonsterList)
        {
            if(monster!=null && monster.state != ActorState.eDied)
            {
                // These three flags differ from the ones UnInit passes (true, true, false).
                GridWork.UpdateGridActor((int)monster.matrixPos.x, (int)monster.matrixPos.y, true, false, true);
            }
        }
        return true;
    }

    public static void UnInit(Actor target)
    {
        target.RemoveBuff(ActorBuffState.eInvisible);
        foreach (Monster monster in GameData.visiableMonsterList)
        {
            if (monster != null && monster.state != ActorState.eDied && monster.rangeMode == AttackRange.eClose )
            {
                GridWork.UpdateGridActor((int)monster.matrixPos.x, (int)monster.matrixPos.y, true, true, false);
            }
        }
    }
}
