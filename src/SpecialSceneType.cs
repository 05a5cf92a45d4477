// Special floors (special_scene.type).
public enum SpecialSceneType
{
    eUnknow,
    eAcid,
    eDisappearing,
    eVenom,
    eTomb,
    eBomb,
    eWitch
}
