/*
 * Plays one-shot effects through a single AudioSource, and plays each looping track on its own
 * child GameObject. Tracks are keyed by name in bgMap, so a track is created once and later calls
 * reuse it. Volumes are scaled by the effect or music setting read at the time of each call. Only
 * the Fade coroutine and AudioBackgroundMusic keep adjusting a volume afterwards. Awake must have
 * run before any effect plays, because fxSource is created there.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 音效管理: effects from Sound/Source/soundfx/, music tracks from Sound/Source/bg/ (one looping source per track,
/// so tracks can fade into each other), prop sounds from props/, monster cries from monster/.
/// </summary>
public class AudioManager : Singleton2Mono<AudioManager>
{
    /// <summary>
    /// Every one-shot effect plays on this one source, and PlayOneShot lets the clips overlap.
    /// </summary>
    private AudioSource fxSource;
    private AudioBackgroundMusic heartBg;
    /// <summary>
    /// Maps a track name to its looping source. An entry can point at a destroyed source, which Bg
    /// then replaces.
    /// </summary>
    private Dictionary<string, AudioSource> bgMap = new Dictionary<string, AudioSource>();
    /// <summary>
    /// Holds the names of the tracks that were playing when a subscene began, so
    /// ResumeBGOutSubscene can start them again.
    /// </summary>
    private List<string> outSubsceneBgs = new List<string>();

    protected void Awake()
    {
        // The object survives scene loads, and so do its child track objects.
        DontDestroyOnLoad(gameObject);
        fxSource = gameObject.AddComponent<AudioSource>();
    }

    private static AudioClip Clip(string path)
    {
        return Resources.Load<AudioClip>("Sound/Source/" + path);
    }

    private AudioSource Fx(string name, float volume = 1f, string folder = "soundfx/")
    {
        // The volume is the caller's value times the effect setting: 0.5 with a setting of 0.8
        // plays at 0.4.
        fxSource.PlayOneShot(Clip(folder + name), volume * GameData.GetSoundEffectVolume(false));
        return fxSource;
    }

    private AudioSource Loop(string path)
    {
        GameObject go = new GameObject(path);
        go.transform.parent = transform;
        AudioSource source = go.AddComponent<AudioSource>();
        // This AudioEffect keeps pauseWhenGameOver at its default of false, so it stops nothing
        // unless a caller sets that flag on it.
        go.AddComponent<AudioEffect>();
        source.clip = Clip(path);
        source.loop = true;
        // The volume starts from the effect setting. Bg overrides it with the music setting right
        // after.
        source.volume = GameData.GetSoundEffectVolume(false);
        source.Play();
        return source;
    }

    private AudioSource Bg(string name, float volume = 1f)
    {
        AudioSource source;
        // Unity reports a destroyed source as null, so a track whose object was destroyed
        // elsewhere is created again.
        if (!bgMap.TryGetValue(name, out source) || source == null)
        {
            source = Loop("bg/" + name);
            bgMap[name] = source;
        }
        // Calling Bg on a track that is already playing only resets its volume and does not
        // restart it: 1 with a music setting of 0.6 gives 0.6.
        source.volume = volume * GameData.GetMusicVolume(false);
        return source;
    }

    private void StopBg(string name)
    {
        AudioSource source;
        if (bgMap.TryGetValue(name, out source) && source != null)
        {
            source.Stop();
            Destroy(source.gameObject);
        }
        // The key is removed even when it had no live source.
        bgMap.Remove(name);
    }

    private IEnumerator Fade(string name, AudioSource source, float from, float to, float time, bool stopAtEnd)
    {
        // The music setting is read again every frame, so a change made during a fade takes effect
        // at once. Going from 0 to 1 over 2 seconds, the volume after 0.5 seconds is 0.25 times
        // the setting. The loop ends early if the source is destroyed, and a time of 0 skips
        // straight to the end.
        for (float t = 0f; t < time && source != null; t += Time.deltaTime)
        {
            source.volume = Mathf.Lerp(from, to, t / time) * GameData.GetMusicVolume(false);
            yield return null;
        }
        // With stopAtEnd the track is destroyed and removed from bgMap. Otherwise it stays at the
        // target volume.
        if (stopAtEnd)
            StopBg(name);
        else if (source != null)
            source.volume = to * GameData.GetMusicVolume(false);
    }

    public void PlayGradientVolume(string name, float from, float to, float time, bool stopAtEnd)
    {
        // Bg creates the track if it is missing and starts it at the from volume, so the fade
        // begins without a jump.
        StartCoroutine(Fade(name, Bg(name, from), from, to, time, stopAtEnd));
    }

    public void PlaySoundFx(AudioClip clip, float volume, bool isLoop = false)
    {
        fxSource.PlayOneShot(clip, volume * GameData.GetSoundEffectVolume(false));
    }

    /// <summary>
    /// Plays a clip from the props/ folder through the shared effect source.
    /// </summary>
    public void PlayPropSound(string name, float volume, int index) { Fx(name, volume, "props/"); }
    public void PlayMonsterCry(string wave) { Fx(wave, 1f, "monster/"); }
    public void PlayGetHintSound(float volume) { Fx("get_hint", volume); }
    public void PlayShieldBroken(float volume) { Fx("shield_broken", volume); }

    /// <summary>
    /// 进入子场景: the floor's tracks stop and come back on ResumeBGOutSubscene
    /// </summary>
    public void PlaySubSceneBg()
    {
        // The keys are copied first because StopBg removes entries from bgMap, and changing a
        // dictionary while enumerating it throws.
        outSubsceneBgs = new List<string>(bgMap.Keys);
        foreach (string name in outSubsceneBgs)
            StopBg(name);
        Bg("subscene");
    }

    public void ResumeBGOutSubscene()
    {
        // The stopped tracks were destroyed, so they come back from the start at full volume times
        // the music setting. Volumes set earlier by fades are not kept.
        StopBg("subscene");
        foreach (string name in outSubsceneBgs)
            Bg(name);
    }

    /// <summary>
    /// 心跳背景音 (volume driven by the hero's HP through originVolume)
    /// </summary>
    public AudioBackgroundMusic GetHeartBg()
    {
        if (heartBg == null)
        {
            // The heart track starts silent. Its AudioBackgroundMusic then sets the volume every
            // frame to originVolume times the music setting. If the track was destroyed, for
            // example by PlaySubSceneBg, the null check passes and a new one is made.
            heartBg = Bg("heart", 0f).gameObject.AddComponent<AudioBackgroundMusic>();
        }
        return heartBg;
    }

    /// <summary>
    /// Each effect name below is a clip file in the soundfx/ folder, played once through the shared
    /// source.
    /// </summary>
    public void PlayAcidPoolAppear() { Fx("acid_pool_appear"); }
    public void PlayArenaWin() { Fx("arena_win"); }
    public void PlayArmorCleannerUse() { Fx("armor_cleanner_use"); }
    public void PlayAttackBlock() { Fx("attack_block"); }
    public void PlayAttackHeroMiss() { Fx("attack_hero_miss"); }
    public void PlayAttackMonsterMiss() { Fx("attack_monster_miss"); }
    public void PlayAttackShield() { Fx("attack_shield"); }
    public void PlayBarin() { Fx("barin"); }
    public void PlayBattleBegin() { Fx("battle_begin"); }
    public void PlayBelieveGod() { Fx("believe_god"); }
    public void PlayBossAppear() { Fx("boss_appear"); }
    public void PlayBossGenerateMinion() { Fx("boss_generate_minion"); }
    public void PlayBowAppear() { Fx("bow_appear"); }
    public void PlayBowShot() { Fx("bow_shot"); }
    public void PlayCloseBackpack() { Fx("close_backpack"); }
    public void PlayCurseCleannerUse() { Fx("curse_cleanner_use"); }
    public void PlayDoorClose() { Fx("door_close"); }
    public void PlayDoorOpen() { Fx("door_open"); }
    public void PlayDownStare() { Fx("down_stare"); }
    public void PlayDragManSkillSound() { Fx("drag_man_skill_sound"); }
    public void PlayDrinkMagicBottle1() { Fx("drink_magic_bottle1"); }
    public void PlayDrinkMagicBottle2() { Fx("drink_magic_bottle2"); }
    public void PlayDrinkMagicBottle3() { Fx("drink_magic_bottle3"); }
    public void PlayDruidTransform() { Fx("druid_transform"); }
    public void PlayEtchCleanerAppear() { Fx("etch_cleaner_appear"); }
    public void PlayFallStone() { Fx("fall_stone"); }
    public void PlayFireRain1() { Fx("fire_rain1"); }
    public void PlayFireRain2() { Fx("fire_rain2"); }
    public void PlayFireRain3() { Fx("fire_rain3"); }
    public void PlayFloorBrokenSound() { Fx("floor_broken_sound"); }
    public void PlayFuranceSucceed() { Fx("furance_succeed"); }
    public void PlayGetTomb() { Fx("get_tomb"); }
    public void PlayGhostTrapSound() { Fx("ghost_trap_sound"); }
    public void PlayHeavyWindSound() { Fx("heavy_wind_sound"); }
    public void PlayHeroSkillMarkTrap() { Fx("hero_skill_mark_trap"); }
    public void PlayHuh() { Fx("huh"); }
    public void PlayLv11Begin() { Fx("lv11_begin"); }
    public void PlayLv20Begin() { Fx("lv20_begin"); }
    public void PlayLvlUP() { Fx("lvl_up"); }
    public void PlayMagicAttackMonster() { Fx("magic_attack_monster"); }
    public void PlayMagicCriticalMonster() { Fx("magic_critical_monster"); }
    public void PlayManaRunout() { Fx("mana_runout"); }
    public void PlayMoneySold() { Fx("money_sold"); }
    public void PlayMotoSkillSound() { Fx("moto_skill_sound"); }
    public void PlayMp2Hp() { Fx("mp2_hp"); }
    public void PlayNotEnoughMana() { Fx("not_enough_mana"); }
    public void PlayOpenMask() { Fx("open_mask"); }
    public void PlayOpenMaskWA() { Fx("open_mask_wa"); }
    public void PlayOpenMaskWE() { Fx("open_mask_we"); }
    public void PlayOpenMaskWM() { Fx("open_mask_wm"); }
    public void PlayOpenMaskWT() { Fx("open_mask_wt"); }
    public void PlayPhysicalAttackMonster() { Fx("physical_attack_monster"); }
    public void PlayPhysicalCriticalMonster() { Fx("physical_critical_monster"); }
    public void PlayPickBox() { Fx("pick_box"); }
    public void PlayPickUpRuneStone() { Fx("pick_up_rune_stone"); }
    public void PlayPilliarUse() { Fx("pilliar_use"); }
    public void PlayPopAlertView() { Fx("pop_alert_view"); }
    public void PlayPrayGod() { Fx("pray_god"); }
    public void PlayPropGetSound() { Fx("prop_get_sound"); }
    public void PlayRainman() { Fx("rainman"); }
    public void PlayRedCrossSound() { Fx("red_cross_sound"); }
    public void PlaySuccubusSkillSound() { Fx("succubus_skill_sound"); }
    public void PlayTentAuxiliaryUse() { Fx("tent_auxiliary_use"); }
    public void PlayThrowEquip() { Fx("throw_equip"); }
    public void PlayThunder() { Fx("thunder"); }
    public void PlayTrapSound() { Fx("trap_sound"); }
    public void PlayUnLockShop() { Fx("un_lock_shop"); }
    public void PlayUnlockDungeonDoor() { Fx("unlock_dungeon_door"); }
    public void PlayUnlockSubDungeonDoor() { Fx("unlock_sub_dungeon_door"); }
    public void PlayUseRuneWords() { Fx("use_rune_words"); }
    public void PlayVenomTrapSound() { Fx("venom_trap_sound"); }
    public void PlayWearing() { Fx("wearing"); }
    public void PlayWrong() { Fx("wrong"); }
    /// <summary>
    /// These start the named track, or only reset its volume if it is already playing.
    /// </summary>
    public void PlayMainBg() { Bg("mainbg"); }
    public void PlayBattleBg2() { Bg("battlebg2"); }
    public void PlayBurg1Bg() { Bg("burg1"); }
    public void PlayLv50Bg() { Bg("LV50"); }
    /// <summary>
    /// With play true the track starts or keeps playing. With play false it is stopped, destroyed
    /// and removed from bgMap.
    /// </summary>
    public void PlayLv11Bg(bool play) { if (play) Bg("LV11"); else StopBg("LV11"); }
    public void PlayLv20Bg(bool play) { if (play) Bg("20bgm"); else StopBg("20bgm"); }
    public void PlayLv40Bg(bool play) { if (play) Bg("LV40"); else StopBg("LV40"); }
    public void PlayIntothegrooveBg(bool play) { if (play) Bg("intothegroove"); else StopBg("intothegroove"); }
    public void PlayDesertSound(bool play) { if (play) Bg("Desertsound"); else StopBg("Desertsound"); }
    /// <summary>
    /// Each call creates a new looping child that bgMap does not track, so only the returned source
    /// can stop it.
    /// </summary>
    public AudioSource PlayTiktok() { return Loop("soundfx/tiktok"); }
    public AudioSource PlayPinPom() { return Loop("soundfx/pinpom"); }
    public AudioSource PlayXXGSkill2Sound() { return Loop("soundfx/xxg_skill_2"); }
}
