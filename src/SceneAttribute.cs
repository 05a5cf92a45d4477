/// <summary>
/// A floor's odds of its special rooms and side scenes' entries (1.0: always, 0.0: never) and the rune-stone drop rows
/// (RSAttribute ids) of its normal, elite and boss monsters.
/// </summary>
public class SceneAttribute
{
    public int floor;
    public SceneMode mode;
    public float templeProb;
    public float palaceProb;
    public float randomItemProb;
    public float furnaceProb;
    public float businessmanProb;
    public float keyProb;
    public float carnivalProb;
    public float turnOverProb;
    public int rsId;
    public int eliteRsId;
    public int bossRsId;
}
