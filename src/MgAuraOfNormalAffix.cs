using System.Collections;

/// <summary>
/// 魔法光环(普通): while the holder lives and can act, the boss of the floor deals more magic damage.
/// </summary>
public class MgAuraOfNormalAffix : MgAuraOfBossAffix
{
    protected override IEnumerable Targets()
    {
        return new Actor[] { GameData.GetBossMonster() };
    }
}
