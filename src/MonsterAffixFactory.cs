/// <summary>
/// Maps each monster affix type to a newly built affix instance, returned as AffixSkillBase, with
/// null for any type that has no case. The cases cover plain affixes, elite ones prefixed eElite,
/// boss ones such as eAtkAuraOfBoss, and a few ending in Ex, and each case builds a distinct class.
/// Several class names differ from their type names, so the switch is the only link between them.
/// Constructors take either false or nothing, following each class.
/// </summary>
public class MonsterAffixFactory
{
    public static AffixSkillBase GenerateByType(MonsterAffixType type)
    {
        // Null unless a case below assigns it; there is no default branch, so a new
        // MonsterAffixType value returns null until a case is added.
        AffixSkillBase affixSkillBase = null;
        switch (type)
        {
            case MonsterAffixType.eSpecialAttack:
                {
                    // eSpecialAttack and eEliteSpecialAttackEx build separate classes,
                    // SpecialAttackAffix and SpecialAttackExAffix; the same plain-and-Ex split
                    // holds for rebirth, suck blood, explode and bounce.
                    affixSkillBase = new SpecialAttackAffix();
                    break;
                }
            case MonsterAffixType.eRebirth:
                {
                    affixSkillBase = new RebirthAffix();
                    break;
                }
            case MonsterAffixType.eSuckBlood:
                {
                    affixSkillBase = new SuckBloodAffix();
                    break;
                }
            case MonsterAffixType.eHurtAura:
                {
                    affixSkillBase = new HurtAuraAffix();
                    break;
                }
            case MonsterAffixType.eMagicResist:
                {
                    // ResistMAffix gets false, as do the other affixes here that take an argument:
                    // ArmorIgnorAffix, MgAffix, AllImmuneAffix, PoisonImmuneAffix,
                    // DodgeRateIncAffix, PhysicalImmuneAffix, MagicalImmuneAffix, BounceExAffix
                    // and Hp2AtkAffix.
                    affixSkillBase = new ResistMAffix(false);
                    break;
                }
            case MonsterAffixType.ePuncture:
                {
                    // ePuncture builds ArmorIgnorAffix; the type name and class name differ, so
                    // search by the class when tracing this affix.
                    affixSkillBase = new ArmorIgnorAffix(false);
                    break;
                }
            case MonsterAffixType.eThornArmor:
                {
                    // eThornArmor builds BounceAffix with no argument, while eEliteBounceEx passes
                    // false to BounceExAffix.
                    affixSkillBase = new BounceAffix();
                    break;
                }
            case MonsterAffixType.eIronSkin:
                {
                    // eIronSkin builds MgAffix; the Mg aura and Mg sunder types below build their
                    // own classes.
                    affixSkillBase = new MgAffix(false);
                    break;
                }
            case MonsterAffixType.eGuard:
                {
                    // eGuard builds ArmorAllMonsterAffix, a different class from the
                    // GuardAllMonsterAffix built for eEliteGuardOnce.
                    affixSkillBase = new ArmorAllMonsterAffix();
                    break;
                }
            case MonsterAffixType.eGodMode:
                {
                    // eGodMode builds AllImmuneAffix; the physical and magical immune types build
                    // PhysicalImmuneAffix and MagicalImmuneAffix separately.
                    affixSkillBase = new AllImmuneAffix(false);
                    break;
                }
            case MonsterAffixType.ePoisonMonster:
                {
                    affixSkillBase = new PoisonImmuneAffix(false);
                    break;
                }
            case MonsterAffixType.eClone:
                {
                    // eClone builds MakeMonstersAffix, while eCaller and eNecromancer build their
                    // own classes further down.
                    affixSkillBase = new MakeMonstersAffix();
                    break;
                }
            case MonsterAffixType.eSkillLock:
                {
                    affixSkillBase = new SkillLockAffix();
                    break;
                }
            case MonsterAffixType.eExitGuard:
                {
                    affixSkillBase = new ExitGuardAffix();
                    break;
                }
            case MonsterAffixType.eHpRestoreLock:
                {
                    // eHpRestoreLock, eMbRestoreLock and eMpRestoreLock each build their own lock
                    // class, and eMbLock builds yet another, MagicBottleLockAffix.
                    affixSkillBase = new HpRestoreLockAffix();
                    break;
                }
            case MonsterAffixType.eMbRestoreLock:
                {
                    affixSkillBase = new MbRestoreLockAffix();
                    break;
                }
            case MonsterAffixType.eTakeAdvantage:
                {
                    affixSkillBase = new TakeAdvantageAffix();
                    break;
                }
            case MonsterAffixType.eMagicBurning:
                {
                    // eMagicBurning builds MagicBuringAffix and eMagicBurningEx builds
                    // MagicBurningExAffix; the two class names are not spelled alike, so search
                    // each as written.
                    affixSkillBase = new MagicBuringAffix();
                    break;
                }
            case MonsterAffixType.eMagicBurningEx:
                {
                    affixSkillBase = new MagicBurningExAffix();
                    break;
                }
            case MonsterAffixType.eExplode:
                {
                    affixSkillBase = new ExplodeAffix();
                    break;
                }
            case MonsterAffixType.eMbLock:
                {
                    affixSkillBase = new MagicBottleLockAffix();
                    break;
                }
            case MonsterAffixType.eHitRateDec:
                {
                    affixSkillBase = new HitRateDecAffix();
                    break;
                }
            case MonsterAffixType.eMgAura:
                {
                    // The three Mg aura types build three classes: MgAuraAffix, MgAuraOfBossAffix
                    // and MgAuraOfNormalAffix.
                    affixSkillBase = new MgAuraAffix();
                    break;
                }
            case MonsterAffixType.eAtkAuraEx:
                {
                    // Attack auras split the same way: eAtkAuraEx builds AtkAuraExAffix,
                    // eEliteAttackCall builds AtkAuraAffix and eAtkAuraOfBoss builds
                    // AtkAuraOfBossAffix.
                    affixSkillBase = new AtkAuraExAffix();
                    break;
                }
            case MonsterAffixType.eAnger:
                {
                    affixSkillBase = new AngerAffix();
                    break;
                }
            case MonsterAffixType.eSkull:
                {
                    affixSkillBase = new SkullAffix();
                    break;
                }
            case MonsterAffixType.eDodgeRateInc:
                {
                    affixSkillBase = new DodgeRateIncAffix(false);
                    break;
                }
            case MonsterAffixType.eMpRestoreLock:
                {
                    affixSkillBase = new MpRestoreLockAffix();
                    break;
                }
            case MonsterAffixType.ePhysicalImmune:
                {
                    affixSkillBase = new PhysicalImmuneAffix(false);
                    break;
                }
            case MonsterAffixType.eMagicalImmune:
                {
                    affixSkillBase = new MagicalImmuneAffix(false);
                    break;
                }
            case MonsterAffixType.eDeathByGrid:
                {
                    affixSkillBase = new DeathByGridAffix();
                    break;
                }
            case MonsterAffixType.eDeathLine:
                {
                    affixSkillBase = new DeathLineAffix();
                    break;
                }
            case MonsterAffixType.eGridRoundHpRate:
                {
                    // GridRoundHpRateAffix is not the genius factory's GridRoundHRateAffix; the
                    // two names differ only in HpRate against HRate.
                    affixSkillBase = new GridRoundHpRateAffix();
                    break;
                }
            case MonsterAffixType.eArmorSunder:
                {
                    // Monster eArmorSunder builds ArmorSunderAffix, not the ArmorSunderRateAffix
                    // that the genius eArmorSunder builds.
                    affixSkillBase = new ArmorSunderAffix();
                    break;
                }
            case MonsterAffixType.eResistSunder:
                {
                    affixSkillBase = new ResistSunderAffix();
                    break;
                }
            case MonsterAffixType.eMgSunder:
                {
                    affixSkillBase = new MgSunderAffix();
                    break;
                }
            case MonsterAffixType.eEliteGridLock:
                {
                    // eEliteGridLock builds AllGridBlockAffix, while eUnblock further down builds
                    // UnblockAffix.
                    affixSkillBase = new AllGridBlockAffix();
                    break;
                }
            case MonsterAffixType.eEliteCurer:
                {
                    // eEliteCurer builds CurerAffix and eCureBoss builds CurerBossAffix; the boss
                    // type lacks the Of that the aura boss types carry in their names.
                    affixSkillBase = new CurerAffix();
                    break;
                }
            case MonsterAffixType.eEliteAttackCall:
                {
                    affixSkillBase = new AtkAuraAffix();
                    break;
                }
            case MonsterAffixType.eEliteCowardice:
                {
                    affixSkillBase = new CowardiceAffix();
                    break;
                }
            case MonsterAffixType.eEliteShareLife:
                {
                    // eEliteShareLife builds ShareHpAffix.
                    affixSkillBase = new ShareHpAffix();
                    break;
                }
            case MonsterAffixType.eEliteGuardOnce:
                {
                    affixSkillBase = new GuardAllMonsterAffix();
                    break;
                }
            case MonsterAffixType.eEliteResistAura:
                {
                    affixSkillBase = new ResistAuraAffix();
                    break;
                }
            case MonsterAffixType.eEliteRebirthEx:
                {
                    affixSkillBase = new RebirthExAffix();
                    break;
                }
            case MonsterAffixType.eEliteExplodeEx:
                {
                    affixSkillBase = new ExplodeExAffix();
                    break;
                }
            case MonsterAffixType.eEliteSuckBloodEx:
                {
                    affixSkillBase = new SuckBloodExAffix();
                    break;
                }
            case MonsterAffixType.eEliteBounceEx:
                {
                    affixSkillBase = new BounceExAffix(false);
                    break;
                }
            case MonsterAffixType.eEliteLifeAura:
                {
                    affixSkillBase = new LifeAuraAffix();
                    break;
                }
            case MonsterAffixType.eEliteSpecialAttackEx:
                {
                    affixSkillBase = new SpecialAttackExAffix();
                    break;
                }
            case MonsterAffixType.eEliteHp2Atk:
                {
                    // Hp2AtkAffix is the only elite affix besides BounceExAffix that is built with
                    // false.
                    affixSkillBase = new Hp2AtkAffix(false);
                    break;
                }
            case MonsterAffixType.eEscape:
                {
                    affixSkillBase = new EscapeAffix();
                    break;
                }
            case MonsterAffixType.eCaller:
                {
                    affixSkillBase = new CallerAffix();
                    break;
                }
            case MonsterAffixType.eExplorer:
                {
                    // eExplorer builds Explorer, the one class in this factory whose name has no
                    // Affix suffix.
                    affixSkillBase = new Explorer();
                    break;
                }
            case MonsterAffixType.eEtch:
                {
                    // Etch, weaken and curse affixes have static Clean methods, which the
                    // debuff-clear quest result calls.
                    affixSkillBase = new EtchAffix();
                    break;
                }
            case MonsterAffixType.eWeaken:
                {
                    affixSkillBase = new WeakenAffix();
                    break;
                }
            case MonsterAffixType.eCurse:
                {
                    affixSkillBase = new CurseAffix();
                    break;
                }
            case MonsterAffixType.eDmgTransfer:
                {
                    // DmgTransferAffix, FirstStrikeAffix, DodgeDecAffix and UnblockAffix take no
                    // arguments, unlike DodgeRateIncAffix above, which takes false.
                    affixSkillBase = new DmgTransferAffix();
                    break;
                }
            case MonsterAffixType.eFirstStrike:
                {
                    affixSkillBase = new FirstStrikeAffix();
                    break;
                }
            case MonsterAffixType.eDodgeDec:
                {
                    affixSkillBase = new DodgeDecAffix();
                    break;
                }
            case MonsterAffixType.eUnblock:
                {
                    affixSkillBase = new UnblockAffix();
                    break;
                }
            case MonsterAffixType.eNecromancer:
                {
                    affixSkillBase = new NecromancerAffix();
                    break;
                }
            case MonsterAffixType.eAtkAuraOfBoss:
                {
                    affixSkillBase = new AtkAuraOfBossAffix();
                    break;
                }
            case MonsterAffixType.eMgAuraOfBoss:
                {
                    affixSkillBase = new MgAuraOfBossAffix();
                    break;
                }
            case MonsterAffixType.eCureBoss:
                {
                    affixSkillBase = new CurerBossAffix();
                    break;
                }
            case MonsterAffixType.eMgAuraOfNormal:
                {
                    affixSkillBase = new MgAuraOfNormalAffix();
                    break;
                }
        }
        // Null for any unlisted type; callers must check before use.
        return affixSkillBase;
    }
}
