/// <summary>
/// An item the user's hero owns (id is the userEquipId): worn or not, in which slot, and the
/// name it was given.
/// </summary>
public class UserHeroEquipAttribute
{
    public int id;
    public int userHeroId;
    public int equipId;
    public string name;
    public string nameEn;
    public EquipQuality quality;
    public bool isPutOn;
    public bool isBackup;
    public EquipSlot slot;
}
