#define EDITOR_DEVELOP

using System.Collections.Generic;
using UnityEngine;

public class DMSystem
{
    public static string msg = "Just Right \n";
    
    public static MaskGrid palace = null;
    public static MaskGrid businessman = null;
	public static MaskGrid temple = null;
	public static MaskGrid randomItem = null;
	public static MaskGrid furnace = null;

    public static int keyAppear;
    public static int lastEventLevel;
    public static int temperature;
    protected static DecideLevel hLevel;
    protected static DecideLevel sLevel;

    public static int godInterval = 5;

    protected static float levelRate;
    protected static int totalMonster;
	protected static int totalScene;
    protected static float keyRate;
    
    protected static int hWeight(){
		Hero player = Hero.getInstance();
		int hWeight = DMSWeightAttribute.weightMap [DMSWeightType.eHpRate].CalculateWeight(player.hpRate);		
		int mpWeight = DMSWeightAttribute.weightMap [DMSWeightType.eMagic].CalculateWeight(player.magic);
		int mbWeight = DMSWeightAttribute.weightMap [DMSWeightType.eMb].CalculateWeight(MagicBltUI.GetMbLevel ());
		int prWeight = DMSWeightAttribute.weightMap [DMSWeightType.eProp].CalculateWeight(PropUIManager.GetCurPropCount());
		
		int eCnt = 0;
		for (int i = 0; i < player.itemList.Count; i++) {
			if(player.itemList[i] != null){
				eCnt++;
			}
		}
		for(int j = 0; j < player.equipList.Count; j++){
			if(player.equipList[j] != null){
				eCnt++;
			}
		}
		
		int equWeight = DMSWeightAttribute.weightMap [DMSWeightType.eEquip].CalculateWeight(eCnt);
		
		return hWeight + mpWeight + mbWeight + prWeight + equWeight;
	}
		
    protected static int sWeight()
    {
        int sWeight = 0;
        for (int i = 0; i < GameData.monsterList.Count; i++)
        {
            Monster monster = (Monster)GameData.monsterList[i];
            if (monster != null && monster.state != ActorState.eDied)
            {
                sWeight += DMSWeightAttribute.weightMap[DMSWeightType.eGeneralMonster].CalculateWeight(1f);
                if (monster.monsterLvlType == MonsterLevelType.eElite)
                {
                    sWeight += DMSWeightAttribute.weightMap[DMSWeightType.eEliteMonsterFix].CalculateWeight(1f);
                }
                if (monster.rangeMode == AttackRange.eRemote)
                {
                    sWeight += DMSWeightAttribute.weightMap[DMSWeightType.eRemoteMonsterFix].CalculateWeight(1f);
                }
            }
        }
		

		int sRate = sWeight - DMSWeightAttribute.weightMap [DMSWeightType.eProp].CalculateWeight (GameData.dmsAttr.propMax - 1);
        if (randomItem != null)
            sRate -= DMSWeightAttribute.weightMap[DMSWeightType.eRandomItem].CalculateWeight(1f);
        if (palace != null)
            sRate -= DMSWeightAttribute.weightMap[DMSWeightType.ePalace].CalculateWeight(1f);
        if (furnace != null)
            sRate -= DMSWeightAttribute.weightMap[DMSWeightType.eFurnace].CalculateWeight(1f);
        if(businessman != null)
            sRate -= DMSWeightAttribute.weightMap[DMSWeightType.eBusinessman].CalculateWeight(1f);
		if(temple != null)
			sRate -= DMSWeightAttribute.weightMap[DMSWeightType.eTemple].CalculateWeight (1f);
        return sRate;
    }
    
    protected static int DecideHLevel()
    {
        int hw = hWeight();

        if (hw < GameData.dmsAttr.heroL2M) {
            hLevel = DecideLevel.eLow;
        } else if (hw >= GameData.dmsAttr.heroL2M && hw < GameData.dmsAttr.heroM2H) {
            hLevel = DecideLevel.eMiddle;
        } else {
            hLevel = DecideLevel.eHigh;
        }
		
        return hw;
    }
    
