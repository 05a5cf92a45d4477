// Who strikes first when the hero attacks a monster: eFirst lets the monster counter first.
public enum ActionSquence
{
    eNormal,
    eFirst
}
