/*
 * Spawns battle and HUD visual effects from prefabs. Most public methods load a prefab through
 * LoadSkillFx using a path from GameData and pick a parent: Hero's battleLayer3, the battleLayer4
 * target from GameData, the backpack fxPanel, or a given object. They do nothing when that parent
 * is null; otherwise they instantiate, reparent and place the copy. Positions are fixed GameMacro
 * coordinates or local positions of actors and tiles, so passed points must be in the parent's
 * local space. Flying effects also receive endpoints and game data on a component and are started
 * explicitly. No fields are kept; the only shared state written is GameData.stairUpFx.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 技能效果特效，英雄和怪物的
/// </summary>
public class SkillFxManager : MonoBehaviour 
{
    public SkillFxManager()
    {
    }

    /// <summary>
    /// Resources.Load returns null when nothing exists at the path, and the "as" cast also yields
    /// null for an asset that is not a GameObject. Callers pass the result straight to Instantiate,
    /// so every path built here must name a GameObject prefab under a Resources folder. The asset
    /// is requested again on every call rather than being held by this class.
    /// </summary>
    static GameObject LoadSkillFx(string resPath)
    {
        return Resources.Load(resPath) as GameObject;
    }

    //把特效放到层上的指定位置
    static GameObject AddFx(string resPath, GameObject layer, Vector3 pos)
    {
        // A null layer returns null before anything is loaded, so a wrapper that passes a missing
        // layer does nothing. Otherwise the new instance is returned, though each one-line wrapper
        // in this class ignores it.
        if (layer == null)
        {
            return null;
        }
        GameObject newObj = GameObject.Instantiate(LoadSkillFx(resPath)) as GameObject;
        // Assigning transform.parent keeps the world position, rotation and scale, so Unity
        // rewrites the local values. The next two lines then override the local position and reset
        // the local scale to one, so the effect takes the layer's scale instead of its former
        // world scale.
        newObj.transform.parent = layer.transform;
        newObj.transform.localPosition = pos;
        newObj.transform.localScale = Vector3.one;
        return newObj;
    }

    /// <summary>
    /// Launches the hero's fireball from the fixed hero position toward the target. The prefab must
    /// carry both FireballFx and CurveAnimation, because both are used without a null check. The
    /// caster, the target and the magicMulti and magicDmg values (each defaulting to 1) go to
    /// FireballFx as given. The curve ends at the target's local position as read at launch.
    /// </summary>
    public static void ShowFireBall(Actor caster, Actor target, int magicMulti = 1,int magicDmg=1)
    {
        GameObject obj = LoadSkillFx(GameData.GetParticlePath("fire_ball"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            Vector3 pos = new Vector3(GameMacro.HeroPosX,GameMacro.HeroPosY, 0);
            GameObject newObj = Instantiate(obj) as GameObject;
            // Deactivating the fresh copy and reactivating it after parenting and placing makes
            // Unity call OnDisable and then OnEnable on its components. Any enable-time logic
            // therefore sees the final parent and position instead of the position the copy had
            // right after Instantiate. The same sequence recurs throughout this class.
            newObj.SetActive(false);
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = pos;
            newObj.transform.localScale = Vector3.one;
            newObj.SetActive(true);
            FireballFx stat = newObj.GetComponent<FireballFx>();
            stat.Target = target;
            stat.Owner = caster;
            stat.multi = magicMulti;
            stat.dmg = magicDmg;
            CurveAnimation curve = newObj.GetComponent<CurveAnimation>();
            curve.StartPos = pos;
            // The end point is the target's local position copied as a Vector3 value. It is taken
            // in the target's own parent space and used unchanged as a point in battleLayer3
            // space.
            curve.EndPos = target.transform.localPosition;
            curve.StartAnimation();
        }
    }

    /// <summary>
    /// The same flight as ShowFireBall, using the prop_hammer_ani prefab. PropHammerFlyFx receives
    /// the HeroStunSkill as root, the PropAttribute as attr, and the from and to actors as Owner
    /// and Target. The curve runs from the hero position to the local position of the to actor.
    /// Both PropHammerFlyFx and CurveAnimation must exist on the prefab, since neither is checked
    /// for null.
    /// </summary>
    public static void FlyToMonsterFx(HeroStunSkill skill,PropAttribute attr, Actor from, Actor to)
    {
        GameObject obj = LoadSkillFx(GameData.GetPropFxPath("prop_hammer_ani"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            // Adding 0 leaves the hero's Y coordinate unchanged, so the start point equals the one
            // used by ShowFireBall.
            Vector3 pos = new Vector3(GameMacro.HeroPosX,GameMacro.HeroPosY + 0, 0);
            GameObject newObj = Instantiate(obj) as GameObject;
            newObj.SetActive(false);
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = pos;
            newObj.transform.localScale = Vector3.one;
            newObj.SetActive(true);
            PropHammerFlyFx stat = newObj.GetComponent<PropHammerFlyFx>();
            stat.Target = to;
            stat.Owner = from;
            stat.root = skill;
            stat.attr = attr;
            CurveAnimation curve = newObj.GetComponent<CurveAnimation>();
            curve.StartPos = pos;
            curve.EndPos = to.transform.localPosition;
            curve.StartAnimation();
        }
    }

    public static void CreateHeroAttackFx()
    {
        GameObject obj = LoadSkillFx(GameData.GetPropFxPath(""));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            Vector3 pos = new Vector3(GameMacro.HeroBodyPosX,GameMacro.HeroBodyPosY, 0);
            GameObject newObj = Instantiate(obj) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = pos;
            newObj.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Places the armor_resume effect at the fixed shield coordinates on battleLayer3 with unit
    /// local scale. The instance is not returned to the caller.
    /// </summary>
    public static void CreatePropDefendFx()
    {
        GameObject obj = LoadSkillFx(GameData.GetPropFxPath("armor_resume"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            Vector3 pos = new Vector3(GameMacro.ShieldPosX,GameMacro.ShieldPosY, 0);
            GameObject newObj = Instantiate(obj) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = pos;
            newObj.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Creates the soul_hl effect at the fixed layer point (160, -33). It returns that object so
    /// the caller can keep it and remove it later, or returns null when battleLayer3 is missing,
    /// which the caller must handle.
    /// </summary>
    public static GameObject CreateHeroDefendSoul()
    {
        GameObject obj = LoadSkillFx(GameData.GetParticlePath("soul_hl"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            Vector3 pos = new Vector3(160, -33, 0);
            GameObject newObj = Instantiate(obj) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = pos;
            newObj.transform.localScale = Vector3.one;
            return newObj;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Sends a particle from the fixed monster coordinates to the fixed shield coordinates, so the
    /// path is identical on every call. Only CurveAnimation is configured, and it must be present
    /// because it is used without a check.
    /// </summary>
    public static void CreateSoulToHeroDefendFx()
    {
        GameObject obj = LoadSkillFx(GameData.GetParticlePath("add_soul_to_amor"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            Vector3 pos = new Vector3(GameMacro.MonsterPosX,GameMacro.MonsterPosY, 0);
            GameObject newObj = Instantiate(obj) as GameObject;
            newObj.SetActive(false);
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = pos;
            newObj.transform.localScale = Vector3.one;
            newObj.SetActive(true);
            CurveAnimation curve = newObj.GetComponent<CurveAnimation>();
            curve.StartPos = pos;
            curve.EndPos = new Vector3(GameMacro.ShieldPosX,GameMacro.ShieldPosY, 0);
            curve.StartAnimation();
        }
    }

    /// <summary>
    /// Creates the shield protection effect at the shield coordinates and returns it, or returns
    /// null without battleLayer3. The caller owns the returned object and is responsible for
    /// removing it.
    /// </summary>
    public static GameObject CreateHeroShieldFx()
    {
        GameObject obj = LoadSkillFx(GameData.GetPropFxPath("soul_armor_protect"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            Vector3 pos = new Vector3(GameMacro.ShieldPosX,GameMacro.ShieldPosY, 0);
            GameObject newObj = Instantiate(obj) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = pos;
            newObj.transform.localScale = Vector3.one;
            return newObj;
        }
        else
        {
            return null;
        }
    }


    /// <summary>
    /// Puts the smoke on battleLayer3 at the grid cell's local position. The grid is read only when
    /// the layer exists. The local scale is not reset here, so the copy keeps whatever scale Unity
    /// computed when it was reparented.
    /// </summary>
    public static void ShowSoloSmoke(MaskGrid grid)
    {
        GameObject prefab = LoadSkillFx(GameData.GetParticlePath("solo_smoke_ani"));
        GameObject mask = Hero.getInstance().battleLayer3;
        if (mask != null)
        {
            GameObject smoke = GameObject.Instantiate(prefab) as GameObject;
            smoke.transform.parent = mask.transform;
            smoke.transform.localPosition = grid.transform.localPosition;
        }
    }

    /// <summary>
    /// Chooses the effect for a normal hit on a monster. While HeroSuckSkill.isInSuckSkill is set,
    /// the Bats effect is used and shifted by (-10, -10); otherwise the prefab depends on whether
    /// the hero is dual wielding. Example: a monster at (120, 40) during that state gets the effect
    /// at (110, 30). If the prefab has a MonsterBeAttackFxBase, that component is told which
    /// monster was hit.
    /// </summary>
    public static void ShowHitFx(MonsterBase monster)
    {
        GameObject prefab = null;
        Vector3 offset = Vector3.zero;
        // This flag is checked first, so the Bats choice takes precedence over both the dual-wield
        // prefab and the single-weapon prefab.
        if (HeroSuckSkill.isInSuckSkill)
        {
            prefab = LoadSkillFx(GameData.GetMonsterFxPath("Bats"));
            offset = new Vector3(-10, -10, 0);
        }
        else
        {
            Hero hero = Hero.getInstance();
            if (hero.IsDualWielding())
            {
                prefab = LoadSkillFx(GameData.GetMonsterFxPath("hit_normal_double"));
            }
            else
            {
                prefab = LoadSkillFx(GameData.GetMonsterFxPath("hit_normal_single"));
            }
        }

        // The offset stays Vector3.zero outside the Bats branch, so a normal hit sits exactly on
        // the monster's local position.
        GameObject mask = Hero.getInstance().battleLayer3;
        if (mask != null)
        {
            GameObject fx = GameObject.Instantiate(prefab) as GameObject;
            fx.SetActive(false);
			fx.transform.parent = mask.transform;
            fx.transform.localPosition = monster.transform.localPosition + offset;
            fx.transform.localScale = Vector3.one;
            fx.SetActive(true);
            MonsterBeAttackFxBase ani = fx.GetComponent<MonsterBeAttackFxBase>();
            if (ani != null)
            {
                ani.Owner = monster;
            }
        }
    }

    /// <summary>
    /// Like ShowHitFx, except that outside the Bats branch it always uses the hit_critical prefab
    /// whatever the hero's weapon count. The Bats override and its (-10, -10) offset are the same.
    /// </summary>
    public static void ShowCriticalHitFx(MonsterBase monster)
    {
        GameObject prefab = null;
        Vector3 offset = Vector3.zero;
        if (HeroSuckSkill.isInSuckSkill)
        {
            prefab = LoadSkillFx(GameData.GetMonsterFxPath("Bats"));
            offset = new Vector3(-10, -10, 0);
        }
        else
        {
            prefab = LoadSkillFx(GameData.GetMonsterFxPath("hit_critical"));
        }
        GameObject mask = Hero.getInstance().battleLayer3;
        if (mask != null)
        {
            GameObject fx = GameObject.Instantiate(prefab) as GameObject;
            fx.SetActive(false);
			fx.transform.parent = mask.transform;
			fx.transform.localPosition = monster.transform.localPosition + offset;
			fx.transform.localScale = Vector3.one;
            fx.SetActive(true);
            MonsterBeAttackFxBase ani = fx.GetComponent<MonsterBeAttackFxBase>();
            if (ani != null)
            {
                ani.Owner = monster;
            }
        }
    }

    /// <summary>
    /// Picks the monster hit effect by magic element. Fire, frost and thunder each have a dedicated
    /// prefab, while poison reuses the normal single or dual weapon hit chosen as in ShowHitFx. The
    /// HeroSuckSkill.isInSuckSkill check runs first and replaces any element with the Bats effect
    /// and its (-10, -10) offset.
    /// </summary>
    public static void ShowMagicHitFx(MonsterBase monster, MagicType magicType)
    {
        GameObject magicFx = null;
        Vector3 offset = Vector3.zero;
        if (HeroSuckSkill.isInSuckSkill)
        {
            magicFx = LoadSkillFx(GameData.GetMonsterFxPath("Bats"));
            offset = new Vector3(-10, -10, 0);
        }
        else
        {
            switch (magicType)
            {
                case MagicType.eFire:
                    magicFx = LoadSkillFx(GameData.GetMonsterFxPath("hit_fm_fire_guai"));
                    break;
                case MagicType.eFrost:
                    magicFx = LoadSkillFx(GameData.GetMonsterFxPath("hit_fm_ice_guai"));
                    break;
                case MagicType.eThunder:
                    magicFx = LoadSkillFx(GameData.GetMonsterFxPath("hit_fm_lighting_guai"));
                    break;
                case MagicType.ePoison:
                    Hero hero = Hero.getInstance();
                    if (hero.IsDualWielding())
                    {
                        magicFx = LoadSkillFx(GameData.GetMonsterFxPath("hit_normal_double"));
                    }
                    else
                    {
                        magicFx = LoadSkillFx(GameData.GetMonsterFxPath("hit_normal_single"));
                    }
                    break;
                default:
                    break;
            }
        }

        // All branches share this placement. The copy is parented under battleLayer3, placed at
        // the monster's local position plus the offset, and given an Owner only when the prefab
        // carries MonsterBeAttackFxBase.
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject fx = GameObject.Instantiate(magicFx) as GameObject;
            fx.SetActive(false);
            fx.transform.parent = layer3.transform;
            fx.transform.localPosition = monster.transform.localPosition + offset;
            fx.transform.localScale = Vector3.one;
            fx.SetActive(true);
            MonsterBeAttackFxBase ani = fx.GetComponent<MonsterBeAttackFxBase>();
            if (ani != null)
            {
                ani.Owner = monster;
            }
        }
    }

    /// <summary>
    /// Flies an add_soul particle between two battleLayer3 points. The copy is placed at from
    /// first. If the prefab has a SoulFlyFx, that component receives the soul amount, the restore
    /// flag and both endpoints and is started; without it, nothing is configured or started.
    /// </summary>
    public static void FlySoulFx(Vector3 from,Vector3 to,int soul,bool restore)
    {
        GameObject prefab = LoadSkillFx(GameData.GetParticlePath("add_soul"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.SetActive(false);
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = from;
            newObj.transform.localScale = Vector3.one;
            newObj.SetActive(true);
            SoulFlyFx fx = newObj.GetComponent<SoulFlyFx>();
            if (fx)
            {
                fx.soul = soul;
                fx.restore = restore;
                fx.StartPos = from;
                fx.EndPos = to;
                fx.StartAnimation();
            }
        }
    }

    //灵魂收割：灵魂从目标飞向魔力条（数值已加过）
    public static void PlayGetMagicFx(Vector3 from)
    {
        // Passes a soul amount of 0 and restore false, with the fixed soul gauge coordinates as
        // the destination, so this call only plays the flight.
        FlySoulFx(from, new Vector3(GameMacro.SoulGaugePosX, GameMacro.SoulGaugePosY, 0), 0, false);
    }

    /// <summary>
    /// Builds the hero body point from GameMacro.HeroBodyPosX and HeroBodyPosY, with z set to 0.
    /// </summary>
    public static Vector3 GetHeroBodyPos(Actor hero)
    {
        return new Vector3(GameMacro.HeroBodyPosX,GameMacro.HeroBodyPosY,0);
    }

    /// <summary>
    /// The same flight pattern as FlySoulFx, using the add_mp particle. If present, ManaFlyFx
    /// receives isAddMp and both endpoints and is started; a prefab without it leaves the copy
    /// unconfigured at from.
    /// </summary>
    public static void PlayRestoreMp(Vector3 from,Vector3 to,bool isAddMp)
    {
        GameObject prefab = LoadSkillFx(GameData.GetParticlePath("add_mp"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.SetActive(false);
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = from;
            newObj.transform.localScale = Vector3.one;
            newObj.SetActive(true);
            ManaFlyFx fx = newObj.GetComponent<ManaFlyFx>();
            if (fx != null)
            {
                fx.isAddMp = isAddMp;
                fx.StartPos = from;
                fx.EndPos = to;
                fx.StartAnimation();
            }
        }
    }

    //魔力条增加、减少时的特效
    public static void ActiveMPProgressIncCtrl()
    {
        // The effect is parented directly to the hero's MP bar at its origin, so it moves with the
        // bar. mpBar itself must exist, because its gameObject is read before AddFx checks for
        // null.
        AddFx(GameData.GetParticlePath("mp_bar_inc"), Hero.getInstance().mpBar.gameObject, Vector3.zero);
    }

    /// <summary>
    /// The same placement as the increase variant, using the mp_bar_dec particle on the MP bar's
    /// origin.
    /// </summary>
    public static void ActiveMPProgressDecCtrl()
    {
        AddFx(GameData.GetParticlePath("mp_bar_dec"), Hero.getInstance().mpBar.gameObject, Vector3.zero);
    }

    //血瓶出现在格子上时的特效
    public static void ShowBloodAppearFx(Vector3 pos)
    {
        // The parent is the battleLayer4 target rather than battleLayer3, so pos must be a point
        // in that layer's local space. AddFx returns early if the lookup yields null.
        AddFx(GameData.GetParticlePath("blood_appear"), GameData.GetCurrentTarget("battleLayer4"), pos);
    }

    /// <summary>
    /// The same flight pattern for health, using the add_hp particle. If present, HpFlyFx receives
    /// the restore flag and both endpoints and is started; the copy is first placed at from.
    /// </summary>
    public static void GenerateAuxiliaryFx(Vector3 from,Vector3 to,bool restore)
    {
        GameObject hpFxPrefab = LoadSkillFx(GameData.GetParticlePath("add_hp"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(hpFxPrefab) as GameObject;
            newObj.SetActive(false);
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = from;
            newObj.transform.localScale = Vector3.one;
            newObj.SetActive(true);
            HpFlyFx fx = newObj.GetComponent<HpFlyFx>();
            if (fx != null)
            {
                fx.restore = restore;
                fx.StartPos = from;
                fx.EndPos = to;
                fx.StartAnimation();
            }
        }
    }

    /// <summary>
    /// Places the x_slicy effect at the given tile point on battleLayer3, with unit local scale.
    /// </summary>
    public static void ShowCrushBlockFx(Vector3 tile)
    {
        GameObject prefab = LoadSkillFx(GameData.GetParticlePath("x_slicy"));
        GameObject mask = Hero.getInstance().battleLayer3;
        if (mask != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = mask.transform;
            newObj.transform.localPosition = tile;
            newObj.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Only thunder selects the lightning variant of the hero hit; fire, frost, poison and any
    /// other element use the generic hit_hero prefab. The effect sits at the hero position shifted
    /// by (+2, -5), the same point ShowReliveFx uses.
    /// </summary>
    public static void ActiveAttackedCtrl(MagicType magicType)
    {
        GameObject fx = null;
        if(magicType== MagicType.eThunder)
            fx = LoadSkillFx(GameData.GetMonsterFxPath("hit_lighting_hero"));
        else
            fx = LoadSkillFx(GameData.GetMonsterFxPath("hit_hero"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(fx) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = new Vector3(GameMacro.HeroPosX + 2,GameMacro.HeroPosY - 5,0);
            newObj.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Places the physical hit effect on the hero at a caller-given point in battleLayer3 space,
    /// with unit local scale.
    /// </summary>
    public static void PlayHeroPhyHitEffect(Vector3 pos)
    {
        GameObject beHitFx = LoadSkillFx(GameData.GetParticlePath("hit_gomel"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(beHitFx) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = pos;
            newObj.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Fires a monster's ranged attack from the monster toward the fixed hero position. Magic
    /// attackers choose the prefab by element, with fire and poison sharing fireball_ani; physical
    /// attackers choose by remoteAttackDisplayType. The copy is rotated along the path.
    /// RemoteMonsterAttackAni and RemoteMonsterAttackFx, when present, each receive the monster,
    /// the hero and isRealAttack, and a present CurveAnimation runs from the monster to the hero.
    /// </summary>
    public static void ShowMonsterRemoteAttackFx(Monster monster,Actor hero,bool isRealAttack)
    {
        GameObject prefab = null;
        if (monster.attackMode == AttackMode.eMagicAttack)
        {
            switch (monster.magicType)
            {
                case MagicType.eFire:
                    prefab = LoadSkillFx(GameData.GetPropFxPath("fireball_ani"));
                    break;
                case MagicType.eFrost:
                    prefab = LoadSkillFx(GameData.GetMonsterFxPath("hit_ice_guai"));
                    break;
                case MagicType.ePoison:
                    prefab = LoadSkillFx(GameData.GetPropFxPath("fireball_ani"));
                    break;
                case MagicType.eThunder:
                    prefab = LoadSkillFx(GameData.GetMonsterFxPath("hit_lighting_guai"));
                    break;
            }
        }
        else
        {
            switch (monster.remoteAttackDisplayType)
            {
                case MonsterRemotePhysicAttackDisplayType.eAxe:
                    prefab = LoadSkillFx(GameData.GetPropFxPath("axe_ani"));
                    break;
                case MonsterRemotePhysicAttackDisplayType.eMace:
                    prefab = LoadSkillFx(GameData.GetPropFxPath("bangchui_ani"));
                    break;
                case MonsterRemotePhysicAttackDisplayType.eArrow:
                    prefab = LoadSkillFx(GameData.GetPropFxPath("arrow_ani"));
                    break;
            }

        }
        GameObject layer3 = Hero.getInstance().battleLayer3;
        // The flight ends at this fixed GameMacro point rather than at the hero actor's transform;
        // the hero argument is only handed on to the attack components.
        Vector3 heroPos  = new Vector3(GameMacro.HeroPosX,GameMacro.HeroPosY,0);
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.SetActive(false);
            // The poison ball is the fire ball tinted green: the copy is tinted, not the shared prefab.
            UISprite sprite = newObj.GetComponent<UISprite>();
            if (monster.attackMode == AttackMode.eMagicAttack && monster.magicType == MagicType.ePoison && sprite)
            {
                // The channels are 96, 216 and 88 out of 255, with alpha 162/255 (about 0.64), so
                // the poison copy is also partly transparent.
                sprite.color = new Color(96 / 255.0f, 216f / 255.0f, 88f / 255.0f, 162f / 255.0f);
            }
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = monster.transform.localPosition;
            newObj.transform.localScale = Vector3.one;
            // With absolute differences, dx/dy is the tangent of the path's angle from the
            // vertical, so Atan yields 0 to 90 degrees. Example: a monster 100 units right of and
            // 100 above the hero gives dx 100, dy 100, tan 1 and 45 degrees. Because the monster
            // is above, degree becomes 180, so the copy is flipped about X and turned -45 degrees
            // about Z.
            float dx = Mathf.Abs(heroPos.x - newObj.transform.localPosition.x);
            float dy = Mathf.Abs(heroPos.y - newObj.transform.localPosition.y); 
            float tan = dx / dy;
            float degree = 0;
            // The flip depends only on the vertical side. A start below the hero keeps the sprite
            // unflipped, while a start level with or above the hero turns it 180 degrees about X.
            if (newObj.transform.localPosition.y < heroPos.y)
            {
                degree = 0;
            }
            else
            {
                degree = 180;
            }
            newObj.transform.Rotate(new Vector3(degree, 0, -Mathf.Atan(tan) * Mathf.Rad2Deg));
            newObj.SetActive(true);
            RemoteMonsterAttackAni ani = newObj.GetComponent<RemoteMonsterAttackAni>();
            if (ani != null)
            {
                ani.monster = monster;
                ani.hero = hero;
                ani.isRealAttack = isRealAttack;
            }
            RemoteMonsterAttackFx fx = newObj.GetComponent<RemoteMonsterAttackFx>();
            if (fx != null)
            {
                fx.monster = monster;
                fx.hero = hero;
                fx.isRealAttack = isRealAttack;
            }
            CurveAnimation curve = newObj.GetComponent<CurveAnimation>();
            if (curve)
            {
                curve.StartPos = newObj.transform.localPosition;
                curve.EndPos = heroPos;
                curve.StartAnimation();
            }
        }
    }
    /// <summary>
    /// Throws a knife from the hero position to the monster's local position as captured here.
    /// FlyKnifeAni, if present, is told the monster, and a present CurveAnimation drives the flight
    /// between the two points.
    /// </summary>
    public static void ShowMonsterKnifeFx(Monster monster)
    {
        GameObject prefab = LoadSkillFx(GameData.GetPropFxPath("fly_knife_ani"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        Vector3 pos = monster.transform.localPosition;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.SetActive(false);
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = new Vector3(GameMacro.HeroPosX,GameMacro.HeroPosY,0);
            newObj.transform.localScale = Vector3.one;
            // Absolute differences mean only the vertical side changes the result. Example: a
            // monster 100 right and 100 above gives atan(1) = π/4, which is a 45 degree Z
            // rotation. The same offsets below the hero set inverse and give π - π/4, which is 135
            // degrees.
            float dx = Mathf.Abs(pos.x - newObj.transform.localPosition.x);
            float dy = Mathf.Abs(pos.y - newObj.transform.localPosition.y); 
            float tan = dx / dy;
            bool inverse = false;
            if (pos.y < newObj.transform.localPosition.y)
            {
                inverse = true;
            }
            float rad;
            if (inverse)
            {
                rad = Mathf.PI - Mathf.Atan(tan);
            }
            else
            {
                rad = Mathf.Atan(tan);
            }
            newObj.transform.Rotate(new Vector3(0, 0, rad * Mathf.Rad2Deg));
            newObj.SetActive(true);
            FlyKnifeAni ani = newObj.GetComponent<FlyKnifeAni>();
            if (ani != null)
            {
                ani.monster = monster;
            }
            CurveAnimation curve = newObj.GetComponent<CurveAnimation>();
            if (curve)
            {
                curve.StartPos = newObj.transform.localPosition;
                curve.EndPos = pos;
                curve.StartAnimation();
            }
        }
    }

    /// <summary>
    /// Places the monster_dead effect at the actor's local position on battleLayer3, with unit
    /// local scale.
    /// </summary>
    public static void ShowMonsterDeadFx(Actor monster)
    {
        GameObject prefab = LoadSkillFx(GameData.GetParticlePath("monster_dead"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = monster.transform.localPosition;
            newObj.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Places the transfer effect at a tile point without resetting the local scale, so the copy
    /// keeps the scale computed when it was reparented.
    /// </summary>
    public static void PlayTransferFx(Vector3 tile)
    {
        GameObject prefab = LoadSkillFx(GameData.GetParticlePath("transfer_fx"));
        GameObject mask = Hero.getInstance().battleLayer3;
        if (mask != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = mask.transform;
            newObj.transform.localPosition = tile;
        }
    }

    /// <summary>
    /// Shows the immune text effect at a caller-given battleLayer3 point, with unit local scale.
    /// </summary>
    public static void ShowImmunityFx(Vector3 pos)
    {
        GameObject prefab = LoadSkillFx(GameData.GetParticlePath("hit_font_IMMUNE"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = pos;
            newObj.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// For the hero, the block text goes to the fixed hero position; the two-argument Vector3
    /// constructor sets z to 0. For any other target it goes to pos. The local scale is not reset
    /// here.
    /// </summary>
    public static void ActiveBlockCtrl(bool isHero,Vector3 pos)
    {
        Vector3 offset;
        if (isHero)
        {
            offset = new Vector3(GameMacro.HeroPosX,GameMacro.HeroPosY);
        }
        else
        {
            offset = pos;
        }
        GameObject prefab = LoadSkillFx(GameData.GetParticlePath("hit_font_block"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = offset;
        }
    }

    /// <summary>
    /// Uses the same hero-or-pos choice as ActiveBlockCtrl for the miss text, also without
    /// resetting the scale.
    /// </summary>
    public static void ActiveDodgeCtrl(bool isHero, Vector3 pos)
    {
        Vector3 offset;
        if (isHero)
        {
            offset = new Vector3(GameMacro.HeroPosX,GameMacro.HeroPosY);
        }
        else
        {
            offset = pos;
        }
        GameObject prefab = LoadSkillFx(GameData.GetParticlePath("hit_font_miss"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = offset;
        }
    }

    /// <summary>
    /// Places the boom prefab at a tile point on battleLayer3, keeping the scale computed on
    /// reparenting.
    /// </summary>
    public static void ShowTrapSpikeFx(Vector3 tile)
    {
        GameObject prefab = LoadSkillFx(GameData.GetMonsterFxPath("boom"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = tile;
        }
    }

    /// <summary>
    /// Unlike most methods here, this one parents under the battleLayer4 target, held in a variable
    /// named layer3. It returns the instance, or null when that target is missing, so the caller
    /// can remove the effect later.
    /// </summary>
    public static GameObject ShowSkeletonBornFx(Vector3 tile)
    {
        GameObject prefab = LoadSkillFx(GameData.GetParticlePath("skeleton"));
        GameObject layer3 = GameData.GetCurrentTarget("battleLayer4");
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = tile;
            return newObj;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Uses the same battleLayer4 placement as ShowSkeletonBornFx for the trap_warming effect; the
    /// returned instance belongs to the caller.
    /// </summary>
    public static GameObject ShowTrapWarmingFx(Vector3 tile)
    {
        GameObject prefab = LoadSkillFx(GameData.GetParticlePath("trap_warming"));
        GameObject layer3 = GameData.GetCurrentTarget("battleLayer4");
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = tile;
            return newObj;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Places the effect at a tile point on battleLayer3 without a scale reset.
    /// </summary>
    public static void ShowMonsterHitAll(Vector3 tile)
    {
        GameObject prefab = LoadSkillFx(GameData.GetParticlePath("nangua_dead"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = tile;
        }
    }

    /// <summary>
    /// Places the bolt 160 units above the hero position; for example, a hero at y -100 puts the
    /// effect at y 60.
    /// </summary>
    public static void ShowBoltFx()
    {
        GameObject prefab = LoadSkillFx(GameData.GetMonsterFxPath("bolt"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = new Vector3(GameMacro.HeroPosX,GameMacro.HeroPosY+160,0);
            newObj.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Places the heal effect 15 units below the fixed hero position.
    /// </summary>
    public static void ShowHealFx()
    {
        GameObject prefab = LoadSkillFx(GameData.GetParticlePath("heal"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = new Vector3(GameMacro.HeroPosX,GameMacro.HeroPosY - 15,0);
            newObj.transform.localScale = Vector3.one;
        }
    }

    public static GameObject ShowSkeletonMonsterBoom(Vector3 tile)
    {
        return null;
    }

    /// <summary>
    /// Places the sheep smoke at a caller-given battleLayer3 point, with unit local scale.
    /// </summary>
    public static void ShowSheepSmokeFx(Vector3 pos)
    {
        GameObject prefab = LoadSkillFx(GameData.GetParticlePath("sheep_smoke"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = pos;
            newObj.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Places the level-up text at battleLayer3's origin, independent of the hero's position.
    /// </summary>
    public static void ShowLevelUpFx()
    {
        GameObject prefab = LoadSkillFx(GameData.GetMonsterFxPath("font_level_up"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = new Vector3(0,0,0);
            newObj.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Places the smoke puff on the fixed hero position, with unit local scale.
    /// </summary>
    public static void ShowSmokePuff()
    {
        GameObject prefab = LoadSkillFx(GameData.GetParticlePath("smoke_puff"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = new Vector3(GameMacro.HeroPosX,GameMacro.HeroPosY, 0);
            newObj.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Places the effect at a tile point on battleLayer3, with unit local scale.
    /// </summary>
    public static void ShowSpikeFx(Vector3 tile)
    {
        GameObject prefab = LoadSkillFx(GameData.GetMonsterFxPath("chuancong"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = tile;
            newObj.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Creates the door light on the battleLayer4 target. inShop selects the shop prefab and adds
    /// shopOffset; outside the shop the offset is ignored. rotate is given in degrees and becomes
    /// the start rotation of each particle system returned by GetComponentsInChildren, including
    /// one on the root. Example: 90 becomes about 1.571 radians. Returns the instance, or null
    /// without the target.
    /// </summary>
    public static GameObject ShowDoorLightFx(Vector3 pos, int rotate,bool inShop,Vector3 shopOffset)
    {
        GameObject prefab = null;
        if (inShop)
        {
            prefab = LoadSkillFx(GameData.GetMonsterFxPath("door_light_shop"));
        }
        else
        {
            prefab = LoadSkillFx(GameData.GetMonsterFxPath("door_light"));
        }
        GameObject layer3 = GameData.GetCurrentTarget("battleLayer4");
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = pos + (inShop?shopOffset:Vector3.zero);
            newObj.transform.localScale = Vector3.one;
            ParticleSystem[] systems = newObj.GetComponentsInChildren<ParticleSystem>();
            for (int i = 0; i < systems.Length; i++)
            {
                // startRotation is measured in radians, which is why the degree value is
                // multiplied by Mathf.Deg2Rad.
                systems[i].startRotation = rotate * Mathf.Deg2Rad;
            }

            return newObj;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Places the exit effect at pos shifted by (-1, 2) on battleLayer4 and returns it to the
    /// caller, or returns null without that target.
    /// </summary>
    public static GameObject ShowDoorExitFx(Vector3 pos)
    {
        GameObject prefab = LoadSkillFx(GameData.GetMonsterFxPath("exit"));
        GameObject layer3 = GameData.GetCurrentTarget("battleLayer4");
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = pos + new Vector3(-1, 2, 0);
            newObj.transform.localScale = Vector3.one;
            return newObj;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Places the silence effect on the fixed hero position on battleLayer3.
    /// </summary>
    public static void ShowHeroSilenceFx()
    {
        GameObject prefab = LoadSkillFx(GameData.GetMonsterFxPath("silence"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = new Vector3(GameMacro.HeroPosX,GameMacro.HeroPosY, 0);
            newObj.transform.localScale = Vector3.one;
        }
    }

    //coin 显示

    //随机道具效果：下回合怪物攻击、坏属性
    public static void ShowNextRoundMonsterAttackFx()
    {
        // Both item effects go through AddFx at the fixed hero position on battleLayer3, so a
        // missing layer skips them.
        AddFx(GameData.GetParticlePath("next_round_monster_attack"), Hero.getInstance().battleLayer3, new Vector3(GameMacro.HeroPosX, GameMacro.HeroPosY, 0));
    }

    public static void ShowBadValueFx()
    {
        AddFx(GameData.GetParticlePath("bad_value"), Hero.getInstance().battleLayer3, new Vector3(GameMacro.HeroPosX, GameMacro.HeroPosY, 0));
    }

    /// <summary>
    /// Flies coins to the gold counter. The copy is parented under BackpackInit.Instance.fxPanel
    /// rather than a battle layer, so from must be a point in that panel's local space; the
    /// destination is the fixed gold position. MoneyFlyFx, when present, receives coin, isPlusBonus
    /// (true by default) and both endpoints and is started.
    /// </summary>
    public static void PlayGetCoin(Vector3 from, int coin, bool isPlusBonus = true)
    {
        GameObject prefab = LoadSkillFx(GameData.GetMonsterFxPath("money_animat"));
        GameObject panel = BackpackInit.Instance.fxPanel;
        Vector3 to = new Vector3(GameMacro.GoldPosX,GameMacro.GoldPosY, 0);
        if (panel != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.SetActive(false);
            newObj.transform.parent = panel.transform;
            newObj.transform.localPosition = from;
            newObj.transform.localScale = Vector3.one;
            newObj.SetActive(true);
            MoneyFlyFx fx = newObj.GetComponent<MoneyFlyFx>();
            if (fx != null)
            {
                fx.coinNum = coin;
                fx.StartPos = from;
                fx.isPlusBonus = isPlusBonus;
                fx.EndPos = to;
                fx.StartAnimation();
            }
        }
    }

    /// <summary>
    /// The reverse of PlayGetCoin: the copy starts at the gold counter on fxPanel. If present,
    /// CoinAtkFlyFx flies to the monster's local position carrying dmg and the target monster. That
    /// end point comes from the monster's own parent space, while the flight runs in fxPanel space.
    /// </summary>
    public static void ShowCoinsAtk(Monster monster,int dmg)
    {
        GameObject prefab = LoadSkillFx(GameData.GetMonsterFxPath("money_atk_animat"));
        GameObject panel = BackpackInit.Instance.fxPanel;
        Vector3 to = new Vector3(GameMacro.GoldPosX, GameMacro.GoldPosY, 0);
        if (panel != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.SetActive(false);
            newObj.transform.parent = panel.transform;
            newObj.transform.localPosition = to;
            newObj.transform.localScale = Vector3.one;
            newObj.SetActive(true);
            CoinAtkFlyFx fx = newObj.GetComponent<CoinAtkFlyFx>();
            if (fx != null)
            {
                fx.dmg = dmg;
                fx.StartPos = to;
                fx.EndPos = monster.transform.localPosition;
                fx.Target = monster;
                fx.StartAnimation();
            }
        }
    }

    //key 显示
    public static void CreateKeyFx(Vector3 from, int keyNum)
    {
        // Uses the same fxPanel flight as PlayGetCoin, ending at the fixed key counter position.
        // KeyFlyFx, when present, receives keyNum and both endpoints.
        GameObject prefab = LoadSkillFx(GameData.GetMonsterFxPath("key_animation"));
        GameObject panel = BackpackInit.Instance.fxPanel;
        Vector3 to = new Vector3(GameMacro.KeyPosX, GameMacro.KeyPosY, 0);
        if (panel != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.SetActive(false);
            newObj.transform.parent = panel.transform;
            newObj.transform.localPosition = from;
            newObj.transform.localScale = Vector3.one;
            newObj.SetActive(true);
            KeyFlyFx fx = newObj.GetComponent<KeyFlyFx>();
            if (fx != null)
            {
                fx.keyNum = keyNum;
                fx.StartPos = from;
                fx.EndPos = to;
                fx.StartAnimation();
            }
        }
    }

    /// <summary>
    /// Creates the open box effect at pos on battleLayer3 and returns it, or returns null without
    /// the layer.
    /// </summary>
    public static GameObject ShowOpenBoxFx(Vector3 pos)
    {
        GameObject prefab = LoadSkillFx(GameData.GetMonsterFxPath("open_box_fx"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = pos;
            newObj.transform.localScale = Vector3.one;
            return newObj;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// When isSelfAttack is true, the blood effect goes near monsterPos, shifted by (15, -12); a
    /// monster at (100, 50) gives (115, 38). Otherwise monsterPos is ignored and the fixed hero
    /// loss-blood point is used.
    /// </summary>
    public static void ShowHeroLossBloodFx(bool isSelfAttack,Vector3 monsterPos)
    {
        GameObject prefab = LoadSkillFx(GameData.GetMonsterFxPath("loss_blood"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            Vector3 pos;
            if (isSelfAttack)
            {
                pos = monsterPos+new Vector3(15, -12, 0);
            }
            else
            {
                pos = new Vector3(GameMacro.HeroLossBloodPosX,GameMacro.HeroLossBloodPosY, 0);
            }
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = pos;
            newObj.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Uses the deactivate, place and reactivate sequence, so enable-time logic on the portal
    /// effect sees the tile position.
    /// </summary>
    public static void ShowPortalDisappearFx(Vector3 tile)
    {
        GameObject prefab = LoadSkillFx(GameData.GetMonsterFxPath("portal_disappear"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.SetActive(false);
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = tile;
            newObj.transform.localScale = Vector3.one;
            newObj.SetActive(true);
        }
    }

    /// <summary>
    /// Uses the same sequence as the disappear effect, with the portal_appear prefab.
    /// </summary>
    public static void ShowPortalAppearFx(Vector3 tile)
    {
        GameObject prefab = LoadSkillFx(GameData.GetMonsterFxPath("portal_appear"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.SetActive(false);
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = tile;
            newObj.transform.localScale = Vector3.one;
            newObj.SetActive(true);
        }
    }

    /// <summary>
    /// Places the shield at the hero's X position with a fixed Y of -137, not at
    /// GameMacro.HeroPosY.
    /// </summary>
    public static void ShowHeroShield()
    {
        GameObject prefab = LoadSkillFx(GameData.GetMonsterFxPath("shield"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = new Vector3(GameMacro.HeroPosX,-137,0);
            newObj.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Places the effect 70 units above the monster. HelmetFx must exist on the prefab, because its
    /// Target is set without a null check.
    /// </summary>
    public static void ShowMonsterHorrorHelmetFx(Monster monster)
    {
        GameObject prefab = LoadSkillFx(GameData.GetMonsterFxPath("bolt_helmet"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = monster.transform.localPosition + new Vector3(0, 70, 0);
            newObj.transform.localScale = Vector3.one;
            HelmetFx fx = newObj.GetComponent<HelmetFx>();
            fx.Target = monster;
        }
    }

    /// <summary>
    /// Creates a temple glow on battleLayer4, 15 units below the temple. The first two particle
    /// systems found by GetComponentsInChildren, in hierarchy order, get start colours by temple
    /// type, so the prefab needs at least two. Types not listed keep the prefab's colours. Returns
    /// the instance, or null without the target.
    /// </summary>
    public static GameObject ShowTempleFx(Temple temple)
    {
        GameObject prefab = LoadSkillFx(GameData.GetMonsterFxPath("light_temple_elements"));
        GameObject layer3 = GameData.GetCurrentTarget("battleLayer4");
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = temple.transform.localPosition + new Vector3(0,-15,0);
            newObj.transform.localScale = Vector3.one;

            ParticleSystem[] systems = newObj.GetComponentsInChildren<ParticleSystem>();
            switch (temple.templeAttr.type)
            {
                case TempleType.eResist:
                    // Channels are written as value/255; for example, 180/255 is about 0.706 red
                    // and an alpha of 86/255 is about 0.337.
                    systems[0].startColor = new Color(180.0f / 255.0f, 224.0f / 255.0f, 1, 86.0f / 255.0f);
                    systems[1].startColor = new Color(184.0f / 255.0f, 240.0f / 255.0f, 1, 134.0f / 255.0f);
                    break;
                case TempleType.eMoney:
                    systems[0].startColor = new Color(0.7647059f,1.2947977f,0,86.0f / 255.0f);
                    systems[1].startColor = new Color(0.9843137f, 1, 0, 134.0f / 255.0f);
                    break;
                case TempleType.eLife:
                    systems[0].startColor = new Color(0.7882353f, 0.39607844f, 0.1882353f, 124.0f / 255.0f);
                    systems[1].startColor = new Color(1, 0, 0, 134.0f / 255.0f);
                    break;
                case TempleType.eMana:
                    systems[0].startColor = new Color(0.3254902f, 0, 0.8901961f, 111.0f / 255.0f);
                    systems[1].startColor = new Color(0.06666667f, 0, 0.8980392f, 134.0f / 255.0f);
                    break;
                case TempleType.eRune:
                    systems[0].startColor = new Color(0.5372549f, 0.4117647f, 0, 111.0f / 255.0f);
                    systems[1].startColor = new Color(1, 0.18431373f, 0, 134.0f / 255.0f);
                    break;
                default:
                    break;
            }
            return newObj;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Places the broken shield 10 units below the hero and plays the shield-broken sound with
    /// 0.2f. Both happen only when battleLayer3 exists, so no sound plays without it.
    /// </summary>
    public static void ShowHeroShieldBroken()
    {
        GameObject prefab = LoadSkillFx(GameData.GetMonsterFxPath("shield_broken"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = new Vector3(GameMacro.HeroPosX,GameMacro.HeroPosY - 10,0);
            newObj.transform.localScale = Vector3.one;
            Singleton2Mono<AudioManager>.GetInstance().PlayShieldBroken(0.2f);
        }
    }

    //破甲
    public static void PlayArmorSunder()
    {
        AddFx(GameData.GetParticlePath("armor_sunder"), Hero.getInstance().battleLayer3, new Vector3(GameMacro.HeroPosX, GameMacro.HeroPosY, 0));
    }

    /// <summary>
    /// Places the bloodsmoke effect at the given monster point on battleLayer3.
    /// </summary>
    public static void ShowMonsterLossBloodFx(Vector3 monsterPos)
    {
        GameObject prefab = LoadSkillFx(GameData.GetMonsterFxPath("bloodsmoke"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = monsterPos;
            newObj.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Places the ice screen at battleLayer3's origin, with unit local scale.
    /// </summary>
    public static void ShowIceScreenMaskFx()
    {
        GameObject prefab = LoadSkillFx(GameData.GetMonsterFxPath("ice_screen"));
        GameObject layer3 = Hero.getInstance().battleLayer3;

        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = Vector3.zero;
            newObj.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// scale is applied to all three axes relative to the layer: 2 doubles the size, 1 keeps it,
    /// and 0 collapses the copy.
    /// </summary>
    public static void ShowIceMonsterFx(Vector3 pos,int scale)
    {
        GameObject prefab = LoadSkillFx(GameData.GetMonsterFxPath("ice_npc"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = pos;
            newObj.transform.localScale = new Vector3(scale, scale, scale);
        }
    }

    /// <summary>
    /// Places the cross effect at battleLayer3's origin.
    /// </summary>
    public static void ShowCrossFx()
    {
        GameObject prefab = LoadSkillFx(GameData.GetMonsterFxPath("cross"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = Vector3.zero;
            newObj.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Creates the destroy effect at pos on battleLayer4 and returns it, or returns null without
    /// that target.
    /// </summary>
    public static GameObject ShowTempDestroyFx(Vector3 pos)
    {
        GameObject prefab = LoadSkillFx(GameData.GetMonsterFxPath("destroy"));
        GameObject layer3 = GameData.GetCurrentTarget("battleLayer4");
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = pos;
            newObj.transform.localScale = Vector3.one;
            return newObj;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Places the destroy circle at battleLayer3's origin.
    /// </summary>
    public static void ShowTempDestroyCircleFx()
    {
        GameObject prefab = LoadSkillFx(GameData.GetMonsterFxPath("destroy_circle"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = Vector3.zero;
            newObj.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Places the destroy lightning at a caller-given battleLayer3 point.
    /// </summary>
    public static void ShowTempDestroyLightingFx(Vector3 pos)
    {
        GameObject prefab = LoadSkillFx(GameData.GetMonsterFxPath("destroy_lighting"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = pos;
            newObj.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Places the sword effect on the monster's local position. A PropSwordFx, if present, receives
    /// the monster.
    /// </summary>
    public static void ShowSwordHitFx(Monster monster)
    {
        GameObject prefab = LoadSkillFx(GameData.GetMonsterFxPath("shengjian"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = monster.transform.localPosition;
            newObj.transform.localScale = Vector3.one;
            PropSwordFx fx = newObj.GetComponent<PropSwordFx>();
            if (fx)
            {
                fx.monster = monster;
            }
        }
    }

    /// <summary>
    /// Uses the deactivate, place and reactivate sequence for the boss_apear effect at pos.
    /// </summary>
    public static void PlayTransferedFx(Vector3 pos)
    {
        GameObject prefab = LoadSkillFx(GameData.GetMonsterFxPath("boss_apear"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.SetActive(false);
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = pos;
            newObj.transform.localScale = Vector3.one;
            newObj.SetActive(true);
        }
    }

    /// <summary>
    /// Uses the same sequence as PlayTransferedFx, with the boss_diapear prefab at the tile.
    /// </summary>
    public static void ShowMonsterLeaveFx(Vector3 tile)
    {
        GameObject prefab = LoadSkillFx(GameData.GetMonsterFxPath("boss_diapear"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.SetActive(false);
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = tile;
            newObj.transform.localScale = Vector3.one;
            newObj.SetActive(true);
        }
    }

    /// <summary>
    /// Fires a missile from the hero position toward the target. If present, HeroMissileSkillFx
    /// receives the owner, target, damage and element.
    /// </summary>
    public static void ShowMissile(Actor caster, Actor target, int damage, MagicType type,bool inverse)
    {
        GameObject obj = LoadSkillFx(GameData.GetMonsterFxPath("skill_mn_1"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(obj) as GameObject;
            newObj.SetActive(false);
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = new Vector3(GameMacro.HeroPosX, GameMacro.HeroPosY, 0);
            newObj.transform.localScale = Vector3.one;
            newObj.SetActive(true);
            HeroMissileSkillFx fx = newObj.GetComponent<HeroMissileSkillFx>();
            if (fx)
            {
                fx.Owner = caster;
                fx.Target = target;
                fx.damage = damage;
                fx.magicType = type;
                fx.StartPos = newObj.transform.localPosition;
                fx.EndPos = target.transform.localPosition;
                // The endpoints are copied from the component onto its curve field, which must be
                // non-null. inverse is set on the curve before it starts.
                fx.curve.StartPos = fx.StartPos;
                fx.curve.EndPos = fx.EndPos;
                fx.curve.isInverse = inverse;
                fx.curve.StartAnimation();
            }
        }
    }

    /// <summary>
    /// Places the relive effect at the hero position shifted by (+2, -5).
    /// </summary>
    public static void ShowReliveFx()
    {
        GameObject prefab = LoadSkillFx(GameData.GetMonsterFxPath("relive"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = new Vector3(GameMacro.HeroPosX + 2, GameMacro.HeroPosY - 5, 0);
            newObj.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Places the holy water effect 34 units below the hero position.
    /// </summary>
    public static void ShowHolyWaterFx()
    {
        GameObject prefab = LoadSkillFx(GameData.GetMonsterFxPath("holy_water"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = new Vector3(GameMacro.HeroPosX, GameMacro.HeroPosY - 34, 0);
            newObj.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Returns four prefab assets rather than scene instances, in the fixed order hexagram,
    /// skill_mn_2_hero, skill_mn_2_Fireball and skill_mn_2_bigboon. The caller must instantiate
    /// them; any failed load leaves null in its slot.
    /// </summary>
    public static GameObject[] GetFireRainFx()
    {
        GameObject  hexagram= LoadSkillFx(GameData.GetPropFxPath("hexagram"));
        GameObject heroFx = LoadSkillFx(GameData.GetMonsterFxPath("skill_mn_2_hero"));
        GameObject fireball = LoadSkillFx(GameData.GetMonsterFxPath("skill_mn_2_Fireball"));
        GameObject boom = LoadSkillFx(GameData.GetMonsterFxPath("skill_mn_2_bigboon"));
        return new GameObject[] { hexagram, heroFx, fireball, boom };
    }

    /// <summary>
    /// Plays the magic call effect through AddFx at the hero position on battleLayer3.
    /// </summary>
    public static void ShowMagicCallFx()
    {
        AddFx(GameData.GetParticlePath("magic_call"), Hero.getInstance().battleLayer3, new Vector3(GameMacro.HeroPosX, GameMacro.HeroPosY, 0));
    }

    /// <summary>
    /// Creates the sign at the hero's X position with a fixed Y of -106 and returns it, or returns
    /// null without battleLayer3.
    /// </summary>
    public static GameObject getMagicSign()
    {
        GameObject prefab = LoadSkillFx(GameData.GetMonsterFxPath("skill_xxg_2_hero"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = new Vector3(GameMacro.HeroPosX, -106, 0);
            newObj.transform.localScale = Vector3.one;
            return newObj;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Places the effect at the fixed layer point (0, -112).
    /// </summary>
    public static void ShowMagicCallStepFx()
    {
        GameObject prefab = LoadSkillFx(GameData.GetMonsterFxPath("skill_xxg_2_BatsCloud"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = new Vector3(0, -112, 0);
            newObj.transform.localScale = Vector3.one;
        }
    }

    public static void ShowHeroBestSkill(Vector3 tile)
    {
        GameObject prefab = LoadSkillFx(GameData.GetMonsterFxPath(""));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = tile;
            newObj.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Places the monster shield on the monster's local position on battleLayer3.
    /// </summary>
    public static void ShowMonsterProtect(Monster monster)
    {
        GameObject prefab = LoadSkillFx(GameData.GetMonsterFxPath("shield_guai"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = monster.transform.localPosition;
            newObj.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Places the coin rotation at battleLayer3's origin.
    /// </summary>
    public static void ShowCoinRotateFx()
    {
        GameObject prefab = LoadSkillFx(GameData.GetPropFxPath("coin_rotate"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = Vector3.zero;
            newObj.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Places the coin effect at the battleLayer4 target's origin rather than on battleLayer3.
    /// </summary>
    public static void CreateCoinContinueFx()
    {
        GameObject prefab = LoadSkillFx(GameData.GetMonsterFxPath("coin_life"));
        GameObject layer3 = GameData.GetCurrentTarget("battleLayer4");
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = Vector3.zero;
            newObj.transform.localScale = Vector3.one;
        }
    }

    //幸运币：停下时硬币数字消失，死亡结果的特效
    public static void DestroyCoinNumFx()
    {
        // Places the coin_num_destroy effect at battleLayer3's origin through AddFx.
        AddFx(GameData.GetParticlePath("coin_num_destroy"), Hero.getInstance().battleLayer3, Vector3.zero);
    }

    public static void CreateCoinEndFx()
    {
        // The coin_dead effect goes on battleLayer4 instead, also at the origin.
        AddFx(GameData.GetParticlePath("coin_dead"), GameData.GetCurrentTarget("battleLayer4"), Vector3.zero);
    }

    /// <summary>
    /// Parents the effect directly under the given transform, 62 units above its origin, or 62
    /// below when isUpon is false. A null parent does nothing.
    /// </summary>
    public static void ShowForgeFx(Transform parent,bool isUpon=true)
    {
        GameObject prefab = LoadSkillFx(GameData.GetMonsterFxPath("forge"));
        if (parent!=null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = parent;
            if (isUpon)
            {
                newObj.transform.localPosition = new Vector3(0, 62, 0);
            }
            else
            {
                newObj.transform.localPosition = new Vector3(0, -62, 0);
            }
            newObj.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Creates the stun light at pos on battleLayer3 and returns it for later removal.
    /// </summary>
    public static GameObject ShowStunLightFx(Vector3 pos)
    {
        GameObject prefab = LoadSkillFx(GameData.GetMonsterFxPath("yun_light"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = pos;
            newObj.transform.localScale = Vector3.one;
            return newObj;
        }
        else
        {
            return null;
        }
    }

    //显示符石星特效
    public static void ShowRuneStarFx(SceneStarType starType, Vector3 pos)
    { 
        // Only a ParticleSystem on the root object is recoloured, using RuneStoneMono.GetStarColor
        // for the star type. Child systems keep their prefab colours.
        GameObject prefab = LoadSkillFx(GameData.GetMonsterFxPath("runestone_shiny_end"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = pos;
            newObj.transform.localScale = Vector3.one;

            ParticleSystem system = newObj.GetComponent<ParticleSystem>();
            if (system!=null)
            {
                system.startColor = RuneStoneMono.GetStarColor(starType);
            }
        }
    }

    /// <summary>
    /// Returns before loading when the list is null or empty. The effect is placed at the first
    /// monster, and both lists are handed to ForceStaffFx.StartAnimation as given. The prefab must
    /// carry ForceStaffFx, since it is used without a check.
    /// </summary>
    public static void ActiveBackOffControl(List<Monster> monsters,List<int> damages)
    {
        if(monsters==null||monsters.Count==0)
            return;
        GameObject prefab = LoadSkillFx(GameData.GetMonsterFxPath("hit_magic"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.SetActive(false);
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = monsters[0].transform.localPosition;
            newObj.transform.localScale = Vector3.one;
            newObj.SetActive(true);
            ForceStaffFx fx = newObj.GetComponent<ForceStaffFx>();
            fx.StartAnimation(monsters, damages);
        }
    }

    /// <summary>
    /// Creates the soul burn at pos and returns it, or returns null without battleLayer3.
    /// </summary>
    public static GameObject ShowSoulBurn(Vector3 pos)
    {
        GameObject prefab = LoadSkillFx(GameData.GetParticlePath("soul_burn"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = pos;
            newObj.transform.localScale = Vector3.one;
            return newObj;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// The effect is parented to the trap object itself at its origin, so it follows the trap and
    /// is destroyed with it. A null trap object does nothing.
    /// </summary>
    public static void PlayTrapCleanFx(GameObject trapObj)
    {
        GameObject prefab = LoadSkillFx(GameData.GetPropFxPath("trap_block"));
        if (trapObj!=null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = trapObj.transform;
            newObj.transform.localPosition = Vector3.zero;
            newObj.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Creates the stair effect only while GameData.stairUpFx is null, then stores the instance
    /// there, so repeated calls keep a single copy at (-44, 0, 0). Unity's overloaded equality
    /// treats a destroyed object as null, so destroying the stored effect lets the next call create
    /// a new one.
    /// </summary>
    public static void ShowStairUpFx()
    {
        if (GameData.stairUpFx == null)
        {
            GameObject prefab = LoadSkillFx(GameData.GetPropFxPath("boss_entry"));
            GameObject layer3 = Hero.getInstance().battleLayer3;
            if (layer3 != null)
            {
                GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
                newObj.transform.parent = layer3.transform;
                newObj.transform.localPosition = new Vector3(-44,0,0);
                newObj.transform.localScale = Vector3.one;
                GameData.stairUpFx = newObj;
            }
        }
    }

    /// <summary>
    /// Creates the effect at the fixed Ex_Atk coordinates and returns it, or returns null without
    /// battleLayer3.
    /// </summary>
    public static GameObject ShowAtkExpandFx()
    {
        GameObject prefab = LoadSkillFx(GameData.GetPropFxPath("atk_ex_ani"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = new Vector3(GameMacro.Ex_Atk_X, GameMacro.Ex_Atk_Y, 0);
            newObj.transform.localScale = Vector3.one;
            return newObj;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Places the reborn effect at a tile point on battleLayer3, with unit local scale.
    /// </summary>
    public static void ShowRebornFx(Vector3 tile)
    {
        GameObject prefab = LoadSkillFx(GameData.GetParticlePath("monster_reborn"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = tile;
            newObj.transform.localScale = Vector3.one;
        }
    }

    //显示闪电链特效
    public static void ShowLightingWaveFx(Vector3 start, Vector3 end)
    {
        // The copy sits at battleLayer3's origin with z -2. A present LightingWaveFx receives
        // start and end before reactivation, so its enable-time code already sees both points.
        GameObject prefab = LoadSkillFx(GameData.GetParticlePath("lighting_wave"));
        GameObject layer3 = Hero.getInstance().battleLayer3;
        if (layer3 != null)
        {
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            newObj.SetActive(false);
            newObj.transform.parent = layer3.transform;
            newObj.transform.localPosition = new Vector3(0, 0, -2);
            newObj.transform.localScale = Vector3.one;
            LightingWaveFx fx = newObj.GetComponent<LightingWaveFx>();
            if (fx)
            {
                fx.StartPos = start;
                fx.EndPos = end;
            }
            newObj.SetActive(true);
        }
    }
}
