/*
 * Keeps the panel in a static field set by Awake, so other code can call CheckPassiveSkill to show
 * or hide the panel from the hero's passive skill, until Uninit clears it.
 */
using UnityEngine;

/// <summary>
/// Shows the hero's passive skill beside the skill bar.
/// </summary>
public class PassiveSkillUI : MonoBehaviour
{
    public UILabel detailLabel;
    protected static PassiveSkillUI instance;

    void Awake()
    {
        instance = this;
    }

    public static void CheckPassiveSkill()
    {
        if (instance == null)
        {
            return;
        }
        Hero hero = Hero.getInstance();
        // Loaded by hero id only while null; if the table has none it stays null, the panel hides,
        // and the lookup runs again on the next call.
        if (hero.passiveSkill == null)
        {
            hero.passiveSkill = HeroPassiveSkillAttribute.GetByHeroId(hero.id);
        }
        instance.gameObject.SetActive(hero.passiveSkill != null);
        if (hero.passiveSkill != null)
        {
            instance.detailLabel.text = hero.passiveSkill.detail;
        }
    }

    public static void Uninit()
    {
        instance = null;
    }
}
