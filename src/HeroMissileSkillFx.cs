using UnityEngine;

/// <summary>
/// A hero missile: its curve flies it to Target, which then takes damage of magicType.
/// </summary>
public class HeroMissileSkillFx : PositionFxBase
{
    [HideInInspector] public Actor Owner;
    public int damage;
    public MagicType magicType;
    public CurveAnimation curve;

    void Awake()
    {
        curve = GetComponent<CurveAnimation>();
    }

    void OnCurveEnd()
    {
        if (Target != null && Target.state != ActorState.eDied)
        {
            Target.Defense(Owner, damage, magicType, EquipSlot.eMainHand, false, true);
        }
    }
}
