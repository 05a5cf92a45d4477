/// <summary>
/// 自爆Ex (elite): the death explosion takes the rolled share of the hero's life.
/// </summary>
public class ExplodeExAffix : ExplodeAffix
{
    protected override void Explode(Hero hero)
    {
        hero.ReduceHp(affectVal);
    }
}
