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

-- A new game: user 'cimu_001' (GameData.userId).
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
(1, 1, '冒险者', '一剑一盾。', 'select_adventurer', 'hero_adventurer', 0, 1, 5, 0, 0, 1, 20, 5, 5, 4, 3, 4, 1, 4, 2, 0, 0.05, 0, 0.05, 0.05, 0.05),
(2, 3, '女巫', '远程放火。', 'select_witch', 'hero_witch', 3, 1, 4, 1, 1, 2, 14, 12, 2, 3, 6, 3, 1, 5, 0, 0, 0.05, 1, 0.05, 0, 0.15),
(7, 6, '神秘人', '敬请期待。', 'select_mystery', 'hero_mystery', 99, 0, 5, 0, 0, 1, 20, 5, 5, 5, 5, 5, 1, 4, 1, 0, 0, 0, 0, 0, 0);
INSERT INTO HeroAttrClonePlus (type) VALUES
(1),
(3);
INSERT INTO HeroPassiveSkillAttribute (heroId, detail) VALUES
(1, '找到更多金币。'),
(2, '法术消耗更少法力。');
INSERT INTO HeroSkillTemplete (skillType, skillName, skillDetail, round, mpCost, val, isLearnable) VALUES
(1, '血祭', '以最大生命换取攻击力。', 3, 3, 0, 1),
(2, '反弹', '受到的攻击会弹回。', 3, 3, 0, 1),
(3, '金币攻击', '用500金币攻击所有怪物。', 0, 2, 0, 1),
(4, '粉碎', '攻击提升，并击碎一个障碍。', 3, 3, 0, 1),
(5, '饮血', '造成的伤害回复生命。', 3, 3, 0, 1),
(6, '闪避', '闪避提升。', 3, 3, 0, 1),
(7, '火球', '灼烧一个怪物。', 0, 2, 5, 1),
(8, '连环火球', '多次灼烧一个怪物。', 0, 3, 0, 1),
(9, '火雨', '灼烧所有怪物。', 1, 5, 0, 1),
(10, '迷雾', '减缓怪物行动。', 0, 3, 0, 1),
(11, '冰霜', '冻结一个怪物。', 2, 3, 0, 1),
(12, '治疗', '回复生命。', 0, 2, 5, 1),
(13, '生命守护', '以护盾提供护甲与生命。', 3, 3, 0, 1),
(14, '魔法召唤', '召唤一个英雄的分身。', 5, 5, 0, 1),
(15, '魔法守护', '灵魂守护英雄。', 5, 4, 0, 1),
(16, '飞弹', '飞弹击中随机怪物。', 0, 4, 0, 1);
INSERT INTO EquipBaseAttribute (id, name, nameEn, spriteName, type, subType, classType, slot, quality, weaponByHand, attackMode, attackRange, magicType, level, reqStrength, reqDex, reqIntelligence, reqStamina, minAtk, maxAtk, armor, basePrice, price) VALUES
(1, '短剑', 'Short Sword', 'equip_sword', 1, 1, 1, 1, 1, 0, 0, 0, 1, 1, 0, 0, 0, 0, 2, 4, 0, 10, 10),
(2, '圆盾', 'Buckler', 'equip_shield', 3, 5, 0, 2, 1, 0, 0, 0, 1, 1, 0, 0, 0, 0, 0, 0, 2, 8, 8),
(3, '皮甲', 'Leather Armor', 'equip_armor', 3, 6, 0, 5, 1, 0, 0, 0, 1, 1, 0, 0, 0, 0, 0, 0, 3, 12, 12),
(4, '短弓', 'Short Bow', 'equip_bow', 1, 3, 2, 1, 1, 1, 0, 1, 1, 1, 0, 3, 0, 0, 1, 5, 0, 15, 15),
(5, '旧法杖', 'Old Wand', 'equip_wand', 1, 4, 3, 1, 4, 0, 1, 1, 2, 3, 0, 0, 4, 0, 3, 6, 0, 40, 40);
INSERT INTO EquipPrefixAttribute (id, type, level, affixName, affixDetail, minVal, maxVal, round, targetNum, triggerRate) VALUES
(1, 5, 1, '锋利的', '命中率提升。', 0.05, 0.1, 0, 0, 1),
(2, 6, 1, '饥渴的', '击杀时回复生命。', 1, 2, 0, 0, 1);
INSERT INTO EquipSuffixAttribute (id, type, level, affixName, affixDetail, minVal, maxVal, round, targetNum, triggerRate) VALUES
(1, 22, 1, '之熊', '力量提升。', 1, 2, 0, 0, 1),
(2, 2, 1, '之龟', '护甲提升。', 1, 3, 0, 0, 1);
INSERT INTO EquipPrefixTemplete (affixId, reqEquipType, reqWeaponAtkRange, reqEquipClassType, reqEquipSubType, reqWeaponByHand, reqEquipQuality, reqAffixLevel) VALUES
(1, '-1', '-1', '-1', '-1', '-1', '-1', 1),
(2, '-1', '-1', '-1', '-1', '-1', '-1', 1);
INSERT INTO EquipSuffixTemplete (affixId, reqEquipType, reqWeaponAtkRange, reqEquipClassType, reqEquipSubType, reqWeaponByHand, reqEquipQuality, reqAffixLevel) VALUES
(1, '-1', '-1', '-1', '-1', '-1', '-1', 1),
(2, '-1', '-1', '-1', '-1', '-1', '-1', 1);
-- Every prop (PropType); effectVal is rounds or a count (Scalpel: a share of the monster hp).
-- Elemental Enchanting is in no pool (nothing sets its skill's rootSkill): locked in the prepare panel.
INSERT INTO PropAttribute (type, name, detail, spriteName, soulCost, effectVal, basePrice, price, isInDropPool, canDrop, leftCount) VALUES
(1, '钻头', '钻透一个障碍。', 'prop_drill', 10, 3, 20, 20, 1, 1, 1),
(2, '元素附魔', '为武器附上元素之力。', 'prop_elementalenchanting', 10, 3, 20, 20, 0, 0, 1),
(3, '王者之剑', '重击一个怪物。', 'prop_excalibur', 10, 3, 20, 20, 1, 1, 1),
(4, '高级交换', '与怪物交换属性。', 'prop_exchangeex', 10, 3, 20, 20, 1, 1, 1),
(5, '生命比例交换', '与怪物交换生命比例。', 'prop_exchangehprate', 10, 3, 20, 20, 1, 1, 1),
(6, '生命交换', '与怪物交换生命。', 'prop_exchangehp', 10, 3, 20, 20, 1, 1, 1),
(7, '飞刀', '飞刀击中一个怪物。', 'prop_flycutter', 10, 3, 20, 20, 1, 1, 1),
(8, '巨盾', '大幅提升护甲。', 'prop_greatshield', 10, 3, 20, 20, 1, 1, 1),
(9, '战锤', '锤击一个怪物。', 'prop_hammer', 10, 3, 20, 20, 1, 1, 1),
(10, '必中号令', '攻击必定命中。', 'prop_hitcall', 10, 3, 20, 20, 1, 1, 1),
(11, '圣水', '净化并回复。', 'prop_holywater', 10, 3, 20, 20, 1, 1, 1),
(12, '恐惧头盔', '使所有怪物恐惧。', 'prop_horrorhelmet', 10, 3, 20, 20, 1, 1, 1),
(13, '冰晶', '冻结所有怪物。', 'prop_icecrystal', 10, 3, 20, 20, 1, 1, 1),
(14, '针剂', '回复生命。', 'prop_injection', 10, 3, 20, 20, 1, 1, 1),
(15, '隐身药水', '怪物看不见你。', 'prop_invisible', 10, 3, 20, 20, 1, 1, 1),
(16, '钥匙礼物', '从怪物身上得到钥匙。', 'prop_keygift', 10, 3, 20, 20, 1, 1, 1),
(17, '钥匙标记', '标出钥匙所在。', 'prop_keymark', 10, 3, 20, 20, 1, 1, 1),
(18, '攻击斩杀', '斩杀攻击力低的怪物。', 'prop_killerbyatk', 10, 3, 20, 20, 1, 1, 1),
(19, '生命斩杀', '斩杀生命低的怪物。', 'prop_killerbyhp', 10, 3, 20, 20, 1, 1, 1),
(20, '随机斩杀', '随机斩杀一个怪物。', 'prop_killerbyrandom', 10, 3, 20, 20, 1, 1, 1),
(21, '升级卷轴', '立即升一级。', 'prop_levelupgrade', 10, 3, 20, 20, 1, 1, 1),
(22, '生命换金', '以生命换取金币。', 'prop_life2coin', 10, 3, 20, 20, 1, 1, 1),
(23, '驱散词缀', '怪物失去所有词缀。', 'prop_loseallaffix', 10, 3, 20, 20, 1, 1, 1),
(24, '幸运币', '提升魔法寻获。', 'prop_luckycoin', 10, 3, 20, 20, 1, 1, 1),
(25, '魔瓶', '装满灵魂。', 'prop_magicbottle', 10, 10, 20, 20, 1, 1, 1),
(26, '高级魔法礼物', '获得多件魔法装备。', 'prop_magicgiftex', 10, 3, 20, 20, 1, 1, 1),
(27, '魔法礼物', '获得一件魔法装备。', 'prop_magicgift', 10, 3, 20, 20, 1, 1, 1),
(28, '万能钥匙', '打开所有的门。', 'prop_masterkey', 10, 3, 20, 20, 1, 1, 1),
(29, '高级灵魂回复', '回复大量灵魂。', 'prop_mbrestoreex', 10, 10, 20, 20, 1, 1, 1),
(30, '怪物标记', '标出格子里的怪物。', 'prop_monstermark', 10, 3, 20, 20, 1, 1, 1),
(31, '全体石化', '石化所有怪物。', 'prop_petrochemicalall', 10, 3, 20, 20, 1, 1, 1),
(32, '石化', '石化一个怪物。', 'prop_petrochemical', 10, 3, 20, 20, 1, 1, 1),
(33, '海盗弯刀', '砍伤一个怪物。', 'prop_piratemachete', 10, 3, 20, 20, 1, 1, 1),
(34, '传送之眼', '显示出口。', 'prop_portaleye', 10, 3, 20, 20, 1, 1, 1),
(35, '道具礼物', '获得随机道具。', 'prop_propgift', 10, 3, 20, 20, 1, 0, 1),
(36, '道具标记', '标出道具所在。', 'prop_propmark', 10, 3, 20, 20, 1, 1, 1),
(37, '随机礼物', '获得随机奖励。', 'prop_randomgift', 10, 3, 20, 20, 1, 1, 1),
(38, '重置弩车', '弩车可再次使用。', 'prop_resetballista', 10, 3, 20, 20, 1, 1, 1),
(39, '手术刀', '切去怪物的一部分生命。', 'prop_scalpel', 10, 0.3, 20, 20, 1, 1, 1),
(40, '催眠', '使所有怪物沉睡。', 'prop_sleepex', 10, 3, 20, 20, 1, 1, 1),
(41, '嘲讽傀儡', '召唤吸引攻击的傀儡。', 'prop_sneerpuppetcall', 10, 3, 20, 20, 1, 1, 1),
(42, '灵魂收割', '从怪物身上收割灵魂。', 'prop_soulharvest', 10, 10, 20, 20, 1, 1, 1),
(43, '吸魂石', '吸取怪物的灵魂。', 'prop_suckstone', 10, 20, 20, 20, 1, 1, 1),
(44, '高级传送', '传送所有怪物。', 'prop_transferex', 10, 3, 20, 20, 1, 1, 1),
(45, '传送', '传送一个怪物。', 'prop_transfer', 10, 3, 20, 20, 1, 1, 1),
(46, '陷阱清除', '清除所有陷阱。', 'prop_trapclean', 10, 3, 20, 20, 1, 1, 1),
(47, '陷阱标记', '标出格子里的陷阱。', 'prop_trapmark', 10, 3, 20, 20, 1, 1, 1),
(48, '全图翻开', '翻开所有格子。', 'prop_turnoverallgrids', 10, 3, 20, 20, 1, 1, 1),
(49, '解除阻挡', '解除一个格子的阻挡。', 'prop_unblock', 10, 3, 20, 20, 1, 1, 1);
INSERT INTO MonsterAttrClone (id, actorName, avatarName, monsterType, monsterLvlType, sizeType, remoteAttackDisplayType, attackMode, rangeMode, magicType, level, minFloor, maxFloor, hp, damage, armor, giveExp, giveExpMulti, tokenCoins, tcId, isShareHp, isHasKey, skillIds, affixIds) VALUES
(1, '老鼠', 'monster_rat', 0, 0, 1, 0, 0, 0, 1, 1, 1, 3, 5, 1, 0, 2, 1.0, 0, 1, 0, 0, NULL, NULL),
(2, '哥布林', 'monster_goblin', 0, 0, 0, 0, 0, 0, 1, 2, 1, 5, 8, 2, 1, 3, 1.0, 0, 1, 0, 0, NULL, NULL),
(3, '骷髅弓箭手', 'monster_archer', 0, 0, 0, 1, 0, 1, 1, 2, 1, 5, 6, 2, 0, 4, 1.0, 0, 1, 0, 0, NULL, NULL),
(4, '兽人首领', 'monster_chief', 1, 1, 2, 0, 0, 0, 1, 3, 2, 5, 15, 3, 2, 10, 1.0, 1, 1, 0, 0, NULL, '1'),
(5, '兽人萨满', 'monster_shaman', 0, 1, 2, 0, 0, 0, 1, 5, 4, 5, 25, 3, 1, 25, 1.0, 1, 1, 0, 0, NULL, '4,5,6,7'),
(6, '骷髅骑士', 'monster_skeleton_knight', 0, 1, 2, 0, 0, 0, 1, 5, 4, 5, 25, 3, 1, 25, 1.0, 1, 1, 0, 0, NULL, '8,9,11,17'),
(7, '食尸鬼', 'monster_ghoul', 0, 1, 2, 0, 0, 0, 1, 7, 6, 7, 31, 4, 1, 35, 1.0, 1, 1, 0, 0, NULL, '10,12,18,19'),
(8, '石像鬼', 'monster_gargoyle', 0, 1, 2, 0, 0, 0, 1, 7, 6, 7, 31, 4, 1, 35, 1.0, 1, 1, 0, 0, NULL, '13,14,15,16'),
(9, '暗影刺客', 'monster_assassin', 0, 1, 2, 0, 0, 0, 1, 9, 8, 9, 37, 5, 2, 45, 1.0, 1, 1, 0, 0, NULL, '20,21,22,23'),
(10, '熔岩巨人', 'monster_lava_giant', 0, 1, 2, 0, 0, 0, 1, 9, 8, 9, 37, 5, 2, 45, 1.0, 1, 1, 0, 0, NULL, '24,25,26,27'),
(11, '冰霜女妖', 'monster_banshee', 0, 1, 2, 0, 0, 0, 1, 11, 10, 11, 43, 5, 2, 55, 1.0, 1, 1, 0, 0, NULL, '28,29,30,31'),
(12, '腐化树人', 'monster_treant', 0, 1, 2, 0, 0, 0, 1, 11, 10, 11, 43, 5, 2, 55, 1.0, 1, 1, 0, 0, NULL, '32,33,34,35'),
(13, '血蝠领主', 'monster_bat_lord', 0, 1, 2, 0, 0, 0, 1, 13, 12, 13, 49, 6, 3, 65, 1.0, 1, 1, 0, 0, NULL, '36,37,38,39'),
(14, '狼人', 'monster_werewolf', 0, 1, 2, 0, 0, 0, 1, 13, 12, 13, 49, 6, 3, 65, 1.0, 1, 1, 0, 0, NULL, '40,41,42,43'),
(15, '毒蛛女王', 'monster_spider_queen', 0, 1, 2, 0, 0, 0, 1, 15, 14, 15, 55, 7, 3, 75, 1.0, 1, 1, 0, 0, NULL, '44,45,46,47'),
(16, '死灵术士', 'monster_necromancer', 0, 1, 2, 0, 0, 0, 1, 15, 14, 15, 55, 7, 3, 75, 1.0, 1, 1, 0, 0, NULL, '48,49,50,51'),
(17, '牛头人首领', 'monster_minotaur', 0, 1, 2, 0, 0, 0, 1, 17, 16, 17, 61, 7, 4, 85, 1.0, 1, 1, 0, 0, NULL, '52,53,54,55'),
(18, '深渊恶魔', 'monster_abyss_demon', 0, 1, 2, 0, 0, 0, 1, 17, 16, 17, 61, 7, 4, 85, 1.0, 1, 1, 0, 0, NULL, '56,57,58,59'),
(19, '幽灵骑士', 'monster_phantom_knight', 0, 1, 2, 0, 0, 0, 1, 19, 18, 19, 67, 8, 4, 95, 1.0, 1, 1, 0, 0, NULL, '60,61,65'),
(20, '巫妖王', 'monster_king', 0, 2, 3, 0, 1, 0, 5, 20, 20, 20, 120, 8, 5, 100, 1.0, 5, 1, 0, 0, '1', '2,3,62,63,64'),
(21, '触手', 'monster_tentacle', 3, 3, 1, 0, 0, 0, 1, 19, 0, 0, 10, 3, 0, 0, 1.0, 0, 0, 0, 0, NULL, NULL),
(50, '女巫', 'monster_witch', 2, 0, 0, 0, 1, 1, 2, 5, 0, 0, 12, 3, 0, 8, 1.0, 0, 1, 0, 0, NULL, NULL);
-- Monster affixes (type: MonsterAffixType). A monster's affixIds name its own: the elites of floors 4-19 (two
-- kinds every two floors) hold all but the boss's (level 99); a normal monster made elite draws two of those whose
-- level is at most the floor's.
INSERT INTO MonsterAffixAttribute (id, type, level, affixName, affixDetail, minVal, maxVal, round, targetNum, triggerRate) VALUES
(1, 1, 1, '凶猛', '有时会重击。', 1, 2, 0, 1, 0.2),
(2, 4, 20, '恐惧', '伤害周围的敌人。', 1, 1, 0, 1, 1),
(3, 2, 20, '不死', '死后复活一次。', 0.5, 0.5, 0, 1, 1),
(4, 3, 2, '吸血', '攻击时吸取生命。', 1, 2, 0, 1, 1),
(5, 5, 2, '魔抗', '魔法抗性提高。', 0.2, 0.3, 0, 1, 1),
(6, 6, 2, '穿刺', '攻击无视护甲。', 1, 1, 0, 1, 1),
(7, 7, 2, '荆棘', '反弹受到的伤害。', 1, 1, 0, 1, 1),
(8, 8, 3, '铁皮', '物理伤害降低。', 0.2, 0.3, 0, 1, 1),
(9, 9, 3, '守卫', '所有怪物护甲提高。', 1, 2, 0, 1, 1),
(10, 10, 3, '无敌', '免疫一切伤害效果。', 1, 1, 0, 1, 1),
(11, 11, 3, '毒免', '免疫剧毒。', 1, 1, 0, 1, 1),
(12, 12, 4, '分身', '有时复制自己。', 1, 1, 0, 1, 0.2),
(13, 13, 4, '技能封锁', '存活时英雄无法使用技能。', 1, 1, 0, 1, 1),
(14, 14, 4, '出口守卫', '存活时出口关闭。', 1, 1, 0, 1, 1),
(15, 15, 4, '回血封锁', '存活时英雄无法回复生命。', 1, 1, 0, 1, 1),
(16, 16, 5, '灵魂封锁', '存活时英雄无法回复灵魂。', 1, 1, 0, 1, 1),
(17, 17, 5, '乘虚而入', '英雄生命低于一半时重击。', 2, 3, 0, 1, 0.5),
(18, 18, 5, '燃魔', '攻击时燃烧英雄的法力。', 1, 1, 0, 1, 0.3),
(19, 19, 5, '强效燃魔', '攻击时大量燃烧英雄的法力。', 2, 2, 0, 1, 0.3),
(20, 20, 6, '爆炸', '死亡时爆炸。', 2, 3, 0, 1, 1),
(21, 21, 6, '魔瓶封锁', '存活时魔瓶无法使用。', 1, 1, 0, 1, 1),
(22, 22, 6, '致盲', '英雄命中率降低。', 0.1, 0.2, 0, 1, 1),
(23, 23, 6, '魔防光环', '所有怪物物理伤害降低。', 0.1, 0.2, 0, 1, 1),
(24, 24, 7, '狂暴光环', '怪物攻击数回合内提高。', 0.2, 0.3, 3, 1, 1),
(25, 25, 7, '愤怒', '受击时攻击提高。', 0.2, 0.3, 0, 1, 0.3),
(26, 26, 7, '骷髅', '翻开的格子越多攻击越高。', 0.01, 0.02, 3, 1, 1),
(27, 27, 7, '灵巧', '闪避提高。', 0.1, 0.2, 0, 1, 1),
(28, 28, 8, '法力封锁', '存活时英雄无法回复法力。', 1, 1, 0, 1, 1),
(29, 29, 8, '物理免疫', '有时免疫物理攻击。', 0.3, 0.5, 0, 1, 1),
(30, 30, 8, '魔法免疫', '有时免疫魔法攻击。', 0.3, 0.5, 0, 1, 1),
(31, 31, 8, '格杀', '英雄每翻开一格就受到伤害。', 1, 1, 0, 1, 1),
(32, 32, 9, '死线', '英雄翻开同一直线的格子时受到伤害。', 2, 2, 0, 1, 1),
(33, 33, 9, '回复', '每翻开一格回复生命。', 0.05, 0.1, 0, 1, 1),
(34, 34, 9, '破甲', '攻击削弱英雄的护甲。', 1, 1, 0, 1, 1),
(35, 35, 9, '破抗', '攻击削弱英雄的抗性。', 0.05, 0.1, 0, 1, 0.5),
(36, 36, 10, '破魔', '英雄物理伤害降低。', 0.1, 0.2, 0, 1, 1),
(37, 37, 10, '封锁格子', '存活时所有格子被封锁。', 1, 1, 0, 1, 1),
(38, 38, 10, '治疗者', '每回合治疗其他怪物。', 0.1, 0.1, 3, 1, 1),
(39, 39, 10, '攻击号令', '所有怪物攻击提高。', 0.1, 0.2, 0, 1, 1),
(40, 40, 11, '怯懦', '受伤后闪避提高。', 0.2, 0.3, 3, 1, 1),
(41, 41, 11, '共享生命', '受击时从其他怪物吸取生命。', 0.05, 0.1, 0, 1, 1),
(42, 42, 11, '守护一次', '所有怪物免疫一次伤害。', 1, 1, 0, 1, 1),
(43, 43, 11, '抗性光环', '所有怪物抗性提高。', 0.1, 0.2, 0, 1, 1),
(44, 44, 12, '强效复活', '死后有时复活。', 1, 1, 0, 1, 0.5),
(45, 45, 12, '强效爆炸', '死亡时爆炸，伤害英雄一部分生命。', 0.2, 0.2, 0, 1, 1),
(46, 46, 12, '强效吸血', '攻击时按比例回复生命。', 0.1, 0.2, 0, 1, 1),
(47, 47, 12, '强效荆棘', '有时反弹更多伤害。', 1, 2, 0, 1, 0.5),
(48, 48, 13, '生命光环', '所有怪物生命提高。', 0.1, 0.2, 0, 1, 1),
(49, 49, 13, '强效重击', '有时以数倍攻击重击。', 1.5, 2, 0, 1, 0.2),
(50, 50, 13, '以血换攻', '生命降低，攻击提高。', 0.2, 0.3, 0, 1, 1),
(51, 51, 13, '逃跑', '受击时有时逃到别处。', 1, 1, 0, 1, 0.3),
(52, 52, 14, '召唤者', '受击时呼唤同伴。', 1, 1, 0, 1, 1),
(53, 53, 14, '探索者', '英雄翻开格子时有时移动。', 1, 1, 0, 1, 0.2),
(54, 54, 14, '腐蚀', '攻击腐蚀英雄的护甲。', 1, 1, 0, 1, 0.5),
(55, 55, 14, '虚弱', '攻击使英雄虚弱。', 1, 1, 0, 1, 0.5),
(56, 56, 15, '诅咒', '攻击诅咒英雄。', 1, 1, 0, 1, 0.5),
(57, 57, 15, '伤害转移', '有时从其他怪物吸取生命。', 0.05, 0.1, 0, 1, 0.5),
(58, 58, 15, '先攻', '总是先出手。', 1, 1, 0, 1, 1),
(59, 59, 15, '迟缓光环', '英雄闪避降低。', 0.1, 0.2, 0, 1, 1),
(60, 60, 16, '无阻', '不会被阻挡。', 1, 1, 0, 1, 1),
(61, 61, 16, '死灵法师', '让死去的怪物复活。', 1, 1, 0, 2, 0.3),
(62, 62, 99, '首领攻击光环', '首领的攻击提高。', 0.1, 0.2, 0, 1, 1),
(63, 63, 99, '首领魔防光环', '首领受到的物理伤害降低。', 0.1, 0.2, 0, 1, 1),
(64, 64, 99, '首领治疗', '数回合后首领回复生命。', 0.1, 0.1, 3, 1, 1),
(65, 65, 16, '魔防', '受到的物理伤害降低。', 0.1, 0.2, 0, 1, 1);
INSERT INTO MonsterActiveSkillAttribute (id, skillType, skillName, skillDetail, round, mpCost, val) VALUES
(1, 1, '剧毒', '使英雄中毒。', 3, 0, 2);
INSERT INTO MonsterDistributionAttribute (floor, monsterId, weight) VALUES
(1, 1, 3),
(1, 2, 2),
(1, 3, 1),
(2, 2, 3),
(2, 3, 2),
(2, 4, 1),
(4, 2, 3),
(4, 3, 2),
(4, 5, 1),
(4, 6, 1),
(6, 2, 3),
(6, 3, 2),
(6, 7, 1),
(6, 8, 1),
(8, 2, 3),
(8, 3, 2),
(8, 9, 1),
(8, 10, 1),
(10, 2, 3),
(10, 3, 2),
(10, 11, 1),
(10, 12, 1),
(12, 2, 3),
(12, 3, 2),
(12, 13, 1),
(12, 14, 1),
(14, 2, 3),
(14, 3, 2),
(14, 15, 1),
(14, 16, 1),
(16, 2, 3),
(16, 3, 2),
(16, 17, 1),
(16, 18, 1),
(18, 2, 3),
(18, 3, 2),
(18, 19, 1),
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
-- Floor 1: blood vials only; from floor 2 on, a few traps, terrain and auxiliaries (TrapType, TerrainType,
-- AuxiliaryType; the armour cleaner and mender (1, 2) have no building): Ghost and Bomb traps, Ballista,
-- Curse Cleaner, Tombstone and the Stone Robot from 4, Monster Cleaner and Totem from 7, rune temples from 10.
INSERT INTO InteractiveAttribute (floor, bloodVialProb, trapProb, terrainProb, auxiliaryProb, mainTrapType, mainTrapRate, subTrapTypes, subTrapAppearNums, mainTerrainType, mainTerrainRate, subTerrainTypes, subTerrainAppearNums, mainAuxiliaryType, mainAuxiliaryRate, subAuxiliaryTypes, subAuxiliaryAppearNums) VALUES
(1, 0.1, 0, 0, 0, 2, 1, '', 0, 2, 1, '', 0, 10, 1, '', 0),
(2, 0.1, 0.05, 0.05, 0.05, 2, 0.7, '3,5', 1, 2, 0.7, '1', 1, 10, 0.7, '7,8', 1),
(4, 0.1, 0.05, 0.05, 0.06, 4, 0.6, '2,6', 1, 2, 0.7, '1', 1, 4, 0.5, '5,11,3', 2),
(7, 0.1, 0.06, 0.05, 0.06, 6, 0.6, '4,5', 1, 1, 0.6, '2', 1, 9, 0.5, '12,6,10', 2),
(10, 0.1, 0.06, 0.05, 0.08, 3, 0.6, '4,6', 1, 2, 0.7, '1', 1, 13, 0.4, '14,15,16,17', 2),
(14, 0.1, 0.07, 0.05, 0.08, 2, 0.5, '3,4,5,6', 2, 2, 0.7, '1', 1, 12, 0.4, '4,9,11,13,14,15,16,17', 2);
INSERT INTO TrapAttribute (type, name, detail, appearNums) VALUES
(2, '尖刺陷阱', '踩上会受伤。', 2),
(3, '酸液陷阱', '踩上会腐蚀护甲。', 2),
(4, '幽魂陷阱', '踩上会被诅咒。', 2),
(5, '毒液陷阱', '踩上会中毒。', 2),
(6, '炸弹陷阱', '踩上会爆炸。', 2);
INSERT INTO TerrainAttribute (type, name, appearNums) VALUES
(1, '深渊', 2),
(2, '石柱', 3);
INSERT INTO AuxiliaryAttribute (type, name, detail, appearNums) VALUES
(1, '护甲清除器', '清除护甲。', 1),
(2, '护甲修复器', '修复护甲。', 1),
(3, '攻击机器人', '嵌入符石，它会攻击怪物。', 1),
(4, '弩车', '选一个方向射出一箭。', 1),
(5, '诅咒净化器', '清除诅咒。', 1),
(6, '腐蚀净化器', '清除腐蚀。', 1),
(7, '生命神像', '以灵魂换取生命。', 1),
(8, '魔法神像', '以灵魂换取法力。', 1),
(9, '怪物清除器', '飞镖射向怪物。', 1),
(10, '帐篷', '休息一下，清除虚弱。', 1),
(11, '墓碑', '死者留下的东西。', 1),
(12, '图腾', '影响附近的一切。', 1),
(13, '生命神殿', '嵌入符石，获得生命。', 1),
(14, '法力神殿', '嵌入符石，获得法力。', 1),
(15, '幸运神殿', '嵌入符石，获得幸运。', 1),
(16, '抗性神殿', '嵌入符石，获得抗性。', 1),
(17, '财富神殿', '嵌入符石，获得财富。', 1);
INSERT INTO TotemAttribute (type, name, detail) VALUES
(1, '鲜血图腾', '附近有鲜血图腾。'),
(2, '魔法图腾', '附近有魔法图腾。'),
(3, '幸运图腾', '附近有幸运图腾。'),
(4, '攻击封锁图腾', '附近有攻击封锁图腾。'),
(5, '回血封锁图腾', '附近有回血封锁图腾。');
INSERT INTO TempleAttribute (type, name, detail, round, spriteName) VALUES
(1, '生命神殿', '生命的祝福。', 5, 'temple_life'),
(2, '法力神殿', '法力的祝福。', 5, 'temple_mana'),
(3, '符文神殿', '符文的祝福。', 5, 'temple_rune'),
(4, '金钱神殿', '金钱的祝福。', 5, 'temple_money'),
(5, '抗性神殿', '抗性的祝福。', 5, 'temple_resist'),
(6, '经验神殿', '经验的祝福。', 5, 'temple_exp'),
(7, '护甲神殿', '护甲的祝福。', 5, 'temple_armor'),
(8, '战斗神殿', '战斗的祝福。', 5, 'temple_combat'),
(9, '火焰神殿', '抵御火焰的祝福。', 5, 'temple_fire'),
(10, '冰霜神殿', '抵御冰霜的祝福。', 5, 'temple_frost'),
(11, '剧毒神殿', '抵御剧毒的祝福。', 5, 'temple_poison'),
(12, '雷电神殿', '抵御雷电的祝福。', 5, 'temple_thunder');
-- The nine gods: Rock and Magic open from the start; a blessing and a curse each, and Rock's three tattoos.
-- GodBuffAttribute: isExtraDebuff 0 a gift by level (0 blessing, 1..3 tattoos); 1 a curse, level 0 that of
-- worship bought at an altar, level 1 that of betrayal (gods whose betrayal curse has fixed effects have none).
INSERT INTO GodAttribute (type, name, nameEn, detail, detailEn, ringName, spriteName, spriteNameHL, spriteNameBroken, outSatiCost, sceneType, minFloor, maxFloor, isOpen, isUnlock, isEnabled) VALUES
(1, '岩石之神', 'God of Rock', '掌管岩石的神。', 'The god of rock.', '岩石之戒', 'god_rock', 'god_rock_hl', 'god_rock_broken', 5, 0, 2, 19, 1, 1, 1),
(2, '契约之神', 'God of Contract', '掌管契约的神。', 'The god of contract.', '契约之戒', 'god_contract', 'god_contract_hl', 'god_contract_broken', 5, 0, 2, 19, 0, 0, 1),
(3, '复仇之神', 'God of Revenge', '掌管复仇的神。', 'The god of revenge.', '复仇之戒', 'god_revenge', 'god_revenge_hl', 'god_revenge_broken', 5, 0, 2, 19, 0, 0, 1),
(4, '魔法之神', 'God of Magic', '掌管魔法的神。', 'The god of magic.', '魔法之戒', 'god_magic', 'god_magic_hl', 'god_magic_broken', 5, 0, 2, 19, 1, 1, 1),
(5, '哥布林之神', 'God of Goblin', '掌管哥布林的神。', 'The god of goblin.', '哥布林之戒', 'god_goblin', 'god_goblin_hl', 'god_goblin_broken', 5, 0, 2, 19, 0, 0, 1),
(6, '治愈之神', 'God of Cure', '掌管治愈的神。', 'The god of cure.', '治愈之戒', 'god_cure', 'god_cure_hl', 'god_cure_broken', 5, 0, 2, 19, 0, 0, 1),
(7, '战斗之神', 'God of Combat', '掌管战斗的神。', 'The god of combat.', '战斗之戒', 'god_combat', 'god_combat_hl', 'god_combat_broken', 5, 0, 2, 19, 0, 0, 1),
(8, '荒芜之神', 'God of Desolation', '掌管荒芜的神。', 'The god of desolation.', '荒芜之戒', 'god_desolation', 'god_desolation_hl', 'god_desolation_broken', 5, 0, 2, 19, 0, 0, 1),
(9, '邪恶之神', 'God of Evil', '掌管邪恶的神。', 'The god of evil.', '邪恶之戒', 'god_evil', 'god_evil_hl', 'god_evil_broken', 5, 0, 2, 19, 0, 0, 1);
INSERT INTO GodBuffAttribute (godType, buffType, isExtraDebuff, level, name, nameEn, detail, detailEn, iconName, minVal, maxVal, round, triggerRate) VALUES
(1, 1, 0, 0, '岩石祝福', 'Rock Blessing', '岩石的祝福。', 'The blessing of rock.', 'buff_rock', 0.1, 0.2, 0, 1),
(1, 0, 1, 0, '岩石诅咒', 'Rock Curse', '岩石的代价。', 'The price of rock.', 'curse_rock', -2, -2, 0, 1),
(2, 5, 0, 0, '契约祝福', 'Contract Blessing', '契约的祝福。', 'The blessing of contract.', 'buff_contract', 0.1, 0.2, 0, 1),
(2, 0, 1, 0, '契约诅咒', 'Contract Curse', '契约的代价。', 'The price of contract.', 'curse_contract', -2, -2, 0, 1),
(3, 9, 0, 0, '复仇祝福', 'Revenge Blessing', '复仇的祝福。', 'The blessing of revenge.', 'buff_revenge', 0.1, 0.2, 0, 1),
(3, 0, 1, 0, '复仇诅咒', 'Revenge Curse', '复仇的代价。', 'The price of revenge.', 'curse_revenge', 20, 20, 0, 1),
(4, 13, 0, 0, '魔法祝福', 'Magic Blessing', '魔法的祝福。', 'The blessing of magic.', 'buff_magic', 2, 2, 0, 1),
(4, 0, 1, 0, '魔法诅咒', 'Magic Curse', '魔法的代价。', 'The price of magic.', 'curse_magic', -3, -3, 0, 1),
(5, 17, 0, 0, '哥布林祝福', 'Goblin Blessing', '哥布林的祝福。', 'The blessing of goblin.', 'buff_goblin', 10, 10, 0, 0.5),
(5, 0, 1, 0, '哥布林诅咒', 'Goblin Curse', '哥布林的代价。', 'The price of goblin.', 'curse_goblin', -20, -20, 0, 1),
(6, 21, 0, 0, '治愈祝福', 'Cure Blessing', '治愈的祝福。', 'The blessing of cure.', 'buff_cure', 0.1, 0.2, 0, 1),
(6, 0, 1, 0, '治愈诅咒', 'Cure Curse', '治愈的代价。', 'The price of cure.', 'curse_cure', 20, 20, 0, 1),
(7, 25, 0, 0, '战斗祝福', 'Combat Blessing', '战斗的祝福。', 'The blessing of combat.', 'buff_combat', 1, 1, 0, 1),
(7, 0, 1, 0, '战斗诅咒', 'Combat Curse', '战斗的代价。', 'The price of combat.', 'curse_combat', -2, -2, 0, 1),
(8, 29, 0, 0, '荒芜祝福', 'Desolation Blessing', '荒芜的祝福。', 'The blessing of desolation.', 'buff_desolation', 0.1, 0.2, 0, 1),
(8, 0, 1, 0, '荒芜诅咒', 'Desolation Curse', '荒芜的代价。', 'The price of desolation.', 'curse_desolation', 0, 0, 0, 1),
(9, 33, 0, 0, '邪恶祝福', 'Evil Blessing', '邪恶的祝福。', 'The blessing of evil.', 'buff_evil', 0.01, 0.02, 0, 1),
(9, 0, 1, 0, '邪恶诅咒', 'Evil Curse', '邪恶的代价。', 'The price of evil.', 'curse_evil', -10, -10, 0, 1),
(1, 2, 0, 1, '岩石纹身 I', 'Rock Tattoo I', '皮肤更坚硬。', 'Tougher skin.', 'tattoo_rock_1', 0.05, 0.1, 0, 1),
(1, 3, 0, 2, '岩石纹身 II', 'Rock Tattoo II', '皮肤更坚硬。', 'Tougher skin.', 'tattoo_rock_2', 0.05, 0.1, 0, 1),
(1, 4, 0, 3, '岩石纹身 III', 'Rock Tattoo III', '皮肤更坚硬。', 'Tougher skin.', 'tattoo_rock_3', 0.05, 0.1, 0, 1),
(1, 0, 1, 1, '岩石背叛', 'Rock Betrayal', '皮肤更柔软。', 'Softer skin.', 'curse_rock', 2, 2, 0, 1),
(2, 0, 1, 1, '契约背叛', 'Contract Betrayal', '成长更慢。', 'Slower growth.', 'curse_contract', -0.2, -0.2, 0, 1),
(3, 0, 1, 1, '复仇背叛', 'Revenge Betrayal', '灵魂更沉重。', 'A heavier soul.', 'curse_revenge', 30, 30, 0, 1),
(4, 0, 1, 1, '魔法背叛', 'Magic Betrayal', '法力更少。', 'Less mana.', 'curse_magic', -3, -3, 0, 1),
(6, 0, 1, 1, '治愈背叛', 'Cure Betrayal', '灵魂更沉重。', 'A heavier soul.', 'curse_cure', 30, 30, 0, 1);
-- The talents a genius point buys; id: GeniusAffixType.
INSERT INTO Genius (id, affixName, affixDetail, minVal, maxVal, round, triggerRate) VALUES
(1, '暴击', '暴击率+5%。', 0.05, 0.05, 0, 1),
(2, '攻击', '攻击+10%。', 0.1, 0.1, 0, 1),
(3, '致命一击', '濒死的敌人可能遭到重击。', 0, 0, 0, 0.3),
(4, '连击', '攻击可能连击两次。', 0.5, 0.5, 0, 0.2),
(5, '破甲', '敌人护甲-10%。', 0.1, 0.1, 0, 1),
(6, '灵魂瓶', '灵魂瓶充得更快。', 2, 2, 0, 1),
(7, '闪避', '有时闪避+10%。', 0.1, 0.1, 0, 0.3),
(8, '杀敌回血', '击杀可能回复5%生命。', 0.05, 0.05, 0, 0.5),
(9, '灵魂回法', '灵魂瓶额外回复1点法力。', 1, 1, 0, 1),
(10, '生命上限', '最大生命+10%。', 0.1, 0.1, 0, 1),
(11, '背水一战', '濒死时回复50%生命，仅一次。', 0, 0, 0, 1),
(12, '技能回法', '技能可能返还1点法力。', 1, 1, 0, 0.5),
(13, '抗性', '全抗性+10%。', 0.1, 0.1, 0, 1),
(14, '破抗', '敌人抗性-10%。', 0.1, 0.1, 0, 1),
(15, '受击回法', '受到攻击可能回复1点法力。', 1, 1, 0, 0.2),
(16, '技能回血', '技能回复5%生命。', 0.05, 0.05, 0, 1),
(17, '法力上限', '最大法力+2。', 2, 2, 0, 1),
(18, '金币', '金币+10%。', 0.1, 0.1, 0, 1),
(19, '魔法寻获', '魔法寻获+10。', 10, 10, 0, 1),
(20, '步步回血', '每翻开一格回复1%生命。', 0.01, 0.01, 0, 1),
(21, '血瓶', '血瓶+10%。', 0.1, 0.1, 0, 1),
(22, '绝境闪避', '生命低于30%时闪避+20%。', 0.2, 0.2, 0, 1);
INSERT INTO HintAttribute (floor, detail, isEntryShow) VALUES
(1, '翻开身边的格子，找到钥匙和出口。', 1);
INSERT INTO SpecialSceneAttribute (id, type, name, maxNum) VALUES
(1, 1, '酸液层', 3),
(2, 6, '女巫层', 4),
(3, 3, '毒液层', 3),
(4, 4, '墓地层', 3),
(5, 5, '炸弹层', 3),
(6, 2, '崩塌层', 1);
INSERT INTO SpecialSceneDistributionAttribute (minFloor, appearRate, sceneIds) VALUES
(5, 0.1, '1,2'),
(9, 0.15, '3,4,5,6');
INSERT INTO RSAttribute (id, rsCopperDropBase, rsSliverDropBase, rsGoldDropBase, rsNodropBase) VALUES
(1, 1, 0, 0, 10),
(2, 2, 1, 0, 8),
(3, 2, 2, 1, 2);
INSERT INTO ArenaAttribute (level, monsterNum) VALUES
(1, 3),
(2, 4),
(3, 5);

