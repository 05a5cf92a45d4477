using System.Collections;

/// <summary>
/// A row of the monster table. skillIds and affixIds (comma separated) name its rows in the
/// monster skill and affix tables; MonsterDatabase resolves them into skillList and affixList.
/// isSeen: the player has met it (the first sight opens its info).
/// </summary>
public class MonsterAttrClone
{
    public int id;
    public string actorName;
    public string avatarName;
    public string wave;
    public MonsterType monsterType;
    public MonsterLevelType monsterLvlType;
    public MonsterSizeType sizeType;
    public MonsterRemotePhysicAttackDisplayType remoteAttackDisplayType;
    public AttackMode attackMode;
    public AttackRange rangeMode;
    public MagicType magicType;
    public int level;
    public int minFloor;
    public int maxFloor;
    public int hp;
    public int damage;
    public int armor;
    public int giveExp;
    public float giveExpMulti;
    public int tokenCoins;
    public int tcId;
    public bool isShareHp;
    public bool isHasKey;
    public bool isSeen;
    public string skillIds;
    public string affixIds;
    public ArrayList skillList = new ArrayList();
    public ArrayList affixList = new ArrayList();

    /// <summary>
    /// A copy with its own lists (the skill and affix rows are shared).
    /// </summary>
    public MonsterAttrClone DeepClone()
    {
        MonsterAttrClone clone = (MonsterAttrClone)MemberwiseClone();
        clone.skillList = new ArrayList(skillList);
        clone.affixList = new ArrayList(affixList);
        return clone;
    }
}
