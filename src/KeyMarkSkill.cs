/*
 * Prop aimed at all that collects every monster-bound grid whose bound Monster has isHasKey set,
 * then passes that list, which may be empty, to HelpBehavior.ShowKeys.
 */
using System.Collections.Generic;
using UnityEngine;

public class KeyMarkSkill : PropSkillBase {

	public KeyMarkSkill()
    {
        isTargetAll = true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        List<MaskGrid> marks = GridWork.GetGridListByBindType(MaskGridBindType.eMonster);
        List<MaskGrid> keyMarks = new List<MaskGrid>();
        foreach (MaskGrid grid in marks)
        {
            // Grids whose bound object has no Monster component give null and are skipped.
            Monster monster = grid.bindObject.GetComponent<Monster>();
            if (monster != null && monster.isHasKey)
            {
                keyMarks.Add(grid);
            }
        }
        HelpBehavior.GetInstance().ShowKeys(keyMarks);
        return true;
    }
}
