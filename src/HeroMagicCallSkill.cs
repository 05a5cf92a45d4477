/*
 * Summons a copy of the hero as a puppet on a random free grid cell. Init needs usableGridList to
 * be non-empty; InitPuppet then replaces any existing puppet, copies the hero into the new one and
 * removes the chosen cell from the list. A dead or missing puppet triggers ReInitPuppet and
 * CancelSkill, either through DoWork or through the puppet's onDied handler. EndWork hides the
 * puppet and returns its cell.
 */
using UnityEngine;

public class HeroMagicCallSkill : SkillBase
{
    /// <summary>
    /// Static, so every instance shares one puppet, and a new cast replaces any earlier one.
    /// </summary>
    static protected Actor puppet = null;

    public HeroMagicCallSkill()
    {
        needRepeat = true;
        isAutoSkill = true;
        isSingleTarget = true;
    }

    protected override bool Init()
    {
        if (!base.Init() || !CheckIsUsable())
            return false;

        InitPuppet();

        return true;
    }

    protected bool CheckIsUsable()
    {
        if (GameData.usableGridList.Count > 0)
            return true;

        return false;
    }

    public void InitPuppet()
    {

        // The old puppet's cell goes back into the list before the pick, so it can be chosen
        // again.
        if(puppet != null)
        {
            puppet.gameObject.SetActive(false);
            GameData.puppetList.Remove(puppet);
            GameData.usableGridList.Add(puppet.MatrixPos);

            puppet = null;
        }

        // Picked cell is removed from usableGridList below, so two puppets never share a cell.
        int index = UnityEngine.Random.Range(0, GameData.usableGridList.Count);
        // The int Range excludes its upper bound, so the index stays within the list; on the Init
        // path CheckIsUsable has ensured at least one cell.
        Vector2 pos = GameData.usableGridList[index];

        // 倒着数过来第3行
        puppet = Puppet.CreateModel(MaskGrid.GetGridPosition((int)pos.x, (int)pos.y, -2));
        puppet.MatrixPos = pos;
        (owner as Hero).duplicateHero(ref puppet);
        // After the hero is copied in, onDied is pointed at DiedHandler, so a puppet death runs
        // the same recovery as DoWork.
        puppet.RefreshInTheNextFrame();
        (puppet as Puppet).onDied = DiedHandler;

        //移除暗格子列表
        GameData.usableGridList.Remove(pos);
    }

    public override bool DoWork()
    {

        if (!isWorking)
        {
            isWorking = true;
        }

        if (puppet == null || puppet.state == ActorState.eDied)
        {
            // A dead or missing puppet leads to ReInitPuppet and CancelSkill, and the false return
            // skips base.DoWork.
            ReInitPuppet();

            CancelSkill();

            return false;
        }

        return base.DoWork();
    }

    public override void EndWork()
    {
        base.EndWork();
        if (puppet)
        {
            puppet.gameObject.SetActive(false);
            GameData.puppetList.Remove(puppet);
            // Returning the cell keeps usableGridList complete for the next cast.
            GameData.usableGridList.Add(puppet.MatrixPos);
            puppet = null;
        }
    }

    /// <summary>
    /// Runs the same two steps as DoWork's dead-puppet branch, but reacts to the death as it
    /// happens.
    /// </summary>
    public void DiedHandler()
    {
        ReInitPuppet();
        CancelSkill();
    }
}
