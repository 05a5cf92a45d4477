using UnityEngine;

/// <summary>
/// Base of the skill bar: the skill that waits for the player to pick its target, shared by the
/// whole bar (like PropUI's pending prop).
/// </summary>
public class SkillUIBase : MonoBehaviour
{
    public static SkillBase curSkill;
    public static bool isTesting;   // cast from the debug buttons: costs no MP

    /// <summary>
    /// With isClear, drops the pending skill (level change).
    /// </summary>
    public static void JudgeInSkillDirection(bool isClear)
    {
        if (isClear && curSkill != null)
        {
            CancelSelectedSkill();
        }
    }

    public static void CancelSelectedSkill()
    {
        curSkill = null;
        isTesting = false;
        GameData.GetCurrentSkillLayerScript().EndDirection();
    }
}
