/*
 * Reuses MagicDebuffAffix unchanged: a magic change applied on Init and undone on UnInit.
 */
using UnityEngine;

/// <summary>
/// 岩卷debuffOut
/// </summary>
public class RockDebuffOutAffix : MagicDebuffAffix 
{
	public RockDebuffOutAffix()
        : base()
    {
    }
}