    protected static int DecideSLevel(int sw = 0)
    {
        int _sw = sw;
        if (_sw == 0) {
            _sw = sWeight();
        }

        if (_sw < GameData.dmsAttr.sceneL2M) {
            sLevel = DecideLevel.eLow;
        } else if (_sw >= GameData.dmsAttr.sceneL2M && _sw < GameData.dmsAttr.sceneM2H) {
            sLevel = DecideLevel.eMiddle;
        } else {
            sLevel = DecideLevel.eHigh;
        }
		
        return _sw;
    }

    protected static void EGMAdd(int sw)
    {
        int count = 0;
        int appearCnt = GameData.dmsAttr.generalMonsterMax - GameData.monsterList.Count;
        if (appearCnt > 0)
        {
            for (int i = 0; i < appearCnt; i++)
            {
                if (MonsterFactory.CreateMonster())
                {
                    GameData.mCurLevelMonsterNums++;
                    sw = DecideSLevel(sw + DMSWeightAttribute.weightMap[DMSWeightType.eGeneralMonster].CalculateWeight(1f));
                    count++;
                }
                
                if (SWeightEnlarge(sw))
                {
                    msg += "Add " + count.ToString() + " monsters \n";
                    return;
                }
            }
        }
		
        msg += "Add " + count.ToString() + " monsters \n";

        // 升级普通怪
        count = 0;
        for (int i = 0; i < GameData.monsterList.Count; i++)
        {
            if (GameData.remoteMonsterList.Count >= GameData.dmsAttr.remoteMonsterMax)
            {
                break;
            }
            
            Monster monster = (Monster)GameData.monsterList[i];
            if (monster.rangeMode == AttackRange.eClose)
            {
                if (MonsterFactory.PromoteToRemoteMonster(ref monster))
                {
                    monster.RefreshAppearance();
                    sw = DecideSLevel(sw + DMSWeightAttribute.weightMap[DMSWeightType.eRemoteMonsterFix].CalculateWeight(1f));
                    count++;
                }
            }
            
            if (SWeightEnlarge(sw))
            {
                msg += "Upgrade " + count.ToString() + " monsters to remote monsters \n";
                return;
            }
        }
        msg += "Upgrade " + count.ToString() + " monsters to remote monsters \n";

        count = 0;

        int eliteMonsterNum = GameData.CountVisiableEliteMonster();

        for (int i = GameData.monsterList.Count - 1; i >= 0; i--)
        {
            if (eliteMonsterNum >= GameData.dmsAttr.eliteMonsterMax)
            {
                break;
            }
            Monster monster = (Monster)GameData.monsterList[i];

            if (monster.monsterLvlType == MonsterLevelType.eNormal) 
            {
                    MonsterFactory.PromoteToEliteMonster(ref monster);
                    monster.RefreshAppearance();
                    sw = DecideSLevel(sw + DMSWeightAttribute.weightMap[DMSWeightType.eEliteMonsterFix].CalculateWeight(1f));
                    count++;
                    eliteMonsterNum++;
            }
            
            if (SWeightEnlarge(sw))
            {
                msg += "Upgrade " + count.ToString() + " monsters to elite monsters \n";
                return;
            }
            
        }
        msg += "Upgrade " + count.ToString() + " monsters to elite monsters \n";
		
		if(temple != null && GameData.sceneAttr.templeProb != 1.0f){
			temple.DestoryMyself();
			temple = null;
			sw = DecideSLevel(sw + DMSWeightAttribute.weightMap [DMSWeightType.eTemple].CalculateWeight (1f));
			if(SWeightEnlarge(sw)){
				msg += "Remove Temple \n";
				return ;
			}
		}
        if (palace != null && GameData.sceneAttr.palaceProb != 1.0f)
        {
            palace.DestoryMyself();
            palace = null;
            sw = DecideSLevel(sw + DMSWeightAttribute.weightMap[DMSWeightType.ePalace].CalculateWeight(1f));

            if (SWeightEnlarge(sw))
            {
                msg += "Remove Palace \n";
                return;
            }
        }

        if (randomItem != null && GameData.sceneAttr.randomItemProb != 1.0f)
        {
            randomItem.DestoryMyself();
            randomItem = null;

            sw = DecideSLevel(sw + DMSWeightAttribute.weightMap[DMSWeightType.eRandomItem].CalculateWeight(1f));
            if (SWeightEnlarge(sw))
            {
                msg += "Remove Item \n";
                return;
            }
        }

        if (GameData.dmsAttr.propMax > 0)
        {
            GameData.dmsAttr.propMax--;
            sw = DecideSLevel(sw + DMSWeightAttribute.weightMap[DMSWeightType.eProp].CalculateWeight(1f));
            if (SWeightEnlarge(sw))
            {
                msg += "Downgrad Prop Max to " + GameData.dmsAttr.propMax.ToString() + "\n";
                return;
            }
        }

        if (furnace != null && GameData.sceneAttr.furnaceProb != 1.0f)
        {
            furnace.DestoryMyself();
            furnace = null;
            sw = DecideSLevel(sw + DMSWeightAttribute.weightMap[DMSWeightType.eFurnace].CalculateWeight(1f));
            if (SWeightEnlarge(sw))
            {
                msg += "Remove Furnace \n";
                return;
            }
        }

        if (businessman != null && GameData.sceneAttr.businessmanProb != 1.0f)
        {
            businessman.DestoryMyself();
            businessman = null;
            sw = DecideSLevel(sw + DMSWeightAttribute.weightMap[DMSWeightType.eBusinessman].CalculateWeight(1f));

            if (SWeightEnlarge(sw))
            {
                msg += "Remove Shop \n";
                return;
            }
        }
    }

