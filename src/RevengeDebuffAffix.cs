using UnityEngine;

/// <summary>
/// 冤魂词条debuff
/// 冤魂词条，员工攻击匹配怪物为-50HP（ 只对员工有效果 ）
/// </summary>
public class RevengeDebuffAffix : CureDebuffAffix
{
	/// <summary>
	/// Takes its behaviour entirely from CureDebuffAffix.
	/// </summary>
	public RevengeDebuffAffix():base()
    {
        isTargetSelf = true;
    }
}
