using System.Collections.Generic;

/// <summary>
/// What a treasure box holds until the hero picks it up.
/// </summary>
public class TreasureBoxAttr
{
    public int coinNum;
    public int tokenCoins;
    public List<EquipAttribute> equipList = new List<EquipAttribute>();
    public bool isAdvanceBox;
}
