-- Seed rows of the game database: the plainest rows every job needs. Text in name/detail-like columns are keys of
-- the language table (Resources/language.csv). Enum columns hold member names.
CREATE TEMP TABLE n (i INT);
WITH RECURSIVE c(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM c WHERE i < 100) INSERT INTO n SELECT i FROM c;
CREATE TEMP TABLE modes (m TEXT);
INSERT INTO modes VALUES ('eNormal'), ('eNightmare'), ('eHell');

-- Localization: one row per LocalizationType member.
INSERT INTO localization (type, field) SELECT t, 'loc_' || substr(t, 2) FROM (SELECT 'eLevel' AS t UNION ALL SELECT 'eStrength' UNION ALL SELECT 'eHP' UNION ALL SELECT 'eDex' UNION ALL SELECT 'eMP' UNION ALL SELECT 'eStamina' UNION ALL SELECT 'eDodge' UNION ALL SELECT 'eATK' UNION ALL SELECT 'eArmor' UNION ALL SELECT 'eIntelligence' UNION ALL SELECT 'eHit' UNION ALL SELECT 'eMF' UNION ALL SELECT 'eResist' UNION ALL SELECT 'eBlock' UNION ALL SELECT 'eCritical' UNION ALL SELECT 'eEquipNormal' UNION ALL SELECT 'eEquipMagic' UNION ALL SELECT 'eEquipRare' UNION ALL SELECT 'eEquipUnique' UNION ALL SELECT 'eTwoHand' UNION ALL SELECT 'eOneHand' UNION ALL SELECT 'eRequireStr' UNION ALL SELECT 'eAtkMode' UNION ALL SELECT 'eAtkPhysical' UNION ALL SELECT 'eAtkMagical' UNION ALL SELECT 'eEquipSword' UNION ALL SELECT 'eEquipAxe' UNION ALL SELECT 'eEquipBow' UNION ALL SELECT 'eEquipMace' UNION ALL SELECT 'eEquipClaw' UNION ALL SELECT 'eEquipDag' UNION ALL SELECT 'eEquipWaistBand' UNION ALL SELECT 'eEquipShield' UNION ALL SELECT 'eEquipHelmet' UNION ALL SELECT 'eEquipRing' UNION ALL SELECT 'eEquipWand' UNION ALL SELECT 'eEquipRod' UNION ALL SELECT 'eEquipAmulet' UNION ALL SELECT 'eEquipGlove' UNION ALL SELECT 'eEquipCoat' UNION ALL SELECT 'eEquipCbow' UNION ALL SELECT 'eEquipImplement' UNION ALL SELECT 'eEquipShoe' UNION ALL SELECT 'eEquipNecklace' UNION ALL SELECT 'eMagicFire' UNION ALL SELECT 'eMagicFrost' UNION ALL SELECT 'eMagicThunder' UNION ALL SELECT 'eMagicPoison' UNION ALL SELECT 'ePrice' UNION ALL SELECT 'eBuy' UNION ALL SELECT 'eSell' UNION ALL SELECT 'eEquipped' UNION ALL SELECT 'eUnequipped' UNION ALL SELECT 'eShop' UNION ALL SELECT 'eStart' UNION ALL SELECT 'eBack' UNION ALL SELECT 'eClose' UNION ALL SELECT 'eHelp' UNION ALL SELECT 'eEquip' UNION ALL SELECT 'eUnequip' UNION ALL SELECT 'eHelpTip1' UNION ALL SELECT 'eHelpTip2' UNION ALL SELECT 'eHelpTip3' UNION ALL SELECT 'eHelpTip4' UNION ALL SELECT 'eHelpTip5' UNION ALL SELECT 'eHelpTip6' UNION ALL SELECT 'eHelpTip7' UNION ALL SELECT 'eHighestScores' UNION ALL SELECT 'eSelect' UNION ALL SELECT 'eMode' UNION ALL SELECT 'eTransfer' UNION ALL SELECT 'eMapName' UNION ALL SELECT 'eMapInfo');

