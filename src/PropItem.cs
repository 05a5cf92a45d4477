/// <summary>
/// A prop lying on a board cell (PropPool); a click puts it on the prop bar.
/// </summary>
public class PropItem : GridBase
{
    public PropAttribute attr;

    public static PropAttribute GetPropAttrByType(PropType type)
    {
        return GameData.propPool[type];
    }

    public override void OnLeftClick()
    {
        if (PropUIManager.AddPropBy(attr, 0))
        {
            gameObject.SetActive(false);
        }
        else
        {
            CommonTooltip.Instance.ShowToast(Localization.Get("at_backpack_full"), 3f);
        }
    }
}
