/*
 * Fills the skill shop with up to goodsCount skills, drawn at random without repeats from the
 * learnable skills the hero has not learned yet. The draw happens once while isInited is false,
 * and every Init then relabels one button per slot. Buy learns a skill for gold, empties its slot
 * and redraws the labels.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The skill shop beside the bag: learnable skills the hero does not know yet, each learned for
/// gold.
/// </summary>
public class BackpackSkillShopPanel : MonoBehaviour
{
	public static bool isInited;

	public int goodsCount = 3;
	public int basePrice = 100;
	public List<UIButton> goodsButtons = new List<UIButton>();
	[HideInInspector]
	public List<HeroSkillAttribute> goods = new List<HeroSkillAttribute>();

	void Awake()
	{
		// Buttons beyond those already set in the scene are made here, so goodsButtons ends with
		// at least goodsCount entries.
		for (int i = goodsButtons.Count; i < goodsCount; i++)
		{
			// index is copied on each pass so each button's delegate keeps its own slot number.
			int index = i;
			goodsButtons.Add(BackpackInit.CreateButton(transform, "shop_skill_" + i, delegate { Buy(index); }));
		}
	}

	public int GetPrice()
	{
		// Every skill costs the same, basePrice passed through GameData.EquipCostConvert.
		return GameData.EquipCostConvert(basePrice);
	}

	public void Init()
	{
		// isInited is static, so one draw holds for every panel until something sets it false.
		if (!isInited)
		{
			goods.Clear();
			List<HeroSkillAttribute> pool = new List<HeroSkillAttribute>(HeroSkillTemplete.GetLearnableSkillList());
			pool.RemoveAll(s => SkillUI.IsSkillLearned(s.skillType));
			while (goods.Count < goodsCount && pool.Count > 0)
			{
				int r = Random.Range(0, pool.Count);
				goods.Add(pool[r]);
				pool.RemoveAt(r);
			}
			isInited = true;
		}
		for (int i = 0; i < goodsButtons.Count; i++)
		{
			bool has = i < goods.Count && goods[i] != null;
			goodsButtons[i].gameObject.SetActive(has);
			if (has)
			{
				goodsButtons[i].GetComponent<UILabel>().text = goods[i].skillName + " " + GetPrice();
			}
		}
	}

	public void Buy(int index)
	{
		HeroSkillAttribute attr = goods[index];
		int price = GetPrice();
		// A right click shows the skill's detail with its price and mana cost instead of learning it.
		if (attr != null && UICamera.currentTouchID == -2)
		{
			CommonTooltip.Instance.ShowBackpackItemDetail(true, null, attr.skillType.ToString(), attr.skillName, attr.skillDetail, true, price, true, attr.mpCost);
			return;
		}
		// Gold is short, the slot is empty or the skill is already known: nothing is learned and
		// the wrong sound plays.
		if (attr != null && GameData.userProperty.goldCoins >= price && !SkillUI.IsSkillLearned(attr.skillType))
		{
			GameData.userProperty.goldCoins -= price;
			SkillUI.learnSkill(attr, true);
			// The emptied slot hides its button in Init, and since isInited stays true the other
			// goods are not drawn again.
			goods[index] = null;
			Singleton2Mono<AudioManager>.GetInstance().PlayMoneySold();
			Init();
			BackpackInit.Instance.RefreshAttrbuite();
		}
		else
		{
			Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
		}
	}
}
