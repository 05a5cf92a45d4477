using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Poison from a monster skill or a venom trap: attr.val poison damage, less debuffVal, each round
/// for attr.round rounds. A new poison on the target restarts the rounds; ForceUninit cures all.
/// </summary>
public class MPosionSkill : SkillBase
{
    public static int debuffVal;    // poison reduction from affixes
    protected static List<MPosionSkill> runningList = new List<MPosionSkill>();
    public bool isTrap;
    protected UISprite sprite;

    public MPosionSkill()
    {
        needRepeat = true;
        isRestartable = true;
        passiveType = BuffType.eDebuff;
    }

    public static void ForceUninit()
    {
        for (int i = runningList.Count - 1; i >= 0; i--)
            runningList[i].CancelSkill();
    }

    public void SetSprite(UISprite sprite)
    {
        this.sprite = sprite;
    }

    protected override bool Init()
    {
        if (!base.Init())
            return false;

        if (!runningList.Contains(this))
            runningList.Add(this);
        target.SetDebuffState(ActorDebuffState.ePoison, true);
        return true;
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
            return false;

        int dmg = Mathf.CeilToInt(attr.val) - debuffVal;
        if (dmg > 0)
        {
            // A hero killed by the poison of a trap dies by that trap.
            if (isTrap)
                GameData.SetHeroDieTypeByTrap(sprite.atlas, sprite.spriteName);
            target.GetPoison(dmg, MagicType.ePoison, false, true);
        }
        return true;
    }

    public override void EndWork()
    {
        target.SetDebuffState(ActorDebuffState.ePoison, false);
        runningList.Remove(this);
    }
}
