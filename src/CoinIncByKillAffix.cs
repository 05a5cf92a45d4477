/*
 * Combat-attack affix that, when the attacked target has died, plays the coin-gain effect at the
 * target's position for affectVal coins (truncated to int) and the pick-box sound; a null target
 * returns false.
 */
using UnityEngine;

/// <summary>
/// 杀怪得银币(不会减少最大银币)
/// </summary>
public class CoinIncByKillAffix : CombatAttackAffixBase
{
    public CoinIncByKillAffix():base()
    {

    }

    public override bool AutoWork()
    {
        if (target == null)
        {
            return false;
        }

        if (target.state == ActorState.eDied)
        {
            SkillFxManager.PlayGetCoin(target.transform.localPosition, (int)affectVal, true);

            Singleton2Mono<AudioManager>.GetInstance().PlayPickBox();
        }

        return true;
    }   
}
