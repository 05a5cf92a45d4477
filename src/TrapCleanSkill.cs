/*
 * Clears up to effectVal randomly chosen traps. Each picked trap is disabled, its bound object is
 * shown, its mask grid is hidden and opened, and its cell is added to GridWork.collectionList.
 * CleanTraps is public and static, so it can run without a skill instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TrapCleanSkill : PropSkillBase 
{
    //===================================Variable==================================//



    //===================================Function==================================//

    public TrapCleanSkill()
    {
        isTargetAll = true;
    }
 
    public override bool DoWork()
    {
        base.DoWork();
        // The value is truncated, so an effectVal of 2.9 clears two traps.
        CleanTraps((int)attr.effectVal);
        return true;
    }


    /// <summary>
    /// 清除陷阱逻辑
    /// </summary>
    /// <param name="count">清除数量</param>
    public static void CleanTraps(int count)
    {
        List<MaskGrid> trapList = GridWork.GetGridListByBindType(MaskGridBindType.eTrap);
        int cleared = 0;
        if(CommonUtils.HasAny(trapList))
        {
            // The loop runs at most once per trap found and stops early when count is reached:
            // with 5 traps and count 2, two traps are cleared, and with count 0 none are.
            for(int i = trapList.Count - 1; i >= 0; i--)
            {
                if(cleared >= count)
                {
                    break;
                }
                // A picked trap leaves the list, so each pass clears another trap.
                int randomIndex = UnityEngine.Random.Range(0, trapList.Count);
                MaskGrid grid = trapList[randomIndex];
                trapList.RemoveAt(randomIndex);
                TrapBase trap = grid.bindObject.GetComponent<TrapBase>();
                // The trap is made ineffective before its visuals switch over.
                trap.TrapEffective = false;
                grid.bindObject.SetActive(true);
                grid.gameObject.SetActive(false);
                MaskControl.instance.OpenGrid((int)grid.MatrixPos.x, (int)grid.MatrixPos.y);
                SkillFxManager.PlayTrapCleanFx(grid.bindObject);
                GridWork.collectionList.Add(grid.MatrixPos);
                grid.UpdateTrapGround();
                cleared++;
            }
        }
    }
}
