using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The knock-back hook: from the struck monster (the first) it jumps to each other monster, which
/// takes its damage (damages[i - 1] for monsters[i]); then it is removed.
/// </summary>
public class ForceStaffFx : MonoBehaviour
{
    public float stepTime = 0.2f;

    public void StartAnimation(List<Monster> monsters, List<int> damages)
    {
        StartCoroutine(Hook(monsters, damages));
    }

    IEnumerator Hook(List<Monster> monsters, List<int> damages)
    {
        Hero hero = Hero.getInstance();
        for (int i = 1; i < monsters.Count && i <= damages.Count; i++)
        {
            yield return new WaitForSeconds(stepTime);
            Monster monster = monsters[i];
            if (monster != null && monster.state != ActorState.eDied)
            {
                transform.localPosition = monster.transform.localPosition;
                monster.Defense(hero, damages[i - 1], EquipSlot.eMainHand, false, true);
            }
        }
        Destroy(gameObject);
    }
}
