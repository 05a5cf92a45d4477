using UnityEngine;

//自击打后恢复生命值（百分比）
public class SuckBloodByHitAffix : CombatAttackAffixBase
{
    public SuckBloodByHitAffix()
        : base()
    {
       
    }

    public override bool AutoWork()
    {
        // Has no null check on target, unlike HpIncByHitAffix, so it needs a target on every call.
        if (this.target.isBeHited)
        {
            //吸血
            int blood = Mathf.CeilToInt(this.affectVal * target.BeEffectRatio);
            this.owner.IncHp(blood);
            // The target also gets the same amount through IncHp.
            this.target.IncHp(blood);

            Debug.Log("SuckBloodByHitAffix suck blood = " + blood);
        }

        return true;
    }

}
