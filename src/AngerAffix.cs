/// <summary>
/// 愤怒: each blow it takes, by chance, makes the monster attack harder by the rolled rate, for
/// the rest of its life.
/// </summary>
public class AngerAffix : CombatBeAttackAffixBase
{
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (owner.state != ActorState.eDied && CommonUtils.RollChance(attr.triggerRate))
        {
            BaseAttribute baseAttr = new BaseAttribute();
            baseAttr.extAttr.atkRate = affectVal;
            owner.AddAttrBase(baseAttr, true);
        }
        return true;
    }
}
