/// <summary>
/// What the direction layer is picking a target for.
/// </summary>
public enum DirectionLayerSkillType
{
    eNone,
    eProp,
    eSkill
}
