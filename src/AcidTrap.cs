/*
 * Plays the acid-pool sound unless the level grants immunity, and first sets the etch affix effect
 * to 2 when this trap is effective.
 */
using UnityEngine;
using CommunityExpress;

public class AcidTrap : TrapBase
{
    protected override void Start()
    {
        base.Start();
        if (IsImmune())
        {
            return;
        }
        
        if (TrapEffective)
        {
            EtchAffix.SetEffect(2);
        }
        Singleton2Mono<AudioManager>.GetInstance().PlayAcidPoolAppear();
    }
}
