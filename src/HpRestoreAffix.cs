/*
 * Self-targeted level-load affix that, after each successful base step, starts a coroutine on the
 * target which waits half a second and then heals it by affectVal truncated to int.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 精灵之力恢复一定数量生命效果词条
/// </summary>
class HpRestoreAffix : LevelLoadAffixBase
{
    public HpRestoreAffix():base()
    {
        isTargetSelf = true;
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (target != null)
        {
            // The coroutine runs on the target's MonoBehaviour, so it follows that object's
            // lifetime.
            target.StartCoroutine(HealAfterDelay());
        }

        UnityEngine.Debug.Log("HpRestoreAffix " + "trigger!");

        return true;
    }

    protected IEnumerator HealAfterDelay()
    {
        yield return new WaitForSeconds(0.5f);

        target.IncHp((int)affectVal);

        yield return 0;
    }
}
