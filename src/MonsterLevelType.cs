// Rank of a monster: eSubMonster is summoned by a boss or an affix and gives no experience.
public enum MonsterLevelType
{
    eNormal,
    eElite,
    eBoss,
    eSubMonster
}
