//回合结束后恢复法力值（点数）
public class MpRestoreAffix : RoundAffixBase
{
    public MpRestoreAffix()
    {
        this.isTargetSelf = true;
    }

    //触发开始
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        // Restores the owner's Mp, not the target's, by the truncated affectVal once the round
        // base check passes and the affix is not suspended.
        if (!isSuspend)
        {
            this.owner.IncreaseMP((int)affectVal);
        }
        return true;
    }


}
