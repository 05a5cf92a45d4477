using UnityEngine;

/// <summary>
/// The thrown hammer prop, flown by the CurveAnimation beside it: on arrival root stuns Target for
/// attr.effectVal rounds.
/// </summary>
public class PropHammerFlyFx : MonoBehaviour
{
    [HideInInspector] public Actor Owner;
    [HideInInspector] public Actor Target;
    public HeroStunSkill root;
    public PropAttribute attr;

    void OnCurveEnd()
    {
        if (Target != null && Target.state != ActorState.eDied)
        {
            SkillBaseAttribute skillAttr = new SkillBaseAttribute();
            skillAttr.mpCost = 0;
            skillAttr.round = (int)attr.effectVal;
            root.SetSkillAttr(skillAttr);
            root.SetOwner(Owner);
            root.SetTarget(Target);
        }
    }
}
