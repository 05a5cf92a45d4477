/// <summary>
/// A row of the hero table: a career, its texts and art, and its starting attributes (the stat
/// columns fill baseAttr). isUnlock is kept across versions (PlatformWork).
/// </summary>
public class HeroAttrClone : DbObjectBase<HeroAttrClone>
{
    public int id;
    public HeroType heroType;
    public string actorName;
    public string actorDetail;
    public string selectAvatarName;
    public string avatarName;
    public int unlockLvl;
    public bool isUnlock;
    public int stamina2Hp;
    public AttackMode attackMode;
    public AttackRange rangeMode;
    public MagicType magicType;
    public BaseAttribute baseAttr = new BaseAttribute();

    public void Change2Unlock(bool unlock)
    {
        isUnlock = unlock;
        UpdateRow("id", "isUnlock");
    }
}
