/*
 * Shows a monster's name, portrait, combat stats and skill list in a tooltip panel. Assigning
 * MonsterAttr rebuilds the display: it clears the table, fills the labels, clones the hidden
 * skillBase template once per tooltip skill, then repositions the table. Begin pushes the stored
 * mMonsterAttr through that setter and arms a one-time scroll reset in Update. End clears the
 * table again and may advance a tutorial step.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class CommonTooltipMonster : CommonTooltipPanelBase
{
	[HideInInspector]
	public Monster mMonsterAttr;
	[HideInInspector]
	public bool mIsNew;

	private Monster monster;
	public GameObject newSprite;
	public GameObject skillBase;
	public UITable table;
	public UIScrollView scrollView;
	public UILabel nameLabel;
	public UISprite avatarSprite;
	public UISprite monsterTypeSprite;
	public UILabel attackLabel;
	public UILabel hpLabel;
	public UILabel armorLabel;
	public UILabel hitLabel;
	public UILabel dodgeLabel;
	public UILabel regisitLabel;

    /// <summary>
    /// When this is set in the tutorial scene, the next End advances the tutorial step once and
    /// resets the flag.
    /// </summary>
    public static bool addTutorialIndexWhenClose = false;
	

	/// <summary>
	/// Cleared by each Begin, so the first Update after opening resets the scroll view once.
	/// </summary>
	private bool hasScrollViewRefresh;

	void Awake()
	{
		skillBase.gameObject.SetActive(false);
	}

	public Monster MonsterAttr
	{
		get{return monster;}
		set
		{
			monster = value;

			// Children are copied into an array first, because destroying them while iterating the
			// live transform would change the collection.
			foreach(Transform i in table.transform.Cast<Transform>().ToArray())
			{
				NGUITools.DestroyImmediate(i.gameObject);
			}
			if (value != null) {
				if (value.IsSheep ()) {
					nameLabel.text = Localization.Get ("cm_sheep");
				} else if (value.monsterLvlType == MonsterLevelType.eElite) {
					// Non-Chinese text appends the elite word after the name. Chinese text puts it
					// before the name, separated by a space.
					if (!GameData.isChinese) {
						nameLabel.text = value.actorName + Localization.Get ("cm_elite");
					} else {
						nameLabel.text = Localization.Get ("cm_elite") + " " + value.actorName;
					}
				} else {
					nameLabel.text = value.actorName;
				}
				avatarSprite.spriteName = value.avatarSpriteName;

				monsterTypeSprite.spriteName = MonsterBase.GetBgSpriteName(value.monsterLvlType,value.isMagical);

				attackLabel.text = value.GetShownDamage().ToString();
				hpLabel.text = value.MaxHp.ToString();
				armorLabel.text = value.fullAttr.extAttr.armor.ToString();
				// The 0% format multiplies by 100 and rounds, so 0.25 shows as 25%.
				hitLabel.text = string.Format("{0:0%}",value.attackProbability);
				dodgeLabel.text = string.Format("{0:0%}",value.defenseProbability);
				regisitLabel.text = string.Format("{0:0%}",value.fullAttr.extAttr.resistRate);

				List<CommonTooltipMonsterSkillAttribute> skillList = value.GetTooltipSkillList();
				for (int i = 0; i < skillList.Count; i++)
				{
					GameObject go = Instantiate(skillBase) as GameObject;
					if (go)
					{
						go.name = "skill_detail_" + i;
						go.transform.parent = table.transform;
						go.transform.localScale = Vector3.one;
						go.SetActive(true);

						CommonTooltipMonsterSkillAttribute attr = skillList[i];
						go.transform.Find("skill_name").GetComponent<UILabel>().text = attr.name;

						UILabel tempLabel = go.transform.Find("skill_detail").GetComponent<UILabel>();
						tempLabel.text = attr.detail;
						// The label and background are updated at once so the collider is sized
						// from the new text.
						tempLabel.Update();
						UISprite colliderBg = go.transform.Find("bg").GetComponent<UISprite>();
						colliderBg.UpdateAnchors();
						NGUITools.UpdateWidgetCollider(go.GetComponent<BoxCollider>(),colliderBg,false);
					}
				}
				table.Reposition();
			}
		}
	}

	protected override void Update ()
	{
		if (!hasScrollViewRefresh) 
		{
			hasScrollViewRefresh = true;
			scrollView.ResetPosition();
		}
		base.Update ();
	}
	
	protected override void Begin ()
	{
		base.Begin ();
		foreach(Transform i in table.transform.Cast<Transform>().ToArray())
		{
			NGUITools.DestroyImmediate(i.gameObject);
		}
		
		MonsterAttr = mMonsterAttr;

		newSprite.SetActive(mIsNew);

		hasScrollViewRefresh = false;
	}
	
	protected override void End ()
	{
		base.End ();
        foreach (Transform i in table.transform.Cast<Transform>().ToArray())
        {
            NGUITools.DestroyImmediate(i.gameObject);
        }

        if (GameData.curSceneType == SceneType.eTutorial && addTutorialIndexWhenClose)
        {
            addTutorialIndexWhenClose = false;
            TutorialTip.GetInstance().TutorialStepIndex++;
        }
	}
	
	
	public override void OnBgMaskClick()
	{
		
	}
}
