/*
 * Button that shows one god: setting Attr stores it and fills the icon and a two-line label with
 * its name and detail.
 */
using UnityEngine;


public class MainSceneGodSelectButton : MonoBehaviour {
    public MainScene mainScene;
    public UISprite iconSprite;
    public UILabel detailLabel;
    public UISprite selectedSprite;

    private GodAttribute mAttr;
    public GodAttribute Attr
    {
        set 
        {
            mAttr = value;
            // A null value clears the stored attribute but leaves the icon and the text as they
            // were.
            if (value != null)
            {
					iconSprite.spriteName = value.spriteName;

                // GameData.isChinese picks the Chinese text. Otherwise the English text is shown.
                if (GameData.isChinese)
                    detailLabel.text = value.name + "\n" + value.detail;
                else
                    detailLabel.text = value.nameEn + "\n" + value.detailEn;
            }
        }
        get 
        {
            return mAttr;
        }
    }

    private void OnClick() {
    }
}
