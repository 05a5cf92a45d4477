// The game mode of the run, kept as XML in PlayerPrefs "GameStash".
public class GameStashInfo
{
    public GameMode gameMode;
}
