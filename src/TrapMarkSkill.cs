/*
 * Reveals every trap on the board, then places a trap mark on the targeted grid and takes that
 * cell out of GameData.usableGridList so later placements skip it. Without a grid target nothing
 * happens, but the skill still reports success.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TrapMarkSkill : PropSkillBase
{
    //===================================Variable==================================//



    //===================================Function==================================//

    public TrapMarkSkill()
    {
        isTargetGrid = true;
    }
 
    public override bool DoWork()
    {
        base.DoWork();
        if(gridTarget != null)
        {
            List<MaskGrid> trapList = GridWork.GetGridListByBindType(MaskGridBindType.eTrap);
            HelpBehavior.GetInstance().ShowTraps(trapList);

            GameObject markRes = Resources.Load<GameObject>(GameData.GetBattlePath("trap_mark"));
            // The parent is set before localScale, so the scale of one is relative to the battle
            // layer.
            GameObject markObj = UnityEngine.Object.Instantiate(markRes);
            // The name joins both coordinates without a separator, e.g. (2, 7) gives mark_27.
            markObj.name = "mark_" + gridTarget.MatrixPos.x.ToString() + gridTarget.MatrixPos.y.ToString();
            markObj.transform.parent = GameData.GetCurrentTarget("battleLayer1").transform;
            markObj.transform.localScale = Vector3.one;

            TrapMark mark = markObj.GetComponent<TrapMark>();
            mark.MatrixPos = gridTarget.MatrixPos;
            mark.FitPosition();
            GameData.usableGridList.Remove(mark.MatrixPos);

            mark.UpdateTrapGround();
        }

        return true;
    }
}
