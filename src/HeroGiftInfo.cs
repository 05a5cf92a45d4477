// What a dead hero leaves in the tombstone: half its hp and mp and two of its items (PlayerPrefs "HeroGift").
public class HeroGiftInfo
{
    public HeroType type;
    public int hp;
    public int mp;
    public EquipAttribute equip1;
    public EquipAttribute equip2;
}
