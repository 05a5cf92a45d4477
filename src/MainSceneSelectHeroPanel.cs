/*
 * Runs a hero-selection panel. Init binds the panel's buttons to hero records and preselects the
 * player's current hero. The Select property moves the highlight and fills the stat labels from
 * the chosen record. OnSelectClick then commits that choice through a scene change. Buttons are
 * bound only while Start has not yet run; later Init calls just reselect the stored current hero.
 */
using System;
using UnityEngine;

public class MainSceneSelectHeroPanel : MonoBehaviour
{
    /// <summary>
    /// Buttons in display order; Init gives them heroes by position, and any button left without a
    /// hero is marked CommingSoon.
    /// </summary>
    public MainSceneHeroButton[] heroBase;

    public UIButton startButton;

    public UILabel strengthLabel;

    public UILabel dexLabel;

    public UILabel intlligenceLabel;

    public UILabel stamaLabel;

    public UILabel damageLabel;

    public UILabel hitLabel;

    public UILabel criticalLabel;

    public UILabel luckLabel;

    public UILabel armorLabel;

    public UILabel dodgeLabel;

    public UILabel blockLabel;

    public UILabel resLabel;

    public UILabel descriptionLabel;

    /// <summary>
    /// The highlighted button, null until Select is first assigned; only this button's selectSprite
    /// is kept active.
    /// </summary>
    private MainSceneHeroButton mSelect;

    /// <summary>
    /// Start increments this, so Init binds heroes to buttons only while it is still zero.
    /// </summary>
    private int displayCount;

    public MainSceneHeroButton Select
    {
        get
        {
            return mSelect;
        }
        set
        {
            // Coming-soon buttons cannot be selected, and the current selection and labels stay as
            // they were.
            if (value != null && value.CommingSoon)
            {
                return;
            }

            // The old highlight is hidden before replacing it, even when the new value is null, so
            // at most one selectSprite stays active.
            if (mSelect != null)
            {
                mSelect.selectSprite.gameObject.SetActive(false);
            }
            mSelect = value;
            if (value != null)
            {
                value.selectSprite.gameObject.SetActive(true);
                HeroAttrClone heroAttr = value.heroAttr;
                // A button with no hero record still gets its highlight, but the labels keep the
                // previous hero's text.
                if (heroAttr != null)
                {
                    if (heroAttr.isUnlock)
                    {
                        strengthLabel.text = heroAttr.baseAttr.strength.ToString();
                        dexLabel.text = heroAttr.baseAttr.dex.ToString();
                        intlligenceLabel.text = heroAttr.baseAttr.intelligence.ToString();
                        stamaLabel.text = heroAttr.baseAttr.stamina.ToString();
                        damageLabel.text = heroAttr.baseAttr.maxATK.ToString();
                        // The "0%" format multiplies by 100 and rounds to a whole percent; for
                        // example, a summed rate of 0.173 shows as "17%".
                        hitLabel.text = string.Format("{0:0%}", heroAttr.baseAttr.extAttr.hitRate + Hero.CalHeroHitRate(heroAttr.baseAttr.dex));
                        criticalLabel.text = string.Format("{0:0%}", heroAttr.baseAttr.extAttr.criticalAtkRate);
                        luckLabel.text = heroAttr.baseAttr.extAttr.mf.ToString();
                        armorLabel.text = heroAttr.baseAttr.maxDEF.ToString();
                        dodgeLabel.text = string.Format("{0:0%}", heroAttr.baseAttr.extAttr.dodgeRate + Hero.CalHeroDodgeRate(heroAttr.baseAttr.dex));
                        blockLabel.text = string.Format("{0:0%}", heroAttr.baseAttr.extAttr.blkRate);
                        resLabel.text = string.Format("{0:0%}", heroAttr.baseAttr.extAttr.resistRate + Hero.CalHeroResistRate(heroAttr.baseAttr.intelligence));
                        // The passive record may be null; when present, its text is appended after
                        // a blank line inside an NGUI colour tag.
                        var heroPassive = HeroPassiveSkillAttribute.GetByHeroId(heroAttr.id);
                        if (heroPassive != null)
                        {
                            descriptionLabel.text = heroAttr.actorDetail + "\n\n" + "[ffb30e]" + heroPassive.detail + "[-]";
                        }
                        else
                        {
                            descriptionLabel.text = heroAttr.actorDetail;
                        }
                        // Only an unlocked hero enables the start button; the locked branch
                        // disables it.
                        startButton.isEnabled = true;
                    }
                    else
                    {
                        string questionMark = "?";
                        strengthLabel.text = questionMark;
                        dexLabel.text = questionMark;
                        intlligenceLabel.text = questionMark;
                        stamaLabel.text = questionMark;
                        damageLabel.text = questionMark;
                        hitLabel.text = questionMark;
                        criticalLabel.text = questionMark;
                        luckLabel.text = questionMark;
                        armorLabel.text = questionMark;
                        dodgeLabel.text = questionMark;
                        blockLabel.text = questionMark;
                        resLabel.text = questionMark;
                        // A locked hero hides every stat behind "?", and its unlock level is
                        // passed as the argument to the localized description template.
                        descriptionLabel.text = string.Format(Localization.Get("main_hero_reach_detail"), heroAttr.unlockLvl);
                        startButton.isEnabled = false;
                    }
                }
            }
        }
    }

