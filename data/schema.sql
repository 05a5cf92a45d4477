-- The game's database ("ff"): DbManager builds it from this file when the file is missing.
-- One table per data class (named after it), one column per field; enums and bools are ints.
-- Floor tables: a floor without a row uses the nearest floor below it.

CREATE TABLE KeyValue (key TEXT PRIMARY KEY, value INTEGER);
CREATE TABLE UserPropertyAttribute (userId TEXT PRIMARY KEY, goldCoins INTEGER DEFAULT 100, tokenCoins INTEGER DEFAULT 2);
CREATE TABLE UserPlayInfoAttribute (userId TEXT PRIMARY KEY, curLvl INTEGER DEFAULT 0, curArenaLvl INTEGER DEFAULT 1);
CREATE TABLE UserActiveHeroAttribute (userId TEXT PRIMARY KEY, heroId INTEGER DEFAULT 1);
CREATE TABLE UserStarsAttribute (id INTEGER PRIMARY KEY, userId TEXT, mainType INTEGER, subType INTEGER, starNums INTEGER DEFAULT 0);
CREATE TABLE UserCarryOverAttribute (id INTEGER PRIMARY KEY, userId TEXT, type INTEGER, value INTEGER DEFAULT 0);
CREATE TABLE CarryOverGroupAttribute (id INTEGER PRIMARY KEY, name TEXT, price INTEGER, isUnlock INTEGER DEFAULT 0);
CREATE TABLE UserHero (userHeroId INTEGER PRIMARY KEY, userId TEXT, heroId INTEGER, level INTEGER DEFAULT 1, exp INTEGER DEFAULT 0,
  attrPoints INTEGER DEFAULT 0, geniusPoints INTEGER DEFAULT 0, storageSlotNums INTEGER DEFAULT 8,
  hp INTEGER, magic INTEGER, strength INTEGER, dex INTEGER, intelligence INTEGER, stamina INTEGER);
CREATE TABLE UserHeroEquipAttribute (id INTEGER PRIMARY KEY, userHeroId INTEGER, equipId INTEGER, name TEXT, nameEn TEXT,
  quality INTEGER, isPutOn INTEGER, isBackup INTEGER, slot INTEGER);
CREATE TABLE EquipBindPrefixAttribute (id INTEGER PRIMARY KEY, userEquipId INTEGER, affixId INTEGER, minVal REAL, maxVal REAL);
CREATE TABLE EquipBindSuffixAttribute (id INTEGER PRIMARY KEY, userEquipId INTEGER, affixId INTEGER, minVal REAL, maxVal REAL);
CREATE TABLE HeroLevel (level INTEGER PRIMARY KEY, minExp INTEGER, maxExp INTEGER);
CREATE TABLE HeroAttrClone (id INTEGER PRIMARY KEY, heroType INTEGER, actorName TEXT, actorDetail TEXT, selectAvatarName TEXT,
  avatarName TEXT, unlockLvl INTEGER, isUnlock INTEGER, stamina2Hp INTEGER, attackMode INTEGER, rangeMode INTEGER, magicType INTEGER,
  hp INTEGER, magic INTEGER, strength INTEGER, dex INTEGER, intelligence INTEGER, stamina INTEGER, damage INTEGER, maxATK INTEGER,
  maxDEF INTEGER, hitRate REAL, criticalAtkRate REAL, mf INTEGER, dodgeRate REAL, blkRate REAL, resistRate REAL);
CREATE TABLE HeroAttrClonePlus (type INTEGER PRIMARY KEY, hp INTEGER DEFAULT 0, magic INTEGER DEFAULT 0, strength INTEGER DEFAULT 0,
  dex INTEGER DEFAULT 0, intelligence INTEGER DEFAULT 0, stamina INTEGER DEFAULT 0);
CREATE TABLE HeroPassiveSkillAttribute (id INTEGER PRIMARY KEY, heroId INTEGER, detail TEXT);
CREATE TABLE HeroSkillTemplete (id INTEGER PRIMARY KEY, skillType INTEGER, skillName TEXT, skillDetail TEXT, round INTEGER,
  mpCost INTEGER, val REAL, isLearnable INTEGER);
CREATE TABLE EquipBaseAttribute (id INTEGER PRIMARY KEY, name TEXT, nameEn TEXT, spriteName TEXT, type INTEGER, subType INTEGER,
  classType INTEGER, slot INTEGER, quality INTEGER, weaponByHand INTEGER, attackMode INTEGER, attackRange INTEGER, magicType INTEGER,
  level INTEGER, reqStrength INTEGER, reqDex INTEGER, reqIntelligence INTEGER, reqStamina INTEGER, minAtk INTEGER, maxAtk INTEGER,
  armor INTEGER, basePrice INTEGER, price INTEGER);
CREATE VIEW EquipAttribute AS SELECT * FROM EquipBaseAttribute;
CREATE TABLE EquipPrefixAttribute (id INTEGER PRIMARY KEY, type INTEGER, level INTEGER, affixName TEXT, affixDetail TEXT,
  minVal REAL, maxVal REAL, round INTEGER, targetNum INTEGER, triggerRate REAL);
CREATE TABLE EquipSuffixAttribute (id INTEGER PRIMARY KEY, type INTEGER, level INTEGER, affixName TEXT, affixDetail TEXT,
  minVal REAL, maxVal REAL, round INTEGER, targetNum INTEGER, triggerRate REAL);
-- Which items may roll an affix: -1 is any, else comma separated enum ints (Xml2Sqlite fills these from XML).
CREATE TABLE EquipPrefixTemplete (affixId INTEGER, reqEquipType TEXT, reqWeaponAtkRange TEXT, reqEquipClassType TEXT,
  reqEquipSubType TEXT, reqWeaponByHand TEXT, reqEquipQuality TEXT, reqAffixLevel INTEGER);
CREATE TABLE EquipSuffixTemplete (affixId INTEGER, reqEquipType TEXT, reqWeaponAtkRange TEXT, reqEquipClassType TEXT,
  reqEquipSubType TEXT, reqWeaponByHand TEXT, reqEquipQuality TEXT, reqAffixLevel INTEGER);
