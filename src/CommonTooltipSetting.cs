/*
 * Settings panel for volume, full screen and resolution. Awake builds the list of supported
 * resolutions once. Begin sizes the panel according to whether restart and quit are shown, fills
 * the pop-up list, selects the current resolution and records the starting volumes. Slider changes
 * apply at once, closing restores the recorded volumes, and confirm applies the chosen resolution
 * and the full-screen flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class CommonTooltipSetting : CommonTooltipPanelBase 
{
	public UIButton restartBtn;

	public UIButton quitBtn;

	public UIButton closeBtn;

	public UISprite bgSprite;

	public UISlider musicVolume;

	public UISlider soundVolume;

	public UIToggle fullScreenCheck;

	public UIPopupList popList;

	[HideInInspector]
	public bool showButtons = true;

	public GameObject resolutionObj;
	
	float beginSoundVolume;
	float beginMusicVolume;
	List<Resolution> availableResolutionList = new List<Resolution>(); //可用的分辨率list
	List<string> availableResolutionStringList = new List<string>();//可用的分辨率string list

	/// <summary>
	/// Keeps only resolutions whose width over height, as a float, exactly equals 4:3, 16:9 or
	/// 16:10. For example, 1920x1080 gives the same float as 16f/9f and is kept, while 1280x1024 is
	/// dropped.
	/// </summary>
	private void DoCheckAvailableResolution()
	{
		availableResolutionList.Clear();
		availableResolutionStringList.Clear();
		
		float ratio4x3 = 4f/3f;
		float ratio16x9 = 16f/9f;
		float ratio16x10 = 16f/10;
      
        Resolution[] resolutions = UnityEngine.Screen.resolutions;

        for (int i = 0; i < resolutions.Length; i++)
        {
            Resolution theResolution = resolutions[i];
			float currentRatio = (float)theResolution.width / theResolution.height; //当前分辨率比例
			if (currentRatio == ratio4x3 || currentRatio == ratio16x9 || currentRatio == ratio16x10)
			{
				availableResolutionList.Add(theResolution);
				// The two lists stay index-aligned, so a position in the string list finds its
				// Resolution.
				availableResolutionStringList.Add(theResolution.width + "*" + theResolution.height);
			}
		}
	}

	void Awake()
	{
		DoCheckAvailableResolution();
	}

	protected override void Begin ()
	{
		base.Begin ();
		if (showButtons)
		{
			bgSprite.height = 230;
			restartBtn.gameObject.SetActive(true);
			quitBtn.gameObject.SetActive(true);
		}
		else
		{
			bgSprite.height = 150;
			restartBtn.gameObject.SetActive(false);
			quitBtn.gameObject.SetActive(false);
		}

        fullScreenCheck.SetValue(UnityEngine.Screen.fullScreen, false);


        popList.items.Clear();
        // Defaults to the first entry when the current screen size is not in the list.
        int currentIndex = 0;
        for (int i = 0; i < availableResolutionStringList.Count; i++)
        {
            popList.items.Add(availableResolutionStringList[i]);
            if (UnityEngine.Screen.width == availableResolutionList[i].width)
            {
                if (UnityEngine.Screen.height == availableResolutionList[i].height)
                {
                    currentIndex = i;
                }
            }
        }

        // With no supported resolutions, the pop-up value is left unchanged.
        if (availableResolutionStringList.Count > 0)
        {
            popList.value = availableResolutionStringList[currentIndex];
        }

		beginMusicVolume = GameData.GetMusic();
		beginSoundVolume = GameData.GetSoundEffect();
		musicVolume.value = GameData.GetMusic();
		soundVolume.value = GameData.GetSoundEffect();
	}

	public override void OnBgMaskClick ()
	{
	}

	/// <summary>
	/// Restores the volumes captured in Begin, because slider changes were saved as the sliders
	/// moved.
	/// </summary>
	public void OnCloseBtnClick()
	{
		musicVolume.value = beginMusicVolume;
		soundVolume.value = beginSoundVolume;
		UnShow();
	}

	/// <summary>
	/// Passes this panel as the hint's receiver; OnHintButtonClick with index 0 calls
	/// Hero.QuitDiablo(true).
	/// </summary>
	public void OnQuitBtnClick()
	{
		CommonTooltip.Instance.ShowHintTip(true,Localization.Get("cm_tip")
			,Localization.Get("at_really_want_to_quit"),
			Localization.Get("cm_confirm"),
			Localization.Get("cm_cancel"),
			this);
		UnShow();
	}
	
	public void OnHintButtonClick(int index)
	{
		if (index == 0)
		{
			Hero.QuitDiablo(true);
		}
	}

	public void OnRestartBtnClick()
	{
		UnShow();

		// In the tutorial, the tutorial scene is reloaded with both wall animations.
		if (GameData.curSceneType == SceneType.eTutorial)
		{
			CommonTooltip.Instance.ShowLoading("diablo_tutorial", true, true, null);
		}
		else
		{
			Hero.QuitDiablo(null);
		}
	}

	public void OnMusicVolumeChange()
	{
		GameData.SetMusic(musicVolume.value);
	}

	public void OnSoundVolumeChange()
	{
        GameData.SetSoundEffect(soundVolume.value);
	}

	public void OnFullScreenSelect()
	{
	}

	public void OnPopListSelect()
	{
	}

	public void OnConfirmClick()
	{
        // IndexOf maps the chosen text back to its Resolution. An unknown value skips the change,
        // and the panel still closes.
        int selectIndex = availableResolutionStringList.IndexOf(popList.value);
        if (selectIndex >= 0)
        {
            Resolution selectResolution = availableResolutionList[selectIndex];
            Screen.SetResolution(selectResolution.width,selectResolution.height,fullScreenCheck.value);
        }
		UnShow();
	}
}
