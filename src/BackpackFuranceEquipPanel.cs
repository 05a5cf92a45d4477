using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The furnace beside the bag: up to slotCount bag items laid in, and the success rate they give
/// (a tenth per quality step of each item, at most 1).
/// </summary>
public class BackpackFuranceEquipPanel : MonoBehaviour
{
	public int slotCount = 3;
	public List<BackpackFuranceSlot> slotList = new List<BackpackFuranceSlot>();
	public UILabel rateLabel;
	[HideInInspector]
	public float furanceRate;

	void Awake()
	{
		for (int i = slotList.Count; i < slotCount; i++)
		{
			slotList.Add(BackpackInit.CreateSlot<BackpackFuranceSlot>(transform, "furance_slot_" + i));
		}
	}

	public bool ContainsItem(EquipAttribute attr)
	{
		return slotList.Exists(s => s.attr == attr);
	}

	public void CalculateFuranceRate()
	{
		furanceRate = 0f;
		foreach (BackpackFuranceSlot slot in slotList)
		{
			if (BackpackSlot.IsEquipExist(slot.attr))
			{
				furanceRate += 0.1f * (int)slot.attr.quality;
			}
		}
		furanceRate = Mathf.Min(furanceRate, 1f);
		rateLabel.text = string.Format("{0:0%}", furanceRate);
	}

	public void Clear()
	{
		foreach (BackpackFuranceSlot slot in slotList)
		{
			slot.attr = null;
			slot.originPosition = -1;
			slot.RefreshSlotByEquipAttr(true);
		}
		CalculateFuranceRate();
	}
}
