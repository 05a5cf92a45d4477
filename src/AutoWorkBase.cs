/// <summary>
/// Base of the work an actor runs from its autowork list once per round: affixes and skills.
/// Init starts the work, AutoWork runs it each round (false: it is over), UnInit takes it off.
/// </summary>
public class AutoWorkBase
{
    public virtual bool AutoWork()
    {
        return true;
    }

    protected virtual bool Init()
    {
        return true;
    }

    protected virtual void UnInit()
    {
    }
}