CREATE TABLE PropAttribute (type INTEGER PRIMARY KEY, name TEXT, detail TEXT, spriteName TEXT, soulCost INTEGER, effectVal REAL,
  basePrice INTEGER, price INTEGER, isInDropPool INTEGER, canDrop INTEGER, leftCount INTEGER);
CREATE TABLE MonsterAttrClone (id INTEGER PRIMARY KEY, actorName TEXT, avatarName TEXT, wave TEXT, monsterType INTEGER,
  monsterLvlType INTEGER, sizeType INTEGER, remoteAttackDisplayType INTEGER, attackMode INTEGER, rangeMode INTEGER, magicType INTEGER,
  level INTEGER, minFloor INTEGER, maxFloor INTEGER, hp INTEGER, damage INTEGER, armor INTEGER, giveExp INTEGER, giveExpMulti REAL,
  tokenCoins INTEGER, tcId INTEGER, isShareHp INTEGER, isHasKey INTEGER, isSeen INTEGER DEFAULT 0, skillIds TEXT, affixIds TEXT);
CREATE TABLE MonsterAffixAttribute (id INTEGER PRIMARY KEY, type INTEGER, level INTEGER, affixName TEXT, affixDetail TEXT,
  minVal REAL, maxVal REAL, round INTEGER, targetNum INTEGER, triggerRate REAL);
CREATE TABLE MonsterActiveSkillAttribute (id INTEGER PRIMARY KEY, skillType INTEGER, skillName TEXT, skillDetail TEXT,
  round INTEGER, mpCost INTEGER, val REAL);
CREATE TABLE MonsterDistributionAttribute (id INTEGER PRIMARY KEY, floor INTEGER, monsterId INTEGER, weight INTEGER);
CREATE TABLE SceneAttribute (floor INTEGER, mode INTEGER, templeProb REAL, palaceProb REAL, randomItemProb REAL, furnaceProb REAL,
  businessmanProb REAL, keyProb REAL, rsId INTEGER, eliteRsId INTEGER, bossRsId INTEGER, carnivalProb REAL DEFAULT 0, turnOverProb REAL DEFAULT 0);
CREATE TABLE SceneMonsterAttribute (floor INTEGER PRIMARY KEY, minAppear INTEGER);
CREATE TABLE DMSAttribute (floor INTEGER PRIMARY KEY, heroL2M INTEGER, heroM2H INTEGER, sceneL2M INTEGER, sceneM2H INTEGER,
  generalMonsterMax INTEGER, remoteMonsterMax INTEGER, eliteMonsterMax INTEGER, propMax INTEGER, keyProb REAL, manaDropProb REAL, godProb REAL);
CREATE TABLE DMSWeightAttribute (type INTEGER PRIMARY KEY, baseVal REAL, factor REAL, maxVal REAL);
CREATE TABLE DMSTransTemplete (L2M REAL, L2H REAL, M2L REAL, M2H REAL, H2L REAL, H2M REAL);
CREATE TABLE InteractiveAttribute (floor INTEGER PRIMARY KEY, bloodVialProb REAL, trapProb REAL, terrainProb REAL, auxiliaryProb REAL,
  mainTrapType INTEGER, mainTrapRate REAL, subTrapTypes TEXT, subTrapAppearNums INTEGER,
  mainTerrainType INTEGER, mainTerrainRate REAL, subTerrainTypes TEXT, subTerrainAppearNums INTEGER,
  mainAuxiliaryType INTEGER, mainAuxiliaryRate REAL, subAuxiliaryTypes TEXT, subAuxiliaryAppearNums INTEGER);
CREATE TABLE TrapAttribute (type INTEGER PRIMARY KEY, name TEXT, detail TEXT, appearNums INTEGER);
CREATE TABLE TerrainAttribute (type INTEGER PRIMARY KEY, name TEXT, appearNums INTEGER);
CREATE TABLE AuxiliaryAttribute (type INTEGER PRIMARY KEY, name TEXT, detail TEXT, appearNums INTEGER, isShowed INTEGER DEFAULT 0);
CREATE TABLE TotemAttribute (type INTEGER PRIMARY KEY, name TEXT, detail TEXT);
CREATE TABLE TempleAttribute (id INTEGER PRIMARY KEY, type INTEGER, name TEXT, detail TEXT, round INTEGER, spriteName TEXT);
CREATE TABLE GodAttribute (type INTEGER PRIMARY KEY, name TEXT, nameEn TEXT, detail TEXT, detailEn TEXT, ringName TEXT,
  spriteName TEXT, spriteNameHL TEXT, spriteNameBroken TEXT, outSatiCost INTEGER, sceneType INTEGER, minFloor INTEGER,
  maxFloor INTEGER, isOpen INTEGER, isUnlock INTEGER, isEnabled INTEGER);
CREATE TABLE GodBuffAttribute (id INTEGER PRIMARY KEY, godType INTEGER, buffType INTEGER, isExtraDebuff INTEGER, level INTEGER,
  name TEXT, nameEn TEXT, detail TEXT, detailEn TEXT, iconName TEXT, minVal REAL, maxVal REAL, round INTEGER, triggerRate REAL);
CREATE TABLE Genius (id INTEGER PRIMARY KEY, affixName TEXT, affixDetail TEXT, minVal REAL, maxVal REAL, round INTEGER, triggerRate REAL);
CREATE TABLE EventAttribute (id INTEGER PRIMARY KEY, type INTEGER, name TEXT, npcName TEXT, conversationName TEXT,
  isRandom INTEGER, isInSubScene INTEGER, triggerRate REAL, isAppearedOnce INTEGER);
CREATE TABLE EventCondAttribute (id INTEGER PRIMARY KEY, eventId INTEGER, type INTEGER, cond INTEGER);
CREATE TABLE HintAttribute (id INTEGER PRIMARY KEY, floor INTEGER, detail TEXT, isEntryShow INTEGER, isShowed INTEGER DEFAULT 0);
CREATE TABLE SpecialSceneAttribute (id INTEGER PRIMARY KEY, type INTEGER, name TEXT, maxNum INTEGER);
CREATE TABLE SpecialSceneDistributionAttribute (id INTEGER PRIMARY KEY, minFloor INTEGER, appearRate REAL, sceneIds TEXT);
CREATE TABLE RSAttribute (id INTEGER PRIMARY KEY, rsCopperDropBase INTEGER, rsSliverDropBase INTEGER, rsGoldDropBase INTEGER,
  rsNodropBase INTEGER);
