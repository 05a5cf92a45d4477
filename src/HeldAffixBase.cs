/// <summary>
/// A monster's affix that works while its holder lives and can act: it starts with the holder, is
/// listed with the holder's died affixes so that the death lets it go (EventAffixBase.AutoWork),
/// and is suspended when it ends. It is cleared with the floor.
/// </summary>
public abstract class HeldAffixBase : EventAffixBase
{
    protected HeldAffixBase() : base()
    {
        isClearByLevel = true;
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        owner.diedAffixList.Add(this);
        Resume();
    }

    protected override void UnInit()
    {
        Suspend();
        owner.diedAffixList.Remove(this);
        base.UnInit();
    }
}
