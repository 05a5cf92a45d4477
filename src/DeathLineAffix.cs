using UnityEngine;

/// <summary>
/// 死亡线: while the monster lives and can act, turning over a cell in its row or column costs the
/// hero the rolled damage.
/// </summary>
public class DeathLineAffix : GridTurnOverAffixBase
{
    public DeathLineAffix() : base()
    {
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        Hero hero = Hero.getInstance();
        if (isSuspend || sMaskGridTarget == null || owner.state == ActorState.eDied || hero == null || hero.state == ActorState.eDied)
        {
            return true;
        }

        Vector2 cell = sMaskGridTarget.MatrixPos;
        if ((int)cell.x == (int)owner.MatrixPos.x || (int)cell.y == (int)owner.MatrixPos.y)
        {
            hero.Defense(owner, Mathf.CeilToInt(affectVal), EquipSlot.eMainHand, false, true);
        }
        return true;
    }
}
