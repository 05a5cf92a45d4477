/*
 * Click handlers for the main view. Two of them cross the two background tracks in opposite
 * directions, and three open named screens through the shared loading tooltip. One opens an
 * external page in the browser.
 */
using UnityEngine;

public class MainViewButton : CommonClickButton
{
    public MainScene mainScene;

    // 转换到英雄几个方式
    public void OnToHeroSelectClick()
    {
        // The two calls pass mirrored 1.0/0.0 values, and OnBacktoMainPanelClick swaps them back.
        Singleton2Mono<AudioManager>.GetInstance().PlayGradientVolume("mainbg", 1.0f, 0.0f, 2.0f, false);
        Singleton2Mono<AudioManager>.GetInstance().PlayGradientVolume("mainbg2", 0.0f, 1.0f, 2.0f, false);
    }

    public void OnSwitchHeroClick()
    {
        CommonTooltip.Instance.ShowLoading("hero_select", true, true);
    }

    public void OnFriendClick()
    {
        CommonTooltip.Instance.ShowLoading("team_select", true, true);
    }

    public void OnShopButtonClick()
    {
        // When this store flag is set, the shop button does nothing.
        if (GameData.isSamsungAppsStore)
        {
            return;
        }
        CommonTooltip.Instance.ShowLoading("shop", true, true);
    }

    public void OnFeedbackButtonClick()
    {
        Application.OpenURL("http://game.example/");
    }

    // 转换到主面板
    public void OnBacktoMainPanelClick()
    {
        // 背景声音切换
        Singleton2Mono<AudioManager>.GetInstance().PlayGradientVolume("mainbg", 0.0f, 1.0f, 2.0f, false);
        Singleton2Mono<AudioManager>.GetInstance().PlayGradientVolume("mainbg2", 1.0f, 0.0f, 2.0f, false);
    }
}
