/// <summary>
/// Builds the prop skill of a PropType (null for eNone).
/// </summary>
public class PropSkillFactory
{
    /// <summary>
    /// Each call builds a new object, so two props of the same type keep their own use count,
    /// target and button. The returned skill has no attr, owner or button yet: SetSkillAttr,
    /// SetOwner and btnObj must be set before CheckIsTrigger or EndWork, which read attr and
    /// btnObj.
    /// </summary>
    public static PropSkillBase GenerateByType(PropType type)
    {
        // A type is matched only by its own case, so a new PropType gets a skill only when a case
        // for it is added here.
        switch (type)
        {
            case PropType.eDrill: return new DrillSkill();
            case PropType.eElementalEnchanting: return new ElementalEnchantingSkill();
            case PropType.eExcalibur: return new ExcaliburSkill();
            // The Ex types have their own classes, apart from the plain types, as in eExchangeEx
            // and eExchangeHp.
            case PropType.eExchangeEx: return new ExchangeExSkill();
            case PropType.eExchangeHpRate: return new ExchangeHpRateSkill();
            case PropType.eExchangeHp: return new ExchangeHpSkill();
            case PropType.eFlyCutter: return new FlyCutterSkill();
            case PropType.eGreatShield: return new GreatShieldSkill();
            case PropType.eHammer: return new HammerSkill();
            case PropType.eHitCall: return new HitCallSkill();
            case PropType.eHolyWater: return new HolyWaterSkill();
            case PropType.eHorrorHelmet: return new HorrorHelmetSkill();
            case PropType.eIceCrystal: return new IceCrystalSkill();
            case PropType.eInjection: return new InjectionSkill();
            case PropType.eInvisible: return new InvisibleSkill();
            case PropType.eKeyGift: return new KeyGiftSkill();
            case PropType.eKeyMark: return new KeyMarkSkill();
            case PropType.eKillerByAtk: return new KillerByAtkSkill();
            case PropType.eKillerByHp: return new KillerByHpSkill();
            case PropType.eKillerByRandom: return new KillerByRandomSkill();
            case PropType.eLevelUpgrade: return new LevelUpgradeSkill();
            case PropType.eLife2Coin: return new Life2CoinSkill();
            case PropType.eLoseAllAffix: return new LoseAllAffixSkill();
            case PropType.eLuckyCoin: return new LuckyCoinSkill();
            case PropType.eMagicBottle: return new MagicBottleSkill();
            case PropType.eMagicGiftEx: return new MagicGiftExSkill();
            case PropType.eMagicGift: return new MagicGiftSkill();
            case PropType.eMasterKey: return new MasterKeySkill();
            case PropType.eMbRestoreEx: return new MbRestoreExSkill();
            case PropType.eMonsterMark: return new MonsterMarkSkill();
            case PropType.ePetrochemicalAll: return new PetrochemicalAllSkill();
            case PropType.ePetrochemical: return new PetrochemicalSkill();
            case PropType.ePirateMachete: return new PirateMacheteSkill();
            case PropType.ePortalEye: return new PortalEyeSkill();
            case PropType.ePropGift: return new PropGiftSkill();
            case PropType.ePropMark: return new PropMarkSkill();
            case PropType.eRandomGift: return new RandomGiftSkill();
            case PropType.eResetBallista: return new ResetBallistaSkill();
            case PropType.eScalpel: return new ScalpelSkill();
            case PropType.eSleepEx: return new SleepExSkill();
            case PropType.eSneerPuppetCall: return new SneerPuppetCallSkill();
            case PropType.eSoulHarvest: return new SoulHarvestSkill();
            case PropType.eSuckStone: return new SuckStoneSkill();
            case PropType.eTransferEx: return new TransferExSkill();
            case PropType.eTransfer: return new TransferSkill();
            case PropType.eTrapClean: return new TrapCleanSkill();
            case PropType.eTrapMark: return new TrapMarkSkill();
            case PropType.eTurnOverAllGrids: return new TurnOverAllGridsSkill();
            case PropType.eUnblock: return new UnblockSkill();
        }
        // Reached for eNone and any type with no case above, so callers must handle a null skill.
        return null;
    }
}
