/*
 * Button for one hero in the hero selection panel; clicking it hands the button to the panel's
 * Select.
 */
using UnityEngine;


public class MainSceneHeroButton : MonoBehaviour {
    public MainSceneSelectHeroPanel heroPanel;
    public UISprite selectSprite;
    public UISprite avatar;
    public UISprite lockSprite;
    public UILabel nameLabel;
    
	private HeroAttrClone attr;
    public bool isLock
    {
        // The lock state lives only in the lock sprite's active flag, with no separate field.
        set { lockSprite.gameObject.SetActive(value); }
        get { return lockSprite.gameObject.activeSelf; }
    }
    private bool mCommingSoon = false;
    public bool CommingSoon
    {
        get
        {
            return mCommingSoon;
        }
        set
        {
            mCommingSoon = value;
            // Setting this to false does not bring back the avatar or the name.
            if (value)
            {
                avatar.gameObject.SetActive(false);
                nameLabel.text = "?";
            }
        }
    }

	public HeroAttrClone heroAttr {
		set {
			attr = value;
			avatar.spriteName = attr.selectAvatarName;
			// A hero that is still locked shows "???" in place of its name.
			nameLabel.text = attr.isUnlock ? attr.actorName : "???";
		}
		get {
			return attr;
		}
	}
	
    private void OnClick() {
        heroPanel.Select = this;
    }
}
