/*
 * Plays the trap sound unless the level grants immunity, and while effective hurts the hero by a
 * random 2 to 5.
 */
using UnityEngine;

public class SpikeTrap : TrapBase
{
    protected override void Start()
    {
        base.Start();
        if (IsImmune())
        {
            return;
        }
        
		Singleton2Mono<AudioManager>.GetInstance().PlayTrapSound();
        if (TrapEffective)
        {
            // The integer Random.Range excludes 6.
            Hero.getInstance().SetBeHurted(Random.Range(2, 6), false, true);
        }
    }
}
