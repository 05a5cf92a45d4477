/// <summary>
/// Raises the owner's attack rate by 1 while the owner's isCrushBlockGrid flag is held. Init claims
/// the flag and then calls DoWork, which adds the rate and sets eCrush to 1 once per working
/// period. EndWork removes the rate, sets eCrush to 0 and releases the flag.
/// </summary>
public class HeroCrushSkill : SkillBase
{
    public HeroCrushSkill()
    {
        needRepeat = true;
        isAutoSkill = true;
        isSingleTarget = true;
        passiveType = BuffType.eBuff;
    }

    protected override bool Init()
    {
        // The flag works as a lock: a second Init while it is set returns false before any
        // attribute is touched.
        if (!owner.isCrushBlockGrid)
            owner.isCrushBlockGrid = true;
        else
            return false;
        
        if (isWorking)
        {
            // Removes the +1 left by an earlier working period before base.Init runs.
            SetEffect(-1);
        }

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
            SetEffect(1);
            isWorking = true;

            // buff
            BuffManagerBase.GetInstance().setBuff(ActorBuffState.eCrush, 1);
        }

        return true;
    }

    public override void EndWork()
    {
        if (isWorking)
        {
            SetEffect(-1);
            // buff
            BuffManagerBase.GetInstance().setBuff(ActorBuffState.eCrush, 0);
        }
        // The flag is cleared whether or not DoWork ran, so a later Init can claim it again.
        owner.isCrushBlockGrid = false;//Cut, there is no Crush
    }

    protected void SetEffect(float rate)
    {

        BaseAttribute baseAttr = new BaseAttribute();
        baseAttr.extAttr.atkRate = rate;
        owner.AddAttrBase(baseAttr, true);
    }
}
