using UnityEngine;

/// <summary>
/// Shows the main-hand weapon of the weapon set in use. The backpack's two set buttons are also
/// of this kind: each switches the hero to its set.
/// </summary>
public class BattlePageSwitchWeaponDisplay : MonoBehaviour
{
	public UISprite weaponSprite;

	public void Show(EquipAttribute mainHand)
	{
		weaponSprite.gameObject.SetActive(mainHand != null);
		if (mainHand != null)
		{
			weaponSprite.spriteName = mainHand.spriteName;
		}
	}

	public void OnSwitchTo1Click()
	{
		SwitchTo(false);
	}

	public void OnSwitchTo2Click()
	{
		SwitchTo(true);
	}

	void SwitchTo(bool useBackup)
	{
		Hero hero = Hero.getInstance();
		hero.SwitchEquip(useBackup);
		BackpackInit.Instance.RefreshAll();
	}
}
