// Also the index into the hero's 12-entry equipment lists.
public enum EquipSlot
{
    eUnknow,
    eMainHand,
    eHelpHand,
    eDualWield,
    eHelmet,
    eArmor,
    eGlove,
    eBoot,
    eBelt,
    eAmulet,
    eRing,
    eNull
}