    private void Start()
    {
        // Start runs once per component, so after this Init stops binding heroes and only
        // reselects.
        displayCount++;
    }

    public void Init()
    {
        if (displayCount == 0)
        {
            var heroAttrs = GameData.heroAttrCloneList;
            // The stored current career id is matched against each bound hero so that hero starts
            // out selected.
            int curHeroId = HeroDatabase.GetCurrentCareerId(GameData.userId);
            // j walks the hero list separately from i because skipped ids use up records but not
            // buttons. For example, with ids [A, Mystery, B] and three buttons, button 0 gets A,
            // button 1 skips Mystery and gets B, and button 2 finds j = 3 and becomes CommingSoon.
            int j = 0;
            for (int i = 0; i < heroBase.Length; ++i)
            {
                // If there are more buttons than hero records, the extra buttons become
                // placeholders.
                if (i >= heroAttrs.Count)
                {
                    heroBase[i].CommingSoon = true;
                    continue;
                }

                MainSceneHeroButton heroBtn = heroBase[i];
                // Skipped ids can use up the list before i reaches its end, so later buttons also
                // become placeholders.
                if (j >= heroAttrs.Count)
                {
                    heroBtn.CommingSoon = true;
                    continue;
                }
                for (int h = j; h < heroAttrs.Count; ++h)
                {
                    HeroAttrClone heroAttrClone = heroAttrs[h];
                    // Records with these two career ids never get a button.
                    if (heroAttrClone.id == (int)CareerDefine.Mystery || heroAttrClone.id == (int)CareerDefine.Ranger)
                    {
                        ++j;
                        continue;
                    }
                    heroBtn.isLock = !heroAttrClone.isUnlock;
                    heroBtn.heroAttr = heroAttrClone;
                    if (curHeroId == heroAttrClone.id)
                    {
                        // Going through the setter rather than mSelect also lights the sprite and
                        // fills the labels.
                        Select = heroBtn;
                    }
                    ++j;
                    // Each button takes exactly one hero, then the outer loop moves to the next
                    // button.
                    break;
                }
                // Once the hero list runs out before the inner loop assigned this button a hero, it
                // becomes a placeholder.
                if (j >= heroAttrs.Count && heroBtn.heroAttr == null)
                {
                    heroBtn.CommingSoon = true;
                }
            }
        }
        else
        {
            // On later calls the bindings are kept, and only the highlight follows the stored
            // career id; if nothing matches, the previous selection remains.
            int curHeroId = HeroDatabase.GetCurrentCareerId(GameData.userId);
            for (int k = 0; k < heroBase.Length; ++k)
            {
                if (heroBase[k].heroAttr != null && curHeroId == heroBase[k].heroAttr.id)
                {
                    Select = heroBase[k];
                    break;
                }
            }
        }
    }

    public void OnCloseBtnClick()
    {
        gameObject.SetActive(false);
    }

    public void OnSelectClick()
    {
        // Only an unlocked, real hero can be committed; anything else plays the error sound.
        if (Select != null && Select.heroAttr != null && Select.heroAttr.isUnlock && !Select.CommingSoon)
        {
            // Picking the hero that is already current just closes the panel, with no scene
            // change.
            if (Select.heroAttr.id == HeroDatabase.GetCurrentCareerId(GameData.userId))
            {
                gameObject.SetActive(false);
                return;
            }
            // The lambda reads Select when the callback runs, not at click time, so it stores
            // whatever hero is selected then.
            Hero.MainToHeroManageChangeScene(() => {
                HeroDatabase.SetCurrentCareerId(GameData.userId, Select.heroAttr.id);
            });
        }
        else
        {
            Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
        }
    }
}
