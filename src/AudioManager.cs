/*
 * Persistent singleton that plays looping background tracks and one-shot effects, loading clips
 * from Resources under Audio/. GetBg makes each named track once, as a child object with its own
 * source, and keeps it in bgMap for reuse. PlayBg at full volume stops every other track except
 * the heartbeat and records curBg, so ResumeBGOutSubscene can bring it back. Each effect gets a
 * temporary child source whose volume is scaled by the effect setting when it starts. Fades run as
 * coroutines that write a track's originVolume each frame, and the track turns that into its real
 * volume.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Music and sound effects. There is no sound here: it keeps which tracks play at what volume and
/// the last effect asked for, so the game can be followed without speakers.
/// </summary>
public class AudioManager : Singleton2Mono<AudioManager>
{
	/// <summary>
	/// Keyed by track name; an entry whose object was destroyed is rebuilt by GetBg, not removed.
	/// </summary>
	public Dictionary<string, AudioBackgroundMusic> bgMap = new Dictionary<string, AudioBackgroundMusic>();
	// The last full-volume background, resumed when a sub scene is left.
	public string curBg;
	/// <summary>
	/// Null when the requested clip failed to load.
	/// </summary>
	public string lastSound;
	/// <summary>
	/// Already scaled by the effect setting: 0.5 asked at a setting of 0.8 stores 0.4.
	/// </summary>
	public float lastSoundVolume;

	void Awake()
	{
		SetIntance(this);
		// Tracks and effects are children of this object, so they also survive scene loads.
		DontDestroyOnLoad(gameObject);
		// The volumes saved by the settings come back at the start.
		GameData.SetMusic(GameData.GetMusic(true));
		GameData.SetSoundEffect(GameData.GetSoundEffect(true));
	}

	AudioBackgroundMusic GetBg(string name)
	{
		AudioBackgroundMusic bg;
		// The null check catches a destroyed track, so a stale entry gets a fresh object.
		if (!bgMap.TryGetValue(name, out bg) || bg == null)
		{
			GameObject go = new GameObject(name);
			go.transform.parent = transform;
			bg = go.AddComponent<AudioBackgroundMusic>();
			bg.source = go.AddComponent<AudioSource>();
			// A missing resource leaves clip null; the track still exists but plays nothing.
			bg.source.clip = Resources.Load("Audio/" + name, typeof(AudioClip)) as AudioClip;
			bgMap[name] = bg;
		}
		return bg;
	}

	/// <summary>
	/// At full volume the track replaces every other one; otherwise it starts silent for a fade in.
	/// </summary>
	public AudioBackgroundMusic PlayBg(string name, bool fullVolume = true)
	{
		if (fullVolume)
		{
			foreach (KeyValuePair<string, AudioBackgroundMusic> pair in bgMap)
			{
				// The requested track is spared so it keeps its position, and the heartbeat is
				// spared so it runs through music changes.
				if (pair.Key != name && pair.Key != "heart" && pair.Value != null)
				{
					pair.Value.Stop();
				}
			}
			// Only full-volume calls set curBg, so a silent fade-in track is never the one
			// resumed.
			curBg = name;
		}
		AudioBackgroundMusic bg = GetBg(name);
		// A track already playing keeps its position; only its level is reset.
		bg.Play(fullVolume ? 1f : 0f);
		return bg;
	}

	/// <summary>
	/// Plays an effect on a source of its own, removed when it ends; a looping one stays until its
	/// caller removes it.
	/// </summary>
	public AudioSource PlaySound(string name, float volume = 1f, bool loop = false)
	{
		return PlaySoundFx(Resources.Load("Audio/" + name, typeof(AudioClip)) as AudioClip, volume, loop);
	}

	public AudioSource PlaySoundFx(AudioClip clip, float volume, bool loop)
	{
		lastSound = clip != null ? clip.name : null;
		lastSoundVolume = volume * GameData.GetSoundEffect();
		GameObject go = new GameObject("sound_" + lastSound);
		go.transform.parent = transform;
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = clip;
		source.volume = lastSoundVolume;
		source.loop = loop;
		source.Play();
		// A looping source is never destroyed here; its caller owns it.
		if (!loop)
		{
			// With no clip the delay is 0, so the object is removed at once.
			Destroy(go, clip != null ? clip.length : 0f);
		}
		return source;
	}

	IEnumerator DelaySound(string name, float delay)
	{
		yield return new WaitForSeconds(delay);
		PlaySound(name);
	}

	/// <summary>
	/// Moves the track's volume from one level to another over duration seconds, and stops it at
	/// the end if asked.
	/// </summary>
	public void PlayGradientVolume(string name, float from, float to, float duration, bool stopAtEnd = false)
	{
		AudioBackgroundMusic bg = GetBg(name);
		// Setting the start level first avoids one frame at the old level before the coroutine
		// runs.
		bg.Play(from);
		StartCoroutine(Gradient(bg, from, to, duration, stopAtEnd));
	}

	IEnumerator Gradient(AudioBackgroundMusic bg, float from, float to, float duration, bool stopAtEnd)
	{
		float t = 0f;
		// From 0 to 1 over 2 s, after 0.5 s t/duration is 0.25, so the level is 0.25. Nothing
		// stops an earlier fade on the same track, and both then write originVolume.
		while (t < duration)
		{
			t += Time.deltaTime;
			bg.originVolume = Mathf.Lerp(from, to, t / duration);
			yield return null;
		}
		// Sets the exact end level; with a zero duration the loop never runs and this is the only
		// step.
		bg.originVolume = to;
		if (stopAtEnd)
		{
			bg.Stop();
		}
	}

	/// <summary>
	/// The heartbeat loop, silent until the hero's health runs low.
	/// </summary>
	public AudioBackgroundMusic GetHeartBg()
	{
		AudioBackgroundMusic bg = GetBg("heart");
		// Play(0f) runs only when stopped, so a level already raised for low health is not reset
		// to silence.
		if (!bg.isPlaying)
		{
			bg.Play(0f);
		}
		return bg;
	}

	public void ResumeBGOutSubscene()
	{
		// Empty until a full-volume PlayBg has run, in which case nothing plays.
		if (!string.IsNullOrEmpty(curBg))
		{
			PlayBg(curBg);
		}
	}

	public void PlayMainBg()
	{
		PlayBg("mainbg");
		// The PlayBg above stops any earlier mainbg2, so it restarts here silent, ready to be
		// faded in beside mainbg.
		GetBg("mainbg2").Play(0f);
	}

	public void PlayBurg1Bg() { PlayBg("newsroom"); }
	/// <summary>
	/// With fullVolume false these start silent and leave curBg and the other tracks alone.
	/// </summary>
	public void PlayIntothegrooveBg(bool fullVolume) { PlayBg("intothegroove", fullVolume); }
	public void PlayLv11Bg(bool fullVolume) { PlayBg("LV10", fullVolume); }
	public void PlayLv20Bg(bool fullVolume) { PlayBg("20bgm", fullVolume); }
	public void PlayLv50Bg() { PlayBg("50bgm"); }
	public void PlayBattleBg2() { PlayBg("battlebg2"); }

	/// <summary>
	/// These run as coroutines on this object, so they are lost if it is deactivated or destroyed
	/// first.
	/// </summary>
	public void PlayGetHintSound(float delay) { StartCoroutine(DelaySound("get_hint", delay)); }
	public void PlayShieldBroken(float delay) { StartCoroutine(DelaySound("shield_broken", delay)); }

	/// <summary>
	/// Each helper plays one resource at volume 1 without looping; the quoted string, not the
	/// method name, picks the clip.
	/// </summary>
	public void PlayWrong() { PlaySound("wrong"); }
	public void PlayWearing() { PlaySound("wearing"); }
	public void PlayThrowEquip() { PlaySound("throw_equip"); }
	public void PlayMoneySold() { PlaySound("money_sold"); }
	public void PlayPickBox() { PlaySound("pick_box"); }
	public void PlayGetTomb() { PlaySound("get_tomb"); }
	public void PlayLvlUP() { PlaySound("lvl_up"); }
	public void PlayHeroDie() { PlaySound("hero_die"); }
	public void PlayBattleBegin() { PlaySound("battle_begin"); }
	public void PlayLv11Begin() { PlaySound("lv11_begin"); }
	public void PlayLv20Begin() { PlaySound("lv20_begin"); }
	public void PlayArenaWin() { PlaySound("arena_win"); }
	public void PlayBelieveGod() { PlaySound("believe_god"); }
	public void PlayUnLockShop() { PlaySound("unlock_shop"); }
	public void PlayDoorOpen() { PlaySound("door_open"); }
	public void PlayDoorClose() { PlaySound("door_close"); }
	public void PlayUnlockDungeonDoor() { PlaySound("unlock_dungeon_door"); }
	public void PlayUnlockSubDungeonDoor() { PlaySound("unlock_sub_dungeon_door"); }
	public void PlayDownStare() { PlaySound("down_stare"); }
	public void PlayOpenMask() { PlaySound("open_mask"); }
	public void PlayOpenMaskWA() { PlaySound("open_mask_wa"); }
	public void PlayOpenMaskWE() { PlaySound("open_mask_we"); }
	public void PlayOpenMaskWM() { PlaySound("open_mask_wm"); }
	public void PlayOpenMaskWT() { PlaySound("open_mask_wt"); }
	public void PlayAttackBlock() { PlaySound("attack_block"); }
	public void PlayAttackShield() { PlaySound("attack_shield"); }
	public void PlayAttackHeroMiss() { PlaySound("attack_hero_miss"); }
	public void PlayAttackMonsterMiss() { PlaySound("attack_monster_miss"); }
	public void PlayPhysicalAttackMonster() { PlaySound("physical_attack_monster"); }
	public void PlayPhysicalCriticalMonster() { PlaySound("physical_critical_monster"); }
	public void PlayMagicAttackMonster() { PlaySound("magic_attack_monster"); }
	public void PlayMagicCriticalMonster() { PlaySound("magic_critical_monster"); }
	public void PlayDrinkMagicBottle1() { PlaySound("drink_magic_bottle1"); }
	public void PlayDrinkMagicBottle2() { PlaySound("drink_magic_bottle2"); }
	public void PlayDrinkMagicBottle3() { PlaySound("drink_magic_bottle3"); }
	public void PlayFireRain1() { PlaySound("fire_rain1"); }
	public void PlayFireRain2() { PlaySound("fire_rain2"); }
	public void PlayFireRain3() { PlaySound("fire_rain3"); }
	public void PlayThunder() { PlaySound("thunder"); }
	/// <summary>
	/// The only looping effect here: the returned source stays until the caller stops and removes
	/// it.
	/// </summary>
	public AudioSource PlayXXGSkill2Sound() { return PlaySound("xxg_skill2", 1f, true); }
	public void PlayRedCrossSound() { PlaySound("red_cross"); }
	public void PlayTrapSound() { PlaySound("trap"); }
	public void PlayGhostTrapSound() { PlaySound("ghost_trap"); }
	public void PlayVenomTrapSound() { PlaySound("venom_trap"); }
	public void PlayAcidPoolAppear() { PlaySound("acid_pool_appear"); }
	public void PlayFloorBrokenSound() { PlaySound("floor_broken"); }
	public void PlayBowAppear() { PlaySound("bow_appear"); }
	public void PlayBowShot() { PlaySound("bow_shot"); }
	public void PlayCurseCleannerUse() { PlaySound("curse_cleaner_use"); }
	public void PlayEtchCleanerAppear() { PlaySound("etch_cleaner_appear"); }
	public void PlayTentAuxiliaryUse() { PlaySound("tent_use"); }
	public void PlayPilliarUse() { PlaySound("pillar_use"); }
	public void PlayTemplePalaceSound() { PlaySound("temple_palace"); }
}
