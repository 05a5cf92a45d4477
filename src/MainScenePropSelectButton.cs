/*
 * One prop button, either in the shop list or among the chosen slots according to type. Setting
 * Attr refreshes the visuals for that mode, and clicking registers the button as the panel's sale
 * or chosen selection.
 */
using UnityEngine;

public class MainScenePropSelectButton : MonoBehaviour {
    public MainScenePropPanel propPanel;
    public MainScenePropSelectButtonType type;
    public UISprite propSprite;
    public UISprite selectedSpite;
    public UILabel detailLabel;
    public UISprite lockSprite;
    private PropAttribute attr;
    public PropAttribute Attr {
        set {
            attr = value;
            if (type == MainScenePropSelectButtonType.MainScenePropForSale) {
                propSprite.spriteName = attr.spriteName;
                detailLabel.text = attr.detail;
                // The lock sprite shows on props that are not in the drop pool, which
                // OnSwitchClick refuses to move.
                lockSprite.gameObject.SetActive(!attr.isInDropPool);
            }
            else if (type == MainScenePropSelectButtonType.MainScenePropSelected) {
                // An empty chosen slot shows the sprite named "none".
                if (value == null)
                    propSprite.spriteName = "none";
                else
                    propSprite.spriteName = attr.spriteName;
            }
        }
        get {
            return attr;
        }
    }

    private void OnClick() {
        if (type == MainScenePropSelectButtonType.MainScenePropForSale) {
            propPanel.SelectedSaleButton = this;
        }
        else if (type == MainScenePropSelectButtonType.MainScenePropSelected) {
            propPanel.SelectedBuyedButton = this;
        }
    }
}
