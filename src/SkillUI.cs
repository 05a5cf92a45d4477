using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A button of the skill bar and, in its statics, the bar: the learned skills, one per slot (keys
/// 1 to 3). Each slot keeps its skill: a self skill starts at once, the others wait for the player
/// to click a monster (SetMonster).
/// </summary>
public class SkillUI : SkillUIBase
{
    public const int SlotCount = 3;
    public static float slotSpacing = 64f;
    public static SkillUI instance;
    protected static SkillUI[] slots = new SkillUI[SlotCount];
    protected static List<HeroSkillAttribute> learnedList = new List<HeroSkillAttribute>();

    public int skillIndex;      // slot, from 0
    public UISprite sprite;
    protected HeroSkillAttribute attr;
    protected SkillBase skill;  // built once per learned skill: a running skill is cast again as itself

    void Awake()
    {
        slots[skillIndex] = this;
        if (instance == null)
        {
            instance = this;
        }
        Refresh();
    }

    // A slot shows the skill learned into it; an empty slot hides.
    protected void Refresh()
    {
        HeroSkillAttribute learned = skillIndex < learnedList.Count ? learnedList[skillIndex] : null;
        if (learned != attr)
        {
            attr = learned;
            skill = attr != null ? HeroSkillFactory.GenerateByType(attr.skillType) : null;
        }
        gameObject.SetActive(attr != null);
        if (attr != null)
        {
            sprite.spriteName = attr.skillType.ToString();
        }
    }

    // A right click shows the skill's tip, from which it can be forgotten.
    void OnClick()
    {
        if (Input.GetMouseButtonUp(1))
        {
            CommonTooltip.Instance.ShowSkillTip(true, attr.skillName, attr.skillDetail, sprite.spriteName, false, skillIndex);
        }
        else
        {
            SkillHotKey(skillIndex + 1);
        }
    }

    /// <summary>
    /// index is one-based. The key of the pending skill cancels it.
    /// </summary>
    public static void SkillHotKey(int index)
    {
        SkillUI slot = slots[index - 1];
        if (slot == null || slot.attr == null)
        {
            return;
        }
        if (curSkill != null)
        {
            bool isSame = curSkill == slot.skill;
            CancelSelectedSkill();
            if (isSame)
            {
                return;
            }
        }

        Hero hero = Hero.getInstance();
        SkillBase skill = slot.skill;
        skill.SetSkillAttr(slot.attr);
        skill.SetOwner(hero);
        if (SkillLockAffix.refCount > 0 || skill.LacksMp() || (skill.isAutoSkill && !skill.CheckIsTrigger(hero)))
        {
            Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
        }
        else if (skill.isAutoSkill)
        {
            Cast(skill, hero);
        }
        else
        {
            curSkill = skill;
            GameData.GetCurrentSkillLayerScript().BeginDirection(skill.GetTargetableMonsters(), "battleLayer2", DirectionLayerSkillType.eSkill);
        }
    }

    protected static void Cast(SkillBase skill, Actor target)
    {
        if (!isTesting)
        {
            skill.owner.DecreaseMP(skill.attr.mpCost);
        }
        skill.SetTarget(target);
        GameData.ApplyAction();
        JudgeSkillUIButtonEnabled();
    }

    public static SkillBase GetCurrentSkill()
    {
        return curSkill;
    }

    /// <summary>
    /// A click on monster: a pending skill that accepts it is cast on it and the click attacks no
    /// further (false). Otherwise the attack goes on (true).
    /// </summary>
    public static bool SetMonster(Monster monster)
    {
        if (curSkill == null || !curSkill.CheckIsTrigger(monster))
        {
            return true;
        }
        Cast(curSkill, monster);
        CancelSelectedSkill();
        return false;
    }

    public static void RefreshSkills()
    {
        foreach (SkillUI slot in slots)
        {
            if (slot != null)
            {
                slot.Refresh();
            }
        }
        JudgeSkillUIButtonEnabled();
    }

    public static void resetSkill()
    {
        learnedList.Clear();
        RefreshSkills();
    }

    public static void resetState()
    {
        if (curSkill != null)
        {
            CancelSelectedSkill();
        }
    }

    /// <summary>
    /// Skills are greyed out while a monster locks them (SkillLockAffix) or when they cost more MP
    /// than the hero has.
    /// </summary>
    public static void JudgeSkillUIButtonEnabled()
    {
        Hero hero = Hero.getInstance();
        foreach (SkillUI slot in slots)
        {
            if (slot != null && slot.attr != null)
            {
                bool isEnabled = SkillLockAffix.refCount <= 0 && hero.CurMp >= slot.attr.mpCost;
                slot.sprite.color = isEnabled ? Color.white : new Color(0.125f, 0.125f, 0.125f);
            }
        }
    }

    /// <summary>
    /// Lays the slots out side by side.
    /// </summary>
    public static void SetAnchorPosition()
    {
        foreach (SkillUI slot in slots)
        {
            if (slot != null)
            {
                Vector3 pos = slot.transform.localPosition;
                slot.transform.localPosition = new Vector3(slot.skillIndex * slotSpacing, pos.y, pos.z);
            }
        }
    }

    public static bool IsSkillLearned(SkillType type)
    {
        return learnedList.Exists(a => a.skillType == type);
    }

    /// <summary>
    /// Learns attr into the first free slot; a full bar or a known skill learns nothing.
    /// </summary>
    public static void learnSkill(HeroSkillAttribute attr, bool needUpdate)
    {
        if (attr == null || learnedList.Count >= SlotCount || IsSkillLearned(attr.skillType))
        {
            return;
        }
        learnedList.Add(attr);
        if (needUpdate)
        {
            RefreshSkills();
            CommonTooltip.Instance.ShowNewSkill(attr);
        }
    }

    public static void learnRuneStoneSkill(int num)
    {
        Hero.getInstance().GetRareSkill(num, true);
    }

    public static void loseSkill()
    {
        if (learnedList.Count > 0)
        {
            learnedList.RemoveAt(Random.Range(0, learnedList.Count));
            RefreshSkills();
        }
    }

    public static void ResetSlot(int index)
    {
        if (index < learnedList.Count)
        {
            learnedList.RemoveAt(index);
            RefreshSkills();
        }
    }

    public static string GetCurrentLearnedSkillString()
    {
        List<string> names = learnedList.ConvertAll(a => a.skillType.ToString());
        return string.Join(",", names.ToArray());
    }

    public static void Uninit()
    {
        learnedList.Clear();
        slots = new SkillUI[SlotCount];
        instance = null;
        curSkill = null;
        isTesting = false;
    }
}
