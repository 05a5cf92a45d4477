// Hero ids (hero table) of the careers that are listed but not playable yet.
public enum CareerDefine
{
    Ranger = 6,
    Mystery = 7
}
