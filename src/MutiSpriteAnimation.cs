using UnityEngine;

/// <summary>
/// A sprite animation with several sheets: sheet i plays the sprites named namePrefix + i.
/// </summary>
public class MutiSpriteAnimation : MonoBehaviour
{
    public string namePrefix = "";
    public int sheetCount = 2;
    public int curSheetIndex = -1;

    public void PlayAtSheetIndex(int index, bool loop)
    {
        curSheetIndex = index;
        UISpriteAnimation ani = GetComponent<UISpriteAnimation>();
        ani.namePrefix = namePrefix + index;
        ani.loop = loop;
        ani.Play();
    }

    public void PlayRandom(bool loop)
    {
        PlayAtSheetIndex(Random.Range(0, sheetCount), loop);
    }
}
