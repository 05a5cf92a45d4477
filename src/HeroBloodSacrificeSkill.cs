/*
 * Trades some of the owner's maximum blood for attack rate on the target. Init calls DoWork, which
 * does four things once per working period: it cuts the owner's max blood by 0.07, adds 0.5 to the
 * target's atkRate, sets the eSacrifice state in BuffManagerBase to 1 and starts the skill sound.
 * EndWork subtracts the same 0.5, sets eSacrifice back to 0 and destroys the sound's GameObject.
 */
using UnityEngine;

public class HeroBloodSacrificeSkill : SkillBase
{
    protected int hurtedMonsterCount;
    AudioSource sound;

    public HeroBloodSacrificeSkill()
    {
        needRepeat = true;
        isAutoSkill = true;
        isSingleTarget = true;
    }

    public override bool CheckIsTrigger(Actor actor)
    {
        // While working, a second trigger is refused, so another max-blood cut and another +0.5
        // never stack on top of the first.
        if (isWorking)
            return false;

        return true;
    }

    protected override bool Init()
    {
        if (!base.Init())
            return false;

        DoWork();
        return true;
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
            return false;

        if (!isWorking)
        {
            isWorking = true;

            owner.ReduceMaxBlood(0.07f);

            SetEffect(0.5f);

            // buff
            BuffManagerBase.GetInstance().setBuff(ActorBuffState.eSacrifice, 1);
  
            //播放声音
            sound = Singleton2Mono<AudioManager>.GetInstance().PlayXXGSkill2Sound();
        }

        return true;
    }

    public override void EndWork()
    {
        if (isWorking)
        {
            // buff
            BuffManagerBase.GetInstance().setBuff(ActorBuffState.eSacrifice, 0);
            // Passes the negative of DoWork's 0.5, so atkRate returns to its earlier value; this
            // runs only when DoWork set isWorking.
            SetEffect(-0.5f);

            // 停止声音
            if (null != sound)
                NGUITools.Destroy(sound.gameObject);
        }
    }

    protected void SetEffect(float rate)
    {
        BaseAttribute baseAttr = new BaseAttribute();
        baseAttr.extAttr.atkRate = rate;
        target.AddAttrBase(baseAttr, true);
    }
}
