/*
 * Grid-targeted prop that works only when a grid target is set. It shows all monster-bound grids
 * through HelpBehavior, places a monster_mark prefab on the chosen cell under battleLayer1, and
 * refreshes that cell's trap ground.
 */
using System.Collections.Generic;
using UnityEngine;

public class MonsterMarkSkill : PropSkillBase {

	public MonsterMarkSkill()
    {
        isTargetGrid = true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        if (gridTarget!=null)
        {
            HelpBehavior.GetInstance().ShowMonsters(GridWork.GetGridListByBindType(MaskGridBindType.eMonster));
            GameObject markRes = Resources.Load<GameObject>(GameData.GetBattlePath("monster_mark"));
            GameObject go = Object.Instantiate(markRes);
            go.transform.parent = GameData.GetCurrentTarget("battleLayer1").transform;
            go.transform.localScale = Vector3.one;
            // x and y are joined without a separator, so cells (1,12) and (11,2) both give the
            // name mark_112.
            go.name = "mark_"+gridTarget.MatrixPos.x.ToString()+gridTarget.MatrixPos.y.ToString();
           
            MonsterMark mark = go.GetComponent<MonsterMark>();
            mark.MatrixPos= gridTarget.MatrixPos;
            mark.FitPosition();
            // The marked position is removed from GameData.usableGridList after the mark is placed.
            GameData.usableGridList.Remove(mark.MatrixPos);
            mark.UpdateTrapGround();
        }
        return true;
    }
}
