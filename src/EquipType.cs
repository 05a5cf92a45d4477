// eOffensive: an off-hand weapon (dual wield); eDefensive: shields and armour.
public enum EquipType
{
    eUnknow,
    eWeapon,
    eOffensive,
    eDefensive
}
