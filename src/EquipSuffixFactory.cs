//灾厄词条工厂
public class EquipSuffixFactory
{
    public EquipSuffixFactory() { }

    /// <summary>
    /// Builds a new affix object for the given suffix type, so each call returns a separate
    /// instance. A type with no case below returns null because nothing assigns affix.
    /// </summary>
    public static AffixSkillBase GenerateByType(EquipSuffixType type)
    {
        // Stays null when the switch finds no matching case.
        AffixSkillBase affix = null;
        
        switch (type)
        {
            // The false argument becomes isRefresh, which the attribute affixes pass to
            // SetTempAttribute. HpAffix, MpAffix and MgAffix below get the same value through
            // their default parameter.
            case EquipSuffixType.eMF:  //魔法发现率
                affix = new MFAffix(false); 
                break;
            case EquipSuffixType.eArmor:  //护甲值 
                affix = new ArmorAffix(false);
                break;
            case EquipSuffixType.eArmorRate:  //护甲值
                affix = new ArmorRateAffix(false);
                break;
            // ResistAllAffix also turns on the eAllResistUp buff icon when showBuff is set, and
            // clears it in UnInit.
            case EquipSuffixType.eResistAll: //全元素抗性
                affix = new ResistAllAffix(false);
                break;
            case EquipSuffixType.eMg: //魔法伤害
                affix = new MgAffix();
                break;
          
            case EquipSuffixType.eDodge://闪避率
                affix = new DodgeRateIncAffix(false);
                break;
            case EquipSuffixType.eBlock://格挡率
                affix = new BlockAffix(false);
                break;
            case EquipSuffixType.eDex: //敏捷
                affix = new DexAffix(false);
                break;
            // StaminaAffix also passes stamina times the hero's GetStamina2Hp value to
            // BloodItem.SetBaseVal, so its owner must be a Hero.
            case EquipSuffixType.eStamina: //体能
                affix = new StaminaAffix(false);
                break;
            // HpAffix writes the truncated value into BaseAttribute.hp, so 12.9 becomes 12.
            case EquipSuffixType.eHpMax: //生命上限
                affix = new HpAffix();
                break;
            case EquipSuffixType.eMpMax: //Mp上限
                affix = new MpAffix();
                break;
            case EquipSuffixType.eExp: //经验获取率
                affix = new ExpAffix(false);
                break;
            case EquipSuffixType.eCoin://金币获取率
                affix = new CoinAffix(false);
                break;
            case EquipSuffixType.eThunderDmg: //增加雷电伤害
                affix = new ElementalThunderAffix();
                break;
            case EquipSuffixType.eFrostDmg: //增加冰冻伤害（点数）
                affix = new ElementalFrostAffix();
                break;
            case EquipSuffixType.eArmorSunderRate: //降低敌人防御
                affix = new ArmorSunderRateAffix();
                break;
            case EquipSuffixType.eArmorSunder: //削弱目标的防御力（点数）
                affix = new ArmorSunderExAffix();
                break;
            case EquipSuffixType.eFireDmg: //增加火焰伤害（点数）
                affix = new ElementalFireAffix();
                break;
            case EquipSuffixType.eCritical: //暴击伤害
                affix = new CriticalAffix(false);
                break;
            case EquipSuffixType.eAtkRate: //攻击速度提高
                affix = new AttackRateAffix(false);
                break;
            case EquipSuffixType.eIntelligence: //智力
                affix = new IntelligenceAffix(false);
                break;
            case EquipSuffixType.eStrength: //力量
                affix = new StrengthAffix(false);
                break;
            case EquipSuffixType.eBleedM: //流血
                affix = new BleedMAffix();
                break;
            case EquipSuffixType.eAttackByMp: //消耗法力值增加攻击力
                affix = new AttackDmgByMpAffix();
                break;
            case EquipSuffixType.ePoisonDmg: affix = new ElementalPoisonAffix(); break;
            // The fire, frost, poison and thunder resist affixes each write their value into
            // extAttr.resistRate of a fresh BaseAttribute. They get no constructor argument here,
            // so isRefresh is false.
            case EquipSuffixType.eResistFire: affix = new ResistFireAffix(); break;
            case EquipSuffixType.eResistFrost: affix = new ResistFrostAffix(); break;
            case EquipSuffixType.eResistPoison: affix = new ResistPoisonAffix(); break;
            case EquipSuffixType.eResistThunder: affix = new ResistThunderAffix(); break;
        }

        return affix;
    }
  

}
