using UnityEngine;

/// <summary>
/// A fireball flown by the CurveAnimation beside it: on arrival Target takes multi times dmg fire
/// damage from Owner.
/// </summary>
public class FireballFx : MonoBehaviour
{
    [HideInInspector] public Actor Owner;
    [HideInInspector] public Actor Target;
    public int dmg;
    public int multi = 1;

    void OnCurveEnd()
    {
        if (Target != null && Target.state != ActorState.eDied)
        {
            Target.Defense(Owner, dmg * multi, MagicType.eFire, EquipSlot.eMainHand, false, true);
        }
    }
}
