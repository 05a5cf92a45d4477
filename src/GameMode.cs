// 0 is read as "no saved mode" from the game stash.
public enum GameMode
{
    eNormal,
    eInfinite,
    eDownthrow
}