-- Equipment: one base item for every slot (ids 1-11), a rare sword of level 3 (the shops' rare pick); affixes.
INSERT INTO equip_templete (id, name, detail, ui_sprite_name, prefab_name, quality_level, quality, type, slot, weapon_by_hand, weapon_atk_range, weapon_atk_mode, magic_type, class_type, sub_type, req_level, min_atk, max_atk, min_def, max_def, base_price, price) VALUES
 (1, 'equip_name_sword', 'equip_detail_sword', 'equip_sword', 'sword', 1, 'eNormal', 'eOffensive', 'eMainHand', 'eOneHanded', 'eClose', 'ePhysicalAttack', 'eUnknow', 'eSwingClass', 'eSword', 1, 2, 4, 0, 0, 20, 20),
 (2, 'equip_name_bow', 'equip_detail_bow', 'equip_bow', 'bow', 1, 'eNormal', 'eOffensive', 'eMainHand', 'eTwoHanded', 'eRemote', 'ePhysicalAttack', 'eUnknow', 'eGeneralRemoteClass', 'eBow', 1, 1, 3, 0, 0, 20, 20),
 (3, 'equip_name_wand', 'equip_detail_wand', 'equip_wand', 'wand', 1, 'eNormal', 'eOffensive', 'eMainHand', 'eOneHanded', 'eClose', 'eMagicAttack', 'eFire', 'eRodClass', 'eWand', 1, 1, 3, 0, 0, 20, 20),
 (4, 'equip_name_shield', 'equip_detail_shield', 'equip_shield', 'shield', 1, 'eNormal', 'eDefensive', 'eHelpHand', 'eSingle', 'eUnknow', 'eUnknow', 'eUnknow', 'eHelpHandClass', 'eShield', 1, 0, 0, 1, 2, 15, 15),
 (5, 'equip_name_helmet', 'equip_detail_helmet', 'equip_helmet', 'helmet', 1, 'eNormal', 'eDefensive', 'eHead', 'eUnknow', 'eUnknow', 'eUnknow', 'eUnknow', 'eDressedClass', 'eHelmet', 1, 0, 0, 1, 1, 10, 10),
 (6, 'equip_name_coat', 'equip_detail_coat', 'equip_coat', 'coat', 1, 'eNormal', 'eDefensive', 'eChest', 'eUnknow', 'eUnknow', 'eUnknow', 'eUnknow', 'eDressedClass', 'eCoat', 1, 0, 0, 1, 3, 15, 15),
 (7, 'equip_name_glove', 'equip_detail_glove', 'equip_glove', 'glove', 1, 'eNormal', 'eDefensive', 'eHand', 'eUnknow', 'eUnknow', 'eUnknow', 'eUnknow', 'eDressedClass', 'eGlove', 1, 0, 0, 1, 1, 10, 10),
 (8, 'equip_name_waistband', 'equip_detail_waistband', 'equip_waistband', 'waistband', 1, 'eNormal', 'eDefensive', 'eWaist', 'eUnknow', 'eUnknow', 'eUnknow', 'eUnknow', 'eDressedClass', 'eWaistBand', 1, 0, 0, 1, 1, 10, 10),
 (9, 'equip_name_shoe', 'equip_detail_shoe', 'equip_shoe', 'shoe', 1, 'eNormal', 'eDefensive', 'eFeet', 'eUnknow', 'eUnknow', 'eUnknow', 'eUnknow', 'eDressedClass', 'eShoe', 1, 0, 0, 1, 1, 10, 10),
 (10, 'equip_name_ring', 'equip_detail_ring', 'equip_ring', 'ring', 1, 'eMagic', 'eDecorative', 'eRing', 'eUnknow', 'eUnknow', 'eUnknow', 'eUnknow', 'eDecorateClass', 'eRing', 1, 0, 0, 0, 0, 30, 30),
 (11, 'equip_name_necklace', 'equip_detail_necklace', 'equip_necklace', 'necklace', 1, 'eMagic', 'eDecorative', 'eNecklace', 'eUnknow', 'eUnknow', 'eUnknow', 'eUnknow', 'eDecorateClass', 'eNecklace', 1, 0, 0, 0, 0, 30, 30),
 (12, 'equip_name_sword', 'equip_detail_sword', 'equip_sword', 'sword', 2, 'eRare', 'eOffensive', 'eMainHand', 'eOneHanded', 'eClose', 'ePhysicalAttack', 'eUnknow', 'eSwingClass', 'eSword', 3, 4, 7, 0, 0, 60, 60);
UPDATE equip_templete SET hp = 0, dex = 0, intelligence = 0, strength = 0, magic = 0, stamina = 0, mf = 0, req_strength = 0, req_dex = 0, req_intelligence = 0;
INSERT INTO prefix_templete (id, level, name, name_en, detail, detail_en, min_val, max_val, trigger_rate, round, target_num, price, type) VALUES
 (1, 1, 'prefix_name_hit_rate', 'prefix_name_hit_rate', 'prefix_detail_hit_rate', 'prefix_detail_hit_rate', 0.05, 0.1, 1, 0, 1, 10, 'eHitRate'),
 (2, 1, 'prefix_name_restore_hp_by_kill', 'prefix_name_restore_hp_by_kill', 'prefix_detail_restore_hp_by_kill', 'prefix_detail_restore_hp_by_kill', 1, 3, 1, 0, 1, 10, 'eRestoreHpByKill'),
 (3, 1, 'prefix_name_steal_hp_by_hit', 'prefix_name_steal_hp_by_hit', 'prefix_detail_steal_hp_by_hit', 'prefix_detail_steal_hp_by_hit', 0.05, 0.1, 1, 0, 1, 10, 'eStealHpByHit');
INSERT INTO suffix_templete (id, level, name, name_en, detail, detail_en, min_val, max_val, trigger_rate, round, target_num, price, type) VALUES
 (1, 1, 'suffix_name_armor', 'suffix_name_armor', 'suffix_detail_armor', 'suffix_detail_armor', 1, 3, 1, 0, 1, 10, 'eArmor'),
 (2, 1, 'suffix_name_dex', 'suffix_name_dex', 'suffix_detail_dex', 'suffix_detail_dex', 1, 3, 1, 0, 1, 10, 'eDex'),
 (3, 1, 'suffix_name_strength', 'suffix_name_strength', 'suffix_detail_strength', 'suffix_detail_strength', 1, 3, 1, 0, 1, 10, 'eStrength'),
 (4, 1, 'suffix_name_hp_max', 'suffix_name_hp_max', 'suffix_detail_hp_max', 'suffix_detail_hp_max', 2, 6, 1, 0, 1, 10, 'eHpMax');
INSERT INTO equip_prefix_templete (affix_id, req_affix_level, req_equip_type, req_weapon_atk_range, req_equip_class_type, req_equip_sub_type, req_weapon_by_hand, req_equip_quality)
 SELECT id, 1, 'eUnknow', 'eUnknow', 'eUnknow', 'eUnknow', 'eUnknow', 'eUnknow' FROM prefix_templete;
INSERT INTO equip_suffix_templete (affix_id, req_affix_level, req_equip_type, req_weapon_atk_range, req_equip_class_type, req_equip_sub_type, req_weapon_by_hand, req_equip_quality)
 SELECT id, 1, 'eUnknow', 'eUnknow', 'eUnknow', 'eUnknow', 'eUnknow', 'eUnknow' FROM suffix_templete;
INSERT INTO rare_equip_name (type, name) SELECT DISTINCT sub_type, 'rare_name_' || lower(substr(sub_type, 2)) FROM equip_templete;
INSERT INTO rare_equip_prefix_name (name) VALUES ('rare_prefix_grim'), ('rare_prefix_storm');
INSERT INTO unique_equip_templete (base_equip_id) VALUES (1);
-- Treasure classes: 1 = every base item, 2 = class 1 (sub class), 3 = armour only.
INSERT INTO treasure_class_templete (tc_id, item_type, item_id) SELECT 1, 'eEquip', id FROM equip_templete;
INSERT INTO treasure_class_templete (tc_id, item_type, item_id) VALUES (2, 'eSubTc', 1), (3, 'eEquip', 5), (3, 'eEquip', 6), (3, 'eEquip', 9);

-- Heroes: ids are the hero ids of the saves (active hero default 5); 16 is the tutorial hero (HeroType.eMan).
INSERT INTO hero_templete (id, type, name, detail, avatar, select_avatar, unlock_detail, class, hp, damage, magic, dex, strength, stamina, intelligence, mf, hit_rate, dodge_rate, blk_rate, critical_rate, atk_rate, helphand_hit_rate, critical_factor, package_slot_nums, storage_slot_nums, unlock_level, is_unlock, buy_to_unlock, buy_price, stamina_2_hp, display_order, base_equip_1, base_equip_2, base_equip_3, upgrade_hp_factor) VALUES
 (5, 'eAdventurer', 'hero_name_adventurer', 'hero_detail_adventurer', 'avatar_adventurer', 'select_adventurer', 'hero_unlock_adventurer', 'hero_class_adventurer', 30, 3, 10, 5, 5, 5, 5, 0, 0.9, 0.05, 0.05, 0.05, 1, 0.5, 1.5, 8, 8, 0, 1, 0, 0, 2, 1, 1, 4, 6, 3),
 (6, 'eWitch', 'hero_name_witch', 'hero_detail_witch', 'avatar_witch', 'select_witch', 'hero_unlock_witch', 'hero_class_witch', 24, 2, 20, 5, 3, 4, 8, 0, 0.9, 0.05, 0.0, 0.05, 1, 0.5, 1.5, 8, 8, 0, 1, 0, 0, 2, 2, 3, 6, 0, 3),
 (7, 'eVampire', 'hero_name_vampire', 'hero_detail_vampire', 'avatar_vampire', 'select_vampire', 'hero_unlock_vampire', 'hero_class_vampire', 28, 3, 12, 6, 5, 5, 5, 0, 0.9, 0.05, 0.05, 0.05, 1, 0.5, 1.5, 8, 8, 0, 0, 1, 500, 2, 3, 1, 6, 0, 3),
 (8, 'eDruid', 'hero_name_druid', 'hero_detail_druid', 'avatar_druid', 'select_druid', 'hero_unlock_druid', 'hero_class_druid', 28, 3, 15, 5, 4, 5, 7, 0, 0.9, 0.05, 0.05, 0.05, 1, 0.5, 1.5, 8, 8, 0, 0, 1, 800, 2, 4, 3, 6, 0, 3),
 (9, 'ePaladin', 'hero_name_paladin', 'hero_detail_paladin', 'avatar_paladin', 'select_paladin', 'hero_unlock_paladin', 'hero_class_paladin', 34, 3, 8, 4, 6, 6, 4, 0, 0.9, 0.05, 0.1, 0.05, 1, 0.5, 1.5, 8, 8, 0, 0, 1, 800, 2, 5, 1, 4, 6, 3),
 (10, 'eCook', 'hero_name_cook', 'hero_detail_cook', 'avatar_cook', 'select_cook', 'hero_unlock_cook', 'hero_class_cook', 32, 3, 8, 5, 6, 6, 4, 0, 0.9, 0.05, 0.05, 0.05, 1, 0.5, 1.5, 8, 8, 0, 0, 1, 800, 2, 6, 1, 6, 0, 3),
 (11, 'eDragonMen', 'hero_name_dragonmen', 'hero_detail_dragonmen', 'avatar_dragonmen', 'select_dragonmen', 'hero_unlock_dragonmen', 'hero_class_dragonmen', 34, 4, 8, 5, 6, 6, 4, 0, 0.9, 0.05, 0.05, 0.05, 1, 0.5, 1.5, 8, 8, 0, 0, 1, 800, 2, 7, 1, 6, 0, 3),
 (12, 'eSuccubus', 'hero_name_succubus', 'hero_detail_succubus', 'avatar_succubus', 'select_succubus', 'hero_unlock_succubus', 'hero_class_succubus', 26, 3, 15, 6, 4, 4, 7, 0, 0.9, 0.08, 0.0, 0.05, 1, 0.5, 1.5, 8, 8, 0, 0, 1, 800, 2, 8, 3, 6, 0, 3),
 (13, 'eMorte', 'hero_name_morte', 'hero_detail_morte', 'avatar_morte', 'select_morte', 'hero_unlock_morte', 'hero_class_morte', 30, 4, 10, 5, 5, 5, 5, 0, 0.9, 0.05, 0.05, 0.05, 1, 0.5, 1.5, 8, 8, 0, 0, 1, 800, 2, 9, 1, 6, 0, 3),
 (14, 'eCollector', 'hero_name_collector', 'hero_detail_collector', 'avatar_collector', 'select_collector', 'hero_unlock_collector', 'hero_class_collector', 30, 3, 10, 5, 5, 5, 5, 0, 0.9, 0.05, 0.05, 0.05, 1, 0.5, 1.5, 8, 8, 0, 0, 1, 800, 2, 10, 2, 6, 0, 3),
 (16, 'eMan', 'hero_name_man', 'hero_detail_man', 'avatar_adventurer', 'select_adventurer', 'hero_unlock_adventurer', 'hero_class_adventurer', 30, 3, 10, 5, 5, 5, 5, 0, 0.9, 0.05, 0.05, 0.05, 1, 0.5, 1.5, 8, 8, 0, 0, 0, 0, 2, 99, 1, 4, 6, 3);
INSERT INTO hero_templete_plus (hero_type, hp, magic, strength, dex, intelligence, stamina) SELECT DISTINCT type, 0, 0, 0, 0, 0, 0 FROM hero_templete;
INSERT INTO hero_level (level, min_exp, max_exp) SELECT i, 50 * (i - 1) * i, 50 * i * (i + 1) FROM n WHERE i <= 30;
INSERT INTO skill_templete (id, name, detail, type, mp_cost, normal_sprite, hover_sprite, disable_sprite, round, req_strength, req_dex, req_intelligence, req_stamina, is_default, learn_cost) VALUES
 (1, 'skill_name_stun', 'skill_detail_stun', 'eStun', 5, 'skill_stun', 'skill_stun_h', 'skill_stun_d', 3, 0, 0, 0, 0, 1, 50),
 (2, 'skill_name_fire_ball', 'skill_detail_fire_ball', 'eFireBall', 6, 'skill_fire_ball', 'skill_fire_ball_h', 'skill_fire_ball_d', 2, 0, 0, 0, 0, 1, 50),
 (3, 'skill_name_heal', 'skill_detail_heal', 'eHeal', 8, 'skill_heal', 'skill_heal_h', 'skill_heal_d', 4, 0, 0, 0, 0, 0, 80),
 (4, 'skill_name_battle_roar', 'skill_detail_battle_roar', 'eBattleRoar', 6, 'skill_battle_roar', 'skill_battle_roar_h', 'skill_battle_roar_d', 4, 0, 0, 0, 0, 0, 80);
INSERT INTO hero_skill (hero_id, skill_id) SELECT id, 1 FROM hero_templete UNION ALL SELECT id, 2 FROM hero_templete;
INSERT INTO passive_skill_templete (id, name, detail, type, normal_sprite, hover_sprite, disable_sprite) VALUES
 (1, 'passive_name_blood_enhance', 'passive_detail_blood_enhance', 'eBloodEnhance', 'passive_blood', 'passive_blood_h', 'passive_blood_d'),
 (2, 'passive_name_life_restore', 'passive_detail_life_restore', 'eLifeRestore', 'passive_life', 'passive_life_h', 'passive_life_d');
INSERT INTO hero_passive_skill (hero_id, skill_id) SELECT id, 1 + (id % 2) FROM hero_templete;

-- Props: every PropType 1..59.
INSERT INTO pr_templete (id, display_order, type, name, detail, sprite_name, sprite_name_s, sound, effect_val, is_in_drop_pool, is_default, price, base_price, unlock_price, drop_base, destroy_counter, translate_hp, translate_mp, soul_cost)
 SELECT id, id, t, 'prop_name_' || lower(substr(t, 2)), 'prop_detail_' || lower(substr(t, 2)), 'prop_' || lower(substr(t, 2)), 'prop_' || lower(substr(t, 2)) || '_s', 'prop', 1, 1, CASE WHEN id <= 8 THEN 1 ELSE 0 END, 20, 20, 50, 10, 1, 0, 0, 5 FROM (
 SELECT 1 AS id, 'eLuckyCoin' AS t UNION ALL SELECT 2, 'eFlyCutter' UNION ALL SELECT 3, 'eHammer' UNION ALL SELECT 4, 'eExcalibur' UNION ALL SELECT 5, 'eHorrorHelmet' UNION ALL SELECT 6, 'eLittleBloodBottle' UNION ALL SELECT 7, 'eBigBloodBottle' UNION ALL SELECT 8, 'eLittleMagicBottle' UNION ALL SELECT 9, 'eBigMagicBottle' UNION ALL SELECT 10, 'eDrill' UNION ALL SELECT 11, 'ePortalEye' UNION ALL SELECT 12, 'eSleep' UNION ALL SELECT 13, 'ePirateMachete' UNION ALL SELECT 14, 'eIceCrystal' UNION ALL SELECT 15, 'ePetrochemical' UNION ALL SELECT 16, 'eSuckStone' UNION ALL SELECT 17, 'eExchangeHpRate' UNION ALL SELECT 18, 'eCross' UNION ALL SELECT 19, 'eTransfer' UNION ALL SELECT 20, 'eTransferEx' UNION ALL SELECT 21, 'eCriticalCall' UNION ALL SELECT 22, 'eHitCall' UNION ALL SELECT 23, 'eTrapMark' UNION ALL SELECT 24, 'eMonsterMark' UNION ALL SELECT 25, 'eUnblock' UNION ALL SELECT 26, 'eInjection' UNION ALL SELECT 27, 'eHolyWater' UNION ALL SELECT 28, 'eSoulHarvest' UNION ALL SELECT 29, 'eTrapClean' UNION ALL SELECT 30, 'ePropMark'
 UNION ALL SELECT 31, 'eKillerByHp' UNION ALL SELECT 32, 'eMagicGift' UNION ALL SELECT 33, 'eKeyGift' UNION ALL SELECT 34, 'eRandomGift' UNION ALL SELECT 35, 'eMasterKey' UNION ALL SELECT 36, 'eCoinGift' UNION ALL SELECT 37, 'eResetBallista' UNION ALL SELECT 38, 'eLife2Coin' UNION ALL SELECT 39, 'eAtkSunder' UNION ALL SELECT 40, 'eExchangeHp' UNION ALL SELECT 41, 'eLoseAllAffix' UNION ALL SELECT 42, 'eKillerByAtk' UNION ALL SELECT 43, 'ePetrochemicalAll' UNION ALL SELECT 44, 'eArmor2Hp' UNION ALL SELECT 45, 'eKillerByRandom' UNION ALL SELECT 46, 'eExchangeEx' UNION ALL SELECT 47, 'ePropGift' UNION ALL SELECT 48, 'eAtkAll' UNION ALL SELECT 49, 'eMagicGiftEx' UNION ALL SELECT 50, 'eKeyMark' UNION ALL SELECT 51, 'eBomb' UNION ALL SELECT 52, 'eSoul2Exp' UNION ALL SELECT 53, 'eMp2Hp' UNION ALL SELECT 54, 'eLoseAffix' UNION ALL SELECT 55, 'eProp2Soul' UNION ALL SELECT 56, 'eMultiAttack' UNION ALL SELECT 57, 'eKillEliteMonster' UNION ALL SELECT 58, 'eTurnoverGrid' UNION ALL SELECT 59, 'eAllMonsterAtkDown');
INSERT INTO pr_group_templete (main_id, scene_mode, can_drop, can_sell) SELECT id, m, 1, 1 FROM pr_templete, modes;

-- Monsters: normal (1 close, 2 remote), boss minions (3-7), the monster rooms' pumpkins (9) and ogres (12), bosses; the floors 1-19 use 1 and 2; the boss floor (20, hell 25) a boss.
INSERT INTO monster_templete (id, type, name, detail, avatar, wave, hit_rate, dodge_rate, blk_rate, critical_rate, hp, damage, give_exp, armor, resist_rate, range_mode, attack_mode, magic_type, remote_physic_attack_type, scene_mode) VALUES
 (1, 'eOgre', 'monster_name_ogre', '', 'ogre', 'ogre', 0.8, 0.05, 0.05, 0.05, 8, 2, 5, 0, 0, 'eClose', 'ePhysicalAttack', 'eUnknow', 'eAxe', 'eNormal'),
 (2, 'eScaryPumpkin', 'monster_name_scary_pumpkin', '', 'scary_pumpkin', 'scary_pumpkin', 0.8, 0.05, 0.0, 0.05, 6, 2, 5, 0, 0, 'eRemote', 'ePhysicalAttack', 'eUnknow', 'eArrow', 'eNormal'),
 (3, 'eSubMonster1', 'monster_name_sub_monster1', '', 'sub_monster1', 'sub_monster', 0.8, 0.0, 0.0, 0.0, 5, 1, 2, 0, 0, 'eClose', 'ePhysicalAttack', 'eUnknow', 'eAxe', 'eNormal'),
 (4, 'eSubMonster2', 'monster_name_sub_monster2', '', 'sub_monster2', 'sub_monster', 0.8, 0.0, 0.0, 0.0, 5, 1, 2, 0, 0, 'eClose', 'ePhysicalAttack', 'eUnknow', 'eAxe', 'eNormal'),
 (5, 'eSubMonster3', 'monster_name_sub_monster3', '', 'sub_monster3', 'sub_monster', 0.8, 0.0, 0.0, 0.0, 5, 1, 2, 0, 0, 'eRemote', 'eMagicAttack', 'eFire', 'eArrow', 'eNormal'),
 (6, 'eSubMonster4', 'monster_name_sub_monster4', '', 'sub_monster4', 'sub_monster', 0.8, 0.0, 0.0, 0.0, 5, 1, 2, 0, 0, 'eClose', 'ePhysicalAttack', 'eUnknow', 'eAxe', 'eNormal'),
 (7, 'eSubMonster5', 'monster_name_sub_monster5', '', 'sub_monster5', 'sub_monster', 0.8, 0.0, 0.0, 0.0, 5, 1, 2, 0, 0, 'eRemote', 'ePhysicalAttack', 'eUnknow', 'eMace', 'eNormal'),
 (9, 'eScaryPumpkin', 'monster_name_scary_pumpkin', '', 'scary_pumpkin', 'scary_pumpkin', 0.8, 0.05, 0.0, 0.05, 6, 2, 5, 0, 0, 'eRemote', 'ePhysicalAttack', 'eUnknow', 'eArrow', 'eNormal'),
 (12, 'eOgre', 'monster_name_ogre', '', 'ogre', 'ogre', 0.8, 0.05, 0.05, 0.05, 8, 2, 5, 0, 0, 'eClose', 'ePhysicalAttack', 'eUnknow', 'eAxe', 'eNormal');
INSERT INTO monster_group_templete (main_id, hp, damage, hit_rate, dodge_rate, blk_rate, critical_rate, armor, resist_rate, scene_mode)
 SELECT id, hp * f, damage * f, hit_rate, dodge_rate, blk_rate, critical_rate, armor, resist_rate, m FROM monster_templete, (SELECT 'eNormal' AS m, 1 AS f UNION ALL SELECT 'eNightmare', 2 UNION ALL SELECT 'eHell', 3);
INSERT INTO monster_boss_templete (name, detail, avatar, wave, hit_rate, dodge_rate, blk_rate, critical_rate, level, hp, damage, type, give_exp, tc_id, armor, resist_rate, range_mode, attack_mode, magic_type, scene_mode, min_floor, max_floor)
 SELECT 'boss_name_' || lower(substr(t, 2)), 'boss_detail_' || lower(substr(t, 2)), lower(substr(t, 2)), 'boss', 0.9, 0.05, 0.05, 0.1, 20, 120, 6, t, 200, 1, 2, 0.1, 'eClose', 'ePhysicalAttack', 'eUnknow', m, 20, 25
 FROM (SELECT 'eClonerBoss' AS t UNION ALL SELECT 'eIronThroneBoss' UNION ALL SELECT 'eSpawnerBoss'), modes;
INSERT INTO monster_elite_templete (name, appear_nums, base_id, min_floor, max_floor, tc_id) VALUES ('elite_name_ogre_chief', 1, 1, 3, 19, 1);
INSERT INTO monster_affix_templete (id, name, detail, type, effect_val) VALUES
 (1, 'monster_affix_name_special_attack', 'monster_affix_detail_special_attack', 'eSpecialAttack', 0.3),
 (2, 'monster_affix_name_iron_skin', 'monster_affix_detail_iron_skin', 'eIronSkin', 0.3),
 (3, 'monster_affix_name_suck_blood', 'monster_affix_detail_suck_blood', 'eSuckBlood', 0.2);
INSERT INTO monster_affix (monster_id, affix_id, level_type) VALUES (1, 2, 'eNormal'), (1, 1, 'eElite');
INSERT INTO monster_elite_affix_templete (id, level, name, detail, type, effect_val) VALUES
 (1, 1, 'monster_affix_name_special_attack', 'monster_affix_detail_special_attack', 'eSpecialAttack', 0.3),
 (2, 1, 'monster_affix_name_iron_skin', 'monster_affix_detail_iron_skin', 'eIronSkin', 0.3),
 (3, 1, 'monster_affix_name_thorn_armor', 'monster_affix_detail_thorn_armor', 'eThornArmor', 0.2);
-- scene_mode is queried with "scene_mode = current": each affix is given to every mode.
INSERT INTO monster_elite_affix_distribution_templete (affix_id, floor_min, floor_max, scene_mode) SELECT id, 1, 9999, mode FROM monster_elite_affix_templete, (SELECT 'eNormal' AS mode UNION ALL SELECT 'eNightmare' UNION ALL SELECT 'eHell');
INSERT INTO monster_elite_affix_distribution_templete_downthrow (affix_id, floor_min, floor_max) SELECT id, 1, 9999 FROM monster_elite_affix_templete;
INSERT INTO monster_elite_affix_distribution_templete_infinite (affix_id, floor_min, floor_max) SELECT id, 1, 9999 FROM monster_elite_affix_templete;
INSERT INTO monster_elite_affix_exclude_templete (normal_affix_id, elite_affix_id) VALUES (1, 1);
INSERT INTO monster_distribution_templete (id, sub_templete, floor_min, floor_max, limit_num) VALUES (1, 0, 1, 9999, 4);
INSERT INTO monster_distribution_templete_downthrow (id, sub_templete, floor_min, floor_max, limit_num) VALUES (1, 0, 1, 9999, 4);
INSERT INTO monster_distribution_templete_infinite (id, sub_templete, floor_min, floor_max, limit_num) VALUES (1, 0, 1, 9999, 4);
INSERT INTO monster_distribution_sub_templete (main_id, monster_id, scene_mode) SELECT 1, id, m FROM monster_templete, modes WHERE id <= 2;
INSERT INTO monster_distribution_sub_templete_downthrow (main_id, monster_id) VALUES (1, 1), (1, 2);
INSERT INTO monster_distribution_sub_templete_infinite (main_id, monster_id) VALUES (1, 1), (1, 2);
INSERT INTO monster_scene_templete (scene_floor, hp, damage, armor, tc_id, elite_tc_id, lvl_min, lvl_max, appear_min, appear_max, rs_id, elite_rs_id, boss_rs_id)
 SELECT i, 1, 1, 1, 3, 1, i, i + 1, 4, 6, 1, 1, 1 FROM n WHERE i <= 25;
INSERT INTO monster_scene_templete_downthrow (scene_floor, hp, damage, armor, tc_id, elite_tc_id, lvl_min, lvl_max, appear_min, appear_max, rs_id, elite_rs_id, boss_rs_id)
 SELECT i, 1, 1, 1, 3, 1, i, i + 1, 4, 6, 1, 1, 1 FROM n;
INSERT INTO monster_scene_templete_infinite (scene_floor, hp, damage, armor, tc_id, elite_tc_id, lvl_min, lvl_max, appear_min, appear_max, rs_id, elite_rs_id, boss_rs_id)
 SELECT i, 1, 1, 1, 3, 1, i, i + 1, 4, 6, 1, 1, 1 FROM n;
INSERT INTO monster_exp_templete (level, give_exp) SELECT i, 5 * i FROM n;
INSERT INTO rs_templete (id, rs_copper_drop_base, rs_sliver_drop_base, rs_gold_drop_base, rs_nodrop_base) VALUES (1, 10, 5, 1, 84);
INSERT INTO monster_book (monster_id) SELECT id FROM monster_templete WHERE 0;

-- Floors: normal run floors 1-25 per scene mode (20 is the boss floor, 25 in hell); endless and drop modes floors 1-100.
INSERT INTO scene_level (floor_index, elite_monster_rate, max_elite_monster, remote_monster_rate, max_remote_monster, key_prob, blood_vial_prob, trap_prob, terrain_prob, god_prob, tattoo_prob, auxiliary_prob, mana_drop_prob, prop_max, mode, matrix_type)
 SELECT i, 0.1, 2, 0.2, 2, 0.5, 0.2, 0.3, 0.2, 0.3, 0.1, 0.3, 0.2, 3, m, CASE WHEN i <= 3 THEN 'eR4C6' ELSE 'eR5C8' END FROM n, modes WHERE i <= 25;
INSERT INTO scene_level_downthrow (floor_index, elite_monster_rate, max_elite_monster, remote_monster_rate, max_remote_monster, key_prob, blood_vial_prob, trap_prob, terrain_prob, god_prob, tattoo_prob, auxiliary_prob, mana_drop_prob, prop_max, mode, matrix_type)
 SELECT i, 0.1, 2, 0.2, 2, 0.5, 0.2, 0.3, 0.2, 0.3, 0.1, 0.3, 0.2, 3, m, 'eR5C8' FROM n, modes;
INSERT INTO scene_level_infinite (floor_index, elite_monster_rate, max_elite_monster, remote_monster_rate, max_remote_monster, key_prob, blood_vial_prob, trap_prob, terrain_prob, god_prob, tattoo_prob, auxiliary_prob, mana_drop_prob, prop_max, mode, matrix_type)
 SELECT i, 0.1, 2, 0.2, 2, 0.5, 0.2, 0.3, 0.2, 0.3, 0.1, 0.3, 0.2, 3, m, 'eR5C8' FROM n, modes;

-- Interactives: traps, auxiliaries, terrains. Easy floors: the life temple, mana temple, tent and ballista;
-- nightmare and hell floors: a temple of any kind, and the idols, totem, cleaners, mender, robot and tombstone besides.
INSERT INTO trap_templete (type, name, detail, appear_nums) SELECT t, 'trap_name_' || lower(substr(t, 2)), 'trap_detail_' || lower(substr(t, 2)), 1 FROM
 (SELECT 'eSpikeTrap' AS t UNION ALL SELECT 'eAcidTrap' UNION ALL SELECT 'eGhostTrap' UNION ALL SELECT 'eVenomTrap' UNION ALL SELECT 'eBombTrap' UNION ALL SELECT 'eRockTrap');
INSERT INTO auxiliary_templete (type, name, detail, effect_val, appear_nums, isShowed) SELECT t, 'auxiliary_name_' || lower(substr(t, 2)), 'auxiliary_detail_' || lower(substr(t, 2)), 0.2, 1, 0 FROM
 (SELECT 'eEtchCleaner' AS t UNION ALL SELECT 'eArmorCleaner' UNION ALL SELECT 'eArmorMender' UNION ALL SELECT 'eTent' UNION ALL SELECT 'eCurseCleaner' UNION ALL SELECT 'eAtkRobot' UNION ALL SELECT 'eMonsterCleaner' UNION ALL SELECT 'eTombstone' UNION ALL SELECT 'eBallista' UNION ALL SELECT 'eLifeTemple' UNION ALL SELECT 'eManaTemple' UNION ALL SELECT 'eLukyTemple' UNION ALL SELECT 'eWealthTemple' UNION ALL SELECT 'eResistTemple' UNION ALL SELECT 'eLifeIdol' UNION ALL SELECT 'eMagicIdol' UNION ALL SELECT 'eTotem');
INSERT INTO terrain_templete (type, name, detail, effect_val, appear_nums) VALUES ('eChasm', 'terrain_name_chasm', 'terrain_detail_chasm', 0, 1), ('eColumn', 'terrain_name_column', 'terrain_detail_column', 0, 1);
INSERT INTO interactive_templete (id, min_floor, max_floor, main_trap_type, main_trap_rate, main_auxiliary_type, main_auxiliary_rate, main_terrain_type, main_terrain_rate, sub_trap_appear_nums, sub_auxiliary_appear_nums, sub_terrain_appear_nums, scene_mode)
 VALUES (1, 1, 9999, 'eSpikeTrap', 0.5, 'eLifeTemple', 0.5, 'eChasm', 0.3, 1, 1, 1, 'eNormal'), (2, 1, 9999, 'eSpikeTrap', 0.5, 'eTemple', 0.5, 'eChasm', 0.3, 1, 3, 1, 'eNightmare'), (3, 1, 9999, 'eSpikeTrap', 0.5, 'eTemple', 0.5, 'eChasm', 0.3, 1, 3, 1, 'eHell');
INSERT INTO interactive_templete_downthrow (id, min_floor, max_floor, main_trap_type, main_trap_rate, main_auxiliary_type, main_auxiliary_rate, main_terrain_type, main_terrain_rate, sub_trap_appear_nums, sub_auxiliary_appear_nums, sub_terrain_appear_nums)
 VALUES (1, 1, 9999, 'eSpikeTrap', 0.5, 'eLifeTemple', 0.5, 'eChasm', 0.3, 1, 1, 1);
INSERT INTO interactive_templete_infinite (id, min_floor, max_floor, main_trap_type, main_trap_rate, main_auxiliary_type, main_auxiliary_rate, main_terrain_type, main_terrain_rate, sub_trap_appear_nums, sub_auxiliary_appear_nums, sub_terrain_appear_nums)
 VALUES (1, 1, 9999, 'eSpikeTrap', 0.5, 'eLifeTemple', 0.5, 'eChasm', 0.3, 1, 1, 1);
INSERT INTO interactive_sub_trap_pool_templete (main_id, type, scene_mode) SELECT id, t, scene_mode FROM interactive_templete, (SELECT 'eAcidTrap' AS t UNION ALL SELECT 'eBombTrap');
INSERT INTO interactive_sub_auxiliary_pool_templete (main_id, type, scene_mode) SELECT id, t, scene_mode FROM interactive_templete, (SELECT 'eManaTemple' AS t UNION ALL SELECT 'eTent' UNION ALL SELECT 'eBallista');
INSERT INTO interactive_sub_auxiliary_pool_templete (main_id, type, scene_mode) SELECT id, t, scene_mode FROM interactive_templete, (SELECT 'eLifeIdol' AS t UNION ALL SELECT 'eMagicIdol' UNION ALL SELECT 'eTotem' UNION ALL SELECT 'eCurseCleaner' UNION ALL SELECT 'eArmorCleaner' UNION ALL SELECT 'eArmorMender' UNION ALL SELECT 'eAtkRobot' UNION ALL SELECT 'eMonsterCleaner' UNION ALL SELECT 'eTombstone') WHERE id > 1;
INSERT INTO interactive_sub_terrain_pool_templete (main_id, type) VALUES (1, 'eColumn'), (2, 'eColumn'), (3, 'eColumn');
INSERT INTO interactive_sub_trap_pool_templete_downthrow (main_id, type) VALUES (1, 'eAcidTrap'), (1, 'eBombTrap');
INSERT INTO interactive_sub_trap_pool_templete_infinite (main_id, type) VALUES (1, 'eAcidTrap'), (1, 'eBombTrap');
INSERT INTO interactive_sub_auxiliary_pool_templete_downthrow (main_id, type) VALUES (1, 'eManaTemple'), (1, 'eTent');
INSERT INTO interactive_sub_auxiliary_pool_templete_infinite (main_id, type) VALUES (1, 'eManaTemple'), (1, 'eTent');
INSERT INTO interactive_sub_terrain_pool_templete_downthrow (main_id, type) VALUES (1, 'eColumn');
INSERT INTO interactive_sub_terrain_pool_templete_infinite (main_id, type) VALUES (1, 'eColumn');
INSERT INTO hint_templete (floor_index, is_showed, is_entry_show, detail) VALUES (1, 0, 1, 'hint_detail_1'), (2, 0, 0, 'hint_detail_2'), (3, 0, 0, 'hint_detail_3');

-- Gods: every god has buffs of levels 0-3 (level 0 the worship buff), a betrayal debuff and an out debuff.
CREATE TEMP TABLE gods (id INT, g TEXT);
INSERT INTO gods VALUES (1, 'Rock'), (2, 'Contract'), (3, 'Revenge'), (4, 'Magic'), (5, 'Goblin'), (6, 'Cure'), (7, 'Combat'), (8, 'Desolation'), (9, 'Evil');
INSERT INTO god_templete (id, type, is_unlock, is_in_sub_scene, out_sati_cost, name, detail, ring_name, sprite_name, sprite_name_hl, sprite_name_broken, ring_sprite_name)
 SELECT id, 'eGodOf' || g, CASE WHEN id <= 3 THEN 1 ELSE 0 END, 0, 100, 'god_name_' || lower(g), 'god_detail_' || lower(g), 'god_ring_' || lower(g), 'god_' || lower(g), 'god_' || lower(g) || '_hl', 'god_' || lower(g) || '_broken', 'ring_' || lower(g) FROM gods;
INSERT INTO god_buff_templete (god_id, type, level, name, detail, effect_val, trigger_rate, soul_cost, rune_cost, icon_name)
 SELECT id, 'eBuffOf' || g || s, l, 'god_buff_name_' || lower(g) || l, 'god_buff_detail_' || lower(g) || l, 0.1 * (l + 1), 0.5, 50 * l, l, 'tattoo_' || lower(g) || l
 FROM gods, (SELECT 0 AS l, '' AS s UNION ALL SELECT 1, 'I' UNION ALL SELECT 2, 'II' UNION ALL SELECT 3, 'III');
INSERT INTO god_debuff_templete (god_id, type, detail, effect_val) SELECT id, 'eDebuffOf' || g, 'god_debuff_detail_' || lower(g), 0.1 FROM gods;
INSERT INTO god_debuff_out_templete (god_id, type, detail, effect_val) SELECT id, 'eDebuffOf' || g, 'god_debuff_out_detail_' || lower(g), 0.05 FROM gods;
INSERT INTO god_buff_rs_templete (god_id, god_buff_id, main_type, sub_type, require_num) SELECT god_id, id, 'eCopper', 'eTypeI', level FROM god_buff_templete WHERE level > 0;
INSERT INTO god_group_templete (main_id, floor_min, floor_max, is_enabled, scene_mode) SELECT id, 1, 9999, 1, m FROM gods, modes;

-- Buffs and debuffs shown on actors.
INSERT INTO buff_templete (type, name, detail, sprite_name, show_count) SELECT t, 'buff_name_' || lower(substr(t, 2)), 'buff_detail_' || lower(substr(t, 2)), 'buff_' || lower(substr(t, 2)), 0 FROM
 (SELECT 'eAllImmune' AS t UNION ALL SELECT 'eAllResistUp' UNION ALL SELECT 'eArmorIgnorByWeapon' UNION ALL SELECT 'eAtkUp' UNION ALL SELECT 'eBattleRoar' UNION ALL SELECT 'eBleedingImmune' UNION ALL SELECT 'eBleedingPlus' UNION ALL SELECT 'eBlockAll' UNION ALL SELECT 'eBlockCall' UNION ALL SELECT 'eBlockOnce' UNION ALL SELECT 'eCoinUp' UNION ALL SELECT 'eCriticalCall' UNION ALL SELECT 'eCrush' UNION ALL SELECT 'eCurseImmune' UNION ALL SELECT 'eDebuffAntiByProp' UNION ALL SELECT 'eDefUp' UNION ALL SELECT 'eDmg2Hp' UNION ALL SELECT 'eDodgeCall' UNION ALL SELECT 'eEjection' UNION ALL SELECT 'eEliteGridLock' UNION ALL SELECT 'eEliteHp2Atk' UNION ALL SELECT 'eEtchImmune' UNION ALL SELECT 'eExplode' UNION ALL SELECT 'eHitCall' UNION ALL SELECT 'eHpUp' UNION ALL SELECT 'eInvisible' UNION ALL SELECT 'eLifeGuard' UNION ALL SELECT 'eMagicalImmune' UNION ALL SELECT 'eMfUp' UNION ALL SELECT 'ePhysicalImmune' UNION ALL SELECT 'ePoisonImmune' UNION ALL SELECT 'eReflect' UNION ALL SELECT 'eRestoreHpBySoul' UNION ALL SELECT 'eRevenge' UNION ALL SELECT 'eSacrifice' UNION ALL SELECT 'eSuckAttack' UNION ALL SELECT 'eTh2OhCall' UNION ALL SELECT 'eUndead' UNION ALL SELECT 'eUndeadEx' UNION ALL SELECT 'eUndeadOnce' UNION ALL SELECT 'eWeakenImmune' UNION ALL SELECT 'eWitchDmgEnhance');
INSERT INTO debuff_templete (type, name, detail, sprite_name, show_count) SELECT t, 'debuff_name_' || lower(substr(t, 2)), 'debuff_detail_' || lower(substr(t, 2)), 'debuff_' || lower(substr(t, 2)), 0 FROM
 (SELECT 'eStun' AS t UNION ALL SELECT 'ePoison' UNION ALL SELECT 'eBleed' UNION ALL SELECT 'eFrost' UNION ALL SELECT 'eSheep' UNION ALL SELECT 'eArmorSunder' UNION ALL SELECT 'eResistSunder' UNION ALL SELECT 'eHurtEnhance' UNION ALL SELECT 'eArmorSunderCall' UNION ALL SELECT 'eResistSunderCall' UNION ALL SELECT 'eTakeAdvantage' UNION ALL SELECT 'eAtkDown' UNION ALL SELECT 'eSleep' UNION ALL SELECT 'ePetrochemical' UNION ALL SELECT 'eForceBeHurted' UNION ALL SELECT 'eHpDown' UNION ALL SELECT 'eSlience' UNION ALL SELECT 'eAllAffixLose' UNION ALL SELECT 'eEtch' UNION ALL SELECT 'eCurse' UNION ALL SELECT 'eWeaken' UNION ALL SELECT 'eAtkSunder' UNION ALL SELECT 'eIgnoreMiss');

-- Carry-overs (perks bought before a run): each type has a line of 3 levels (main_id = carry-over id; 1 HP, 2 MP).
INSERT INTO carry_over_templete (id, type, name, detail, unlock_order) SELECT id, t, 'carry_over_name_' || lower(substr(t, 2)), 'carry_over_detail_' || lower(substr(t, 2)), id FROM
 (SELECT 1 AS id, 'eHp' AS t UNION ALL SELECT 2, 'eMp' UNION ALL SELECT 3, 'eExp' UNION ALL SELECT 4, 'ePrice' UNION ALL SELECT 5, 'eSoulCost' UNION ALL SELECT 6, 'eLucky' UNION ALL SELECT 7, 'eCoin' UNION ALL SELECT 8, 'eBlood' UNION ALL SELECT 9, 'eSoul' UNION ALL SELECT 10, 'eTrapImmue' UNION ALL SELECT 11, 'eRuneStone' UNION ALL SELECT 12, 'eMagic');
INSERT INTO carry_over_group_templete (main_id, level, cost, effect_val, is_unlock) SELECT c.id, i, 100 * i, i, 0 FROM carry_over_templete c, n WHERE i <= 3;

-- Conquers (challenge rules), each with its rune-stone reward.
INSERT INTO conquer_templete (id, type, name, detail, sprite_name, floor_min, floor_max, game_mode, scene_mode, is_unlock, for_buy, drop_rate, conquer_factor) SELECT id, t, 'conquer_name_' || lower(substr(t, 2)), 'conquer_detail_' || lower(substr(t, 2)), 'conquer_' || lower(substr(t, 2)), 2, 19, 'eNormal', 'eNormal', 0, CASE WHEN id >= 10 THEN 1 ELSE 0 END, 0.1, 1.2 FROM
 (SELECT 1 AS id, 'eInfiniteMode' AS t UNION ALL SELECT 2, 'eDownthrowMode' UNION ALL SELECT 3, 'eLucky' UNION ALL SELECT 4, 'eBanCarryover' UNION ALL SELECT 5, 'eBanAuxiliary' UNION ALL SELECT 6, 'eBanGodRef' UNION ALL SELECT 7, 'eFasterThanTime' UNION ALL SELECT 8, 'eBanMagicDrop' UNION ALL SELECT 9, 'eAtkUpAndLifeRefDown' UNION ALL SELECT 10, 'eCoinBoost' UNION ALL SELECT 11, 'eRunestoneBoost');
INSERT INTO conquer_rs_templete (conquer_id, rs_main_type, rs_sub_type) SELECT id, 'eSilver', 'eTypeI' FROM conquer_templete;

-- Dungeon NPCs.
INSERT INTO npc_templete (id, type, name, detail, appear_rate, prefab_name, interval_min) SELECT id, t, 'npc_name_' || lower(substr(t, 2)), 'npc_detail_' || lower(substr(t, 2)), 0.5, p, 1 FROM
 (SELECT 1 AS id, 'eEquipTradeNpc' AS t, 'shop' AS p UNION ALL SELECT 2, 'ePropTradeNpc', 'shop' UNION ALL SELECT 3, 'eRuneFurnceNpc', 'furnace' UNION ALL SELECT 4, 'eEquipFurnaceNpc', 'furnace' UNION ALL SELECT 5, 'eTattooistNpc', 'tattooist' UNION ALL SELECT 6, 'eCleanerNpc', 'cleaner_npc' UNION ALL SELECT 7, 'eSkillTradeNpc', 'shop');
INSERT INTO npc_distribution_templete (id, min_floor, max_floor, appear_nums) VALUES (1, 1, 9999, 1);
INSERT INTO npc_group_templete (main_id, npc_type, appear_rate, scene_mode) SELECT 1, type, 0.5, m FROM npc_templete, modes;

-- Sub-scenes (sub dungeon, arena, carnival, turn-over room) and special floors.
INSERT INTO sub_scene_templete (id, min_floor, max_floor, main_type, main_rate) VALUES (1, 1, 9999, 'eCommon', 0.3);
INSERT INTO sub_scene_group_templete (main_id, sub_scene_type) VALUES (1, 'eArena'), (1, 'eCarnival'), (1, 'eTurnOver');
INSERT INTO arena_templete (floor_index, max_common_monster, max_elite_monster, deposit, name, name_en) SELECT i, 3, 1, 50, 'arena_name', 'arena_name' FROM n WHERE i <= 25;
INSERT INTO arena_monster_templete (arena_id, monster_id) SELECT id, 1 FROM arena_templete UNION ALL SELECT id, 2 FROM arena_templete;
INSERT INTO special_scene_templete (type, name, max_num, elite_rate) SELECT t, 'special_scene_name_' || lower(substr(t, 2)), 1, 0.2 FROM
 (SELECT 'eAcid' AS t UNION ALL SELECT 'eBomb' UNION ALL SELECT 'eVenom' UNION ALL SELECT 'eDisappearing' UNION ALL SELECT 'eOgre' UNION ALL SELECT 'eScaryPumpkin');
INSERT INTO special_scene_distribution_templete (id, min_floor, max_floor, appear_rate) VALUES (1, 2, 19, 0.2);
INSERT INTO special_scene_distribution_templete_downthrow (id, min_floor, max_floor, appear_rate) VALUES (1, 2, 9999, 0.2);
INSERT INTO special_scene_distribution_templete_infinite (id, min_floor, max_floor, appear_rate) VALUES (1, 2, 9999, 0.2);
INSERT INTO special_scene_group_templete (main_id, special_scene_type, scene_mode) SELECT 1, type, m FROM special_scene_templete, modes;
INSERT INTO special_scene_group_templete_downthrow (main_id, special_scene_type) SELECT 1, type FROM special_scene_templete;
INSERT INTO special_scene_group_templete_infinite (main_id, special_scene_type) SELECT 1, type FROM special_scene_templete;

-- Events (conversations are shipped with the Dialogue System stand-in as "event_<type>").
INSERT INTO event_templete (id, type, trigger_rate, npc_name, conversation_name, is_random, is_in_sub_scene, is_appeared_once) VALUES
 (1, 'eAwaken', 0.3, 'event_npc_awaken', 'event_eAwaken', 1, 0, 0),
 (2, 'eInDream', 0.3, 'event_npc_in_dream', 'event_eInDream', 1, 0, 0),
 (3, 'eSoulSanctuary', 0.3, 'event_npc_soul_sanctuary', 'event_eSoulSanctuary', 1, 0, 0),
 (4, 'eArenaOnce', 0.3, 'event_npc_arena_once', 'event_eArenaOnce', 0, 1, 0);
INSERT INTO event_cond_templete (event_id, type, cond) SELECT id, 'eIsDisplayByEnter', 1 FROM event_templete;

-- Raw-SQL tables.
INSERT INTO properties (key, value) VALUES ('died_count', '0');
INSERT INTO gold_bucket (id, min_bucket, max_bucket) VALUES (1, 5, 20);
INSERT INTO trial_time (trial_time, trial_days) VALUES (0, 7);
INSERT INTO build_info (build_ver, build_time, build_time_sec) VALUES ('1.0.0', '2017-01-01 00:00:00', 0);

-- The user 'jalravik_001'.
INSERT INTO user_property (user_id, gold_coins, token_coins) VALUES ('jalravik_001', 0, 0);
INSERT INTO user_stars (user_id, main_type, sub_type, star_nums) SELECT 'jalravik_001', a, b, 0 FROM (SELECT 'eCopper' AS a UNION ALL SELECT 'eSilver' UNION ALL SELECT 'eGold'), (SELECT 'eTypeI' AS b UNION ALL SELECT 'eTypeII' UNION ALL SELECT 'eTypeIII');
INSERT INTO user_active_hero (user_id, hero_id) VALUES ('jalravik_001', 5);
INSERT INTO user_hero (id, user_id, hero_id) VALUES (1, 'jalravik_001', 5);
INSERT INTO user_play_info (user_id, cur_lvl, cur_arena_lvl) VALUES ('jalravik_001', 1, 1);
INSERT INTO user_carry_over (user_id, type, level) SELECT 'jalravik_001', type, 0 FROM carry_over_templete;
