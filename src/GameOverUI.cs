using UnityEngine;

/// <summary>
/// The end of a run. After a death the hero is first offered a revive for tokens (button 0) or to
/// give up (button 1); then the summary shows the floor reached and the coins kept, where
/// coinBonus adds a share and isCoinPunished takes half, and restart goes back to town.
/// </summary>
public class GameOverUI : CommonTooltipPanelBase
{
	public static float coinBonus;
	public static bool isCoinPunished;
	public static bool isCompleted;

	[HideInInspector]
	public bool isGameOver;

	public UILabel titleLabel;
	public UILabel floorLabel;
	public UILabel coinLabel;
	public UILabel reviveCostLabel;
	public AlertViewButton reviveBtn;
	public AlertViewButton giveUpBtn;
	public UIButton restartBtn;

	// The revive price last offered; a failed revive keeps the price, so it is not offered again.
	private int offeredPrice;

	void Awake()
	{
		reviveBtn.index = 0;
		giveUpBtn.index = 1;
		EventDelegate.Add(restartBtn.onClick, OnRestartClick);
	}

	public int GetCoinBonus()
	{
		int gold = GameData.userProperty.goldCoins;
		return isCoinPunished ? -gold / 2 : Mathf.FloorToInt(gold * coinBonus);
	}

	protected override void Begin()
	{
		Hero hero = Hero.getInstance();
		bool offerRevive = hero.state == ActorState.eDied && !isGameOver && !isCompleted && hero.reliveTokenCoins != offeredPrice;
		reviveBtn.gameObject.SetActive(offerRevive);
		giveUpBtn.gameObject.SetActive(offerRevive);
		reviveCostLabel.gameObject.SetActive(offerRevive);
		restartBtn.gameObject.SetActive(!offerRevive);
		if (offerRevive)
		{
			offeredPrice = hero.reliveTokenCoins;
			reviveCostLabel.text = hero.reliveTokenCoins.ToString();
			reviveBtn.target = hero.gameObject;
			giveUpBtn.target = hero.gameObject;
		}
		titleLabel.text = Localization.Get(isGameOver || isCompleted ? "cm_completed" : "cm_game_over");
		floorLabel.text = GameData.curLvlPoint.ToString();
		coinLabel.text = (GameData.userProperty.goldCoins + GetCoinBonus()).ToString();
		base.Begin();
	}

	public override void OnBgMaskClick()
	{
	}

	protected override void OnEscapeClick()
	{
	}

	/// <summary>
	/// Keeps the coins with their bonus and starts a new run from town, as the settings' restart
	/// does. A dead hero leaves its gift in a tombstone on this floor for the next hero.
	/// </summary>
	public void OnRestartClick()
	{
		if (Hero.getInstance().state == ActorState.eDied)
		{
			Hero.getInstance().CreateHeroGift();
			PlayerPrefs.SetInt("diedLevel", GameData.curLvlPoint);
		}
		GameData.userProperty.goldCoins = Mathf.Max(0, GameData.userProperty.goldCoins + GetCoinBonus());
		GameData.userProperty.UpdateSelf();
		offeredPrice = 0;
		isCompleted = false;
		UnShow();
		Hero.QuitDiablo(null);
	}
}
