/*
 * Shows the leaderboard for one of two boards and either the global or the friend range. The first
 * Show sets defaults, subscribes to SteamWork.requestEnd and requests data. Each request shows a
 * loading spinner, which Update rotates until OnRequestBack fills the player row and the item
 * rows. The subscription is removed in OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;


public class MainSceneLeaderBoardPanel : MonoBehaviour {
    public MainScene mainScene;
    public UISprite[] modeSprites;

    public UISprite globalSprite;
    public UILabel globalLabel;
    public UISprite friendSprite;
    public UILabel friendLabe;

    public UILabel yourRankingLabel;
    public UILabel yourLevelLabel;
    public UILabel yourScoreLabel;

    public LeaderBoardItem[] boardItems;
    public UISprite loadingSprite;
    public GameObject loadingBg;

    //等待图标旋转帧率
    /// <summary>
    /// 每秒转几帧
    /// </summary>
    public int loadingFPS = 6;

    public UIScrollView scroll;
    /// <summary>
    /// Board names are sent as-is to the request; their count decides how mode indices wrap.
    /// </summary>
    private string[] leaderBoardNames = new string[] {"RSK", "RSK_DT"};
    private int mCurModeIndex;
    public int CurModeIndex
    {
        set 
        { 
            // Mathf.Abs and the modulo wrap the index; with two boards, -1 becomes 1 and 2 becomes
            // 0, so the left and right buttons cycle.
            mCurModeIndex = Mathf.Abs(value) % leaderBoardNames.Length;
            for (int i = 0; i < modeSprites.Length; i++)
            {
                if (mCurModeIndex == i)
                    modeSprites[i].gameObject.SetActive(true);
                else
                    modeSprites[i].gameObject.SetActive(false);
            }
        }
        get { return mCurModeIndex; }
    }

    private LeaderboardType mCurRange;
    public LeaderboardType CurRange
    {
        set 
        {
            mCurRange = value;
            if (value == LeaderboardType.eGlobal)
            {
                globalSprite.spriteName = "select_left_hl";
                // The selected tab uses this highlight colour, the same one the friend label gets
                // when it is selected.
                globalLabel.color = new Color(0.968627451f, 0.7215686275f, 0.3294117647f);
                friendSprite.spriteName = "select_right";
                friendLabe.color = Color.white;
            }
            else
            {
                globalSprite.spriteName = "select_left";
                globalLabel.color = Color.white;
                friendSprite.spriteName = "select_right_hl";
                friendLabe.color = new Color(0.968627451f, 0.7215686275f, 0.3294117647f);
            }
        }
        get { return mCurRange; }
    }
    private bool mIsInited = false;
    private bool mIsRequesting = false;
    private float mLoadingDelta = 0;

    public void Show() {
        gameObject.SetActive(true);
        // Only the first Show resets the view and subscribes, so later shows keep the last results
        // and never subscribe twice.
        if (!mIsInited) {
            CurModeIndex = 0;
            CurRange = LeaderboardType.eGlobal;
            mIsInited = true;
            this.yourLevelLabel.text = "-";
            this.yourRankingLabel.text = "-";
            this.yourScoreLabel.text = "-";
            for (int i = 0; i < boardItems.Length; i++) {
                boardItems[i].gameObject.SetActive(false);
            }
            SteamWork.requestEnd += OnRequestBack;
            RequestData();
        }
    }

    void OnDestroy() {
        SteamWork.requestEnd -= OnRequestBack;
    }

    private void Update() {
        if (mIsRequesting) {
            mLoadingDelta += Time.deltaTime;
            // With loadingFPS 6 the spinner steps every 1/6 second by 45 degrees, so a full turn
            // takes 8 steps, about 1.33 seconds.
            float frameInterval = 1f / loadingFPS;
            if (mLoadingDelta >= frameInterval) {
                mLoadingDelta = 0f;
                loadingSprite.transform.Rotate(0, 0, 45, Space.Self);
            }
       }
    }
	public void RequestData() {
        loadingBg.SetActive(true);
        mIsRequesting = true;
        // Asks for as many entries as there are rows to fill.
        Singleton2Mono<SteamWork>.GetInstance().GetLeaderboardData( leaderBoardNames[CurModeIndex],CurRange, boardItems.Length);
    }

    /// <summary>
    /// The type argument is not read; rows are filled in the order of the list.
    /// </summary>
    private void OnRequestBack(LeaderboardType type, List<LeaderboardInfo> list, LeaderboardInfo my) {
        mIsRequesting = false;
        loadingBg.SetActive(false);
        if (my != null) {
            this.yourRankingLabel.text = my.rankIndex.ToString();
            this.yourLevelLabel.text = my.reachedLevel.ToString();
            this.yourScoreLabel.text = my.scores.ToString();
        }
        else {
            this.yourRankingLabel.text = "-";
            this.yourLevelLabel.text = "-";
            this.yourScoreLabel.text = "-";
        }

        for (int i = 0; i < boardItems.Length; i++) {
            if (i < list.Count) {
                boardItems[i].gameObject.SetActive(true);

                // The rank shown comes from the row position with two digits, for example 1
                // becomes "01", not from the entry's own rank.
                boardItems[i].rankingLabel.text = string.Format("{0:D2}", i + 1);
                boardItems[i].heroNameLabel.text = list[i].nickName;
                boardItems[i].floorLabel.text = list[i].reachedLevel.ToString();
                boardItems[i].scoreLabel.text = list[i].scores.ToString();
            }
            else {
                // Rows beyond the returned entries are hidden, so a short list leaves no stale
                // rows.
                boardItems[i].gameObject.SetActive(false);
            }
        }
        // Puts the scroll view back in place after the row contents change.
        scroll.ResetPosition();
    }

    /// <summary>
    /// 全局按钮点击事件
    /// </summary>
	public void OnGlobalBtnClick() {
        CurRange = LeaderboardType.eGlobal;
        RequestData();
    }
    /// <summary>
    /// 好友按钮点击事件
    /// </summary>
    public void OnFriendBtnClick() {
        CurRange = LeaderboardType.eFriend;
        RequestData();
    }
    /// <summary>
    /// 模式向左切换按钮点击事件
    /// </summary>
    public void OnModeLeftBtnClick() {
        // The setter wraps the index, so stepping left from board 0 goes to the last board.
        CurModeIndex--;
        RequestData();
    }
    /// <summary>
    /// 模式向右切换按钮点击事件
    /// </summary>
    public void OnModeRightBtnClick() {
        CurModeIndex++;
        RequestData();
    }

    /// <summary>
    /// 点击返回按钮事件
    /// </summary>
    public void OnBackBtnClick() {
        mainScene.DismissAllPanel();
        mainScene.mainPanel.gameObject.SetActive(true);
    }
}
