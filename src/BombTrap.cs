/*
 * A bomb trap that, on a non-immune level while effective, shows the bomb effect, destroys itself
 * after delay seconds, and takes 2 HP from the hero, showing the number in red.
 */
using UnityEngine;
using CommunityExpress;

public class BombTrap : TrapBase
{
    public float delay;

    protected override void Start()
    {
        base.Start();
        if (IsImmune())
        {
            return;
        }
        
        if (TrapEffective)
        {
            StartCoroutine(HelpBehavior.GetInstance().ShowBombFx(0.1f, matrixPos, this.transform.localPosition));
            // delay is in seconds, so the lines below still run before the object goes away.
            Destroy(this.gameObject, delay);
            
            SetDisappear();
            // Boom!
            const int bombLostHp = 2;
            Hero.getInstance().GetInjured(bombLostHp);
            Hero.getInstance().ShowDmg(bombLostHp.ToString(), Color.red);
        }
	}
	
	public override void OnRightClick()
    {
	}
}