-- Story events (J27). type: QuestEventType (0 eUnknow, 1 eArenaOnce, 2 eAwaken ... 13 eSoulSanctuary); isRandom 1:
-- placed as an NPC on a normal-mode floor (DMSystem -> ElementsFactory.CreateEvent), 0: fired by its type's trigger.
-- name: the event (the death cause); npcName: the speaker, an actor of Dialogues.json.
-- isAppearedOnce 0: again and again, 1: once. conversationName: a conversation of Dialogues.json.
INSERT INTO EventAttribute (id, type, name, npcName, conversationName, isRandom, isInSubScene, triggerRate, isAppearedOnce) VALUES
(1, 5, '血池', 'Blood Pool', 'BloodPool', 0, 0, 0.3, 0),
(2, 9, '金币之路', 'Coin Trail', 'CoinTrail', 0, 0, 1.0, 1),
(3, 0, '乞丐', 'Old Beggar', 'Beggar', 1, 0, 0.4, 0),
(4, 0, '货郎', 'Peddler', 'Peddler', 1, 0, 0.4, 0),
(5, 0, '岩石神龛', 'Shrine of Rock', 'RockShrine', 1, 0, 0.4, 1),
(6, 0, '最后一页', 'Old Diary', 'LastPage', 1, 0, 0.5, 1),
(7, 12, '兽人的房间', 'Orc Scout', 'RoomOfOrcs', 0, 0, 0.1, 1),
(8, 11, '洗礼者', 'Hooded Man', 'ResetMan', 0, 0, 0.2, 1),
(9, 7, '恶魔的爪牙', 'Demon Minion', 'MinionOfDemonRage', 0, 0, 0.2, 1),
(10, 4, '地狱厨房', 'Hell Cook', 'HellKitchen', 0, 0, 0.1, 1),
(11, 2, '苏醒', 'Witch Body', 'Awaken', 0, 0, 1.0, 1),
(12, 8, '兽人酋长', 'Dying Chieftain', 'OgreChieftain', 0, 0, 1.0, 1),
(13, 3, '笼中囚徒', 'Prisoner', 'EscapeFromCage', 0, 0, 0.2, 1),
(14, 13, '灵魂圣所', 'Soul Keeper', 'SoulSanctuary', 0, 0, 1.0, 0),
(15, 6, '梦境', 'Dream', 'InDream', 0, 0, 1.0, 1),
(16, 1, '初次登场', 'Arena Keeper', 'ArenaOnce', 0, 0, 1.0, 1),
(17, 10, '巫妖的护命匣', 'Phylactery', 'PhylacteryOfLich', 1, 0, 0.3, 1);
-- type: QuestEventCondType (4 eIsSatiGod, 5 eKillMonster, 6 eKillOgre, 8 eHasOldDiary,
-- 14 eBetrayalGod_GT_1, 16 eFindWitchBody_GT_3, 18 eRuneStone_GT_1); the flag must equal cond.
INSERT INTO EventCondAttribute (eventId, type, cond) VALUES
(1, 5, 1),
(5, 4, 0),
(6, 8, 1),
(7, 4, 0),
(8, 4, 1),
(9, 18, 1),
(10, 14, 1),
(11, 16, 1),
(12, 6, 1),
(13, 5, 1);
