// ePhysics .. eWind are the elements a random pick ranges over.
public enum MagicType
{
    eUnknow,
    ePhysics,
    eFire,
    eFrost,
    eThunder,
    ePoison,
    eWind
}
