/// <summary>
/// Three attribute reads: eGetAll, eGetBase, eGetEnhance, numbered 0 to 2.
/// </summary>
public enum AttrOperateAction
{
    eGetAll,
    eGetBase,
    eGetEnhance
}