    protected static bool RandomProp()
    {
        return false;
    }

    protected static void EGMDecrease(int sw)
    {
        int count = 0;
        for (int i = GameData.monsterList.Count - 1; i >= 0; i--)
        {
            if (GameData.sceneMonsterAttr.minAppear >= GameData.monsterList.Count)
            {
                break;
            }

            Monster monster = (Monster)GameData.monsterList[i];
			if (monster.monsterLvlType == MonsterLevelType.eNormal && monster.rangeMode != AttackRange.eRemote)
            {
                MaskGrid mg = GridWork.GetMaskGrid(monster.MatrixPos);
                if (mg != null)
                {
                    mg.DestoryMyself();
                    GameData.monsterList.Remove(monster);
                    sw = DecideSLevel(sw - DMSWeightAttribute.weightMap[DMSWeightType.eGeneralMonster].CalculateWeight(1f));
                    count++;
                }
            }
            
            if (SWeightLessen(sw))
            {
                if (RandomProp())
                {
                    msg += "Transter " + count.ToString() + " monsters into sub scene \n";
                }
                return;
            }
            
        }
        msg += "Transter " + count.ToString() + " monsters into sub scene \n";

        count = 0;

        for (int i = GameData.monsterList.Count - 1; i >= 0; i--)
        {
            Monster monster = (Monster)GameData.monsterList[i];
            
            if (monster.monsterLvlType == MonsterLevelType.eElite) 
            {
                MaskGrid mg = GridWork.GetMaskGrid(monster.MatrixPos);
                if (mg != null)
                {
                    mg.DestoryMyself();
                    GameData.monsterList.Remove(monster);
                    if (GameData.remoteMonsterList.Remove(monster))
                    {
                        sw -= DMSWeightAttribute.weightMap[DMSWeightType.eRemoteMonsterFix].CalculateWeight(1f);
                    }
                    sw = DecideSLevel(sw - DMSWeightAttribute.weightMap[DMSWeightType.eGeneralMonster].CalculateWeight(1f) - DMSWeightAttribute.weightMap[DMSWeightType.eEliteMonsterFix].CalculateWeight(1f));
                    count++;
                }
            }
            
            if (SWeightLessen(sw))
            {
                if (RandomProp())
                {
                    msg += "Transter " + count.ToString() + " elite monsters into sub scene \n";
                }
                return;
            }
            
        }
        msg += "Transter " + count.ToString() + " elite monsters into sub scene \n";

        // 把弓箭手怪给删掉
        count = 0;
        for (int i = GameData.remoteMonsterList.Count - 1; i >= 0; i--)
        {
            Monster remoteMonster = GameData.remoteMonsterList[i];
			if (remoteMonster.rangeMode == AttackRange.eRemote && remoteMonster.monsterLvlType != MonsterLevelType.eElite) {
				MaskGrid mg = GridWork.GetMaskGrid (remoteMonster.MatrixPos);
				if (mg != null) {
					mg.DestoryMyself ();
					GameData.monsterList.Remove (remoteMonster);
					GameData.remoteMonsterList.Remove (remoteMonster);
					sw = DecideSLevel (sw - DMSWeightAttribute.weightMap [DMSWeightType.eGeneralMonster].CalculateWeight (1f) - DMSWeightAttribute.weightMap [DMSWeightType.eRemoteMonsterFix].CalculateWeight (1f));
					count++;
				}
			}
            
            if (SWeightLessen(sw))
            {
                if (RandomProp())
                {
                    msg += "Transter " + count.ToString() + " remote monsters into sub scene \n";
                }
                return;
            }
        }
        msg += "Transter " + count.ToString() + " remote monsters into sub scene \n";
		
        RandomProp();

        // 加熔炉
        if (furnace == null && GameData.sceneAttr.furnaceProb != 0.0f)
        {
            ElementsFactory.CreateFurnace(1.0f);
            sw = DecideSLevel(sw - DMSWeightAttribute.weightMap[DMSWeightType.eFurnace].CalculateWeight(1f));
            if (SWeightLessen(sw))
            {
                msg += "Add Furnace \n";
                return;
            }
        }
		
        if (businessman == null && GameData.sceneAttr.businessmanProb != 0.0f)
        {
            ElementsFactory.CreateShop(1.0f);
            sw = DecideSLevel(sw - DMSWeightAttribute.weightMap[DMSWeightType.eBusinessman].CalculateWeight(1f));

            if (SWeightLessen(sw))
            {
                msg += "Add Shop \n";
                return;
            }
        }
    }

