/*
 * SetEffect changes nothing and DisableEffect only writes a log line, so in this class the
 * blessing applies no attribute change.
 */
using UnityEngine;

public class TempleSkillExp : TempleSkillBase
{
    //===================================Variable==================================//



    //===================================Function==================================//

    public TempleSkillExp(TempleAttribute attr) : base(attr)
    {

    }

    public override void SetEffect()
    {
    }

    public override void DisableEffect()
    {
        Debug.Log("experience restore to normal");
    }

}
