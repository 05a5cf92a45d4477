/// <summary>
/// A lightning wave running from StartPos to EndPos once shown.
/// </summary>
public class LightingWaveFx : PositionFxBase
{
    void Start()
    {
        StartAnimation();
    }
}