    protected static bool SWeightEnlarge(int sw)
    {
        if (sw >= totalScene + levelRate)
        {
            return true;
        }
        return false;
    }

    protected static bool SWeightLessen(int sw)
    {
        if (sw <= totalScene + levelRate)
        {
            return true;
        }
        return false;
    }
    
    protected static bool NeedJudge()
    {
        if (hLevel == sLevel)
        {
            return true;
        }
        return false;
    }

    public static void OutputMsg(string msg)
    {
        GameObject tips = GameObject.Find("dmsTips");
        UILabel lbTips = tips.GetComponent<UILabel>();
        lbTips.text = msg;
    }
    
    protected static void DMSAdjust(int sw)
    {
        int lvlDiff = (int)hLevel - (int)sLevel;
        DMSTransTemplete dmst = DMSTransTemplete.GetTemplete();
        if (lvlDiff > 0) // hero II > scene I
        {
            msg += "Upgrade \n";
            if (hLevel == DecideLevel.eMiddle && sLevel == DecideLevel.eLow)
            {
                levelRate = dmst.M2L;
            }
            else if (hLevel == DecideLevel.eHigh && sLevel == DecideLevel.eMiddle) 
            {
                levelRate = dmst.H2M;
            }
            else if (hLevel == DecideLevel.eHigh && sLevel == DecideLevel.eLow)
            {
                levelRate = dmst.H2L;
            }
            EGMAdd(sw);
            OutputMsg("Level Upgrade");
        }
        else // hero < scene
        {
            msg += "Downgrade \n";
            if (hLevel == DecideLevel.eLow && sLevel == DecideLevel.eMiddle)
            {
                levelRate = dmst.L2M;
            }
            else if (hLevel == DecideLevel.eLow && sLevel == DecideLevel.eHigh)
            {
                levelRate = dmst.L2H;
            }
            else if (hLevel == DecideLevel.eMiddle && sLevel == DecideLevel.eHigh)
            {
                levelRate = dmst.M2H;
            }

            EGMDecrease(sw);
            OutputMsg("Level Downgrade");
        }
    }

