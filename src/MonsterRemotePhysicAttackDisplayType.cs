// What a ranged physical monster throws at the hero.
public enum MonsterRemotePhysicAttackDisplayType
{
    eNone,
    eArrow,
    eAxe,
    eMace
}
