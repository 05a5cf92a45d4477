/*
 * Runs the prop shop. Start lists every pooled prop whose type is not among the original prop
 * types, sorts them, and clones a sale button per prop into the table. It then fills the selected
 * slots from those original types, leaving extra slots empty. Sale and chosen selections are
 * tracked separately, and each setter moves the highlight sprite. OnSwitchClick moves or swaps a
 * prop between the selected sale button and the selected slot. SaveProp writes the chosen types to
 * PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;


public class MainScenePropPanel : MonoBehaviour {
    public MainScene mainScene;
    public System.Collections.Generic.List<MainScenePropSelectButton> selectPropList = new System.Collections.Generic.List<MainScenePropSelectButton>();
    public UIButton switchButton;
    public GameObject propBase;
    public UITable table;
    private System.Collections.Generic.List<MainScenePropSelectButton> salePropList = new System.Collections.Generic.List<MainScenePropSelectButton>();

    private MainScenePropSelectButton mSelectedSaleButton;
    public MainScenePropSelectButton SelectedSaleButton
    {
        get
        {
            return mSelectedSaleButton;
        }
        set
        {
            // The old highlight is turned off before the new one is turned on, so at most one sale
            // button is lit; assigning null just clears it.
            if (mSelectedSaleButton != null)
            {
                mSelectedSaleButton.selectedSpite.gameObject.SetActive(false);
            }
            mSelectedSaleButton = value;
            if (value != null)
            {
                value.selectedSpite.gameObject.SetActive(true);
            }
        }
    }
    private MainScenePropSelectButton mSelectedBuyedButton;
    public MainScenePropSelectButton SelectedBuyedButton
    {
        get
        {
            return mSelectedBuyedButton;
        }
        set
        {
            if (mSelectedBuyedButton != null)
            {
                mSelectedBuyedButton.selectedSpite.gameObject.SetActive(false);
            }
            mSelectedBuyedButton = value;
            if (value != null)
            {
                value.selectedSpite.gameObject.SetActive(true);
            }
        }
    }

	/// <summary>
	/// Drop-pool props come before the rest, then lower full cost comes first. For example, a pool
	/// prop costing 50 sorts after a pool prop costing 30 but before any non-pool prop. The same
	/// reference or a null on either side gives 0.
	/// </summary>
	public static int CompareByOrder(PropAttribute a, PropAttribute b)
	{
		if (a != b)
		{
			if (a != null && b != null)
			{
				if (a.isInDropPool && !b.isInDropPool)
				{
					return -1;
				}
				else if (!a.isInDropPool && b.isInDropPool)
				{
					return 1;
				}
				else
				{
						
					if (a.GetFullCost() < b.GetFullCost())
							return -1;
					else if (a.GetFullCost() > b.GetFullCost())
							return 1;
					else
							return 0;
				}
			}
		}
		
		return 0;
	}
	
    void Start() {
		System.Collections.Generic.List<PropType> originPropTypesList = GameData.GetOriginPropTypes();
        List<PropAttribute> temp = new List<PropAttribute>();

        // Props whose type is already among the original types are left out of the sale list.
        foreach (PropAttribute i in GameData.propPool.Values)
        {
            bool shouldSkipSpriteList = false;

            for (int j = 0; j < originPropTypesList.Count; j++)
            {
                if (i.type == originPropTypesList[j])
                {
                    shouldSkipSpriteList = true;
                    break;
                }
            }

            if (!shouldSkipSpriteList)
            {
                temp.Add(i);
            }
        }

        temp.Sort(CompareByOrder);

		// Buttons are named prop_0, prop_1 … in sorted order, and the list entry is added even
		// without the component, so indices match temp.
		for (int i = 0; i < temp.Count; i++) {
			PropAttribute attr = temp[i];
			GameObject obj = Instantiate(propBase) as GameObject;
			obj.name = "prop_" + i;
			obj.transform.parent = table.transform;
			obj.transform.localScale = Vector3.one;
			MainScenePropSelectButton propButton = obj.GetComponent<MainScenePropSelectButton>();
			if (propButton) {
                propButton.Attr = attr;
            }
            salePropList.Add(propButton);
		}
		// The template is hidden only after cloning, so the clones keep its active state and the
		// template does not show as an extra row.
		propBase.SetActive(false);

        for (int i = 0; i < selectPropList.Count; i++) {
            if (i < originPropTypesList.Count)
            {
                selectPropList[i].Attr = GameData.propPool[originPropTypesList[i]];
            }
			else
			{
                selectPropList[i].Attr = null;
			}
		}
        // Lays out the newly parented clones.
        table.Reposition();
    }

    public void OnCloseBtnClick() {
        

    }

    public void OnSwitchClick() {
        // Plays the wrong sound when no sale button is chosen, the chosen one has no prop, or no
        // slot is chosen.
        if (SelectedSaleButton == null || SelectedSaleButton.Attr == null || SelectedSaleButton.Attr.type == PropType.PT_NONE || SelectedBuyedButton == null)
        {
			Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
            return;
        }
        // Only props in the drop pool can be moved; a locked prop does nothing, with no sound.
        if (SelectedSaleButton.Attr.isInDropPool) {
            // An empty slot takes the prop, the sale button is hidden and deselected, and the
            // table closes the gap.
            if (SelectedBuyedButton.Attr == null || SelectedBuyedButton.Attr.type == PropType.PT_NONE) {
                SelectedBuyedButton.Attr = SelectedSaleButton.Attr;
                SelectedSaleButton.gameObject.SetActive(false);
                SelectedSaleButton = null;
                table.Reposition();
            }
            else {
                // A filled slot swaps props with the sale button, which then shows and locks
                // according to the slot's former prop.
                PropAttribute a = SelectedSaleButton.Attr;
                SelectedSaleButton.Attr = SelectedBuyedButton.Attr;
                SelectedBuyedButton.Attr = a;
            }
        }
    }

	private void SaveProp() {
		string s = string.Empty;
		// Empty slots are skipped, so two filled slots give their two type names joined by a
		// single comma.
		for (int i = 0; i < selectPropList.Count; i++) {
			MainScenePropSelectButton button = selectPropList[i];
			if (button.Attr != null && button.Attr.type != PropType.PT_NONE) {
				if (s.Length > 0) {
					s += ',';
				}
				s += button.Attr.type.ToString();
			}
		}
		PlayerPrefs.SetString("OriginPropTypes", s);
	}
}
