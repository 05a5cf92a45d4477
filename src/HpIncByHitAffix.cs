//自击打后恢复生命值（点数）
public class HpIncByHitAffix : CombatAttackAffixBase
{
    public HpIncByHitAffix()
        : base()
    {
    }

    /// <summary>
    /// Skips base.AutoWork and returns false only for a null target. When the target isBeHited, it
    /// heals the owner by the truncated affectVal.
    /// </summary>
    public override bool AutoWork()
    {
        if (null == this.target)
        {
            return false;
        }

        if (this.target.isBeHited)
        {
            //吸血
            this.owner.IncHp((int)this.affectVal);
        }

        return true;
    }

}
