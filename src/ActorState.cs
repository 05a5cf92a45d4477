/// <summary>
/// An actor's life state; eAlive is 0, the default of an unset field.
/// </summary>
public enum ActorState
{
    eAlive,
    eDied
}
