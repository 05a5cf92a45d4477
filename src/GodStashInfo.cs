// One god's progress, kept as XML in PlayerPrefs under the god type's name.
public class GodStashInfo
{
    public int curLvl;
    public bool isBetrayal;
}
