/// <summary>
/// Monster counts of the sub scene being played (side dungeon, arena); it is passed when every
/// monster made there has died.
/// </summary>
public class SubSceneManager
{
    public static SubSceneManager Instance = new SubSceneManager();

    public static int curMonsterCount;
    public static int deadMonsterCount;

    /// <summary>
    /// Gold held as deposit in the sub scene; read by the dialogue scripts.
    /// </summary>
    public int deposit;

    public static bool IsSubScene()
    {
        return GameData.curSceneType == SceneType.eSubCommon || GameData.curSceneType == SceneType.eSubArena
            || GameData.curSceneType == SceneType.eSubCarnival;
    }

    public static void Reset()
    {
        curMonsterCount = 0;
        deadMonsterCount = 0;
        Instance.deposit = 0;
        GameData.canOpenSubScene = true;
    }
}
