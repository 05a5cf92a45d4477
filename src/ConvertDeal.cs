/// <summary>
/// A prop trade held by a prop button (PropUI.convertDeal); nothing reads it yet.
/// </summary>
public class ConvertDeal
{
}