    protected static void GameProps()
    {
        if (SpecialSceneManager.curSpecialScene == null && SubSceneManager.IsSubScene())
        {
            GameData.isNoShowBoss = true;
            keyAppear++;
        }

        if (GameData.sceneAttr.keyProb == 1.0f ||GameData.sceneAttr.keyProb == 0.0f)
        {
            keyRate = GameData.sceneAttr.keyProb;
        } else{
            keyRate = GameData.dmsAttr.keyProb;
        }
        if (CommonUtils.RollChance(keyRate))
        {
            keyAppear++;
            if (GameData.curPortal != null)
            {
                GameData.curPortal.isLocked = true;
            }
        }
        GameMacro.dropManaProb = GameData.dmsAttr.manaDropProb;

        GameData.hintAttr = HintAttribute.GetByLevel(GameData.curLvlPoint);
        if (GameData.hintAttr != null)
        {
            ElementsFactory.CreateExtensionElement();
        }

        if (GameData.mode == GameMode.eNormal)
        {
            ElementsFactory.CreateEvent(false);
        }

        ElementsFactory.CreateAllowScene(GameData.dmsAttr.godProb, false);

        ElementsFactory.CreateKeysForMonsters();
    }

    public static void InitInteractiveRes()
    {
        InteractivePool.InitInteractivePool();
        List<Vector2> aloneVacnacy = GridBase.GetAloneVacancy(GridOccupancyType.eOccupancyAlone);
        foreach (Vector2 dt in aloneVacnacy)
        {
            InteractivePool.PreGenerate(dt);
        }
    }

	public static void InitPropRes()
	{
		List<Vector2> aloneVacnacy = GridBase.GetAloneVacancy(GridOccupancyType.eOccupancyAlone);
		foreach (Vector2 dt in aloneVacnacy)
		{
			MaskGrid mg = GridWork.GetMaskGrid(dt);
			PropPool.GenerateRandPropPool(mg, false);
		}
	}

	public static void RefreshDMS()
	{
        
        if (GameData.dmsAttr == null || GameData.sceneAttr == null)
        {
            return;
        }

        msg = string.Empty;
        PropPool.propGenerateCount = 0;
        keyAppear = 0;
        SpecialSceneManager.curSpecialScene = null;

        if (!GameData.simulation)
        {
#if EDITOR_DEVELOP
            Debug.Log("special level =>" + GameData.curLvlPoint);
#endif

            SpecialSceneManager.PreGenerate(false);
            if (SpecialSceneManager.curSpecialScene == null && GameData.mode == GameMode.eDownthrow)
            {
                SkillBaseAttribute sba = new SkillBaseAttribute();
                sba.round = 99999;
                sba.mpCost = 0;
                
                DisappearinglScene dis = new DisappearinglScene();
                dis.SetSkillAttr(sba);
                dis.SetOwner(Hero.getInstance());
                dis.SetTarget(Hero.getInstance());
            }
        }

        if (SpecialSceneManager.curSpecialScene == null || SpecialSceneManager.curSpecialScene.type != SpecialSceneType.eWitch)
        {
            MonsterDistributionAttribute.GetByLevel(GameData.curLvlPoint);
            
            MonsterFactory.CreateDistrubutionMonsters();
        }
        else
        {
            MonsterFactory.CreateWitchCopy();
        }
        
        GameData.mCurLevelMonsterNums = GameData.monsterList.Count;

        if (GameData.simulation)
        {
            return;
        }

        GameProps();
        InitInteractiveRes();
		InitPropRes ();
        NpcManager.PreGenerate();
    }
}
