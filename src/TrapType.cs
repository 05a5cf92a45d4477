// eUnknow lets InteractivePool draw a type; eNone is a trap without a table row.
public enum TrapType
{
    eUnknow,
    eNone,
    eSpikeTrap,
    eAcidTrap,
    eGhostTrap,
    eVenomTrap,
    eBombTrap
}
