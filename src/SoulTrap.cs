/*
 * A soul trap that picks one of two animation prefixes when it awakens. On start, unless the level
 * grants immunity, it applies the curse affix with -2 while effective and plays the ghost sound.
 */
using UnityEngine;
using CommunityExpress;

public class SoulTrap : TrapBase
{
    protected override void Awake()
    {
        base.Awake();
        UISpriteAnimation spriteAni = this.GetComponent<UISpriteAnimation>();
        if(spriteAni != null)
        {
            // The integer range gives 1 to 99. Even values choose soul_trap_1_ and odd ones choose
            // soul_trap_2_, so 42 gives set 1.
            int prefixIndex = UnityEngine.Random.Range(1, 100) % 2;
            if(prefixIndex == 0)
            {
                spriteAni.namePrefix = "soul_trap_1_";
            }
            else
            {
                spriteAni.namePrefix = "soul_trap_2_";
            }
        }
    }

    protected override void Start()
    {
        base.Start();
        if (IsImmune())
        {
            return;
        }
        
        if (TrapEffective)
        {
            // curse random 2 slot eqiupment
            CurseAffix.SetEffect(-2);
        }
        Singleton2Mono<AudioManager>.GetInstance().PlayGhostTrapSound();
    }
}
