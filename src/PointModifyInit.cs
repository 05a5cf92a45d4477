using UnityEngine;

/// <summary>
/// Spends the attribute points won at a level-up: each click puts one point into strength,
/// dexterity, intelligence or stamina; the panel closes when none is left.
/// </summary>
public class PointModifyInit : CommonTooltipPanelBase
{
	public UILabel pointLabel;
	public UILabel attrLabel;
	public UIButton strengthBtn;
	public UIButton dexBtn;
	public UIButton intelligenceBtn;
	public UIButton staminaBtn;

	void Awake()
	{
		EventDelegate.Add(strengthBtn.onClick, delegate { AddPoint(0); });
		EventDelegate.Add(dexBtn.onClick, delegate { AddPoint(1); });
		EventDelegate.Add(intelligenceBtn.onClick, delegate { AddPoint(2); });
		EventDelegate.Add(staminaBtn.onClick, delegate { AddPoint(3); });
	}

	protected override void Begin()
	{
		Refresh();
		base.Begin();
	}

	private void Refresh()
	{
		Hero hero = Hero.getInstance();
		BaseAttribute baseAttr = hero.baseAttr;
		pointLabel.text = hero.attrPoints.ToString();
		attrLabel.text = "STR " + baseAttr.strength + "\nDEX " + baseAttr.dex + "\nINT " + baseAttr.intelligence + "\nSTA " + baseAttr.stamina;
	}

	/// <summary>
	/// 0 strength, 1 dexterity, 2 intelligence, 3 stamina.
	/// </summary>
	public void AddPoint(int attr)
	{
		Hero hero = Hero.getInstance();
		if (hero.attrPoints <= 0)
		{
			UnShow();
			return;
		}
		hero.attrPoints--;
		switch (attr)
		{
			case 0: hero.baseAttr.strength++; break;
			case 1: hero.baseAttr.dex++; break;
			case 2: hero.baseAttr.intelligence++; break;
			case 3: hero.baseAttr.stamina++; break;
		}
		hero.RefreshEquipBonus(false, false, false);
		Refresh();
		if (hero.attrPoints <= 0)
		{
			UnShow();
		}
	}

	public override void OnBgMaskClick()
	{
	}
}