CREATE TABLE BuffInfoAttribute (state INTEGER PRIMARY KEY, name TEXT, detail TEXT, iconName TEXT);
CREATE TABLE DebuffInfoAttribute (state INTEGER PRIMARY KEY, name TEXT, detail TEXT, iconName TEXT);
CREATE TABLE ArenaAttribute (id INTEGER PRIMARY KEY, level INTEGER, monsterNum INTEGER);
CREATE TABLE BuildInfoAttribute (id INTEGER PRIMARY KEY, buildVer TEXT, buildTime TEXT, buildTimeSec INTEGER);

-- A new game: user 'cimu_001' (GameData.subScene).
INSERT INTO KeyValue VALUES ('died_count', 0);
INSERT INTO UserPropertyAttribute (userId, goldCoins, tokenCoins) VALUES
('cimu_001', 100, 2);
INSERT INTO UserPlayInfoAttribute (userId, curLvl, curArenaLvl) VALUES
('cimu_001', 0, 1);
INSERT INTO UserActiveHeroAttribute (userId, heroId) VALUES
('cimu_001', 1);
INSERT INTO UserStarsAttribute (userId, mainType, subType) VALUES
('cimu_001', 1, 1),
('cimu_001', 1, 2),
('cimu_001', 1, 3),
('cimu_001', 2, 1),
('cimu_001', 2, 2),
('cimu_001', 2, 3),
('cimu_001', 3, 1),
('cimu_001', 3, 2),
('cimu_001', 3, 3);
-- Experience: level n spans 10n(n-1) .. 10n(n+1)-1 (levels 1..50).
WITH RECURSIVE l(n) AS (SELECT 1 UNION ALL SELECT n + 1 FROM l WHERE n < 50)
INSERT INTO HeroLevel SELECT n, 10 * n * (n - 1), 10 * n * (n + 1) - 1 FROM l;
INSERT INTO HeroAttrClone (id, heroType, actorName, actorDetail, selectAvatarName, avatarName, unlockLvl, isUnlock, stamina2Hp, attackMode, rangeMode, magicType, hp, magic, strength, dex, intelligence, stamina, damage, maxATK, maxDEF, hitRate, criticalAtkRate, mf, dodgeRate, blkRate, resistRate) VALUES
(1, 1, 'Adventurer', 'A sword and a shield.', 'select_adventurer', 'hero_adventurer', 0, 1, 5, 0, 0, 1, 20, 5, 5, 4, 3, 4, 1, 4, 2, 0, 0.05, 0, 0.05, 0.05, 0.05),
(2, 3, 'Witch', 'Fire from afar.', 'select_witch', 'hero_witch', 3, 1, 4, 1, 1, 2, 14, 12, 2, 3, 6, 3, 1, 5, 0, 0, 0.05, 1, 0.05, 0, 0.15),
(7, 6, 'Mystery', 'Coming soon.', 'select_mystery', 'hero_mystery', 99, 0, 5, 0, 0, 1, 20, 5, 5, 5, 5, 5, 1, 4, 1, 0, 0, 0, 0, 0, 0);
INSERT INTO HeroAttrClonePlus (type) VALUES
(1),
(3);
INSERT INTO HeroPassiveSkillAttribute (heroId, detail) VALUES
(1, 'Finds more gold.'),
(2, 'Spells cost less mana.');
INSERT INTO HeroSkillTemplete (skillType, skillName, skillDetail, round, mpCost, val, isLearnable) VALUES
(1, 'Blood Sacrifice', 'Attack up for max hp.', 3, 3, 0, 1),
(2, 'Bounce', 'Hits come back.', 3, 3, 0, 1),
(3, 'Coins Attack', '500 gold hit all monsters.', 0, 2, 0, 1),
(4, 'Crush', 'Attack up, breaks a block.', 3, 3, 0, 1),
(5, 'Blood Drink', 'Damage heals.', 3, 3, 0, 1),
(6, 'Dodge', 'Dodge up.', 3, 3, 0, 1),
(7, 'Fire Ball', 'Burns one monster.', 0, 2, 5, 1),
(8, 'Fire Balls', 'Burns one monster, many times.', 0, 3, 0, 1),
(9, 'Fire Rain', 'Burns all monsters.', 1, 5, 0, 1),
(10, 'Fog', 'Slows the monsters.', 0, 3, 0, 1),
(11, 'Frost', 'Freezes one monster.', 2, 3, 0, 1),
(12, 'Heal', 'Restores hp.', 0, 2, 5, 1),
(13, 'Life Guard', 'Armour and hp by shields.', 3, 3, 0, 1),
(14, 'Magic Call', 'Calls a copy of the hero.', 5, 5, 0, 1),
(15, 'Magic Guard', 'Souls guard the hero.', 5, 4, 0, 1),
(16, 'Missiles', 'Missiles hit random monsters.', 0, 4, 0, 1);
INSERT INTO EquipBaseAttribute (id, name, nameEn, spriteName, type, subType, classType, slot, quality, weaponByHand, attackMode, attackRange, magicType, level, reqStrength, reqDex, reqIntelligence, reqStamina, minAtk, maxAtk, armor, basePrice, price) VALUES
(1, 'Short Sword', 'Short Sword', 'equip_sword', 1, 1, 1, 1, 1, 0, 0, 0, 1, 1, 0, 0, 0, 0, 2, 4, 0, 10, 10),
(2, 'Buckler', 'Buckler', 'equip_shield', 3, 5, 0, 2, 1, 0, 0, 0, 1, 1, 0, 0, 0, 0, 0, 0, 2, 8, 8),
(3, 'Leather Armor', 'Leather Armor', 'equip_armor', 3, 6, 0, 5, 1, 0, 0, 0, 1, 1, 0, 0, 0, 0, 0, 0, 3, 12, 12),
(4, 'Short Bow', 'Short Bow', 'equip_bow', 1, 3, 2, 1, 1, 1, 0, 1, 1, 1, 0, 3, 0, 0, 1, 5, 0, 15, 15),
(5, 'Old Wand', 'Old Wand', 'equip_wand', 1, 4, 3, 1, 4, 0, 1, 1, 2, 3, 0, 0, 4, 0, 3, 6, 0, 40, 40);
INSERT INTO EquipPrefixAttribute (id, type, level, affixName, affixDetail, minVal, maxVal, round, targetNum, triggerRate) VALUES
(1, 5, 1, 'Sharp', 'Hit rate up.', 0.05, 0.1, 0, 0, 1),
(2, 6, 1, 'Hungry', 'Hp back on a kill.', 1, 2, 0, 0, 1);
INSERT INTO EquipSuffixAttribute (id, type, level, affixName, affixDetail, minVal, maxVal, round, targetNum, triggerRate) VALUES
(1, 22, 1, 'of the Bear', 'Strength up.', 1, 2, 0, 0, 1),
(2, 2, 1, 'of the Turtle', 'Armour up.', 1, 3, 0, 0, 1);
INSERT INTO EquipPrefixTemplete (affixId, reqEquipType, reqWeaponAtkRange, reqEquipClassType, reqEquipSubType, reqWeaponByHand, reqEquipQuality, reqAffixLevel) VALUES
(1, '-1', '-1', '-1', '-1', '-1', '-1', 1),
(2, '-1', '-1', '-1', '-1', '-1', '-1', 1);
INSERT INTO EquipSuffixTemplete (affixId, reqEquipType, reqWeaponAtkRange, reqEquipClassType, reqEquipSubType, reqWeaponByHand, reqEquipQuality, reqAffixLevel) VALUES
(1, '-1', '-1', '-1', '-1', '-1', '-1', 1),
(2, '-1', '-1', '-1', '-1', '-1', '-1', 1);
-- Every prop (PropType); effectVal is rounds or a count (Scalpel: a share of the monster hp).
INSERT INTO PropAttribute (type, name, detail, spriteName, soulCost, effectVal, basePrice, price, isInDropPool, canDrop, leftCount) VALUES
(1, 'Drill', 'Drill.', 'prop_drill', 10, 3, 20, 20, 1, 1, 1),
(2, 'Elemental Enchanting', 'Elemental Enchanting.', 'prop_elementalenchanting', 10, 3, 20, 20, 1, 1, 1),
(3, 'Excalibur', 'Excalibur.', 'prop_excalibur', 10, 3, 20, 20, 1, 1, 1),
(4, 'Exchange Ex', 'Exchange Ex.', 'prop_exchangeex', 10, 3, 20, 20, 1, 1, 1),
(5, 'Exchange Hp Rate', 'Exchange Hp Rate.', 'prop_exchangehprate', 10, 3, 20, 20, 1, 1, 1),
(6, 'Exchange Hp', 'Exchange Hp.', 'prop_exchangehp', 10, 3, 20, 20, 1, 1, 1),
(7, 'Fly Cutter', 'Fly Cutter.', 'prop_flycutter', 10, 3, 20, 20, 1, 1, 1),
(8, 'Great Shield', 'Great Shield.', 'prop_greatshield', 10, 3, 20, 20, 1, 1, 1),
(9, 'Hammer', 'Hammer.', 'prop_hammer', 10, 3, 20, 20, 1, 1, 1),
(10, 'Hit Call', 'Hit Call.', 'prop_hitcall', 10, 3, 20, 20, 1, 1, 1),
(11, 'Holy Water', 'Holy Water.', 'prop_holywater', 10, 3, 20, 20, 1, 1, 1),
(12, 'Horror Helmet', 'Horror Helmet.', 'prop_horrorhelmet', 10, 3, 20, 20, 1, 1, 1),
(13, 'Ice Crystal', 'Ice Crystal.', 'prop_icecrystal', 10, 3, 20, 20, 1, 1, 1),
(14, 'Injection', 'Injection.', 'prop_injection', 10, 3, 20, 20, 1, 1, 1),
(15, 'Invisible', 'Invisible.', 'prop_invisible', 10, 3, 20, 20, 1, 1, 1),
(16, 'Key Gift', 'Key Gift.', 'prop_keygift', 10, 3, 20, 20, 1, 1, 1),
(17, 'Key Mark', 'Key Mark.', 'prop_keymark', 10, 3, 20, 20, 1, 1, 1),
(18, 'Killer By Atk', 'Killer By Atk.', 'prop_killerbyatk', 10, 3, 20, 20, 1, 1, 1),
(19, 'Killer By Hp', 'Killer By Hp.', 'prop_killerbyhp', 10, 3, 20, 20, 1, 1, 1),
(20, 'Killer By Random', 'Killer By Random.', 'prop_killerbyrandom', 10, 3, 20, 20, 1, 1, 1),
(21, 'Level Upgrade', 'Level Upgrade.', 'prop_levelupgrade', 10, 3, 20, 20, 1, 1, 1),
(22, 'Life2 Coin', 'Life2 Coin.', 'prop_life2coin', 10, 3, 20, 20, 1, 1, 1),
(23, 'Lose All Affix', 'Lose All Affix.', 'prop_loseallaffix', 10, 3, 20, 20, 1, 1, 1),
(24, 'Lucky Coin', 'Lucky Coin.', 'prop_luckycoin', 10, 3, 20, 20, 1, 1, 1),
(25, 'Magic Bottle', 'Magic Bottle.', 'prop_magicbottle', 10, 10, 20, 20, 1, 1, 1),
(26, 'Magic Gift Ex', 'Magic Gift Ex.', 'prop_magicgiftex', 10, 3, 20, 20, 1, 1, 1),
(27, 'Magic Gift', 'Magic Gift.', 'prop_magicgift', 10, 3, 20, 20, 1, 1, 1),
(28, 'Master Key', 'Master Key.', 'prop_masterkey', 10, 3, 20, 20, 1, 1, 1),
(29, 'Mb Restore Ex', 'Mb Restore Ex.', 'prop_mbrestoreex', 10, 10, 20, 20, 1, 1, 1),
(30, 'Monster Mark', 'Monster Mark.', 'prop_monstermark', 10, 3, 20, 20, 1, 1, 1),
(31, 'Petrochemical All', 'Petrochemical All.', 'prop_petrochemicalall', 10, 3, 20, 20, 1, 1, 1),
(32, 'Petrochemical', 'Petrochemical.', 'prop_petrochemical', 10, 3, 20, 20, 1, 1, 1),
(33, 'Pirate Machete', 'Pirate Machete.', 'prop_piratemachete', 10, 3, 20, 20, 1, 1, 1),
(34, 'Portal Eye', 'Portal Eye.', 'prop_portaleye', 10, 3, 20, 20, 1, 1, 1),
(35, 'Prop Gift', 'Prop Gift.', 'prop_propgift', 10, 3, 20, 20, 1, 0, 1),
(36, 'Prop Mark', 'Prop Mark.', 'prop_propmark', 10, 3, 20, 20, 1, 1, 1),
(37, 'Random Gift', 'Random Gift.', 'prop_randomgift', 10, 3, 20, 20, 1, 1, 1),
(38, 'Reset Ballista', 'Reset Ballista.', 'prop_resetballista', 10, 3, 20, 20, 1, 1, 1),
(39, 'Scalpel', 'Scalpel.', 'prop_scalpel', 10, 0.3, 20, 20, 1, 1, 1),
(40, 'Sleep Ex', 'Sleep Ex.', 'prop_sleepex', 10, 3, 20, 20, 1, 1, 1),
(41, 'Sneer Puppet Call', 'Sneer Puppet Call.', 'prop_sneerpuppetcall', 10, 3, 20, 20, 1, 1, 1),
(42, 'Soul Harvest', 'Soul Harvest.', 'prop_soulharvest', 10, 10, 20, 20, 1, 1, 1),
(43, 'Suck Stone', 'Suck Stone.', 'prop_suckstone', 10, 20, 20, 20, 1, 1, 1),
(44, 'Transfer Ex', 'Transfer Ex.', 'prop_transferex', 10, 3, 20, 20, 1, 1, 1),
(45, 'Transfer', 'Transfer.', 'prop_transfer', 10, 3, 20, 20, 1, 1, 1),
(46, 'Trap Clean', 'Trap Clean.', 'prop_trapclean', 10, 3, 20, 20, 1, 1, 1),
(47, 'Trap Mark', 'Trap Mark.', 'prop_trapmark', 10, 3, 20, 20, 1, 1, 1),
(48, 'Turn Over All Grids', 'Turn Over All Grids.', 'prop_turnoverallgrids', 10, 3, 20, 20, 1, 1, 1),
(49, 'Unblock', 'Unblock.', 'prop_unblock', 10, 3, 20, 20, 1, 1, 1);
INSERT INTO MonsterAttrClone (id, actorName, avatarName, monsterType, monsterLvlType, sizeType, remoteAttackDisplayType, attackMode, rangeMode, magicType, level, minFloor, maxFloor, hp, damage, armor, giveExp, giveExpMulti, tokenCoins, tcId, isShareHp, isHasKey, skillIds, affixIds) VALUES
(1, 'Rat', 'monster_rat', 0, 0, 1, 0, 0, 0, 1, 1, 1, 3, 5, 1, 0, 2, 1.0, 0, 1, 0, 0, NULL, NULL),
(2, 'Goblin', 'monster_goblin', 0, 0, 0, 0, 0, 0, 1, 2, 1, 5, 8, 2, 1, 3, 1.0, 0, 1, 0, 0, NULL, NULL),
(3, 'Skeleton Archer', 'monster_archer', 0, 0, 0, 1, 0, 1, 1, 2, 1, 5, 6, 2, 0, 4, 1.0, 0, 1, 0, 0, NULL, NULL),
(4, 'Orc Chief', 'monster_chief', 1, 1, 2, 0, 0, 0, 1, 3, 2, 5, 15, 3, 2, 10, 1.0, 1, 1, 0, 0, NULL, '1'),
(20, 'Lich King', 'monster_king', 0, 2, 3, 0, 1, 0, 5, 20, 20, 20, 120, 8, 5, 100, 1.0, 5, 1, 0, 0, '1', '2,3'),
(21, 'Tentacle', 'monster_tentacle', 3, 3, 1, 0, 0, 0, 1, 19, 0, 0, 10, 3, 0, 0, 1.0, 0, 0, 0, 0, NULL, NULL),
(50, 'Witch', 'monster_witch', 2, 0, 0, 0, 1, 1, 2, 5, 0, 0, 12, 3, 0, 8, 1.0, 0, 1, 0, 0, NULL, NULL);
INSERT INTO MonsterAffixAttribute (id, type, level, affixName, affixDetail, minVal, maxVal, round, targetNum, triggerRate) VALUES
(1, 1, 1, 'Fierce', 'Sometimes strikes hard.', 1, 2, 0, 1, 0.2),
(2, 4, 20, 'Dread', 'Hurts those around.', 1, 1, 0, 1, 1),
(3, 2, 20, 'Undying', 'Rises again once.', 0.5, 0.5, 0, 1, 1);
INSERT INTO MonsterActiveSkillAttribute (id, skillType, skillName, skillDetail, round, mpCost, val) VALUES
(1, 1, 'Venom', 'Poisons the hero.', 3, 0, 2);
INSERT INTO MonsterDistributionAttribute (floor, monsterId, weight) VALUES
(1, 1, 3),
(1, 2, 2),
(1, 3, 1),
(2, 2, 3),
(2, 3, 2),
(2, 4, 1),
(20, 20, 1),
(21, 2, 2),
(21, 3, 2),
(21, 4, 1);
-- Floors 1, 2 (a temple always; a side dungeon and a random item one time in two, the carnival three in ten;
-- the flip game, whose panel has no code, never) and 20 (boss) of the normal mode (SceneMode 1); rune-stone rows 1..3.
INSERT INTO SceneAttribute (floor, mode, templeProb, palaceProb, randomItemProb, furnaceProb, businessmanProb, keyProb, rsId, eliteRsId, bossRsId, carnivalProb) VALUES
(1, 1, 0, 0, 0, 0, 0, 1.0, 1, 2, 3, 0),
(2, 1, 1.0, 0.5, 0.5, 0, 1.0, 1.0, 1, 2, 3, 0.3),
(20, 1, 0, 0, 0, 0, 0, 0, 1, 2, 3, 0);
INSERT INTO SceneMonsterAttribute (floor, minAppear) VALUES
(1, 3),
(20, 1),
(21, 4);
INSERT INTO DMSAttribute (floor, heroL2M, heroM2H, sceneL2M, sceneM2H, generalMonsterMax, remoteMonsterMax, eliteMonsterMax, propMax, keyProb, manaDropProb, godProb) VALUES
(1, 30, 60, 30, 60, 6, 1, 1, 1, 1, 0.2, 0),
(2, 30, 60, 30, 60, 8, 2, 1, 1, 0.5, 0.2, 0.1),
(20, 30, 60, 30, 60, 0, 0, 0, 0, 0, 0.2, 0);
INSERT INTO DMSWeightAttribute (type, baseVal, factor, maxVal) VALUES
(0, 0, 10, 100),
(1, 0, 10, 100),
(2, 0, 10, 100),
(3, 0, 10, 100),
(4, 0, 10, 100),
(5, 0, 10, 100),
(6, 0, 10, 100),
(7, 0, 10, 100),
(8, 0, 10, 100),
(9, 0, 10, 100),
(10, 0, 10, 100),
(11, 0, 10, 100),
(12, 0, 10, 100);
INSERT INTO DMSTransTemplete (L2M, L2H, M2L, M2H, H2L, H2M) VALUES
(0.3, 0.1, 0.3, 0.3, 0.1, 0.3);
-- Floor 1: blood vials only; from floor 2 on, a few traps, terrain and auxiliaries.
INSERT INTO InteractiveAttribute (floor, bloodVialProb, trapProb, terrainProb, auxiliaryProb, mainTrapType, mainTrapRate, subTrapTypes, subTrapAppearNums, mainTerrainType, mainTerrainRate, subTerrainTypes, subTerrainAppearNums, mainAuxiliaryType, mainAuxiliaryRate, subAuxiliaryTypes, subAuxiliaryAppearNums) VALUES
(1, 0.1, 0, 0, 0, 2, 1, '', 0, 2, 1, '', 0, 10, 1, '', 0),
(2, 0.1, 0.05, 0.05, 0.05, 2, 0.7, '3,5', 1, 2, 0.7, '1', 1, 10, 0.7, '7,8', 1);
INSERT INTO TrapAttribute (type, name, detail, appearNums) VALUES
(2, 'Spike Trap', 'Hurts whoever steps on it.', 2),
(3, 'Acid Trap', 'Hurts whoever steps on it.', 2),
(4, 'Ghost Trap', 'Hurts whoever steps on it.', 2),
(5, 'Venom Trap', 'Hurts whoever steps on it.', 2),
(6, 'Bomb Trap', 'Hurts whoever steps on it.', 2);
INSERT INTO TerrainAttribute (type, name, appearNums) VALUES
(1, 'Chasm', 2),
(2, 'Column', 3);
INSERT INTO AuxiliaryAttribute (type, name, detail, appearNums) VALUES
(1, 'Armor Cleaner', 'Armor Cleaner.', 1),
(2, 'Armor Mender', 'Armor Mender.', 1),
(3, 'Atk Robot', 'Atk Robot.', 1),
(4, 'Ballista', 'Ballista.', 1),
(5, 'Curse Cleaner', 'Curse Cleaner.', 1),
(6, 'Etch Cleaner', 'Etch Cleaner.', 1),
(7, 'Life Idol', 'Life Idol.', 1),
(8, 'Magic Idol', 'Magic Idol.', 1),
(9, 'Monster Cleaner', 'Monster Cleaner.', 1),
(10, 'Tent', 'Tent.', 1),
(11, 'Tombstone', 'Tombstone.', 1),
(12, 'Totem', 'Totem.', 1),
(13, 'Life Temple', 'Life Temple.', 1),
(14, 'Mana Temple', 'Mana Temple.', 1),
(15, 'Luky Temple', 'Luky Temple.', 1),
(16, 'Resist Temple', 'Resist Temple.', 1),
(17, 'Wealth Temple', 'Wealth Temple.', 1);
INSERT INTO TotemAttribute (type, name, detail) VALUES
(1, 'Blood Totem', 'Blood Totem nearby.'),
(2, 'Magic Totem', 'Magic Totem nearby.'),
(3, 'Lucky Totem', 'Lucky Totem nearby.'),
(4, 'Atk Up Lock Totem', 'Atk Up Lock Totem nearby.'),
(5, 'Hp Restore Lock Totem', 'Hp Restore Lock Totem nearby.');
INSERT INTO TempleAttribute (type, name, detail, round, spriteName) VALUES
(1, 'Life Temple', 'A blessing of life.', 5, 'temple_life'),
(2, 'Mana Temple', 'A blessing of mana.', 5, 'temple_mana'),
(3, 'Rune Temple', 'A blessing of rune.', 5, 'temple_rune'),
(4, 'Money Temple', 'A blessing of money.', 5, 'temple_money'),
(5, 'Resist Temple', 'A blessing of resist.', 5, 'temple_resist'),
(6, 'Exp Temple', 'A blessing of experience.', 5, 'temple_exp'),
(7, 'Armor Temple', 'A blessing of armor.', 5, 'temple_armor'),
(8, 'Combat Temple', 'A blessing of combat.', 5, 'temple_combat'),
(9, 'Fire Temple', 'A blessing against fire.', 5, 'temple_fire'),
(10, 'Frost Temple', 'A blessing against frost.', 5, 'temple_frost'),
(11, 'Poison Temple', 'A blessing against poison.', 5, 'temple_poison'),
(12, 'Thunder Temple', 'A blessing against thunder.', 5, 'temple_thunder');
-- The nine gods: Rock and Magic open from the start; a blessing and a curse each, and Rock's three tattoos.
-- GodBuffAttribute: isExtraDebuff 0 a gift by level (0 blessing, 1..3 tattoos); 1 a curse, level 0 that of
-- worship bought at an altar, level 1 that of betrayal (gods whose betrayal curse has fixed effects have none).
INSERT INTO GodAttribute (type, name, nameEn, detail, detailEn, ringName, spriteName, spriteNameHL, spriteNameBroken, outSatiCost, sceneType, minFloor, maxFloor, isOpen, isUnlock, isEnabled) VALUES
(1, 'God of Rock', 'God of Rock', 'The god of rock.', 'The god of rock.', 'Rock Ring', 'god_rock', 'god_rock_hl', 'god_rock_broken', 5, 0, 2, 19, 1, 1, 1),
(2, 'God of Contract', 'God of Contract', 'The god of contract.', 'The god of contract.', 'Contract Ring', 'god_contract', 'god_contract_hl', 'god_contract_broken', 5, 0, 2, 19, 0, 0, 1),
(3, 'God of Revenge', 'God of Revenge', 'The god of revenge.', 'The god of revenge.', 'Revenge Ring', 'god_revenge', 'god_revenge_hl', 'god_revenge_broken', 5, 0, 2, 19, 0, 0, 1),
(4, 'God of Magic', 'God of Magic', 'The god of magic.', 'The god of magic.', 'Magic Ring', 'god_magic', 'god_magic_hl', 'god_magic_broken', 5, 0, 2, 19, 1, 1, 1),
(5, 'God of Goblin', 'God of Goblin', 'The god of goblin.', 'The god of goblin.', 'Goblin Ring', 'god_goblin', 'god_goblin_hl', 'god_goblin_broken', 5, 0, 2, 19, 0, 0, 1),
(6, 'God of Cure', 'God of Cure', 'The god of cure.', 'The god of cure.', 'Cure Ring', 'god_cure', 'god_cure_hl', 'god_cure_broken', 5, 0, 2, 19, 0, 0, 1),
(7, 'God of Combat', 'God of Combat', 'The god of combat.', 'The god of combat.', 'Combat Ring', 'god_combat', 'god_combat_hl', 'god_combat_broken', 5, 0, 2, 19, 0, 0, 1),
(8, 'God of Desolation', 'God of Desolation', 'The god of desolation.', 'The god of desolation.', 'Desolation Ring', 'god_desolation', 'god_desolation_hl', 'god_desolation_broken', 5, 0, 2, 19, 0, 0, 1),
(9, 'God of Evil', 'God of Evil', 'The god of evil.', 'The god of evil.', 'Evil Ring', 'god_evil', 'god_evil_hl', 'god_evil_broken', 5, 0, 2, 19, 0, 0, 1);
INSERT INTO GodBuffAttribute (godType, buffType, isExtraDebuff, level, name, nameEn, detail, detailEn, iconName, minVal, maxVal, round, triggerRate) VALUES
(1, 1, 0, 0, 'Rock Blessing', 'Rock Blessing', 'The blessing of rock.', 'The blessing of rock.', 'buff_rock', 0.1, 0.2, 0, 1),
(1, 0, 1, 0, 'Rock Curse', 'Rock Curse', 'The price of rock.', 'The price of rock.', 'curse_rock', -2, -2, 0, 1),
(2, 5, 0, 0, 'Contract Blessing', 'Contract Blessing', 'The blessing of contract.', 'The blessing of contract.', 'buff_contract', 0.1, 0.2, 0, 1),
(2, 0, 1, 0, 'Contract Curse', 'Contract Curse', 'The price of contract.', 'The price of contract.', 'curse_contract', -2, -2, 0, 1),
(3, 9, 0, 0, 'Revenge Blessing', 'Revenge Blessing', 'The blessing of revenge.', 'The blessing of revenge.', 'buff_revenge', 0.1, 0.2, 0, 1),
(3, 0, 1, 0, 'Revenge Curse', 'Revenge Curse', 'The price of revenge.', 'The price of revenge.', 'curse_revenge', 20, 20, 0, 1),
(4, 13, 0, 0, 'Magic Blessing', 'Magic Blessing', 'The blessing of magic.', 'The blessing of magic.', 'buff_magic', 2, 2, 0, 1),
(4, 0, 1, 0, 'Magic Curse', 'Magic Curse', 'The price of magic.', 'The price of magic.', 'curse_magic', -3, -3, 0, 1),
(5, 17, 0, 0, 'Goblin Blessing', 'Goblin Blessing', 'The blessing of goblin.', 'The blessing of goblin.', 'buff_goblin', 10, 10, 0, 0.5),
(5, 0, 1, 0, 'Goblin Curse', 'Goblin Curse', 'The price of goblin.', 'The price of goblin.', 'curse_goblin', -20, -20, 0, 1),
(6, 21, 0, 0, 'Cure Blessing', 'Cure Blessing', 'The blessing of cure.', 'The blessing of cure.', 'buff_cure', 0.1, 0.2, 0, 1),
(6, 0, 1, 0, 'Cure Curse', 'Cure Curse', 'The price of cure.', 'The price of cure.', 'curse_cure', 20, 20, 0, 1),
(7, 25, 0, 0, 'Combat Blessing', 'Combat Blessing', 'The blessing of combat.', 'The blessing of combat.', 'buff_combat', 1, 1, 0, 1),
(7, 0, 1, 0, 'Combat Curse', 'Combat Curse', 'The price of combat.', 'The price of combat.', 'curse_combat', -2, -2, 0, 1),
(8, 29, 0, 0, 'Desolation Blessing', 'Desolation Blessing', 'The blessing of desolation.', 'The blessing of desolation.', 'buff_desolation', 0.1, 0.2, 0, 1),
(8, 0, 1, 0, 'Desolation Curse', 'Desolation Curse', 'The price of desolation.', 'The price of desolation.', 'curse_desolation', 0, 0, 0, 1),
(9, 33, 0, 0, 'Evil Blessing', 'Evil Blessing', 'The blessing of evil.', 'The blessing of evil.', 'buff_evil', 0.01, 0.02, 0, 1),
(9, 0, 1, 0, 'Evil Curse', 'Evil Curse', 'The price of evil.', 'The price of evil.', 'curse_evil', -10, -10, 0, 1),
(1, 2, 0, 1, 'Rock Tattoo I', 'Rock Tattoo I', 'Tougher skin.', 'Tougher skin.', 'tattoo_rock_1', 0.05, 0.1, 0, 1),
(1, 3, 0, 2, 'Rock Tattoo II', 'Rock Tattoo II', 'Tougher skin.', 'Tougher skin.', 'tattoo_rock_2', 0.05, 0.1, 0, 1),
(1, 4, 0, 3, 'Rock Tattoo III', 'Rock Tattoo III', 'Tougher skin.', 'Tougher skin.', 'tattoo_rock_3', 0.05, 0.1, 0, 1),
(1, 0, 1, 1, 'Rock Betrayal', 'Rock Betrayal', 'Softer skin.', 'Softer skin.', 'curse_rock', 2, 2, 0, 1),
(2, 0, 1, 1, 'Contract Betrayal', 'Contract Betrayal', 'Slower growth.', 'Slower growth.', 'curse_contract', -0.2, -0.2, 0, 1),
(3, 0, 1, 1, 'Revenge Betrayal', 'Revenge Betrayal', 'A heavier soul.', 'A heavier soul.', 'curse_revenge', 30, 30, 0, 1),
(4, 0, 1, 1, 'Magic Betrayal', 'Magic Betrayal', 'Less mana.', 'Less mana.', 'curse_magic', -3, -3, 0, 1),
(6, 0, 1, 1, 'Cure Betrayal', 'Cure Betrayal', 'A heavier soul.', 'A heavier soul.', 'curse_cure', 30, 30, 0, 1);
-- The talents a genius point buys; id: GeniusAffixType.
INSERT INTO Genius (id, affixName, affixDetail, minVal, maxVal, round, triggerRate) VALUES
(1, 'Critical', 'Critical hits +5%.', 0.05, 0.05, 0, 1),
(2, 'Attack', 'Attack +10%.', 0.1, 0.1, 0, 1),
(3, 'Critical Call', 'A foe near death may be struck hard.', 0, 0, 0, 0.3),
(4, 'Second Attack', 'A hit may strike twice.', 0.5, 0.5, 0, 0.2),
(5, 'Armor Sunder', 'Foes lose 10% armor.', 0.1, 0.1, 0, 1),
(6, 'Soul Bottle', 'The soul bottle fills faster.', 2, 2, 0, 1),
(7, 'Dodge', 'Dodge +10% at times.', 0.1, 0.1, 0, 0.3),
(8, 'Hp by Kill', 'A kill may heal 5%.', 0.05, 0.05, 0, 0.5),
(9, 'Mp by Soul', 'Mp +1 from the soul bottle.', 1, 1, 0, 1),
(10, 'Max Hp', 'Max hp +10%.', 0.1, 0.1, 0, 1),
(11, 'Last Stand', 'Heal 50% once when near death.', 0, 0, 0, 1),
(12, 'Mp by Skill', 'A skill may give back 1 mp.', 1, 1, 0, 0.5),
(13, 'Resist', 'All resist +10%.', 0.1, 0.1, 0, 1),
(14, 'Resist Break', 'Foes lose 10% resist.', 0.1, 0.1, 0, 1),
(15, 'Mp when Hit', 'A hit taken may give 1 mp.', 1, 1, 0, 0.2),
(16, 'Hp by Skill', 'A skill heals 5%.', 0.05, 0.05, 0, 1),
(17, 'Max Mp', 'Max mp +2.', 2, 2, 0, 1),
(18, 'Gold', 'Gold +10%.', 0.1, 0.1, 0, 1),
(19, 'Magic Find', 'Magic find +10.', 10, 10, 0, 1),
(20, 'Hp by Step', 'Each tile turned heals 1%.', 0.01, 0.01, 0, 1),
(21, 'Blood Vial', 'Blood vials +10%.', 0.1, 0.1, 0, 1),
(22, 'Desperate Dodge', 'Dodge +20% below 30% hp.', 0.2, 0.2, 0, 1);
INSERT INTO HintAttribute (floor, detail, isEntryShow) VALUES
(1, 'Open the cells next to you; find the key and the exit.', 1);
INSERT INTO SpecialSceneAttribute (id, type, name, maxNum) VALUES
(1, 1, 'Acid Floor', 3),
(2, 6, 'Witch Floor', 4);
INSERT INTO SpecialSceneDistributionAttribute (minFloor, appearRate, sceneIds) VALUES
(5, 0.1, '1,2');
INSERT INTO RSAttribute (id, rsCopperDropBase, rsSliverDropBase, rsGoldDropBase, rsNodropBase) VALUES
(1, 1, 0, 0, 10),
(2, 2, 1, 0, 8),
(3, 2, 2, 1, 2);
INSERT INTO ArenaAttribute (level, monsterNum) VALUES
(1, 3),
(2, 4),
(3, 5);

