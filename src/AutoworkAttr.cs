using UnityEngine;

/// <summary>
/// Runs the auto work (affixes, skills and buffs that act each round) of an actor once.
/// </summary>
public class AutoworkAttr
{
    public static void Work(Actor actor)
    {
        actor.AutoWork();
    }
}
