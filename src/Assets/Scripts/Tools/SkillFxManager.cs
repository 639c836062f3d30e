/*
 * Spawns one-shot battle visual effects. Each static method loads a prefab through GetInstObject,
 * instantiates it and parents it under a layer: usually the current hero's battleLayer3, sometimes
 * the layer GameData returns for battleLayer4, the backpack fx panel or a transform the caller
 * passes. It then places the instance at a GameMacro anchor, an actor's localPosition or a
 * caller's point. Where the prefab carries a behaviour component, the method hands it actors,
 * damage or flags, and for flying effects sets start and end points before starting the animation.
 * When the parent is null nothing is instantiated, and the methods that return the instance return
 * null.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Every member is static and none reads instance state. Deriving from MonoBehaviour is what lets
/// the bodies call the inherited Object.Instantiate without qualifying it.
/// </summary>
public class SkillFxManager : MonoBehaviour {
	/// <summary>
	/// Returns the prefab asset loaded by Resources.Load, not a scene instance, so every caller
	/// still has to Instantiate it. If the path matches no GameObject asset, Resources.Load plus
	/// the as-cast yields null, and the caller's Instantiate throws on that null.
	/// </summary>
	private static GameObject GetInstObject(string path) {
		GameObject prefab = UnityEngine.Resources.Load(path) as GameObject;
		return prefab;
	}

    // 获取多语言的资源名称加盖“_ru”Suffix
    public static string GetMutiLanguagePrefab(string originName)
    {
        // Only Russian gets a suffixed asset; every other language uses the plain name. Example:
        // "hit_font_miss" becomes "hit_font_miss_ru" under eRus and stays "hit_font_miss"
        // otherwise. A matching _ru prefab therefore has to exist beside each plain one, or the
        // load returns null.
        if (RuneStoneConfig.GetInstance().language == LanguageType.eRus)
        {
            return originName + "_ru";
        }
        else
        {
            return originName;
        }
    }

    public static void FireBallShot(Actor origin, Actor target, int multi = 1, int dmg = 1) {
        // Launches the fire_ball effect from the hero anchor toward target. multi and dmg default
        // to 1 and are only forwarded to FireballFx; nothing here changes the target.
        GameObject fxPrefab = GetInstObject(GameData.GetFxPrefabPath("fire_ball"));
        // battleLayer3 of the current hero is the shared parent for most effects in this class. If
        // it is null, the prefab has already been loaded but no instance is created.
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            // Only x and y of the GameMacro anchor are used, with z forced to 0, so the effect
            // lies in the layer's plane.
            Vector3 defaultFlyPos = new Vector3(GameMacro.HeroPosition.x, GameMacro.HeroPosition.y, 0);
            GameObject fxObject = Instantiate(fxPrefab) as GameObject;
            // The instance is deactivated before reparenting and reactivated once the transform is
            // set. Its OnEnable handlers therefore run again after it already sits under the layer
            // at its start point, not only at the spot where Instantiate created it.
            fxObject.SetActive(false);
            // Assigning transform.parent keeps the world position, rotation and scale. That is why
            // localPosition is overwritten next and localScale is reset to one, undoing whatever
            // local scale the reparenting computed.
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = defaultFlyPos;
            fxObject.transform.localScale = Vector3.one;
            fxObject.SetActive(true);
			// FireballFx and CurveAnimation are both read without a null check, so the fire_ball
			// prefab must carry both components.
			FireballFx fballFx = fxObject.GetComponent<FireballFx>();
			fballFx.Target = target;
            fballFx.Owner = origin;
			fballFx.multi = multi;
			fballFx.dmg = dmg;

            // The curve runs in the layer's local space, from the hero anchor to the target's
            // localPosition. That end point lines up with the target only when the target's parent
            // has the same placement as battleLayer3, for example when it is a child of that
            // layer.
            CurveAnimation anim = fxObject.GetComponent<CurveAnimation>();
            anim.StartPos = defaultFlyPos;
            anim.EndPos = target.transform.localPosition;
            anim.StartAnimation();
        }
    }

    public static void ShowPropHammerFlyFx(HeroStunSkill root, PropAttribute attr, Actor owner, Actor target) {
        // Uses the same flight set-up as FireBallShot, but with the hammer sprite-sheet prefab.
        // The component additionally receives the originating HeroStunSkill and the prop's
        // attributes so it can refer back to them.
        GameObject fxPrefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("prop_hammer_ani"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            Vector3 defaultFlyPos = new Vector3(GameMacro.HeroPosition.x, GameMacro.HeroPosition.y, 0);
            GameObject fxObject = Instantiate(fxPrefab) as GameObject;
            fxObject.SetActive(false);
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = defaultFlyPos;
            fxObject.transform.localScale = Vector3.one;
            fxObject.SetActive(true);
            PropHammerFlyFx fxComponent = fxObject.GetComponent<PropHammerFlyFx>();
            fxComponent.Target = target;
            fxComponent.Owner = owner;
            fxComponent.root = root;
            fxComponent.attr = attr;

            CurveAnimation anim = fxObject.GetComponent<CurveAnimation>();
            anim.StartPos = defaultFlyPos;
            anim.EndPos = target.transform.localPosition;
            anim.StartAnimation();
        }
    }

    public static void ShowMphlFx() {
        // Places the mp_hl animation at the MP bar anchor. It configures no component and does no
        // activation toggle, so the prefab runs just as instantiated.
        GameObject fxPrefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("mp_hl"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            Vector3 mpBarPos = new Vector3(GameMacro.HeroMPBarPosition.x, GameMacro.HeroMPBarPosition.y, 0);
            GameObject fxObject = Instantiate(fxPrefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = mpBarPos;
            fxObject.transform.localScale = Vector3.one;
        }
    }

    public static void ShowArmorResumeFx() {
        // Places armor_resume at the armor anchor. GameMacro calls this anchor HeroArmorStartX,
        // but both its x and y are read.
        GameObject fxPrefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("armor_resume"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            Vector3 armorPos = new Vector3(GameMacro.HeroArmorStartX.x, GameMacro.HeroArmorStartX.y, 0);
            GameObject fxObject = Instantiate(fxPrefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = armorPos;
            fxObject.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Places soul_hl at a fixed layer-local point rather than a GameMacro anchor. It returns the
    /// instance so the caller can keep or destroy it, or null when battleLayer3 is missing, so
    /// callers must check before use.
    /// </summary>
    public static GameObject ShowSoulArmorProtectFx1() {
        GameObject fxPrefab = GetInstObject(GameData.GetFxPrefabPath("soul_hl"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            Vector3 fxPos = new Vector3(160, -33, 0);
            GameObject fxObject = Instantiate(fxPrefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = fxPos;
            fxObject.transform.localScale = Vector3.one;
            return fxObject;
        }
        return null;
    }

    public static void ShowSoulArmorProtectFx2() {
        // Flies add_soul_to_amor from the SP bar anchor to the armor anchor using the prefab's
        // CurveAnimation. Both end points are GameMacro anchors in layer space, so no actor
        // position is involved.
        GameObject fxPrefab = GetInstObject(GameData.GetFxPrefabPath("add_soul_to_amor"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            Vector3 spBarPos = new Vector3(GameMacro.HeroSPBarPosition.x, GameMacro.HeroSPBarPosition.y, 0);
            GameObject fxObject = Instantiate(fxPrefab) as GameObject;
            fxObject.SetActive(false);
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = spBarPos;
            fxObject.transform.localScale = Vector3.one;
            fxObject.SetActive(true);

            CurveAnimation anim = fxObject.GetComponent<CurveAnimation>();
            anim.StartPos = spBarPos;
            anim.EndPos = new Vector3(GameMacro.HeroArmorStartX.x, GameMacro.HeroArmorStartX.y, 0);
            anim.StartAnimation();
        }
    }

    /// <summary>
    /// Shows the stationary soul_armor_protect animation at the armor anchor. Like
    /// ShowSoulArmorProtectFx1 it returns the instance, or null when battleLayer3 is missing.
    /// </summary>
    public static GameObject ShowSoulArmorProtectFx3() {
        GameObject fxPrefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("soul_armor_protect"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            Vector3 armorPos = new Vector3(GameMacro.HeroArmorStartX.x, GameMacro.HeroArmorStartX.y, 0);
            GameObject fxObject = Instantiate(fxPrefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = armorPos;
            fxObject.transform.localScale = Vector3.one;
            return fxObject;
        }
        return null;
    }

    public static void MaskOpenFx(MaskGrid mask) {
        // Puts solo_smoke_ani at the mask grid's localPosition. localScale is not reset here, so
        // the instance keeps the local scale Unity derived to preserve its world scale under the
        // layer.
        GameObject fxPrefab = GetInstObject(GameData.GetFxPrefabPath("solo_smoke_ani"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(fxPrefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = mask.transform.localPosition;
        }
    }

    public static void RemoteMonsterAttackFx(Monster monster, Actor actor, bool isRealAttack = true) {
        // Picks the attack prefab from the monster's attackMode: magic attacks by magicType, every
        // other mode by remoteAttackDisplayType. isRealAttack defaults to true and is passed
        // unchanged to whichever attack components the prefab has.
        GameObject atkFxPrefab = null;
        if (monster.attackMode == AttackMode.eMagicAttack) {
            // 魔法攻击
            switch(monster.magicType){
            // Fire and poison share the fireball_ani prefab. Poison is told apart further down by
            // tinting the instance's UISprite.
            case MagicType.eFire:
                atkFxPrefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("fireball_ani"));
                break;
            case MagicType.eFrost:
                atkFxPrefab = GetInstObject(GameData.GetFxWZXPrefabPath("hit_ice_guai"));
				break;
            case MagicType.ePoison:
                atkFxPrefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("fireball_ani"));
				break;
            case MagicType.eThunder:
                atkFxPrefab = GetInstObject(GameData.GetFxWZXPrefabPath("hit_lighting_guai"));
				break;
            }
        } else {
            // 物理攻击
            switch(monster.remoteAttackDisplayType){
            case MonsterRemotePhysicAttackDisplayType.eAxe:
                atkFxPrefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("axe_ani"));
                break;
            case MonsterRemotePhysicAttackDisplayType.eMace:
                atkFxPrefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("bangchui_ani"));
                break;
            case MonsterRemotePhysicAttackDisplayType.eArrow:
                atkFxPrefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("arrow_ani"));
                break;
            }
        }
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        // The hero anchor is both the aiming reference for the rotation below and the curve's end
        // point.
        Vector3 heroPos = new Vector3(GameMacro.HeroPosition.x, GameMacro.HeroPosition.y, 0); 
        if (parentTrans != null) {
            GameObject atkAniObj = Instantiate(atkFxPrefab) as GameObject;
            atkAniObj.SetActive(false);
            // Only poison magic is tinted, and only when the prefab has a UISprite. The tint is a
            // fixed constant colour applied before the object is reactivated.
            if (monster.attackMode == AttackMode.eMagicAttack && monster.magicType == MagicType.ePoison) {
                UISprite component = atkAniObj.GetComponent<UISprite> ();
                if (component)
                {
                    component.color = new Color(0.3764706f, 0.84705883f, 0.34509805f, 0.63529414f);
                }
            }
            atkAniObj.transform.parent = parentTrans.transform;
            // The attack starts at the monster's localPosition, and the rotation math below reads
            // that value back from the instance.
            atkAniObj.transform.localPosition = monster.transform.localPosition;
            atkAniObj.transform.localScale = Vector3.one;
            // 修改远程攻击朝向
            float sinX = Mathf.Abs(heroPos.x - atkAniObj.transform.localPosition.x) / Mathf.Abs(heroPos.y - atkAniObj.transform.localPosition.y);

            float srcY = 0;
            // A monster strictly below the hero anchor keeps the prefab's orientation. A monster
            // level with or above it is flipped 180 degrees about X. In the example above the
            // monster is higher, so srcY is 180.
            if (atkAniObj.transform.localPosition.y < heroPos.y) {
                srcY = 0;
            } else {
                srcY = 180;
            }
            // Transform.Rotate adds to the prefab's own rotation instead of replacing it. In the
            // worked example the call is Rotate(180, 0, -26.6).
            atkAniObj.transform.Rotate(new Vector3(srcY, 0, -Mathf.Atan(sinX) * Mathf.Rad2Deg));
            atkAniObj.SetActive(true);
            // A prefab may carry RemoteMonsterAttackAni, RemoteMonsterAttackFx or both. Each one
            // present receives the same monster, target actor and isRealAttack flag, and any that
            // is absent is skipped.
            RemoteMonsterAttackAni atkAni = atkAniObj.GetComponent<RemoteMonsterAttackAni>();
            if (atkAni != null) {
                atkAni.monster = monster;
                atkAni.hero = actor;
                atkAni.isRealAttack = isRealAttack;
            }

            RemoteMonsterAttackFx atkFx = atkAniObj.GetComponent<RemoteMonsterAttackFx>();
            if (atkFx != null) {
                atkFx.monster = monster;
                atkFx.hero = actor;
                atkFx.isRealAttack = isRealAttack;
            }
            // When a CurveAnimation is present, it flies from the monster's spot to the hero
            // anchor. Without one, the effect stays where it was placed.
            CurveAnimation curve = atkAniObj.GetComponent<CurveAnimation>();
            if (curve) {
                curve.StartPos = atkAniObj.transform.localPosition;
                curve.EndPos = heroPos;
                curve.StartAnimation();
            }

        }
    }

    // 飞刀特效，需要Monster实例
    public static void ShowFlyKnifeAttackFx(Monster monster) {
        //根据飞刀特效的距离
        GameObject atkFxPrefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("fly_knife_ani"));;
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        // heroPos holds the monster's position, not the hero's. The knife starts at the hero
        // anchor and flies to the monster.
        Vector3 heroPos = monster.transform.localPosition;
        if (parentTrans != null)
        {
            GameObject atkAniObj = Instantiate(atkFxPrefab) as GameObject;
            atkAniObj.SetActive(false);
            atkAniObj.transform.parent = parentTrans.transform;
            atkAniObj.transform.localPosition = new Vector3(GameMacro.HeroPosition.x, GameMacro.HeroPosition.y, 0);
            atkAniObj.transform.localScale = Vector3.one;
            
            // Uses the same |dx|/|dy| ratio as the ranged monster attack, but measured from the
            // hero anchor to the monster.
            float sinX = Mathf.Abs(heroPos.x - atkAniObj.transform.localPosition.x) / Mathf.Abs(heroPos.y - atkAniObj.transform.localPosition.y);
            bool inverse = false;
            // A monster below the hero anchor mirrors the angle to π minus the arctangent. With
            // the hero anchor at (0,-100), a monster at (50,0) gives 0.5, about 0.4636 rad, so the
            // knife turns 26.6 degrees. A monster at (50,-200) gives the same ratio but lies
            // lower, so the angle becomes π - 0.4636 ≈ 2.678 rad, about 153.4 degrees.
            if (heroPos.y < atkAniObj.transform.localPosition.y)
            {
                inverse = true;
            }
            float rad = inverse ? (Mathf.PI - Mathf.Atan(sinX)) : Mathf.Atan(sinX);
            // Unlike the ranged monster attack, the angle is applied as a positive z rotation and
            // there is no flip about X.
            atkAniObj.transform.Rotate(new Vector3(0, 0, rad * Mathf.Rad2Deg));
            atkAniObj.SetActive(true);
            // FlyKnifeAni only receives the monster; the CurveAnimation below is what moves the
            // knife.
            FlyKnifeAni flyKnifeAni = atkAniObj.GetComponent<FlyKnifeAni>();
            if (flyKnifeAni != null)
            {
                flyKnifeAni.monster = monster;
            }

            CurveAnimation curve = atkAniObj.GetComponent<CurveAnimation>();
            if (curve)
            {
                curve.StartPos = atkAniObj.transform.localPosition;
                curve.EndPos = heroPos;
                curve.StartAnimation();
            }
        }
    }

    public static void MonsterBeDieFx(Actor monster) {
        // Plays monster_dead at the given actor's localPosition, with local scale reset to one.
        GameObject dieFxPrefab = GetInstObject(GameData.GetFxPrefabPath("monster_dead"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject dieObj = Instantiate(dieFxPrefab) as GameObject;
            dieObj.transform.parent = parentTrans.transform;
            dieObj.transform.localPosition = monster.transform.localPosition;
            dieObj.transform.localScale = Vector3.one;
        }
    }

    public static void TransferFx(Vector3 position) {
        // Places transfer_fx at a point the caller already expresses in battleLayer3's local
        // space. localScale is left as the reparenting computed it.
        GameObject transferPrefab = GetInstObject(GameData.GetFxPrefabPath("transfer_fx"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject transferObject = Instantiate(transferPrefab) as GameObject;
            transferObject.transform.parent = parentTrans.transform;
            transferObject.transform.localPosition = position;
        }
    }

    public static void BeImmuneFx(Vector3 position) {
        // The immune text prefab depends on the language: under Russian, the _ru variant is loaded
        // instead.
        GameObject fontPrefab = GetInstObject(GameData.GetFxPrefabPath(GetMutiLanguagePrefab("hit_font_IMMUNE")));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject textObject = Instantiate(fontPrefab) as GameObject;
            textObject.transform.parent = parentTrans.transform;
            textObject.transform.localPosition = position;
            textObject.transform.localScale = Vector3.one;
        }
    }

    public static void BeBlockFx(bool isActor, Vector3 position = default(Vector3)) {
        // When isActor is true, position is ignored and the hero anchor is used. Otherwise
        // position is used, which defaults to the zero vector, the layer origin, when omitted.
        // Unlike BeImmuneFx, no scale reset follows.
        Vector3 pos = isActor ? new Vector3(GameMacro.HeroPosition.x, GameMacro.HeroPosition.y, 0) : position;
        GameObject fontPrefab = GetInstObject(GameData.GetFxPrefabPath(GetMutiLanguagePrefab("hit_font_block")));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject textObject = Instantiate(fontPrefab) as GameObject;
            textObject.transform.parent = parentTrans.transform;
            textObject.transform.localPosition = pos;
        }
    }

    public static void BeMissFx(bool isActor, Vector3 position = default(Vector3)) {
        // Uses the same choice as BeBlockFx: the hero anchor when isActor is true, otherwise the
        // given position. The miss text also goes through the Russian suffix rule.
        Vector3 pos = isActor ? new Vector3(GameMacro.HeroPosition.x, GameMacro.HeroPosition.y, 0) : position;
        GameObject fontPrefab = GetInstObject(GameData.GetFxPrefabPath(GetMutiLanguagePrefab("hit_font_miss")));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject textObject = Instantiate(fontPrefab) as GameObject;
            textObject.transform.parent = parentTrans.transform;
            textObject.transform.localPosition = pos;
        }
    }

    public static void BombExplosion(Vector3 position) {
        // Places the boom prefab at the given layer-local point without touching its scale.
        GameObject boomPrefab = GetInstObject(GameData.GetFxWZXPrefabPath("boom"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject boomObj = Instantiate(boomPrefab) as GameObject;
            boomObj.transform.parent = parentTrans.transform;
            boomObj.transform.localPosition = position;
        }
    }
    
    // 怪物被普通物理攻击
    public static void MonsterBePhysicalAttack(MonsterBase monster) {
        GameObject beatkFxPrefab;
        Vector3 extraOffset = (Vector3.zero);
        // While HeroSuckSkill.isInSuckSkill is set, every physical hit shows Bats shifted by
        // (-10,-10) from the monster. Otherwise the prefab depends on whether the hero has two
        // weapons. The same static flag drives the critical and magic variants below.
        if(HeroSuckSkill.isInSuckSkill){
            beatkFxPrefab = GetInstObject(GameData.GetFxWZXPrefabPath("Bats"));
			extraOffset = new Vector3(-10, -10, 0);
		}else{	
            Hero hero = Hero.GetCurHero();
			// The weapon check reads the current hero at call time, so the hit prefab follows the
			// hero's equipment at the moment of the hit.
			if (hero.IsDoubleWeapon())
			{
                beatkFxPrefab = GetInstObject(GameData.GetFxWZXPrefabPath("hit_normal_double"));
			}
			else
			{
                beatkFxPrefab = GetInstObject(GameData.GetFxWZXPrefabPath("hit_normal_single"));
			}
		}

		GameObject parentTrans = Hero.GetCurHero().battleLayer3;
		if (parentTrans != null)
		{
			GameObject beatkObj = Instantiate(beatkFxPrefab) as GameObject;
			beatkObj.SetActive(false);
			beatkObj.transform.parent = parentTrans.transform;
			// extraOffset stays zero unless Bats was chosen, so normal hits land exactly on the
			// monster's localPosition.
			beatkObj.transform.localPosition = monster.transform.localPosition + extraOffset;
			beatkObj.transform.localScale = Vector3.one;
			beatkObj.SetActive(true);
			// MonsterBeAttackFxBase is optional. When the prefab carries a subclass of it, that
			// component is told which monster was hit.
			MonsterBeAttackFxBase beAttacked = beatkObj.GetComponent<MonsterBeAttackFxBase>();
			if(beAttacked!=null){
                beAttacked.Owner = monster;
            }
        }
    }
    
    // 怪物被暴击物理攻击
    public static void MonsterBePhysicalCriticalAttack(MonsterBase monster) {
        GameObject beatkFxPrefab = null;
		Vector3 extraOffset = Vector3.zero;
		// Critical hits have one non-suck prefab, hit_critical. The suck skill replaces it with
		// the same Bats effect and offset used for normal hits.
		if(HeroSuckSkill.isInSuckSkill){
            beatkFxPrefab = GetInstObject(GameData.GetFxWZXPrefabPath("Bats"));
			extraOffset = new Vector3(-10,-10,0);
		}else{
            beatkFxPrefab = GetInstObject(GameData.GetFxWZXPrefabPath("hit_critical"));
		}
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject beatkObj = Instantiate(beatkFxPrefab) as GameObject;
			beatkObj.SetActive(false);
            beatkObj.transform.parent = parentTrans.transform;
            beatkObj.transform.localPosition = monster.transform.localPosition + extraOffset;
            beatkObj.transform.localScale = Vector3.one;
			beatkObj.SetActive(true);
			MonsterBeAttackFxBase beAttacked = beatkObj.GetComponent<MonsterBeAttackFxBase>();
			if(beAttacked!=null){
                beAttacked.Owner = monster;
            }
        }
    }
    
    // 怪物被魔法攻击
    public static void MonsterBeMagicAttack(MonsterBase monster, MagicType type) {
        GameObject beatkFxPrefab = null;
		Vector3 extraOffset = Vector3.zero;
		// The suck skill overrides the element as well: every magic type then shows Bats at
		// (-10,-10) from the monster.
		if(HeroSuckSkill.isInSuckSkill){
            beatkFxPrefab = GetInstObject(GameData.GetFxWZXPrefabPath("Bats"));
			extraOffset = new Vector3(-10, -10, 0);
		}else{
            switch(type){
            case MagicType.eFire:
                beatkFxPrefab = GetInstObject(GameData.GetFxWZXPrefabPath("hit_fm_fire_guai"));
                break;
            case MagicType.eFrost:
                beatkFxPrefab = GetInstObject(GameData.GetFxWZXPrefabPath("hit_fm_ice_guai"));
                break;
            case MagicType.eThunder:
                beatkFxPrefab = GetInstObject(GameData.GetFxWZXPrefabPath("hit_fm_lighting_guai"));
                break;
            // Poison has no element-specific hit. It reuses the single or double weapon physical
            // hit, chosen by the hero's weapon count exactly as in MonsterBePhysicalAttack.
            case MagicType.ePoison:
                Hero hero = Hero.GetCurHero();
                if (hero.IsDoubleWeapon()) {
                    beatkFxPrefab = GetInstObject(GameData.GetFxWZXPrefabPath("hit_normal_double"));
                } else {
                    beatkFxPrefab = GetInstObject(GameData.GetFxWZXPrefabPath("hit_normal_single"));
                }
                break;
            }
		}

        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject beatkObj = Instantiate(beatkFxPrefab) as GameObject;
			beatkObj.SetActive(false);
            beatkObj.transform.parent = parentTrans.transform;
            beatkObj.transform.localPosition = monster.transform.localPosition + extraOffset;
            beatkObj.transform.localScale = Vector3.one;
			beatkObj.SetActive(true);
			MonsterBeAttackFxBase beAttacked = beatkObj.GetComponent<MonsterBeAttackFxBase>();
			if(beAttacked!=null){
                beAttacked.Owner = monster;
            }
        }
    }

    public static void SoulFly(Vector3 startPos, Vector3 endPos, int val, bool restore) {
        // Flies add_soul from startPos to endPos; both must be in battleLayer3's local space. val
        // and restore are only stored on SoulFlyFx, which also gets the end points and starts its
        // own animation. Without that component the object just stays at startPos.
        GameObject prefabFly = GetInstObject(GameData.GetFxPrefabPath("add_soul"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject soulFlyFxObj = Instantiate(prefabFly) as GameObject;
            soulFlyFxObj.SetActive(false);
            soulFlyFxObj.transform.parent = parentTrans.transform;
            soulFlyFxObj.transform.localPosition = startPos;
            soulFlyFxObj.transform.localScale = Vector3.one;
            soulFlyFxObj.SetActive(true);
            SoulFlyFx soulFlyFx = soulFlyFxObj.GetComponent<SoulFlyFx>();
            if (soulFlyFx) {
                soulFlyFx.soul = val;
                soulFlyFx.restore = restore;
                soulFlyFx.StartPos = startPos;
                soulFlyFx.EndPos = endPos;
                soulFlyFx.StartAnimation();
            }
        }
    }

    public static Vector3 GetHeroManaFlyPosition(Actor hero) {
        // Returns the MP bar anchor from GameMacro with z set to 0, a point in battleLayer3's
        // local space.
        return new Vector3(GameMacro.HeroMPBarPosition.x, GameMacro.HeroMPBarPosition.y, 0);
    }

    public static void ManaFly(Vector3 startPos, Vector3 endPos, bool restore = false) {
        // Mana counterpart of SoulFly. restore defaults to false and is stored as
        // ManaFlyFx.isAddMp. The component, not this method, runs the flight from startPos to
        // endPos.
        GameObject prefabFly = GetInstObject(GameData.GetFxPrefabPath("add_mp"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject manaFlyFxObj = Instantiate(prefabFly) as GameObject;
            manaFlyFxObj.SetActive(false);
            manaFlyFxObj.transform.parent = parentTrans.transform;
            manaFlyFxObj.transform.localPosition = startPos;
            manaFlyFxObj.transform.localScale = Vector3.one;
            manaFlyFxObj.SetActive(true);
            ManaFlyFx manaFlyFx = manaFlyFxObj.GetComponent<ManaFlyFx>();
            if (manaFlyFx != null) {
                manaFlyFx.isAddMp = restore;
                manaFlyFx.StartPos = startPos;
                manaFlyFx.EndPos = endPos;
                manaFlyFx.StartAnimation();
            }
        }
    }

    public static void HpFly(Vector3 startPos, Vector3 endPos, bool restore = false) {
        // HP counterpart of ManaFly. restore defaults to false and goes to HpFlyFx.restore, and
        // the component receives the end points and starts the animation.
        GameObject prefabFly = GetInstObject(GameData.GetFxPrefabPath("add_hp"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject hpFlyFxObj = Instantiate(prefabFly) as GameObject;
            hpFlyFxObj.SetActive(false);
            hpFlyFxObj.transform.parent = parentTrans.transform;
            hpFlyFxObj.transform.localPosition = startPos;
            hpFlyFxObj.transform.localScale = Vector3.one;
            hpFlyFxObj.SetActive(true);
            HpFlyFx hpFlyFx = hpFlyFxObj.GetComponent<HpFlyFx>();
            if (hpFlyFx != null) {
                hpFlyFx.restore = restore;
                hpFlyFx.StartPos = startPos;
                hpFlyFx.EndPos = endPos;
                hpFlyFx.StartAnimation();
            }
        }
    }

    public static void CrushBlockSkill(Vector3 position) {
        // Places x_slicy at the given point with local scale reset to one.
        GameObject fxPrefab = GetInstObject(GameData.GetFxPrefabPath("x_slicy"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(fxPrefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = position;
            fxObject.transform.localScale = Vector3.one;
        }
    }
    
    // 惩罚光效
    public static void ShowLightPunish() {
        // The bolt prefab appears 160 units above the hero anchor in layer space.
        GameObject pnFxPrefab = GetInstObject(GameData.GetFxWZXPrefabPath("bolt"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject pnFxObj = Instantiate(pnFxPrefab) as GameObject;
            pnFxObj.transform.parent = parentTrans.transform;
            pnFxObj.transform.localPosition = new Vector3(GameMacro.HeroPosition.x, GameMacro.HeroPosition.y + 160, 0);
            pnFxObj.transform.localScale = Vector3.one;
        }
    }
    
    // 光波治愈效果
    public static void ShowHeroHeal() {
        // The heal effect sits 15 units below the hero anchor.
        GameObject healFxPrefab = GetInstObject(GameData.GetFxPrefabPath("heal"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject healObj = Instantiate(healFxPrefab) as GameObject;
            healObj.transform.parent = parentTrans.transform;
            healObj.transform.localPosition = new Vector3(GameMacro.HeroPosition.x, GameMacro.HeroPosition.y - 15, 0);
            healObj.transform.localScale = Vector3.one;
        }
    }
    
    public static GameObject ShowFireTorch(Vector3 position) {
        return null;
    }

    public static void ShowSheepSmokeFX(Vector3 position) {
        // Places sheep_smoke at the caller's layer-local point with scale reset to one.
        GameObject smokeObj = GetInstObject(GameData.GetFxPrefabPath("sheep_smoke"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(smokeObj) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = position;
            fxObject.transform.localScale = Vector3.one;
        }
    }
    
    public static void ShowLevelUpFx() {
        // The level-up text sits at the layer origin rather than at a hero anchor. Its prefab name
        // goes through the Russian suffix rule and is resolved with GetFxWZXPrefabPath.
        GameObject fontPrefab = GetInstObject(GameData.GetFxWZXPrefabPath(GetMutiLanguagePrefab("font_level_up")));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject textObject = Instantiate(fontPrefab) as GameObject;
            textObject.transform.parent = parentTrans.transform;
            textObject.transform.localPosition = new Vector3(0, 0, 0);
            textObject.transform.localScale = Vector3.one;
        }
    }
    
    public static void ShowInvisiblePropFx() {
        // Places a smoke puff over the hero anchor.
        GameObject smokePrefab = GetInstObject(GameData.GetFxPrefabPath("smoke_puff"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject smokeObject = Instantiate(smokePrefab) as GameObject;
            smokeObject.transform.parent = parentTrans.transform;
            smokeObject.transform.localPosition = new Vector3(GameMacro.HeroPosition.x, GameMacro.HeroPosition.y, 0);
            smokeObject.transform.localScale = Vector3.one;
        }
    }
    
    // 变身传送光效
    public static void ShowTransferPalaceFx(Vector3 position) {
        // Places the chuancong transfer effect at the caller's point.
        GameObject transferPrefab = GetInstObject(GameData.GetFxWZXPrefabPath("chuancong"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject transferObject = Instantiate(transferPrefab) as GameObject;
            transferObject.transform.parent = parentTrans.transform;
            transferObject.transform.localPosition = position;
            transferObject.transform.localScale = Vector3.one;
        }
    }

    public static GameObject ShowWallDoorFx(Vector3 position, int degree, bool isShop, Vector3 addPosition) {
        GameObject doorLightPrefab;
        // Shop doors use their own prefab and are shifted by addPosition; other doors ignore
        // addPosition. Example: position (100,50) with addPosition (0,10) lands at (100,60) for a
        // shop and at (100,50) otherwise.
        if (isShop) {
            doorLightPrefab = GetInstObject(GameData.GetFxWZXPrefabPath("door_light_shop"));
        } else {
            doorLightPrefab = GetInstObject(GameData.GetFxWZXPrefabPath("door_light"));
        }
        // Unlike the effects placed relative to the hero, this one parents under the layer
        // GameData finds by the name battleLayer4. A null lookup spawns nothing and returns null.
        GameObject layerObj = GameData.GetLayerByName("battleLayer4");
        if (layerObj != null) {
            GameObject doorObject = Instantiate(doorLightPrefab) as GameObject;
            doorObject.transform.parent = layerObj.transform;
            doorObject.transform.localPosition = position + (isShop ? addPosition : Vector3.zero);
            doorObject.transform.localScale = Vector3.one;

            // ParticleSystem.startRotation is in radians, so degree is converted: 90 becomes about
            // 1.5708. Every active particle system on the door and its children gets the same
            // value. It affects particles emitted from now on.
            ParticleSystem[] ps = doorObject.GetComponentsInChildren<ParticleSystem>();
            for (int i = 0; i < ps.Length; i++) {
                ps[i].startRotation = degree * Mathf.Deg2Rad;
            }
            return doorObject;
        }
        return null;
    }

    public static GameObject ShowWhereIsTheExitFx(Vector3 exitPosition) {
        // Exit marker under battleLayer4, nudged by (-1,2) from the exit position. The instance is
        // returned so the caller can remove it later, or null when the layer is missing.
        GameObject prefab = GetInstObject(GameData.GetFxWZXPrefabPath("exit"));
        GameObject layerObj = GameData.GetLayerByName("battleLayer4");
        if (layerObj != null) {
            GameObject fx = Instantiate(prefab) as GameObject;
            fx.transform.parent = layerObj.transform;
            fx.transform.localPosition = exitPosition + new Vector3(-1, 2, 0);
            fx.transform.localScale = Vector3.one;
            return fx;
        }
        return null;
    }

	public static GameObject ShowSkeleton(Vector3 position) {
		// Places the skeleton prefab under battleLayer4 at the given point without a scale reset,
		// and returns it or null.
		GameObject prefab = GetInstObject(GameData.GetFxPrefabPath("skeleton"));
        GameObject layerObj = GameData.GetLayerByName("battleLayer4");
        if (layerObj != null) {
            GameObject boomObj = Instantiate(prefab) as GameObject;
            boomObj.transform.parent = layerObj.transform;
            boomObj.transform.localPosition = position;
            return boomObj;
        }
        return null;
    }
    
    public static GameObject ShowTrapWarming(Vector3 position) {
        // The trap warning is also spawned under battleLayer4 and returned, so the caller holds
        // the only reference for removing it.
        GameObject boomPrefab = GetInstObject(GameData.GetFxPrefabPath("trap_warming"));
        GameObject layerObj = GameData.GetLayerByName("battleLayer4");
        if (layerObj != null) {
            GameObject boomObj = Instantiate(boomPrefab) as GameObject;
            boomObj.transform.parent = layerObj.transform;
            boomObj.transform.localPosition = position;
            return boomObj;
        }
        return null;
    }

    public static void ShowBoom(Vector3 position) {
        // Chinese picks the nangua_dead_cn variant and every other language the plain nangua_dead.
        // This is the reverse of GetMutiLanguagePrefab, where only Russian is special.
        GameObject boomPrefab = GetInstObject(GameData.GetFxPrefabPath(RuneStoneConfig.GetInstance ().language == LanguageType.eChs ? "nangua_dead_cn" : "nangua_dead"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject boomObj = Instantiate(boomPrefab) as GameObject;
            boomObj.transform.parent = parentTrans.transform;
            boomObj.transform.localPosition = position;
        }
    }
    
    // Hero被攻击
    public static void HeroBeAttacked(MagicType magicType) {
        GameObject beatkFxPrefab = null;
        // Thunder gets its own hero hit, and every other MagicType value uses hit_hero. Both are
        // placed at (+2,-5) from the hero anchor.
        if (magicType == MagicType.eThunder) {
            beatkFxPrefab = GetInstObject(GameData.GetFxWZXPrefabPath("hit_lighting_hero"));
        } else {
            beatkFxPrefab = GetInstObject(GameData.GetFxWZXPrefabPath("hit_hero"));
        }
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject beatkObj = Instantiate(beatkFxPrefab) as GameObject;
            beatkObj.transform.parent = parentTrans.transform;
            beatkObj.transform.localPosition = new Vector3(GameMacro.HeroPosition.x + 2, GameMacro.HeroPosition.y - 5, 0);
            beatkObj.transform.localScale = Vector3.one;
        }
    }
    
    // Puppet被攻击
    public static void PuppetBeAttackedFx(Vector3 position) {
        // Places hit_gomel at a caller-supplied layer-local point.
        GameObject beatkFxPrefab = GetInstObject(GameData.GetFxPrefabPath("hit_gomel"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject beatkObj = Instantiate(beatkFxPrefab) as GameObject;
            beatkObj.transform.parent = parentTrans.transform;
            beatkObj.transform.localPosition = position;
            beatkObj.transform.localScale = Vector3.one;
        }
    }

    public static void ShowSilenceSkillFx() {
        // Places the silence effect over the hero anchor.
        GameObject prefab = GetInstObject(GameData.GetFxWZXPrefabPath("silence"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = new Vector3(GameMacro.HeroPosition.x, GameMacro.HeroPosition.y, 0);
            fxObject.transform.localScale = Vector3.one;
        }
    }

    // 满足条件的 金币 飞行动画
    public static void ShowMoneyFly(Vector3 startPos, int moneyNum, bool isPlusBonus = true) {
        // Coins fly inside the backpack fx panel rather than battleLayer3, from startPos to the
        // coin counter anchor. startPos must therefore be in the fx panel's local space. moneyNum
        // and isPlusBonus only reach MoneyFlyFx, which starts the animation.
        GameObject prefabFly = GetInstObject(GameData.GetFxWZXPrefabPath("money_animat"));
        GameObject fxPanel = BackpackInit.Instance.fxPanel;
        Vector3 moneyPos = new Vector3(GameMacro.HeroCoinStart.x, GameMacro.HeroCoinStart.y, 0);
        if (fxPanel != null) {
            GameObject moneyFlyFxObj = Instantiate(prefabFly) as GameObject;
            moneyFlyFxObj.SetActive(false);
            moneyFlyFxObj.transform.parent = fxPanel.transform;
            moneyFlyFxObj.transform.localPosition = startPos;
            moneyFlyFxObj.transform.localScale = Vector3.one;
            moneyFlyFxObj.SetActive(true);
            MoneyFlyFx moneyFlyFx = moneyFlyFxObj.GetComponent<MoneyFlyFx>();
            if (moneyFlyFx != null) {
                moneyFlyFx.coinNum = moneyNum;
                moneyFlyFx.StartPos = startPos;
                moneyFlyFx.isPlusBonus = isPlusBonus;
                moneyFlyFx.EndPos = moneyPos;
                moneyFlyFx.StartAnimation();
            }
        }
    }

    public static void ShowCoinAtkFx(Monster monster, int dmg) {
        // Runs in the reverse direction: coins start at the coin counter anchor and fly to the
        // monster. The monster's localPosition is used directly as an fx-panel point. dmg and the
        // monster as Target go to CoinAtkFlyFx.
        GameObject prefabFly = GetInstObject(GameData.GetFxWZXPrefabPath("money_atk_animat"));
        GameObject fxPanel = BackpackInit.Instance.fxPanel;
        Vector3 moneyPos = new Vector3(GameMacro.HeroCoinStart.x, GameMacro.HeroCoinStart.y, 0);
        if (fxPanel != null) {
            GameObject moneyFlyFxObj = Instantiate(prefabFly) as GameObject;
            moneyFlyFxObj.SetActive(false);
            moneyFlyFxObj.transform.parent = fxPanel.transform;
            moneyFlyFxObj.transform.localPosition = moneyPos;
            moneyFlyFxObj.transform.localScale = Vector3.one;
            moneyFlyFxObj.SetActive(true);
            CoinAtkFlyFx moneyFlyFx = moneyFlyFxObj.GetComponent<CoinAtkFlyFx>();
            if (moneyFlyFx != null) {
                moneyFlyFx.dmg = dmg;
                moneyFlyFx.StartPos = moneyPos;
                moneyFlyFx.EndPos = monster.transform.localPosition;
                moneyFlyFx.Target = monster;
                moneyFlyFx.StartAnimation();
            }
        }
    }

    // key
    public static void ShowKeyFly(Vector3 startPos, int keyNum){
        // Key counterpart of ShowMoneyFly: the key flies from startPos to the key counter anchor
        // inside the fx panel, and keyNum is handed to KeyFlyFx.
        GameObject prefabFly = GetInstObject(GameData.GetFxWZXPrefabPath("key_animation"));
        GameObject fxPanel = BackpackInit.Instance.fxPanel;
        Vector3 keyPos = new Vector3(GameMacro.HeroKeyStart.x, GameMacro.HeroKeyStart.y, 0);
        if (fxPanel != null) {
            GameObject flyFxObj = Instantiate(prefabFly) as GameObject;
            flyFxObj.SetActive(false);
            flyFxObj.transform.parent = fxPanel.transform;
            flyFxObj.transform.localPosition = startPos;
            flyFxObj.transform.localScale = Vector3.one;
            flyFxObj.SetActive(true);
            KeyFlyFx flyFx = flyFxObj.GetComponent<KeyFlyFx>();
            if (flyFx != null) {
                flyFx.keyNum = keyNum;
                flyFx.StartPos = startPos;
                flyFx.EndPos = keyPos;
                flyFx.StartAnimation();
            }
        }
    }

    // box开启特效
    public static GameObject ShowOpenBoxFx(Vector3 position) {
        // Returns the box-opening instance so the caller can keep it, or null when battleLayer3 is
        // missing.
        GameObject fxPrefab = GetInstObject(GameData.GetFxWZXPrefabPath("open_box_fx"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(fxPrefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = position;
            fxObject.transform.localScale = Vector3.one;
            return fxObject;
        }
        return null;
    }

    // 损失生命
    public static void ShowLossHPFx(bool isMonster, Vector3 position) {
        GameObject lossBloodPrefab = GetInstObject(GameData.GetFxWZXPrefabPath("loss_blood"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            Vector3 pos;
            // Monster losses appear offset by (15,-12) from the given position. Hero losses ignore
            // position and use the HP bar anchor, built with the two-argument Vector3 so z is 0.
            if (isMonster) {
                pos = position + new Vector3(15, -12, 0);
            } else {
                pos = new Vector3(GameMacro.HeroHPBarPosition.x, GameMacro.HeroHPBarPosition.y);
            }
            GameObject flyAnimationObj = Instantiate(lossBloodPrefab) as GameObject;
            flyAnimationObj.transform.parent = parentTrans.transform;
            flyAnimationObj.transform.localPosition = pos;
            flyAnimationObj.transform.localScale = Vector3.one;
        }
    }

    public static void ShowTransferMonsterBeginFx(Vector3 position) {
        // Shows the portal_disappear effect at the start of a monster transfer. It is toggled
        // inactive and then active so its OnEnable logic runs at the final position.
        GameObject transferPrefab = GetInstObject(GameData.GetFxWZXPrefabPath("portal_disappear"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject transferObject = Instantiate(transferPrefab) as GameObject;
            transferObject.SetActive(false);
            transferObject.transform.parent = parentTrans.transform;
            transferObject.transform.localPosition = position;
            transferObject.transform.localScale = Vector3.one;
            transferObject.SetActive(true);
        }
    }
    
    public static void ShowTransferMonsterEndFx(Vector3 position) {
        // Shows the matching portal_appear at the destination, with the same activation toggle.
        GameObject transferPrefab = GetInstObject(GameData.GetFxWZXPrefabPath("portal_appear"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject transferObject = Instantiate(transferPrefab) as GameObject;
            transferObject.SetActive(false);
            transferObject.transform.parent = parentTrans.transform;
            transferObject.transform.localPosition = position;
            transferObject.transform.localScale = Vector3.one;
            transferObject.SetActive(true);
        }
    }
    
    // 穿戴重型护甲的特效
    public static void ShowShieldFx() {
        // Places the shield 6 units below the hero anchor.
        GameObject shieldFx = GetInstObject(GameData.GetFxWZXPrefabPath("shield"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject shieldObj = Instantiate(shieldFx) as GameObject;
            shieldObj.transform.parent = parentTrans.transform;
            shieldObj.transform.localPosition = new Vector3(GameMacro.HeroPosition.x, GameMacro.HeroPosition.y - 6, 0);
            shieldObj.transform.localScale = Vector3.one;
        }
    }
    
    public static void ShowHelmetFx(Monster monster) {
        // Places the helmet bolt 70 units above the monster. HelmetFx is read without a null
        // check, so the bolt_helmet prefab must carry it.
        GameObject helmetFx = GetInstObject(GameData.GetFxWZXPrefabPath("bolt_helmet"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject helmetObj = Instantiate(helmetFx) as GameObject;
            helmetObj.transform.parent = parentTrans.transform;
            helmetObj.transform.localPosition = monster.transform.localPosition + new Vector3(0, 70, 0);
            helmetObj.transform.localScale = Vector3.one;
            HelmetFx helmet = helmetObj.GetComponent<HelmetFx>();
            helmet.Target = monster;
        }
    }
    
    public static void ShowShieldBrokenFx() {
        // Places the broken-shield effect 29 units below the hero anchor.
        GameObject brokenFx = GetInstObject(GameData.GetFxWZXPrefabPath("shield_broken"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject brokenObj = Instantiate(brokenFx) as GameObject;
            brokenObj.transform.parent = parentTrans.transform;
            brokenObj.transform.localPosition = new Vector3(GameMacro.HeroPosition.x, GameMacro.HeroPosition.y - 29, 0);
            brokenObj.transform.localScale = Vector3.one;
            // The break sound plays only when the effect is actually spawned, that is, when
            // battleLayer3 exists.
            AudioManager.GetInstance().PlayShieldBroken(0.2f);
        }
    }
    
    public static void ShowBloodBottleFx(Vector3 position) {
        // Places bloodsmoke at the given point.
        GameObject ballFx = GetInstObject(GameData.GetFxWZXPrefabPath("bloodsmoke"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject ballObj = Instantiate(ballFx) as GameObject;
            ballObj.transform.parent = parentTrans.transform;
            ballObj.transform.localPosition = position;
            ballObj.transform.localScale = Vector3.one;
        }
    }
    
    public static void ShowScreenIceFx() {
        // Places the full-screen ice effect at the layer origin.
        GameObject iceFx = GetInstObject(GameData.GetFxWZXPrefabPath("ice_screen"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject iceObj = Instantiate(iceFx) as GameObject;
            iceObj.transform.parent = parentTrans.transform;
            iceObj.transform.localPosition = Vector3.zero;
            iceObj.transform.localScale = Vector3.one;
        }
    }
    
    public static void ShowNPCIceFx(Vector3 position, int fxScale) {
		GameObject iceFx = GetInstObject(GameData.GetFxWZXPrefabPath("ice_npc"));
		GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        // This spawner also checks the prefab for null, so a bad ice_npc path just skips the
        // effect. fxScale is applied uniformly: 2 gives (2,2,2), and 0 collapses the effect to
        // nothing.
        if (parentTrans != null && iceFx != null) {
			GameObject iceObj = Instantiate (iceFx) as GameObject;
            iceObj.transform.parent = parentTrans.transform;
			iceObj.transform.localPosition = position;
			iceObj.transform.localScale = new Vector3(fxScale, fxScale, fxScale);
        }
    }
    
    public static void ShowPropCrossFx() {
        // Places the cross effect at the layer origin.
        GameObject crossFx = GetInstObject(GameData.GetFxWZXPrefabPath("cross"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject crossObj = Instantiate(crossFx) as GameObject;
            crossObj.transform.parent = parentTrans.transform;
            crossObj.transform.localPosition = Vector3.zero;
            crossObj.transform.localScale = Vector3.one;
        }
    }
    
    public static GameObject ShowKillGodTeethBeiginFx(Vector3 position) {
        // Spawns destroy under battleLayer4 and returns it, or null when that layer is missing.
        GameObject prefab = GetInstObject(GameData.GetFxWZXPrefabPath("destroy"));
        GameObject layerObj = GameData.GetLayerByName("battleLayer4");
        if (layerObj != null) {
            GameObject boomObj = Instantiate(prefab) as GameObject;
            boomObj.transform.parent = layerObj.transform;
            boomObj.transform.localPosition = position;
            boomObj.transform.localScale = Vector3.one;
            return boomObj;
        }
        return null;
    }
    
    public static void ShowKillGodTeethWorkFx() {
        // Places destroy_circle at the origin of battleLayer3.
        GameObject prefab = GetInstObject(GameData.GetFxWZXPrefabPath("destroy_circle"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject singerObj = Instantiate(prefab) as GameObject;
            singerObj.transform.parent = parentTrans.transform;
            singerObj.transform.localPosition = Vector3.zero;
            singerObj.transform.localScale = Vector3.one;
        }
    }
    
    public static void ShowKillGodTeethMonsterFx(Vector3 position) {
        // Places destroy_lighting at the given point.
        GameObject boomPrefab = GetInstObject(GameData.GetFxWZXPrefabPath("destroy_lighting"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject boomObj = Instantiate(boomPrefab) as GameObject;
            boomObj.transform.parent = parentTrans.transform;
            boomObj.transform.localPosition = position;
            boomObj.transform.localScale = Vector3.one;
        }
    }
    
    public static void ShowPropSwordSkillFx(Monster monster) {
        GameObject swordPrefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("shengjian"));
        // The sword keeps the scale authored on the prefab instead of the usual reset to one. The
        // scale is read from the asset before instantiation and written back after reparenting.
        Vector3 heroFlyScale = swordPrefab.transform.localScale;
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject swordObj = Instantiate(swordPrefab) as GameObject;
            swordObj.transform.parent = parentTrans.transform;
            // The sword appears 20 units above the monster. PropSwordFx, when present, is told
            // which monster it belongs to.
            swordObj.transform.localPosition = monster.transform.localPosition + new Vector3(0, 20, 0);
            swordObj.transform.localScale = heroFlyScale;
            PropSwordFx swordFx = swordObj.GetComponent<PropSwordFx>();
            if (swordFx) {
                swordFx.monster = monster;
            }
        }
    }

    public static void ShowBossAppearFx(Vector3 position) {
        // Shows the boss appear effect, toggled so OnEnable runs at the final position. The
        // boss-appear sound plays only when the effect is spawned.
        GameObject prefab = GetInstObject(GameData.GetFxWZXPrefabPath("boss_apear"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject bossObj = Instantiate(prefab) as GameObject;
            bossObj.SetActive(false);
            bossObj.transform.parent = parentTrans.transform;
            bossObj.transform.localPosition = position;
            bossObj.transform.localScale = Vector3.one;
            bossObj.SetActive(true);
            AudioManager.GetInstance().PlayBossAppear();
        }
    }
    
    public static void ShowBossDisappearAppearFx(Vector3 position) {
        // Same toggle for boss_diapear, without a sound.
        GameObject prefab = GetInstObject(GameData.GetFxWZXPrefabPath("boss_diapear"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject bossObj = Instantiate(prefab) as GameObject;
            bossObj.SetActive(false);
            bossObj.transform.parent = parentTrans.transform;
            bossObj.transform.localPosition = position;
            bossObj.transform.localScale = Vector3.one;
            bossObj.SetActive(true);
        }
    }
    
    public static void ShowMissileSkillFx(Actor owner, Actor target, int damage, MagicType type, bool isInverse) {
        // Fires a hero missile from the hero anchor to the target. The end points are stored on
        // HeroMissileSkillFx and copied to its curve field, and that curve is what gets started.
        // isInverse is only given to the curve.
        GameObject prefab = GetInstObject(GameData.GetFxWZXPrefabPath("skill_mn_1"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject missileObj = Instantiate(prefab) as GameObject;
			missileObj.SetActive(false);
            missileObj.transform.parent = parentTrans.transform;
            missileObj.transform.localPosition = new Vector3(GameMacro.HeroPosition.x, GameMacro.HeroPosition.y, 0);
            missileObj.transform.localScale = Vector3.one;
			missileObj.SetActive(true);
			HeroMissileSkillFx missileFx = missileObj.GetComponent<HeroMissileSkillFx>();
			if(missileFx){
                missileFx.Owner = owner;
                missileFx.Target = target;
                missileFx.damage = damage;
                missileFx.magicType = type;
                // StartPos is read back from the instance after positioning, so it equals the hero
                // anchor with z 0.
                missileFx.StartPos = missileObj.transform.localPosition;
                missileFx.EndPos = target.transform.localPosition;
                missileFx.curve.StartPos = missileFx.StartPos;
                missileFx.curve.EndPos = missileFx.EndPos;
                missileFx.curve.isInverse = isInverse;
                missileFx.curve.StartAnimation();
            }
        }
    }
    
    // 技能复活光效
    public static void ShowReliveFx() {
        // Shows the relive effect at the same (+2,-5) offset from the hero anchor as the hero hit.
        // battleLayer3 is read twice from the current hero rather than kept in a local.
        GameObject reliveFx = GetInstObject(GameData.GetFxWZXPrefabPath("relive"));
        if (Hero.GetCurHero ().battleLayer3 != null) {
            GameObject reliveObj = Instantiate(reliveFx) as GameObject;
            reliveObj.transform.parent = Hero.GetCurHero().battleLayer3.transform;
            reliveObj.transform.localPosition = new Vector3(GameMacro.HeroPosition.x + 2, GameMacro.HeroPosition.y - 5, 0);
            reliveObj.transform.localScale = Vector3.one;
        }
    }
    
    // 血瓶技能获得圣水特效
    public static void ShowHolyWaterFx() {
        // The holy water effect sits 34 units below the hero anchor.
        GameObject holyWater = GetInstObject(GameData.GetFxWZXPrefabPath("holy_water"));
        if (Hero.GetCurHero().battleLayer3 != null) {
            GameObject holyWaterObj = Instantiate(holyWater) as GameObject;
            holyWaterObj.transform.parent = Hero.GetCurHero().battleLayer3.transform;
            holyWaterObj.transform.localPosition = new Vector3(GameMacro.HeroPosition.x, GameMacro.HeroPosition.y - 34, 0);
            holyWaterObj.transform.localScale = Vector3.one;
        }
    }
    
    /// <summary>
    /// Loads the four fire-rain prefabs but instantiates none of them; the caller must Instantiate
    /// them. The array order is fixed: 0 hexagram, 1 skill_mn_2_hero, 2 skill_mn_2_Fireball, 3
    /// skill_mn_2_bigboon. Any caller that indexes into it must match that order.
    /// </summary>
    public static GameObject[] GetFireRainFxObj() {
        GameObject sixAngle = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("hexagram"));
        GameObject downFireTarget = GetInstObject(GameData.GetFxWZXPrefabPath("skill_mn_2_hero"));
        GameObject downFire = GetInstObject(GameData.GetFxWZXPrefabPath("skill_mn_2_Fireball"));
        GameObject downFireBoom = GetInstObject(GameData.GetFxWZXPrefabPath("skill_mn_2_bigboon"));
        return new GameObject[]{sixAngle, downFireTarget, downFire, downFireBoom} ;
    }
    
    // 猎人技能二，将当前屏的怪物变成蝙蝠
    public static void ShowFogFieldSkillSecond() {
        // The bats cloud is placed at a fixed layer-local point, not at the hero anchor or any
        // monster.
        GameObject prefab = GetInstObject(GameData.GetFxWZXPrefabPath("skill_xxg_2_BatsCloud"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = new Vector3(0, -112, 0);
            fxObject.transform.localScale = Vector3.one;
        }
    }
    
    // 猎人技能二怪物化血迹分身
    public static void ShowFogFieldSkillBloodMonster(Vector3 position) {
        // Places the blood figure at the caller's point.
        GameObject prefab = GetInstObject(GameData.GetFxWZXPrefabPath("skill_xxg_2_blood_npc"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = position;
            fxObject.transform.localScale = Vector3.one;
        }
    }
    
    // 怪物被免疫一次护盾
    public static void ShowOneShotShieldForMonster(Monster monster) {
        // Places the one-shot shield at the monster's localPosition.
        GameObject prefab = GetInstObject(GameData.GetFxWZXPrefabPath("shield_guai"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = monster.transform.localPosition;
            fxObject.transform.localScale = Vector3.one;
        }
    }
    
    // 幸运金币转动动画
    public static void ShowLuckyCoinRotate() {
        // The coin rotate animation plays at the origin of battleLayer3.
        GameObject prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("coin_rotate"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = Vector3.zero;
            fxObject.transform.localScale = Vector3.one;
        }
    }
    
    public static void ShowLuckyCoinRotateBackgound() {
        // Its background goes under battleLayer4 at that layer's origin.
        GameObject prefab = GetInstObject(GameData.GetFxWZXPrefabPath("coin_life"));
        GameObject parentTrans = GameData.GetLayerByName("battleLayer4");
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = Vector3.zero;
            fxObject.transform.localScale = Vector3.one;
        }
    }

    // 锻造成功
    public static void ShowForgeSucceed(Transform parent, bool isEquip = true) {
        // The parent comes from the caller rather than a battle layer. Equipment puts the effect
        // 62 units above the parent's origin, anything else 62 below. The prefab is loaded even
        // when parent is null.
        GameObject prefab = GetInstObject(GameData.GetFxWZXPrefabPath("forge"));
        if (parent != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parent;
            if (isEquip) {
                fxObject.transform.localPosition = new Vector3(0, 62, 0);
            } else {
                fxObject.transform.localPosition = new Vector3(0, -62, 0);
            }
            fxObject.transform.localScale = Vector3.one;
        }
    }

    //符文石商店出现，需要获得GameObject的引用
    public static GameObject ShowRuneStoneAppear(Vector3 position) {
        // Returns the yun_light instance so the caller can keep it, or null when battleLayer3 is
        // missing.
        GameObject prefab = GetInstObject(GameData.GetFxWZXPrefabPath("yun_light"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = position;
            fxObject.transform.localScale = Vector3.one;
            return fxObject;
        }
        return null;
    }

    public static void ShowStarFlyEndFx(SceneStarType type, Vector3 position) {
        // Tints only the root ParticleSystem's start colour by star type through
        // RuneStoneMono.GetStarColor. Particle systems on child objects keep their authored
        // colour.
        GameObject prefab = GetInstObject(GameData.GetFxWZXPrefabPath("runestone_shiny_end"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans != null ? parentTrans.transform : null;
            fxObject.transform.localPosition = position;
            fxObject.transform.localScale = Vector3.one;
            ParticleSystem ps = fxObject.GetComponent<ParticleSystem>();
            if (ps != null) {
                ps.startColor = RuneStoneMono.GetStarColor(type);
            }
        }
    }

    // Force Staff的攻击特效
    public static void ShowForceStaffFx(List<Monster> list, List<int> dmgList) {
        // A null or empty monster list returns before anything is loaded. Otherwise the effect
        // starts on the first monster, and ForceStaffFx receives both lists to run its own
        // animation.
        if (list == null || list.Count == 0) return;
        GameObject prefab = GetInstObject(GameData.GetFxWZXPrefabPath("hit_magic"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.SetActive(false);
            fxObject.transform.parent = parentTrans != null ? parentTrans.transform : null;
            fxObject.transform.localPosition = list[0].transform.localPosition;
            fxObject.transform.localScale = Vector3.one;
            fxObject.SetActive(true);
            ForceStaffFx fsff = fxObject.GetComponent<ForceStaffFx>();
            fsff.StartAnimation(list, dmgList);
        }
    }

    public static GameObject ShowSoulBurnFx(Vector3 position) {
        // Returns the soul_burn instance for the caller to keep, or null when battleLayer3 is
        // missing.
        GameObject prefab = GetInstObject(GameData.GetFxPrefabPath("soul_burn"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans != null ? parentTrans.transform : null;
            fxObject.transform.localPosition = position;
            fxObject.transform.localScale = Vector3.one;
            return fxObject;
        }
        return null;
    }
    
    public static void ShowAnimalTrap(GameObject trapObj) {
        // Parents trap_block to the trap object itself at its origin, so the effect moves with
        // that object. A null trapObj skips it, although the prefab has already been loaded.
        GameObject fxPrefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("trap_block"));
        if (trapObj != null) {
            GameObject fxObject = Instantiate(fxPrefab) as GameObject;
            fxObject.transform.parent = trapObj.transform;
            fxObject.transform.localPosition = Vector3.zero;
            fxObject.transform.localScale = Vector3.one;
        }
    }
    
    public static void ShowBossEntry() {
        // At most one boss-entry effect exists at a time. GameData.bossEntry stores the instance,
        // and every call does nothing while that field is non-null. Only when it is null again can
        // another one be created.
        if (GameData.bossEntry == null)	{
            GameObject Prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("boss_entry"));
            GameObject parentTrans = Hero.GetCurHero().battleLayer3;
            if (parentTrans != null) {
                GameObject fxObject = Instantiate(Prefab) as GameObject;
                fxObject.transform.parent = parentTrans.transform;
                fxObject.transform.localPosition = new Vector3(-44, 0, 0);
                fxObject.transform.localScale = Vector3.one;
                GameData.bossEntry = fxObject;
            }
        }
    }

    // 使用技能出现的特效
    public static GameObject ShowAtkExSkillFx() {
        // Places atk_ex_ani at the HeroAtkStart anchor and returns the instance, or null when
        // battleLayer3 is missing.
        GameObject prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("atk_ex_ani"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = new Vector3(GameMacro.HeroAtkStart.x, GameMacro.HeroAtkStart.y, 0);
            fxObject.transform.localScale = Vector3.one;
            return fxObject;
        }
        return null;
    }
    
    // 怪物被召唤特效
    public static void ShowMonsterReBirthFx(Vector3 position) {
        // Places the monster_reborn effect at the caller's point.
        GameObject fxPrefab = GetInstObject(GameData.GetFxPrefabPath("monster_reborn"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(fxPrefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = position;
            fxObject.transform.localScale = Vector3.one;
        }
    }

    // Lighting wave fx
    public static void ShowLightingWaveFx(Vector3 from, Vector3 to) {
        // The lightning wave object is parked at the layer origin with z -2. Its actual path comes
        // from the from and to points handed to LightingWaveFx, not from the transform.
        GameObject prefab = GetInstObject(GameData.GetFxPrefabPath("lighting_wave"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.SetActive(false);
            //layer4处理背景图片时会有深度的bug，这里的z处理很扭曲
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = new Vector3(0, 0, -2);
            fxObject.transform.localScale = Vector3.one;
            // StartPos and EndPos are set while the object is still inactive, so they are already
            // in place when SetActive(true) runs the component's OnEnable.
            LightingWaveFx component = fxObject.GetComponent<LightingWaveFx>();
            if (component) {
                component.StartPos = from;
                component.EndPos = to;
            }
            fxObject.SetActive(true);
        }
    }

    // 打标特效
    public static void ShowPropMarkFx(Vector3 position) {
        // Places the mark light at the given point.
        GameObject prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("item_dlc_light_ani"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = position;
            fxObject.transform.localScale = Vector3.one;
        }
    }

    public static void ShowEvilBookFx(Actor m) {
        // The evil book appears on the actor. EvilBookFx is optional, and when present it gets the
        // actor as Target.
        GameObject prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("item_dlc_evil_book"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = m.transform.localPosition;
            fxObject.transform.localScale = Vector3.one;
            EvilBookFx fx = fxObject.GetComponent<EvilBookFx>();
            if (fx != null) {
                fx.Target = m;
            }
        }
    }

    public static void ShowTheTreasureBoxFx1(Monster m) {
        // The box animation sits 12 units above the monster. Monster2CoinFx1 must be on the
        // prefab, since it is read without a null check.
        GameObject prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("item_dlc_the_box"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = m.transform.localPosition + new Vector3(0, 12, 0);
            fxObject.transform.localScale = Vector3.one;
            Monster2CoinFx1 fx = fxObject.GetComponent<Monster2CoinFx1>();
            fx.Target = m;
        }
    }

    public static void ShowBallistaFixFx(BallistaAuxiliary target) {
        // Places the wrench on the ballista, and BallistaFixFx receives that ballista.
        GameObject prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("item_dlc_wrench"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = target.transform.localPosition;
            fxObject.transform.localScale = Vector3.one;
            BallistaFixFx fx = fxObject.GetComponent<BallistaFixFx>();
            fx.ballista = target;
        }
    }

    // Blood to Coin
    public static void ShowHeart2CoinFx(BloodItem blood) {
        // The gold heart sits at (1,8) from the blood item, and Heart2CoinFx receives the item.
        GameObject prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("item_dlc_gold_heart"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = blood.transform.localPosition + new Vector3(1, 8, 0);
            fxObject.transform.localScale = Vector3.one;
            Heart2CoinFx fx = fxObject.GetComponent<Heart2CoinFx>();
            fx.blood = blood;
        }
    }

    /// <summary>
    /// 显示和怪物攻击交换的特效
    /// </summary>
    /// <param name="target"></param>
    public static void ShowExChangeHpAndAtkFx(Actor target) {
        GameObject prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("item_dlc_disorder_potion"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = target.transform.localPosition;
            fxObject.transform.localScale = Vector3.one;
            // ExChangeHp2AtkFx is required on the prefab, and it receives the actor the effect was
            // spawned on.
            ExChangeHp2AtkFx fx = fxObject.GetComponent<ExChangeHp2AtkFx>();
            fx.Target = target;
        }
    }

    public static void ShowMagicGiftFx(Actor target) {
        // Places the crystal on the target, and MagicGiftFx gets it as Target.
        GameObject prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("item_dlc_unstable_crystal"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = target.transform.localPosition;
            fxObject.transform.localScale = Vector3.one;
            MagicGiftFx fx = fxObject.GetComponent<MagicGiftFx>();
            fx.Target = target;
        }
    }

    public static void ShowMonsterKeyFx(Actor target) {
        GameObject prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("monster_key_ani"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = target.transform.localPosition;
            fxObject.transform.localScale = Vector3.one;
            // MonsterKeyFx takes the actor through Owner, not Target as most components here do.
            MonsterKeyFx fx = fxObject.GetComponent<MonsterKeyFx>();
            fx.Owner = target;
        }
    }

    public static void ShowKillByRandomFx(Monster monster) {
        // Places the effect on the monster, and KillByRandomFx gets it as Target.
        GameObject prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("item_dlc_kill_by_random"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = monster.transform.localPosition;
            fxObject.transform.localScale = Vector3.one;
            KillByRandomFx fx = fxObject.GetComponent<KillByRandomFx>();
            fx.Target = monster;
        }
    }

    public static void ShowKillByAtkFx(Actor monster) {
        // Places the effect on the actor, and KillByAtkFx gets it as Target.
        GameObject prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("item_dlc_kill_by_atk"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = monster.transform.localPosition;
            fxObject.transform.localScale = Vector3.one;
            KillByAtkFx fx = fxObject.GetComponent<KillByAtkFx>();
            fx.Target = monster;
        }
    }

    public static void ShowAtkAllFx(Actor owner, Actor target, bool isHero)
    {
        GameObject prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("item_dlc_atk_all"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null)
        {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            // When isHero is true the effect sits on the hero anchor, otherwise on the target.
            // AtkAllFx receives owner, target and the same flag.
            fxObject.transform.localPosition = isHero ? new Vector3(GameMacro.HeroPosition.x, GameMacro.HeroPosition.y, 0) : target.transform.localPosition;
            fxObject.transform.localScale = Vector3.one;
            AtkAllFx fx = fxObject.GetComponent<AtkAllFx>();
            fx.Owner = owner;
            fx.Target = target;
            fx.isHero = isHero;
        }
    }

    public static void ShowPropGiftFx(int index, PropAttribute newPropAttr)
    {
        GameObject prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("item_dlc_prop_gift"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null)
        {
            // The prop slot lives outside battleLayer3, so its world position is converted into
            // the layer's local space with InverseTransformPoint and raised 48 units. Example: a
            // slot that maps to (100,-300) in layer space puts the effect at (100,-252).
            GameObject propSlot = PropUIManager.GetPropSlotAtIndex(index);
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = parentTrans.transform.InverseTransformPoint(propSlot.transform.position) + new Vector3(0, 48, 0);
            fxObject.transform.localScale = Vector3.one;
            PropGiftFx fx = fxObject.GetComponent<PropGiftFx>();
            // PropGiftFx gets the slot index and the new attributes.
            fx.propIndex = index;
            fx.newPropAttr = newPropAttr;
        }
    }

    public static void ShowCrystalEyeFx(Actor target) {
        GameObject prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("item_dlc_crystal_eye"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = target.transform.localPosition;
            fxObject.transform.localScale = Vector3.one;
            CrystalEyeFx fx = fxObject.GetComponent<CrystalEyeFx>();
            fx.Target = target;
        }
    }

    // KeyGiftFx
    public static void ShowKeyGiftFx(Actor target) {
        GameObject prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("item_dlc_key_gift"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = target.transform.localPosition;
            fxObject.transform.localScale = Vector3.one;
            KeyGiftFx fx = fxObject.GetComponent<KeyGiftFx>();
            fx.Target = target;
        }
    }

    public static void ShowDruidShapeChange(int index) {
        GameObject prefab = null;
        Vector3 offset = Vector3.zero;
        // Index 0 picks the bear at offset (7,-6) and 1 the wolf with no offset. Every other
        // value, including negatives, picks the snake at (-11,0). The offset is added to the hero
        // anchor.
        if (index == 0) {
            prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("druid_bear"));
            offset = new Vector3(7, -6);
        } else if (index == 1) {
            prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("druid_wolf"));
            offset = new Vector3(0, 0);
        } else {
            prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("druid_snake"));
            offset = new Vector3(-11, 0);
        }
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = new Vector3(GameMacro.HeroPosition.x, GameMacro.HeroPosition.y, 0) + offset;
            fxObject.transform.localScale = Vector3.one;
        }
    }

    public static void ShowHolySanctionFx(Monster mst, int dmg) {
        GameObject prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("holy_sanction"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            Vector3 offset;
            Vector3 fxScale;
            // Size picks both offset and scale: small (0,12) at scale 1, medium (0,25) at scale 2,
            // anything else (0,32) at scale 3. HolySanctionFx gets the monster and dmg.
            if (mst.sizeType == MonsterSizeType.eSmall) {
                offset = new Vector3(0, 12);
                fxScale = Vector3.one;
            } else if (mst.sizeType == MonsterSizeType.eMedium) {
                offset = new Vector3(0, 25);
                fxScale = Vector3.one * 2;
            } else {
                offset = new Vector3(0, 32);
                fxScale = Vector3.one * 3;
            }
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = mst.transform.localPosition + offset;
            fxObject.transform.localScale = fxScale;
            HolySanctionFx fx = fxObject.GetComponent<HolySanctionFx>();
            fx.Target = mst;
            fx.dmg = dmg;
        }
    }

    public static void ShowButcherCutdownFx(Actor target) {
        // Places the butcher effect on the actor, and ButcherCutdownFx gets it as Target.
        GameObject prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("butcher_cutcow"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = target.transform.localPosition;
            fxObject.transform.localScale = Vector3.one;
            ButcherCutdownFx fx = fxObject.GetComponent<ButcherCutdownFx>();
            fx.Target = target;
        }
    }

    public static void ShowMonsterBeQuikKillFx(Vector3 position) {
        // Places quik_kill at the given point.
        GameObject prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("quik_kill"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = position;
            fxObject.transform.localScale = Vector3.one;
        }
    }

    public static void ShowNormalMonsterBomb(Vector3 position) {
        // Places big_boom at the given point.
        GameObject prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("big_boom"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = position;
            fxObject.transform.localScale = Vector3.one;
        }
    }

    public static void ShowSuccubusSkillFx() {
        // Shows the succubus effect at (+2,-2) from the hero anchor.
        GameObject prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("succubus_skill_ani"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = new Vector3(GameMacro.HeroPosition.x + 2, GameMacro.HeroPosition.y - 2, 0);
            fxObject.transform.localScale = Vector3.one;
        }
    }

    public static void ShowDragManSkillFx(Vector3 position) {
        // Places the dragonmen skill effect at the given point.
        GameObject prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("dragonmen_skill"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = position;
            fxObject.transform.localScale = Vector3.one;
        }
    }

    // 道具大炸弹的爆炸特效
    public static void ShowItemBigBomb(Vector3 position) {
        // Places the big bomb at the given point.
        GameObject prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("item_dlc2_big_bomb"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = position;
            fxObject.transform.localScale = Vector3.one;
        }
    }

    // 灵魂灯笼使用特效（以血量为条件）
    public static void ShowItemSoulLantern() {
        // The lantern appears at (+2,+40) from the SP bar anchor, with z 0.
        GameObject prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("item_dlc2_soul_lantern"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = new Vector3(GameMacro.HeroSPBarPosition.x + 2, GameMacro.HeroSPBarPosition.y + 40);
            fxObject.transform.localScale = Vector3.one;
        }
    }

    // MP药水使用特效（以MP药水的数量为条件）
    public static void ShowItemMagicWorm() {
        // The magic worm appears at (-19,+37) from the MP bar anchor.
        GameObject prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("item_dlc2_magic_worm"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = new Vector3(GameMacro.HeroMPBarPosition.x - 19, GameMacro.HeroMPBarPosition.y + 37);
            fxObject.transform.localScale = Vector3.one;
        }
    }

    // 黑纹炎剑 出现、死亡特效，以怪物死亡位置为参考
    public static void ShowBlackFireSword(Vector3 position) {
        // The sword appears at (2,17) from the given position.
        GameObject prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("item_dlc2_black_fire_sword"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = position + new Vector3(2, 17);
            fxObject.transform.localScale = Vector3.one;
        }
    }

    // prop2Soul 以index为参考
    public static void ShowProp2SoulSkill(int index) {
        // Uses the same slot-to-layer conversion as ShowPropGiftFx but offset by (3,4). Example: a
        // slot that maps to (100,-300) places the effect at (103,-296).
        GameObject prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("item_dlc2_prop2soul"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            GameObject propSlotObj = PropUIManager.GetPropSlotAtIndex(index);
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = parentTrans.transform.InverseTransformPoint(propSlotObj.transform.position) + new Vector3(3, 4, 0);
            fxObject.transform.localScale = Vector3.one;
        }
    }
    
    // 疯狂瓶子怪 以怪的目标位置为参考
    public static void ShowBottleGoblinSkill(Actor target, int multi = 1, int dmg = 1) {
        // The goblin sits 8 units above the target. multi and dmg default to 1 and are only
        // forwarded to BottleGoblinFx.
        GameObject prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("item_dlc2_crazy_goblin"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = target.transform.localPosition + new Vector3(0, 8, 0);
            fxObject.transform.localScale = Vector3.one;
            BottleGoblinFx fx = fxObject.GetComponent<BottleGoblinFx>();
            fx.Target = target;
            fx.multi = multi;
            fx.dmg = dmg;
        }
    }

    // 怀表，给hero飞行
    public static void ShowPocketWatch(Vector3 position) {
        // The watch appears 15 units above the given position.
        GameObject prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("item_dlc2_watch"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null)
        {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = position + new Vector3(0, 15);
            fxObject.transform.localScale = Vector3.one;
        }
    }

    // 邪魔骷髅
    public static void ShowCurseHead(Vector3 position) {
        // The curse head appears at (2,2) from the given position.
        GameObject prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("item_dlc2_curse_head"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = position + new Vector3(2, 2);
            fxObject.transform.localScale = Vector3.one;
        }
    }
    
    public static void ShowGraveShovel(Vector3 position) {
        // The shovel appears at (9,10) from the given position.
        GameObject prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("item_dlc2_shovel"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = position + new Vector3(9, 10);
            fxObject.transform.localScale = Vector3.one;
        }
    }
    
    // 欲加报复，技能特效以hero攻击位置为准
    public static void ShowHeroRevengeSkill() {
        // The revenge effect sits 4 units right of the hero anchor.
        GameObject prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("item_dlc2_revenge"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = new Vector3(GameMacro.HeroPosition.x + 4, GameMacro.HeroPosition.y);
            fxObject.transform.localScale = Vector3.one;
        }
    }
    
    // 寒风（以position为准）
    public static void ShowColdWindSkill(Vector3 position) {
        // The wind appears 7 units above the given position.
        GameObject prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("item_dlc2_wind"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = position + new Vector3(0, 7);
            fxObject.transform.localScale = Vector3.one;
        }
    }

    public static void ShowHeroProphetSkill(Vector3 position) {
        // Places the trap mark at the given point.
        GameObject prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("item_dlc2_mark_trap"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = position;
            fxObject.transform.localScale = Vector3.one;
        }
    }

    public static void ShowDeepFreezeSkill(Vector3 position) {
        // Places the deep frost effect at the given point.
        GameObject prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("item_dlc2_deep_frost"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = position;
            fxObject.transform.localScale = Vector3.one;
        }
    }
    
    public static void ShowNecromancerManiaSkill(Vector3 position) {
        // The necromancer effect appears at (-2,2) from the given position.
        GameObject prefab = GetInstObject(GameData.GetSpriteSheetAnimationPrefabPath("item_dlc2_necromancer_mania"));
        GameObject parentTrans = Hero.GetCurHero().battleLayer3;
        if (parentTrans != null) {
            GameObject fxObject = Instantiate(prefab) as GameObject;
            fxObject.transform.parent = parentTrans.transform;
            fxObject.transform.localPosition = position + new Vector3(-2, 2);
            fxObject.transform.localScale = Vector3.one;
        }
    }
}
