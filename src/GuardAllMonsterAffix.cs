/// <summary>
/// 一次守护 (elite): while a holder lives and can act, every monster of the floor, the holder too,
/// is shielded (life guard) from the next blow.
/// refCount counts the holders: only the first gives the shield, and only the last
/// one to die (or be suspended) takes it back.
/// </summary>
public class GuardAllMonsterAffix : AuraAffixBase<GuardAllMonsterAffix>
{
    public GuardAllMonsterAffix() : base()
    {
        isOwnerAffected = true;
    }

    protected override void SetEffect(Actor monster, float val)
    {
        monster.SetBuff(ActorBuffState.eLifeGuard);
    }

    protected override void TakeEffect(Actor monster, float val)
    {
        monster.RemoveBuff(ActorBuffState.eLifeGuard);
    }
}
