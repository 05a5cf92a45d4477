using UnityEngine;

/// <summary>
/// An actor's full or current numbers; the full hp and mp include their rates.
/// </summary>
public class ActorAttribute : BaseAttribute
{
    public int GetFullHp()
    {
        return Mathf.CeilToInt(hp * (1f + extAttr.hpRate));
    }

    public int GetFullMp()
    {
        return Mathf.CeilToInt(magic * (1f + extAttr.mpRate));
    }
}
