/*
 * A temple tile whose attribute is chosen from GameData.templeMap at start, either at random or by
 * tempTypeId. The first left click greys the sprite, removes the effect, plays the sound, and
 * builds a skill from the attribute. If a skill is built, it targets the hero and the tile
 * position is added to GameData.usableGridList. Later clicks do nothing. Right click shows the
 * temple tooltip.
 */
using UnityEngine;
using System.Collections.Generic;
using CommunityExpress;

public class Temple : GridBase
{
    public TempleAttribute templeAttr;
    public int tempTypeId = 0;

    private GameObject fxObj;
    private bool isUsed = false;

    private void Start()
    {
        int randomIndex;
        // The keys are copied into an array so they can be picked by index.
        int[] keys = new int[GameData.templeMap.Keys.Count];
        GameData.templeMap.Keys.CopyTo(keys, 0);
        // Parsing the numeric string gives the enum value with that number.
        TempleType type = (TempleType)System.Enum.Parse(typeof(TempleType), tempTypeId.ToString());
        if (type == TempleType.eRandom)
        {
            // The integer range excludes Length, so any key can be picked.
            randomIndex = Random.Range(0, keys.Length);
        }
        else
        {
            // Fixed ids select by position, so tempTypeId 3 picks keys[2], the third key.
            randomIndex = tempTypeId - 1; 
        }
        templeAttr = GameData.templeMap[(TempleType)keys[randomIndex]] as TempleAttribute;
        UISprite sprite = this.gameObject.GetComponent<UISprite>();
        if (sprite != null)
        {
            sprite.spriteName = templeAttr.spriteName;
        }
        fxObj = SkillFxManager.ShowTempleFx(this);
    }

    public override void OnLeftClick()
    {
        if (!isUsed)
        {
            isUsed = true;
            UISprite sprite = this.gameObject.GetComponent<UISprite>();
            sprite.color = Color.gray;
            NGUITools.Destroy(fxObj);

			Singleton2Mono<AudioManager>.GetInstance().PlayTemplePalaceSound();
            Hero hero = Hero.getInstance();
            TempleSkillBase templeSkill = TempleSkillBase.GenerateTempleSkillByAttrbute(templeAttr);
            if(templeSkill != null)
            {
                templeSkill.SetTarget(hero);
                GameData.usableGridList.Add(this.matrixPos);
            }
        }
    }

    public override void OnRightClick()
    {
        CommonTooltip.Instance.ShowTempleTip(templeAttr);
    }
}
