using UnityEngine;

/// <summary>
/// Grants the hero a temple attack bonus. SetEffect adds 1 to atkRate through UpdateExtAttr, and
/// DisableEffect adds -1, so applying and then removing the blessing leaves atkRate where it
/// started.
/// </summary>
public class TempleSkillCombat : TempleSkillBase 
{
    //===================================Variable==================================//



    //===================================Function==================================//

    public TempleSkillCombat(TempleAttribute attr) : base(attr)
    {

    }

    public override void SetEffect()
    {
        // The cast assumes the target is the Hero; any other actor type would throw here.
        Hero hero = (Hero)target;
        
        //攻击加成
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.atkRate = 1f;
        hero.UpdateExtAttr(attr);
    }

    public override void DisableEffect()
    {
        Hero hero = (Hero)target;
        
        //攻击加成
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.atkRate = -1f;
        hero.UpdateExtAttr(attr);

        Debug.Log("attack restore to normal");
    }

    public override bool DoWork()
    {
        if(!base.DoWork()) {return false;}

        return true;
    }
}
