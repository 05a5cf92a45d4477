using UnityEngine;

/// <summary>
/// The hero's status: level, experience, unspent points and the base attributes.
/// </summary>
public class CommonTooltipHeroStatus : CommonTooltipPanelBase
{
	public UILabel nameLabel;
	public UILabel levelLabel;
	public UILabel attrLabel;
	public UILabel pointLabel;

	protected override void Begin()
	{
		Hero hero = Hero.getInstance();
		BaseAttribute a = hero.baseAttr;
		nameLabel.text = hero.actorName;
		levelLabel.text = hero.level + " (" + hero.exp + ")";
		attrLabel.text = "HP " + hero.curMaxHp + "\nMP " + hero.curMaxMp + "\nSTR " + a.strength + "\nDEX " + a.dex
			+ "\nINT " + a.intelligence + "\nSTA " + a.stamina;
		pointLabel.text = hero.attrPoints + " / " + hero.geniusPoints;
		base.Begin();
	}
}
