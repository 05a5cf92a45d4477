using UnityEngine;

/// <summary>
/// The hero's status: level, experience, unspent points and the base attributes, and the talents
/// (GeniusDatabase) not learned yet: a click on one spends a genius point on it.
/// </summary>
public class CommonTooltipHeroStatus : CommonTooltipPanelBase
{
	public UILabel nameLabel;
	public UILabel levelLabel;
	public UILabel attrLabel;
	public UILabel pointLabel;
	public UIGrid geniusGrid;
	public GameObject geniusBase;

	protected override void Begin()
	{
		Refresh();
		base.Begin();
	}

	void Refresh()
	{
		Hero hero = Hero.getInstance();
		BaseAttribute a = hero.baseAttr;
		nameLabel.text = hero.actorName;
		levelLabel.text = hero.level + " (" + hero.exp + ")";
		attrLabel.text = "HP " + hero.MaxHp + "\nMP " + hero.MaxMp + "\nSTR " + a.strength + "\nDEX " + a.dex
			+ "\nINT " + a.intelligence + "\nSTA " + a.stamina;
		pointLabel.text = hero.attrPoints + " / " + hero.geniusPoints;

		foreach (Transform child in geniusGrid.transform)
		{
			child.gameObject.SetActive(false);
			Destroy(child.gameObject);
		}
		foreach (AffixBaseAttribute attr in GeniusDatabase.GetGeniusList())
		{
			GeniusAffixType type = (GeniusAffixType)attr.id;
			if (hero.geniusList.Contains(type))
			{
				continue;
			}
			GameObject obj = Instantiate(geniusBase) as GameObject;
			obj.name = "genius_" + type;
			obj.transform.parent = geniusGrid.transform;
			obj.transform.localScale = Vector3.one;
			obj.SetActive(true);
			obj.transform.Find("name").GetComponent<UILabel>().text = attr.affixName + ": " + attr.affixDetail;
			EventDelegate.Add(obj.GetComponent<UIButton>().onClick, delegate { OnGeniusClick(attr); });
		}
		geniusGrid.Reposition();
	}

	/// <summary>
	/// The talent's affix works on the hero from now on (geniusAffixSkillList); each is learned once.
	/// </summary>
	void OnGeniusClick(AffixBaseAttribute genius)
	{
		Hero hero = Hero.getInstance();
		if (hero.geniusPoints <= 0)
		{
			Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
			return;
		}
		hero.geniusPoints--;
		hero.geniusList.Add((GeniusAffixType)genius.id);
		AffixSkillBase affix = GeniusAffixFactory.GenerateByType((GeniusAffixType)genius.id);
		affix.SetAffixAttr(genius);
		affix.SetOwner(hero);
		affix.SetTarget(hero);
		hero.geniusAffixSkillList.Add(affix);
		hero.RefreshEquipBonus(false, false);
		Refresh();
	}
}
