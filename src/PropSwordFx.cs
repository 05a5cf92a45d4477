/// <summary>
/// The holy sword prop striking monster: when the effect ends the monster takes the hero's
/// main-hand weapon damage.
/// </summary>
public class PropSwordFx : FxWorkBase
{
    [UnityEngine.HideInInspector] public Monster monster;

    protected override void EndWork()
    {
        base.EndWork();
        if (monster != null && monster.state != ActorState.eDied)
        {
            Hero hero = Hero.getInstance();
            monster.Defense(hero, hero.GetAttackValue(EquipSlot.eMainHand), EquipSlot.eMainHand, false, true);
        }
    }
}
