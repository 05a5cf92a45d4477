// eRandom picks any temple; the others count from 1 in the temple table.
public enum TempleType
{
    eRandom,
    eLife,
    eMana,
    eRune,
    eMoney,
    eResist,
    eExp,
    eArmor,
    eCombat,
    eFire,
    eFrost,
    ePoison,
    eThunder
}
