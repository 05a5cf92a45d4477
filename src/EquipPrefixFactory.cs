//灾厄词条工厂
public class EquipPrefixFactory
{
    public EquipPrefixFactory() { }

    /// <summary>
    /// Builds a new affix object for the given prefix type with its parameterless constructor, so
    /// each call returns a separate instance for the caller to configure. A type with no case below
    /// returns null.
    /// </summary>
    public static AffixSkillBase GenerateByType(EquipPrefixType type)
    {
        // Left null when no case matches, since the switch has no default branch.
        AffixSkillBase affix = null;
        
        switch (type)
        {
            // Produces the affix that, on each move round, damages the monster bound to the shared
            // GridRoundAffixBase.sMaskGridTarget.
            case EquipPrefixType.eTurnOverDmg: //翻地板伤害``~
                affix = new GridRoundAtkAffix();
                break;
            // This and PoisonMAffix each hold their own skill object, filled in later through
            // SetAffixAttr and SetOwner.
            case EquipPrefixType.eStunM: //麻痹(攻击时有%几率麻痹，使目标N回合无法行动)``~
                affix = new StunMAffix();
                break;
            case EquipPrefixType.ePoisonM://攻击时添加中毒状态
                affix = new PoisonMAffix();
                break;
            case EquipPrefixType.eFreezeM://攻击时添加冰冻状态
                affix = new FrostMAffix();
                break;
            case EquipPrefixType.eHitRate://命中
                affix = new HitRateAffix();
                break;
            
            case EquipPrefixType.eRestoreHpByKill: //击打后恢复生命值（点数）``~
                affix = new HpIncByKillAffix();
                break;
            case EquipPrefixType.eRestoreMpByKill: //击打后恢复魔力值（点数）``~
                affix = new MpIncByKillAffix();
                break;
            case EquipPrefixType.eRestoreHpByHit: //自击打后恢复生命值（点数）``~
                affix = new HpIncByHitAffix();
                break;
            case EquipPrefixType.eStealHpByHit: //吸血''~
                affix = new SuckBloodByHitAffix();
                break;
            // Produces the affix that opens up to attr.targetNum randomly chosen grids from
            // GameData.maskGridList per trigger.
            case EquipPrefixType.eMultipleGrid:  //每轮移动决定的地块数量翻倍
                affix = new GridRoundTwiceAffix();
                break;
            case EquipPrefixType.eRestoreHpByGrid: //每轮移动恢复Hp
                affix = new GridRoundHpAffix();
                break;
            case EquipPrefixType.eRestoreHpByRound: //每回合开始时恢复生命值``~
                affix = new RoundHpAffix();
                break;
            case EquipPrefixType.eRestoreHpByLevel:   //每层恢复Hp
                affix = new LevelHpAffix();
                break;
            case EquipPrefixType.eRestoreMpByLevel: //每层恢复Mp
                affix = new LevelMpAffix();
                break;
            // Produces the affix that splashes scaled damage onto up to attr.targetNum monsters
            // from GameData.GetCanUseListenMonster.
            case EquipPrefixType.eSputter: //溅射
                affix = new SputterAffix();
                break;
            case EquipPrefixType.eBrambles: //蒺藜
                affix = new BounceAffix();
                break;
            case EquipPrefixType.eAttackDmg: affix = new AttackDmgAffix(); break;
            case EquipPrefixType.eBeatBackByDodge: affix = new BeatBackByDodgeAffix(); break;
            case EquipPrefixType.eRestoreMbByKill: affix = new MbIncByKillAffix(); break;
            case EquipPrefixType.eRestoreMpByRound: affix = new MpRestoreAffix(); break;
            // The resulting affix sets isClearByLevel in its constructor, unlike the move-round
            // healing affix above.
            case EquipPrefixType.eLoseHpByGrid: affix = new GridRoundHpDecAffix(); break;
            case EquipPrefixType.eHpDec: affix = new HpDecAffix(); break;
            case EquipPrefixType.eHpDecByMax: affix = new HpDecByMaxAffix(); break;
        }
     
        return affix;
    }
  

}
