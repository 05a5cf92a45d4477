/// <summary>
/// Adds 0.5 to the target's dodge rate for one working period. Init calls DoWork, which applies the
/// rate and sets eDodgeCall to 1 once. EndWork subtracts the same 0.5 and sets eDodgeCall to 0.
/// </summary>
public class HeroDodgeSkill : SkillBase
{
    public HeroDodgeSkill()
    {
        isAutoSkill = true;
        needRepeat = true;
        isSingleTarget = true;
    }

    protected override bool Init()
    {
        if (!base.Init())
            return false;

        DoWork();

        return true;
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
            return false;

        if (!isWorking)
        {
            SetEffect(0.5f);
            isWorking = true;

            // buff
            BuffManagerBase.GetInstance().setBuff(ActorBuffState.eDodgeCall, 1);
        }

        return true;
    }

    public override void EndWork()
    {
        if (isWorking)
        {
            SetEffect(-0.5f);

            // buff
            BuffManagerBase.GetInstance().setBuff(ActorBuffState.eDodgeCall, 0);
        }
    }

    public void SetEffect(float val)
    {
        BaseAttribute baseAttr = new BaseAttribute();
        // The attribute carries only dodgeRate = val; EndWork's -0.5 cancels the 0.5 added in
        // DoWork.
        baseAttr.extAttr.dodgeRate = val;
        target.AddAttrBase(baseAttr, true);
    }
}