-- Story events (J27). type: QuestEventType (0 eUnknow, 5 eInBloodBath, 9 eOnTheRoadToRich); isRandom 1: placed
-- as an NPC on a normal-mode floor (DMSystem -> ElementsFactory.CreateEvent), 0: fired by its type's trigger.
-- isAppearedOnce 0: again and again, 1: once. conversationName: a conversation of Dialogues.json.
INSERT INTO EventAttribute (id, type, name, npcName, conversationName, isRandom, isInSubScene, triggerRate, isAppearedOnce) VALUES
(1, 5, 'Blood Pool', 'Blood Pool', 'BloodPool', 0, 0, 0.3, 0),
(2, 9, 'Coin Trail', 'Coin Trail', 'CoinTrail', 0, 0, 1.0, 1),
(3, 0, 'Beggar', 'Old Beggar', 'Beggar', 1, 0, 0.4, 0),
(4, 0, 'Peddler', 'Peddler', 'Peddler', 1, 0, 0.4, 0),
(5, 0, 'Rock Shrine', 'Shrine of Rock', 'RockShrine', 1, 0, 0.4, 1),
(6, 0, 'Last Page', 'Old Diary', 'LastPage', 1, 0, 0.5, 1);
-- type: QuestEventCondType (4 eIsSatiGod, 5 eKillMonster, 8 eHasOldDiary); the flag must equal cond.
INSERT INTO EventCondAttribute (eventId, type, cond) VALUES
(1, 5, 1),
(5, 4, 0),
(6, 8, 1);
