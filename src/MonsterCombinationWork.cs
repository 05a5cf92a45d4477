/*
 * Lists the 8-element combinations of the ids 1 to 40 on a background thread, then logs their
 * count and each combination on its own line.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

using System.Threading;

public class MonsterCombinationWork
{
    public MonsterCombinationWork()
    {
    }

    public static void StartWork()
    {
        // Runs off the main thread so that listing and logging every combination does not block
        // the editor.
        Thread workThread = new Thread(new ThreadStart(DoWork));
        workThread.Start();
    }

    protected static void DoWork()
    {
        List<MonsterAttrClone> attrList = DbObjectBase<MonsterAttrClone>.ReadAll(false);
        List<int> idList = new List<int>();
        foreach (MonsterAttrClone item in attrList)
        {
            idList.Add(item.id);
        }
        idList.Clear();
        for (int i = 1; i <= 40; i++)
        {
            idList.Add(i);
        }

        List<int[]> combList = MathAlgorithm<int>.GetCombinationEx(idList.ToArray(), 8);
        Debug.Log("combination total => " + combList.Count);

        foreach (var item in combList)
        {
            // Each logged line reads "col =>" followed by the ids, each ending with a comma.
            string row = "col =>";
            foreach (var i in item)
            {
                row += i + ",";
            }
            Debug.Log(row);
        }
    }
}
