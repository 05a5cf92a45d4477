using UnityEngine;

/// <summary>
/// What a ranged monster throws at the hero. When its flight (CurveAnimation) ends, the real shot
/// lands the monster's attack on the hero; the flash shot before it (isRealAttack false) only shows.
/// </summary>
public class RemoteMonsterAttackAni : MonoBehaviour
{
    [HideInInspector] public Monster monster;
    [HideInInspector] public Actor hero;
    public bool isRealAttack;

    protected void OnCurveEnd()
    {
        // A shot may carry both this and RemoteMonsterAttackFx; only the first of them hits.
        if (!isRealAttack || GetComponents<RemoteMonsterAttackAni>()[0] != this)
        {
            return;
        }

        if (monster != null && monster.state != ActorState.eDied && hero != null && hero.state != ActorState.eDied)
        {
            monster.AttackTarget(hero, true);
        }
    }
}
