using UnityEngine;

/// <summary>
/// The flying knife prop, flown by the CurveAnimation beside it: on arrival it hits the ranged
/// monster with the hero's main-hand weapon.
/// </summary>
public class FlyKnifeAni : MonoBehaviour
{
    [HideInInspector] public Monster monster;

    void OnCurveEnd()
    {
        if (monster != null && monster.state != ActorState.eDied)
        {
            Hero hero = Hero.getInstance();
            monster.Defense(hero, hero.GetAttackValue(EquipSlot.eMainHand), EquipSlot.eMainHand, false, true);
        }
    }
}
