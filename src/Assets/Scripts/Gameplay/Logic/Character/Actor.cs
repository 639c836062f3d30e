/*
 * Models a grid combat actor that keeps three attribute layers, armor, buff, debuff and behavior
 * state lists, and ten lists of affix skills run at set moments of a round or fight. baseAttr is
 * the stored layer, maxAttr is baseAttr plus enhancements, and finalAttr holds current values such
 * as hp and magic. An attack goes from Attack on the attacker to BeAttacked on the target, which
 * picks the weapon hands and calls BeAttackedWork once per hand. BeAttackedWork resolves immunity,
 * block, hit and dodge, then sends the hit down the magical or physical path, where resist, damage
 * reduction and armor shrink it before LoseHp. Update checks for death every frame, fires died
 * affixes and the died trigger once, and a coroutine shows queued floating numbers. Many virtual
 * hooks have empty bodies here and act only where a subclass overrides them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Actor : GridBase
{
	public int id;
	public string actorName;
	public string actorDetail;
	public string actorClass;
	public int level;
	public ActorAttribute baseAttr;
	/// <summary>
	/// Current values: hp and magic are changed here by damage and healing, and the damage, crit
	/// and armor results are written here by CalculateDmg and CalculateArmor.
	/// </summary>
	protected ActorAttribute finalAttr;
	/// <summary>
	/// Upper bounds for the current values, rebuilt by InitAttr from baseAttr plus enhanceAttr.
	/// </summary>
	protected ActorAttribute maxAttr;
	public AttackRange rangeMode;
	public AttackMode attackMode;
	public MagicType magicType;
	public ActionSquence actionSeq;
	public AttackMode attackModeR;
	public MagicType magicTypeR;
	protected OnActorDiedTrigger onDiedTrigger;
	public bool isEnchanting;
	public bool isBeHited;
	public bool isCrushBlockGrid;

	protected EquipAttribute equipEnhanceAttr = new EquipAttribute();
	protected BaseAttribute geniusEnhanceAttr = new BaseAttribute();
	protected BaseAttribute enhanceAttr = new BaseAttribute();
	/// <summary>
	/// Accumulated by AttrMaxDebuff and read as a penalty, for example its atkRate in CalculateDmg
	/// and its resistRate when this actor attacks magically.
	/// </summary>
	protected BaseAttribute debuffAttr = new BaseAttribute();

	public MagicType enchantingType;
	public BeAttackStatusType beAttackState;
	public ActorBuffState blockType;
	public ActorState state = ActorState.eAlive;
	public List<SkillReleaseState> skillReleaseStateList = new List<SkillReleaseState>();
	public List<EquipAttribute> equipList = new List<EquipAttribute>();
	public ArrayList skillList = new ArrayList();

	/// <summary>
	/// Round-end flags: an attack clears isAtkRoundEnd and the target's isBeAtkRoundEnd, and the
	/// animation coroutines set them back.
	/// </summary>
	public bool isRoundEnd = true;
	public bool isAtkRoundEnd = true;
	public bool isBeAtkRoundEnd = true;
	public Actor attackActor;
	/// <summary>
	/// Decremented once per resolved hand in BeAttackedWork, never below zero.
	/// </summary>
	public int attackActorCount;
	public Actor beAttackActor;

	protected List<ActorBehaviorState> behaviorList = new List<ActorBehaviorState>();
	protected ArrayList buffStateList = new ArrayList();
	protected ArrayList debuffStateList = new ArrayList();
	public ArrayList autoworkList = new ArrayList();
	public List<AffixSkillBase> attrAffixList = new List<AffixSkillBase>();
	public List<AffixSkillBase> roundAffixList = new List<AffixSkillBase>();
	public List<AffixSkillBase> gridTurnOverAffixList = new List<AffixSkillBase>();
	public List<AffixSkillBase> gridRoundAffixList = new List<AffixSkillBase>();
	public List<AffixSkillBase> combatBeforeAtkAffixList = new List<AffixSkillBase>();
	public List<AffixSkillBase> combatAtkAffixList = new List<AffixSkillBase>();
	public List<AffixSkillBase> combatBeforeBeAtkAffixList = new List<AffixSkillBase>();
	public List<AffixSkillBase> combatBeAtkAffixList = new List<AffixSkillBase>();
	public List<AffixSkillBase> diedAffixList = new List<AffixSkillBase>();
	public List<AffixSkillBase> equipReplaceAffixList = new List<AffixSkillBase>();
	public bool isExistForever = false;
	public bool isInit = false;
	public bool isPetrochemicalCanReset = true;
	public bool needDiedFx = true;
	public bool isAppeared = false;
	public bool isFirstAppeard = false;

	protected Queue<InfoShowObject> infoQueue = new Queue<InfoShowObject>();
	/// <summary>
	/// Stack of debuff visuals: only the last entry is kept active by SetDeBufferEffect.
	/// </summary>
	private List<MonsterDebufferObject> deBufferList = new List<MonsterDebufferObject>();
	/// <summary>
	/// Last frame's state, used by Update and CheckDied to spot the alive-to-died change exactly
	/// once.
	/// </summary>
	private ActorState preFrameState = ActorState.eAlive;
	/// <summary>
	/// Snapshot of maxAttr from the last InitAttr, so a non-reset rebuild can work out how much the
	/// maximums changed.
	/// </summary>
	protected BaseAttribute preMaxAttr = null;
	protected int inactiveStateCount = 0;
	protected int autoWorkCount = 0;
	protected int preArmor;
	protected int curArmor;
	protected int maxArmor;
	protected int currentPhyDmg = 0;
	protected int currentMgcDmg = 0;
	protected int realDmg = 0;
	protected int realTakeDmg = 0;
	protected bool isForceDied = false;
	protected bool isPreTwoOffensiveEquips = false;
	protected bool isTwoOffensiveEquips = false;
	/// <summary>
	/// Damage-to-heal flag for one BeAttackedWork call: it is cleared before CheckDmg2Hp runs and
	/// again on exit.
	/// </summary>
	protected bool isDmg2Hp = false;

	public delegate void OnActorDiedTrigger();

	// Properties
	public int Hp
	{
		get{
			return finalAttr.hp;
		}
		set{
			finalAttr.hp = value;
		}
	}

	public float HpRate
	{
		get
		{
			// Current hp as a fraction of full hp, for example 50 of 200 gives 0.25.
			return 1.0f * finalAttr.hp / maxAttr.GetFullHp();
		}
	}

	public int MaxHp
	{
		get{
			return maxAttr.GetFullHp();
		}
	}

	public int LostHp
	{
		get
		{
			return MaxHp - Hp;
		}
	}

	public int Strength
	{
		get
		{
			return finalAttr.strength;
		}
	}

	public float MpRate
	{
		get
		{
			return 1.0f * finalAttr.magic / maxAttr.GetFullMp();
		}
	}
	
	public int Mp
	{
		get{
			return finalAttr.magic;
		}
	}
	
	public int MaxMp{
		get{
			return maxAttr.GetFullMp();
		}
	}
	
	public int Dex
	{
		get{
			return finalAttr.dex;
		}
	}
	
	public int Intelligence
	{
		get{
			return finalAttr.intelligence;
		}
	}

	public float HitRate
	{
		get{
			return finalAttr.extAttr.hitRate;
		}
	}

	public float HelpHandHitRate
	{
		get{
			return finalAttr.extAttr.helpHandHitRate;
		}
	}

	public float DodgeRate
	{
		get{
			return finalAttr.extAttr.dodgeRate;
		}
	}

	public int RealDmg
	{
		get{
			return realDmg;
		}
		set{
			realDmg = value;
		}
	}

	public int RealTakeDmg
	{
		get{
			return realTakeDmg;
		}
		set{
			realTakeDmg = value;
		}
	}

	public ActorAttribute BaseAttr
	{
		get{
			return baseAttr;
		}
		set{
			baseAttr = value;
		}
	}

	public ActorAttribute FinalAttr
	{
		get{
			return finalAttr;
		}
		set{
			finalAttr = value;
		}
	}

	public ActorAttribute MaxAttr
	{
		get{
			return maxAttr;
		}
		set{
			maxAttr = value;
		}
	}

	public EquipAttribute EquipEnhanceAttr
	{
		get{
			return equipEnhanceAttr;
		}
		set{
			equipEnhanceAttr = value;
		}
	}

	public BaseAttribute EnhanceAttr
	{
		get{
			return enhanceAttr;
		}
		set{
			enhanceAttr = value;
		}
	}

	public int PreArmor
	{
		get{
			return preArmor;
		}
		set{
			preArmor = value;
		}
	}

	public int CurArmor
	{
		get{
			return curArmor;
		}
		set{
			curArmor = value;
		}
	}

	public int MaxArmor
	{
		get{
			return maxArmor;
		}
		set{
			maxArmor = value;
		}
	}

	public OnActorDiedTrigger ActorDiedTrigger
	{
		get{
			return onDiedTrigger;
		}
		set{
			onDiedTrigger = value;
		}
	}

	// Functions
	public void GetOffArmor(int armor)
	{
		// Lowers the cap first and pulls current armor down to it, so 30 current under a cap of
		// 40, minus 15, leaves both at 25.
		maxArmor -= armor;
		if (maxArmor < curArmor)
		{
			curArmor = maxArmor;
		}
	}

	/// <summary>
	/// Only one level is saved: a second push before a pop overwrites the saved mode, and the first
	/// one is lost.
	/// </summary>
	public void AttackModePush(AttackMode mode, MagicType type)
	{
		attackModeR = attackMode;
		magicTypeR = magicType;
		attackMode = mode;
		magicType = type;
	}
	
	public void AttackModePop()
	{
		attackMode = attackModeR;
		magicType = magicTypeR;
	}
	
	public virtual int InactiveInc()
	{
		// Postfix increment, so the count before the increment is returned: 0 returns 0 and leaves
		// 1.
		return inactiveStateCount++;
	}
	
	public virtual int InactiveDec()
	{
		// Stops at zero so extra decrements cannot drive the count negative.
		if (inactiveStateCount > 0)
		{
			inactiveStateCount--;
		}
		return inactiveStateCount;
	}
	
	public int GetPhyDmg()
	{
		return currentPhyDmg;
	}
	
	public int GetMgcDmg()
	{
		return currentMgcDmg;
	}
	
	public bool IsFullHp()
	{
		return finalAttr.hp == maxAttr.GetFullHp();
	}
	
	public bool IsFullMp()
	{
		return finalAttr.magic == maxAttr.GetFullMp();
	}
	
	public bool IsCriticalAttack()
	{
		return finalAttr.isCritical;
	}

	public virtual void ChangeState(ActorState state, bool isForceDied = false)
	{
		this.state = state;
		this.isForceDied = isForceDied;
	}

	public bool IsAlive()
	{
		// Alive is judged only from hp, not from state, so CheckState uses this to move state to
		// eDied.
		return finalAttr.hp > 0;
	}

	public void AddBehavoirState(ActorBehaviorState state)
	{
		// Duplicates are ignored, so each behavior state is held at most once; the buff and debuff
		// adders below follow the same rule.
		if (!IsHasBehaviorState(state))
		{
			behaviorList.Add(state);
		}
	}
	
	public void RemoveBehaviorState(ActorBehaviorState state)
	{
		behaviorList.Remove(state);
	}
	
	public bool IsHasBehaviorState(ActorBehaviorState state)
	{
		return behaviorList.IndexOf(state) != -1;
	}
	
	public void AddBuffState(ActorBuffState state)
	{
		if (!IsHasBuffState(state))
		{
			buffStateList.Add(state);
		}
	}
	
	public void RemoveBuffState(ActorBuffState state)
	{
		buffStateList.Remove(state);
	}
	
	public bool IsHasBuffState(ActorBuffState state)
	{
		return buffStateList.IndexOf(state) != -1;
	}
	
	public void AddDebuffState(ActorDebuffState state,bool needEffect = true)
	{
		if (!IsHasDebuffState(state))
		{
			debuffStateList.Add(state);
			// The visual is shown only for a newly added state; re-adding an existing debuff does
			// nothing.
			if (needEffect)
				SetDeBufferEffect(true, state);
			// Petrification casts this actor to Monster and tells each of its round affixes
			// through OnPetrochemicalDebuffSet.
			if (state == ActorDebuffState.ePetrochemical)
			{

				Monster mon = this as Monster;
				for (int i = 0; i < mon.roundAffixList.Count; i++)
				{
					mon.roundAffixList[i].OnPetrochemicalDebuffSet();
				}
			}
		}
	}
	
	public void RemoveDebuffState(ActorDebuffState state)
	{
		// Removes the state and always runs the visual teardown, even if the state was not
		// present.
		debuffStateList.Remove(state);
		SetDeBufferEffect(false, state);
	}
	
	public virtual void UnLoadBuffers()
	{
		for (int i = 0; i < deBufferList.Count; i++)
		{
			NGUITools.Destroy(deBufferList[i].gameObject);
		}
	}
	public virtual string GetDebuffObjName(ActorDebuffState type, ref Vector3 addPosition)
	{
		return string.Empty;
	}
	
	public virtual void SetSpecialOperationForDebuff(bool isOn, ActorDebuffState type)
	{}
	  
	/// <summary>
	/// Keeps one child object per debuff type and shows only the newest. Turning on a type that
	/// already has a visual moves it to the end and makes it the only active one. Turning one off
	/// destroys it and reactivates the new last entry. An unseen type loads a prefab named by
	/// GetDebuffObjName, hides the others and is appended.
	/// </summary>
	public void SetDeBufferEffect(bool on,ActorDebuffState type)
	{
		MonsterDebufferObject lastChild = null;
		for (int i = 0; i < deBufferList.Count; i++)
		{
			if (deBufferList[i].type == type)
			{
				lastChild = deBufferList[i];
				break;
			}
		}
		if (lastChild != null)
		{
			if (on == true)
			{
				deBufferList.Remove(lastChild);
				for (int i = 0; i < deBufferList.Count; i++)
				{
					deBufferList[i].gameObject.SetActive(false);
				}
				lastChild.gameObject.SetActive(true);
				deBufferList.Add(lastChild);
			}
			else
			{
				deBufferList.Remove(lastChild);
				NGUITools.Destroy(lastChild.gameObject);
				if (deBufferList.Count > 0)
				{
					MonsterDebufferObject currentChild = deBufferList[deBufferList.Count - 1];
					currentChild.gameObject.SetActive(true);
				}
				SetSpecialOperationForDebuff(on, type);
			}
		}
		else if (on == true)
		{
			Vector3 addPosition = Vector3.zero;
			string objName = GetDebuffObjName(type, ref addPosition);
			// If the prefab cannot be loaded, nothing is added and SetSpecialOperationForDebuff is
			// not called.
			GameObject obj = Resources.Load(objName) as GameObject;
			if (obj != null)
			{
				GameObject childBuffer = (GameObject)Instantiate(obj);
				childBuffer.transform.parent = this.transform;
				// addPosition comes back through the ref argument, so a subclass can offset the
				// visual from the actor's origin.
				childBuffer.transform.localPosition = Vector3.zero + addPosition;
				childBuffer.transform.localScale = Vector3.one;
				SetSpecialOperationForDebuff(on, type);
				MonsterDebufferObject cd = new MonsterDebufferObject();
				cd.type = type;
				cd.gameObject = childBuffer;
				for(int i = 0;i<deBufferList.Count;i++)
				{
					deBufferList[i].gameObject.SetActive(false);
				}
				deBufferList.Add(cd);
			}
		}
		else
		{
			SetSpecialOperationForDebuff(on, type);
		}
	}

	public bool IsHasDebuffState(ActorDebuffState state)
	{
		return debuffStateList.IndexOf(state) != -1;
	}

	public virtual void CheckState()
	{
		// Only moves to eDied and never back; reviving is done through BackToLife and
		// BackToLifeEx.
		if (state != ActorState.eDied && !IsAlive())
		{
			state = ActorState.eDied;
		}
	}

	protected override void Awake()
	{
		// Equipment is put on before InitAttr builds maxAttr and finalAttr from scratch with every
		// flag set.
		PutOnEquips();
		InitAttr(true, true, true);
	}

	protected override void Start()
	{
		base.Start();
		// Runs after Awake has built maxAttr, which InitCurArmor reads for armor and armorRate.
		InitCurArmor();
	}
	

	protected virtual void Update()
	{
		// CheckDied must run before preFrameState is updated at the end, because both it and the
		// check below compare against last frame's state.
		CheckDied();
		if (preFrameState == ActorState.eAlive && state == ActorState.eDied)
		{
			// Fires the died trigger only on the frame of the alive-to-died change.
			OnActorDied();
		}
		if (!isAppeared)
		{
			// Reappear starts the info coroutine and registers auto work, then sets isAppeared, so
			// this runs once until Disappear clears the flag.
			Reappear();
		}
		preFrameState = state;
	}

	public virtual void RestoreState()
	{
		RemoveBehaviorState(ActorBehaviorState.eHpCanNotBeRestored);
		RemoveBehaviorState(ActorBehaviorState.eMpCanNotBeRestored);
	}
	
	public virtual void CheckDied()
	{
		// Died affixes and the death info display start only on the transition frame, while
		// isRoundEnd and the auto-work removal repeat on every frame the actor stays dead.
		CheckState();
		if (state == ActorState.eDied)
		{
			if (preFrameState != ActorState.eDied)
			{
				DoDiedAffixWork();
			}
			isRoundEnd = true;
		}
		if (state == ActorState.eDied)
		{
			if (!isExistForever)
			{
				GameData.RemoveAutoWork(this);
			}
			if (preFrameState != ActorState.eDied)
			{
				StartCoroutine(PlayInfoShow(true));
			}
		}
	}
	
	/// <summary>
	/// The first died affix with isRebirth runs alone and returns; otherwise every died affix runs,
	/// last to first, through IteratorList.
	/// </summary>
	public void DoDiedAffixWork()
	{
		for (int i = 0; i < diedAffixList.Count; i++)
		{
			DiedAffixBase affix = (DiedAffixBase)diedAffixList[i];
			if (affix != null && affix.isRebirth)
			{
				affix.AutoWork();
				return;
			}	
		}
		IteratorList(diedAffixList);
	}

	public virtual void InitCurArmor()
	{
		int armor = equipEnhanceAttr.maxDEF + maxAttr.extAttr.armor;
		float armorRate = maxAttr.extAttr.armorRate;
		// Example: maxDEF 40 plus extAttr armor 10 is 50, and with armorRate 0.2 it gives ceil(50
		// * 1.2) = 60 for max, current and previous armor.
		maxArmor = Mathf.CeilToInt(armor * (1 + armorRate));
		preArmor = curArmor = maxArmor;
	}

	/// <summary>
	/// Rebuilds maxAttr from baseAttr plus enhanceAttr. With isReset, finalAttr becomes a full copy
	/// of the new maximums. Otherwise current hp and mp are kept and moved by the change in
	/// maximums since preMaxAttr. hp is capped at 999, magic at 25 and damage at 999 at each of the
	/// three stages.
	/// </summary>
	public virtual void InitAttr(bool isReset = false, bool isInitEquip = false, bool isInitBase = false)
	{
		CommonUtils.ClampMaximum2Int(ref baseAttr.hp, 999);
		CommonUtils.ClampMaximum2Int(ref baseAttr.magic, 25);
		CommonUtils.ClampMaximum2Int(ref baseAttr.damage, 999);

		maxAttr = (ActorAttribute)baseAttr.DeepClone();
		if (isInitEquip)
		{
			InitEquip();
		}
		else
		{
			// Without isInitEquip the enhancement is added directly; InitEquip adds it with the
			// extra flag and can be overridden.
			maxAttr.AddVal(enhanceAttr);
		}

		CommonUtils.ClampMaximum2Int(ref maxAttr.hp, 999);
		CommonUtils.ClampMaximum2Int(ref maxAttr.magic, 25);
		CommonUtils.ClampMaximum2Int(ref maxAttr.damage, 999);
		if (isReset)
		{
			finalAttr = (ActorAttribute)maxAttr.DeepClone();
			finalAttr.GenerateFinal();

			CommonUtils.ClampMaximum2Int(ref finalAttr.hp, 999);
			CommonUtils.ClampMaximum2Int(ref finalAttr.magic, 25);
			CommonUtils.ClampMaximum2Int(ref finalAttr.damage, 999);

			preMaxAttr = (ActorAttribute)maxAttr.DeepClone();
		}
		else
		{
			int hp = finalAttr.hp;
			int mp = finalAttr.magic;

			// subRest is the change in maximums since the last build, for example new max hp 120
			// against 100 gives 20.
			BaseAttribute subRest = (BaseAttribute)maxAttr.DeepClone();
			subRest.SubVal(preMaxAttr);
			finalAttr = (ActorAttribute)maxAttr.DeepClone();
			finalAttr.GenerateFinal();

			CommonUtils.ClampMaximum2Int(ref finalAttr.hp, 999);
			CommonUtils.ClampMaximum2Int(ref finalAttr.magic, 25);
			CommonUtils.ClampMaximum2Int(ref finalAttr.damage, 999);

			// Uses the new maximum hp as the base for the rate part when max hp grew, and the old
			// maximum when it shrank.
			int preHp = preMaxAttr.hp + subRest.hp;
			if (subRest.hp < 0)
			{
				preHp = preMaxAttr.hp;
			}
			// Example: hpRate change 0.1, preHp 120 and hp change 20 give 32, so current hp 50
			// becomes 82. A drop of 20 with no rate change gives -20, so the sign is kept apart
			// and ceil is taken of the absolute value.
			float finalHp = (subRest.extAttr.hpRate * preHp + subRest.hp);
			int symbol = 1;
			if (finalHp < 0)
			{
				symbol = -1;
			}
			finalHp = Mathf.Abs(finalHp);
			if (hp != 0)
			{
				if (isInitEquip)
				{
					// For an equipment rebuild, current hp is kept as it is and not shifted by the
					// change.
					finalAttr.hp = hp;
				}
				else
				{
					finalAttr.hp = hp + symbol * Mathf.CeilToInt(finalHp);
				}
			}
			else
			{
				finalAttr.hp = 0;
			}

			// Whatever the path, hp ends between 1 and full hp, so a stored hp of 0 is raised to 1
			// by the minimum bound.
			CommonUtils.ClampMaximum2Int(ref finalAttr.hp, maxAttr.GetFullHp());
			CommonUtils.ClampMinimum2Int(ref finalAttr.hp, 1);
			int preMp = preMaxAttr.magic + subRest.magic;
			if (subRest.magic < 0)
			{
				preMp = preMaxAttr.magic;
			}
			float finalMp = (subRest.extAttr.mpRate * preMp + subRest.magic);
			symbol = 1;
			if (finalMp < 0)
			{
				symbol = -1;
			}
			finalMp = Mathf.Abs(finalMp);
			if (mp != 0)
			{
				if (isInitEquip)
				{
					finalAttr.magic = mp;
				}
				else
				{
					finalAttr.magic = mp + symbol * Mathf.CeilToInt(finalMp);
				}
			}
			else
			{
				finalAttr.magic = 0;
			}
			CommonUtils.ClampMaximum2Int(ref finalAttr.magic, maxAttr.GetFullMp());
			// Mana follows the same delta rule as hp but may stay at 0.
			CommonUtils.ClampMinimum2Int(ref finalAttr.magic, 0);


			// The snapshot is taken after this rebuild, so the next non-reset call measures its
			// change from here.
			preMaxAttr = (BaseAttribute)maxAttr.DeepClone();
		}
	}

	protected virtual void InitEquip()
	{
		maxAttr.AddVal(enhanceAttr, true);
	}
	
	public virtual bool Attack(Actor target, bool withAttackAni = true)
	{
		if (target == null)
		{
			return false;
		}

		// Per-attack damage totals are cleared before anything runs, so the values read afterwards
		// belong to this attack.
		currentMgcDmg = 0;
		currentPhyDmg = 0;
		realDmg = 0;
		Debug.Log(actorName + " attack " + target.actorName);
		// A dead attacker skips everything but still returns true; only a null target returns
		// false.
		if (state == ActorState.eAlive)
		{
			// Before-attack affixes can change this actor's state or buffs before CalculateHit and
			// the target's resolution.
			IteratorAffixList(combatBeforeAtkAffixList, target);
			CalculateHit();
			if (withAttackAni)
			{
				isAtkRoundEnd = false;
				StartCoroutine(PlayAtkAnim(true));
			}
			beAttackActor = target;
			target.isBeAtkRoundEnd = false;
			// An attacker with eCanNotHurt resolves nothing on the target and only ends the
			// target's be-attacked round.
			if (!IsHasBehaviorState(ActorBehaviorState.eCanNotHurt))
			{
				target.BeAttacked(this);
			}
			else
			{
				target.isBeAtkRoundEnd = true;
			}
			// Without an animation, no coroutine would reset the round flags, so they are set here
			// and the round-end check runs at once.
			if (!withAttackAni)
			{
				isRoundEnd = true;
				isAtkRoundEnd = true;
				CheckRoundEnd();
			}
			// Combat-attack affixes run 0.2 seconds later, after the target has taken the hit.
			StartCoroutine(DelayToCallCombatAtk(target));
			return true;
		}
		return true;
	}

	protected IEnumerator DelayToCallCombatAtk(Actor target)
	{
		yield return new WaitForSeconds(0.2f);
		IteratorAffixList(combatAtkAffixList, target);
		yield return 0;
	}

	/// <summary>
	/// Chooses how many hands strike from the attacker's equipment and calls BeAttackedWork for
	/// each. Returns true only on the weaponless branch. realTakeDmg is reset first, so with two
	/// hands it adds up over both hits.
	/// </summary>
	public virtual bool BeAttacked(Actor enemy)
	{
		if (enemy == null)
		{
			return false;
		}
		attackActor = enemy;
		realTakeDmg = 0;
		isBeHited = false;
		IteratorAffixList(combatBeforeBeAtkAffixList, enemy);
		CalculateDodge();
		bool isValidHand = false;

		EquipAttribute eMain = null;
		EquipAttribute eHelp = null;
		// Slots are read only when the equipment list has exactly 12 entries; otherwise both hands
		// count as empty and the weaponless branch runs.
		if (enemy.equipList != null && enemy.equipList.Count == 12)
		{
			eMain = enemy.equipList[(int)EquipSlot.eMainHand];
			eHelp = enemy.equipList[(int)EquipSlot.eHelpHand];
		}

		// A two-handed weapon strikes once from its equipped slot unless the target has
		// eTh2OhCall, which makes it count as one-handed below.
		if (eMain != null && eMain.weaponByHand == WeaponByHand.eTwoHanded && !IsHasBuffState(ActorBuffState.eTh2OhCall))
		{
			BeAttackedWork(enemy, eMain.curEquipedSlot);
			Debug.Log("Twohand attack");
		}
		else if (eMain != null && (eMain.weaponByHand == WeaponByHand.eOneHanded || IsHasBuffState(ActorBuffState.eTh2OhCall)))
		{
			if(eHelp != null && eHelp.type == EquipType.eOffensive)
			{
				// With an offensive off-hand, the main-hand hit passes isBeatBack false and only
				// the off-hand hit can be beaten back.
				BeAttackedWork(enemy, EquipSlot.eMainHand, false);
				BeAttackedWork(enemy, EquipSlot.eHelpHand);

				Debug.Log("OneHand mainhand and helphand attack");
			}
			else
			{
				BeAttackedWork(enemy, EquipSlot.eMainHand);

				Debug.Log("Onehand mainhand attack");
			}
		}
		else if (eMain == null && eHelp != null && eHelp.weaponByHand == WeaponByHand.eOneHanded && eHelp.type == EquipType.eOffensive)
		{
			BeAttackedWork(enemy, EquipSlot.eMainHand, false);
			BeAttackedWork(enemy, EquipSlot.eHelpHand);
			Debug.Log("OneHand helphand attack");
		}
		else
		{
			BeAttackedWork(enemy, EquipSlot.eUnknow); 
			Debug.Log("None Weapon attack");
			isValidHand = true;
		}
		IteratorAffixList(combatBeAtkAffixList, enemy);
		return isValidHand;
	}

	protected void BlockWork(Actor enemy)
	{
		isBeAtkRoundEnd = true;
		beAttackState = BeAttackStatusType.eBlock;
		AttackStatus(BeAttackStatusType.eBlock, this, enemy, 0, 0, true, MagicType.eUnknow);
	}

	protected void ImmnueWork(Actor enemy)
	{
		isBeAtkRoundEnd = true;
		beAttackState = BeAttackStatusType.eImmune;
		AttackStatus(BeAttackStatusType.eImmune, this, enemy, 0, 0, true, MagicType.eUnknow);
	}

	/// <summary>
	/// Sends the hit to the magical path when the attacker is enchanting or in magic mode, and to
	/// the physical path otherwise.
	/// </summary>
	protected bool NormalWork(Actor enemy, EquipSlot attackHand, bool isBeatBack, bool needSound)
	{
		bool mr = false;
		if (enemy.isEnchanting)
		{
			mr = BeMagicalAttacked(enemy, 0, MagicType.eUnknow, attackHand, isBeatBack, needSound);
			// The enchant lasts one hit: it is cleared and the attack mode saved by AttackModePush
			// is restored.
			enemy.isEnchanting = false;
			enemy.AttackModePop();
		}
		else if (enemy.attackMode == AttackMode.eMagicAttack)
		{
			mr = BeMagicalAttacked(enemy, 0, MagicType.eUnknow, attackHand, isBeatBack, needSound);
		}
		else
		{
			mr = BePhysicalAttacked(enemy, 0, attackHand, isBeatBack, needSound);
		}
		return mr;
	}

	/// <summary>
	/// Resolves one hand's strike in this order: dead attacker, immunity, block-all, block-once,
	/// inactive target, then the hit roll and the block roll. Immunity, block and dodge all return
	/// true except dodge, which returns false.
	/// </summary>
	public virtual bool BeAttackedWork(Actor enemy, EquipSlot attackHand, bool isBeatBack = true)
	{
		if (enemy.state == ActorState.eDied)
		{
			return true;
		}

		isDmg2Hp = false;
		CheckDmg2Hp();

        enemy.SetAttackMode(attackHand);
        if (attackActorCount > 0)
		{
			attackActorCount--;
		}
		bool isValodHand = false;
		// Physical immunity stops non-magic, non-enchanted hits; magical immunity stops magic or
		// enchanted ones.
		if ((IsHasBuffState(ActorBuffState.ePhysicalImmune) && enemy.attackMode != AttackMode.eMagicAttack && !enemy.isEnchanting)||
		    (IsHasBuffState(ActorBuffState.eMagicalImmune) && (enemy.attackMode == AttackMode.eMagicAttack || enemy.isEnchanting)))
		{
			ImmnueWork(enemy);
			isValodHand = true;
		}
		else
		{
			blockType = ActorBuffState.eUnknow;
			if (IsHasBuffState(ActorBuffState.eBlockAll))
			{
				blockType = ActorBuffState.eBlockAll;
				BlockWork(enemy);
				isValodHand = true;
			}
			else if (IsHasBuffState(ActorBuffState.eBlockOnce))
			{
				// eBlockOnce is consumed by the first block it gives.
				RemoveBuffState(ActorBuffState.eBlockOnce);
				blockType = ActorBuffState.eBlockOnce;
				BlockWork(enemy);
				isValodHand = true;
			}
			else if (IsHasBehaviorState(ActorBehaviorState.eInActive))
			{
				// An inactive target is always hit, with no hit or block roll, and cannot beat
				// back.
				isBeHited = true;
				isValodHand = NormalWork(enemy, attackHand, false, true);
			}
			else
			{
				float hitRate = enemy.HitRate;
				if (attackHand == EquipSlot.eHelpHand)
				{
					hitRate = enemy.HelpHandHitRate;
				}

				// A hit is forced by the attacker's eHitCall or the target's eIgnoreMiss.
				// Otherwise eDodgeCall forces a miss, and only then is the hit chance rolled.
				if (enemy.IsHasBuffState(ActorBuffState.eHitCall) || IsHasDebuffState(ActorDebuffState.eIgnoreMiss) || 
                    (!IsHasBuffState(ActorBuffState.eDodgeCall) && CheckIsHit(hitRate, enemy.level, attackHand)))
				{
					enemy.RemoveBuffState(ActorBuffState.eHitCall);
					BuffManagerBase.GetInstance().setBuff(ActorBuffState.eHitCall, 0);
					// eIgnoreMiss also skips the block roll.
					if (!IsHasDebuffState(ActorDebuffState.eIgnoreMiss) && CheckIsBlock())
					{
						BlockWork(enemy);
						isValodHand = true; 
					}
					else
					{
						isBeHited = true;
						if (enemy.IsHasBuffState(ActorBuffState.eUndead))
						{
							// An attacker with eUndead deals fire magic damage instead of its
							// normal attack.
							isValodHand = BeMagicalAttacked(enemy, 0, MagicType.eFire, attackHand, isBeatBack, true);
						}
						else
						{
							isValodHand = NormalWork(enemy, attackHand, isBeatBack, true);
						}
					}
				}
				else
				{
					// A dodge consumes eDodgeCall if present.
					RemoveBuffState(ActorBuffState.eDodgeCall);
					beAttackState = BeAttackStatusType.eDodge;
					AttackStatus(BeAttackStatusType.eDodge, this, enemy, 0, 0, true, MagicType.eUnknow);
					StartCoroutine(PlayDodgeAnim());
				}
			}
		}

        isDmg2Hp = false;
		return isValodHand;
	}

	public virtual void CheckDmg2Hp()
	{
	}

	public virtual int TakeExtraDmg(AttackMode attackMode, int dmg)
	{
		return dmg;
	}

	/// <summary>
	/// Turns an attack into magic damage. dmg 0 or less makes the attacker compute it, or with
	/// eUndead uses the attacker's lost hp. Example: 20 damage, resist 0.25 after the attacker's
	/// resist debuff and mgRate 0.1 give ceil(20 * 0.75) = 15, then ceil(15 * 0.9) = 14, never
	/// below 1.
	/// </summary>
	public virtual bool BeMagicalAttacked(Actor enemy, int dmg, MagicType type, EquipSlot attackHand, bool isBeatBack = false, bool needSound = true)
	{

		if (enemy == null)
		{
			return false;
		}
		isBeHited = true;
		if (IsHasBuffState(ActorBuffState.eMagicalImmune))
		{
			return true;
		}
		if (IsHasBehaviorState(ActorBehaviorState.eCanNotBeHurted))
		{
			StartCoroutine(PlayBeAtkAnim(isBeatBack));
			DoCanNotBeHurtedWork(isBeatBack, enemy);
			return true;
		}

		float finalResistRate = finalAttr.extAttr.resistRate - enemy.debuffAttr.extAttr.resistRate;
		if (dmg <= 0)
		{
			if (enemy.IsHasBuffState(ActorBuffState.eUndead))
			{
				dmg = enemy.LostHp;
			}
			else
			{
				dmg = enemy.GetFinalDmg(attackHand);
			}
		}
		dmg = Mathf.CeilToInt(TakeExtraDmg(AttackMode.eMagicAttack, dmg) * (1 - finalResistRate));
		dmg = Mathf.CeilToInt(dmg * (1 - finalAttr.extAttr.mgRate));
		CommonUtils.ClampMinimum2Int(ref dmg, 1);
		
		realTakeDmg += dmg;
		// The attacker's RealDmg mirrors this target's running total for the current attack.
		enemy.RealDmg = realTakeDmg;

		if (type == MagicType.eUnknow)
		{
			type = enemy.magicType;
		}

		if (!IsHasBuffState(ActorBuffState.eDmg2Hp) && !isDmg2Hp)
		{
			LoseHp(dmg);
			if (!isBeatBack)
			{
				// Revenge reflects twice the damage, but only on hits that are not beat-back hits.
				DoRevengeSkillWork(enemy, 2 * dmg, true, type);
			}
			beAttackState = BeAttackStatusType.eMagicalHit;
			AttackStatus(BeAttackStatusType.eMagicalHit, this, enemy, dmg, 0, needSound, type);
		}
		else
		{
			// With eDmg2Hp or isDmg2Hp the damage heals instead, and the dealt totals are zeroed.
			RestoreHp(dmg);
			realTakeDmg = 0;
			enemy.RealDmg = 0;
		}
		StartCoroutine(PlayBeAtkAnim(isBeatBack));
		return true;
	}
	
	/// <summary>
	/// Damage from no attacker: only the target's own resist and mgRate reduce it, with no revenge
	/// and no dealt totals.
	/// </summary>
	public virtual bool BeMagicalAttacked(int dmg, MagicType type, bool isBeatBack, bool needSound)
	{
		isBeHited = true;
		if (IsHasBuffState(ActorBuffState.eMagicalImmune))
		{
			return true;
		}
		if (IsHasBehaviorState(ActorBehaviorState.eCanNotBeHurted))
		{
			StartCoroutine(PlayBeAtkAnim(isBeatBack));
			DoCanNotBeHurtedWork(isBeatBack, null);
			return true;
		}
		float finalResistRate = finalAttr.extAttr.resistRate;
		dmg = Mathf.CeilToInt(dmg * (1 - finalResistRate));
		dmg = Mathf.CeilToInt(dmg * (1 - finalAttr.extAttr.mgRate));
		CommonUtils.ClampMinimum2Int(ref dmg, 1);
		
		if (!IsHasBuffState(ActorBuffState.eDmg2Hp) && !isDmg2Hp)
		{
			LoseHp(dmg);
			AttackStatus(BeAttackStatusType.eMagicalHit, this, null, dmg, 0, needSound, type);
		}
		else
		{
			RestoreHp(dmg);
		}
		StartCoroutine(PlayBeAtkAnim(isBeatBack));
		return true;
	}
		
	/// <summary>
	/// Forced magic damage: magical immunity still applies, but eCanNotBeHurted and mgRate are not
	/// checked.
	/// </summary>
	public virtual bool BeForceMagicalAttacked(int dmg, MagicType type, bool isBeatBack = false, bool needSound = true)
	{
		isBeHited = true;
		if (IsHasBuffState(ActorBuffState.eMagicalImmune))
		{
			return true;
		}
		float finalResistRate = finalAttr.extAttr.resistRate;
		dmg = Mathf.CeilToInt(dmg * (1 - finalResistRate));
		CommonUtils.ClampMinimum2Int(ref dmg, 1);
		
		if (!IsHasBuffState(ActorBuffState.eDmg2Hp) && !isDmg2Hp)
		{
			LoseHp(dmg);
			AttackStatus(BeAttackStatusType.eMagicalHit, this, null, dmg, 0, needSound, type);
		}
		else
		{
			RestoreHp(dmg);
		}
		StartCoroutine(PlayBeAtkAnim(isBeatBack));
		return true;
	}
	
	/// <summary>
	/// Armor soaks the hit first and returns what gets through; 0 armor or the attacker's
	/// eArmorIgnorByWeapon lets it all through. Example with 10 armor: 4 damage leaves 6 armor and
	/// returns 0, while 15 damage breaks the armor and returns 5. The absorbed amount is reported
	/// as an eArmor status.
	/// </summary>
	public virtual int DoArmorWork(Actor enemy, int dmg)
	{
		preArmor = curArmor;
		if (curArmor <= 0 || (enemy != null && enemy.IsHasBuffState(ActorBuffState.eArmorIgnorByWeapon)))
		{
			return dmg;
		}
		
		int temp = dmg - curArmor;
		int rest = 0;
		if (temp <= 0)
		{
			temp = Mathf.Abs(temp);
			rest = curArmor - temp;
			curArmor = temp;
			AttackStatus(BeAttackStatusType.eArmor, this, enemy, rest, 0, false, MagicType.eUnknow);
			return 0;
		}
		else
		{
			if (dmg > temp)
			{
				rest = dmg - temp;
				curArmor = 0;
				AttackStatus(BeAttackStatusType.eArmor, this, enemy, rest, 0, false, MagicType.eUnknow);
			}
		}
		return temp;
	}
	
	public virtual bool BePhysicalAttacked(Actor enemy, int dmg, EquipSlot attackHand, bool isBeatBack = false, bool needSound = true)
	{
		if (enemy == null)
		{
			return false;
		}
		isBeHited = true;
		if (IsHasBuffState(ActorBuffState.ePhysicalImmune))
		{
			return true;
		}
		if (IsHasBehaviorState(ActorBehaviorState.eCanNotBeHurted))
		{
			StartCoroutine(PlayBeAtkAnim(isBeatBack));
			DoCanNotBeHurtedWork(isBeatBack, enemy);
			return true;
		}

		if (dmg <= 0)
		{
			dmg = enemy.GetFinalDmg(attackHand);
		}

		// Physical hits are also reduced by mgRate, with a minimum of 1, before armor is applied.
		dmg = TakeExtraDmg(AttackMode.ePhysicalAttack, dmg);
		dmg = Mathf.CeilToInt(dmg * (1 - finalAttr.extAttr.mgRate));
		CommonUtils.ClampMinimum2Int(ref dmg, 1);
		
		// Dealt damage counts only the part above current armor, read before DoArmorWork lowers
		// it.
		if (dmg >= curArmor)
		{
				realTakeDmg += dmg - curArmor;
				enemy.RealDmg = realTakeDmg;
		}
		dmg = DoArmorWork(enemy, dmg);
		
		// A hit fully soaked by armor loses no hp and reports no hit, but still plays the hit
		// animation.
		if (dmg > 0)
		{
			if (!IsHasBuffState(ActorBuffState.eDmg2Hp) && !isDmg2Hp)
			{
				LoseHp(dmg);
				if (!isBeatBack)
				{
					DoRevengeSkillWork(enemy, 2 * dmg, true, MagicType.eUnknow);
				}
				beAttackState = BeAttackStatusType.ePhysicalHit;
				AttackStatus(BeAttackStatusType.ePhysicalHit, this, enemy, dmg, 0, needSound, MagicType.eUnknow);
			}
			else
			{
				RestoreHp(dmg);
				realTakeDmg = 0;
				enemy.RealDmg = 0;
			}
		}
		StartCoroutine(PlayBeAtkAnim(isBeatBack));
		return true;
	}
	
	/// <summary>
	/// Damage from no attacker: immunity, mgRate and armor apply, with no revenge and no dealt
	/// totals.
	/// </summary>
	public virtual bool BePhysicalAttacked(int dmg, bool isBeatBack, bool needSound)
	{
		isBeHited = true;
		if (IsHasBuffState(ActorBuffState.ePhysicalImmune))
		{
			return true;
		}
		if (IsHasBehaviorState(ActorBehaviorState.eCanNotBeHurted))
		{
			StartCoroutine(PlayBeAtkAnim(isBeatBack));
			DoCanNotBeHurtedWork(isBeatBack, null);
			return true;
		}

		dmg = Mathf.CeilToInt(dmg * (1 - finalAttr.extAttr.mgRate));
		CommonUtils.ClampMinimum2Int(ref dmg, 1);
		dmg = DoArmorWork(null, dmg);
		
		if (dmg > 0)
		{
			if (!IsHasBuffState(ActorBuffState.eDmg2Hp) && !isDmg2Hp)
			{
				LoseHp(dmg);
				AttackStatus(BeAttackStatusType.ePhysicalHit, this, null, dmg, 0, needSound, MagicType.eUnknow);
			}
			else
			{
				RestoreHp(dmg);
			}
		}
		StartCoroutine(PlayBeAtkAnim(isBeatBack));
		return true;
	}
	
	/// <summary>
	/// Forced physical damage skips immunity, mgRate, armor and the minimum of 1; 0 or less changes
	/// nothing but still animates.
	/// </summary>
	public virtual bool BeForcePhysicalAttacked(int dmg, bool isBeatBack = false, bool needSound = true)
	{
		isBeHited = true;
		
		if (dmg > 0)
		{
			if (!IsHasBuffState(ActorBuffState.eDmg2Hp) && !isDmg2Hp)
			{
				LoseHp(dmg);
				AttackStatus(BeAttackStatusType.ePhysicalHit, this, null, dmg, 0, needSound, MagicType.eUnknow);
			}
			else
			{
				RestoreHp(dmg);
			}
		}
		StartCoroutine(PlayBeAtkAnim(isBeatBack));
		return true;
	}

	/// <summary>
	/// Only physical and magical hits queue a floating number; the crit mark comes from the
	/// attacker's last CalculateDmg.
	/// </summary>
	public virtual void AttackStatus(BeAttackStatusType status, Actor actor,
	                         Actor enemy, int dmg, float mgRate, bool needSound, MagicType magicType)
	{
		Vector3 showInfoPos = GetInfoShowPos();
		bool isCritical = false;
		if (enemy != null)
		{
			isCritical = enemy.FinalAttr.isCritical;
		}
		
		switch (status)
		{
		case BeAttackStatusType.ePhysicalHit:
			Debug.Log(actorName + " Be Physic Attacked");
			infoQueue.Enqueue(new InfoShowObject(showInfoPos, dmg.ToString(), Color.red, false, isCritical));

			break;
		case BeAttackStatusType.eMagicalHit:
			Debug.Log(actorName + " Be Magic Attacked");
			Color color = Color.red;
			infoQueue.Enqueue(new InfoShowObject(showInfoPos, dmg.ToString(), color, false, isCritical));
			break;
		case BeAttackStatusType.eDodge:
			Debug.Log(actorName + " Dodged");
			break;
		case BeAttackStatusType.eBlock:
			Debug.Log(actorName + " Blocked");
			break;
		case BeAttackStatusType.eImmune:
			Debug.Log(actorName + " Immuned");
			break;
		case BeAttackStatusType.eArmor:
			Debug.Log(actorName + "Armor Against");
			break;
		}
	}

	/// <summary>
	/// Runs from last to first, so an affix that removes itself during AutoWork does not make the
	/// loop skip one that is still waiting.
	/// </summary>
	public void IteratorList(List<AffixSkillBase> list)
	{
		if (list == null)
		{
			return;
		}
		for (int i = list.Count - 1; i >= 0; i--)
		{
			AffixSkillBase affix = list[i];
			if (affix != null)
			{
				affix.AutoWork();
			}
		}
	}

	public void IteratorArrayList(ArrayList list)
	{
		if (list == null)
		{
			return;
		}
		for (int i = list.Count - 1; i >= 0; i--)
		{
			AutoWorkBase abase = (AutoWorkBase)list[i];
			if (abase != null)
			{
				abase.AutoWork();
			}
		}
	}

	/// <summary>
	/// Runs front to back, aiming each affix at the enemy, and rechecks death after each one so a
	/// lethal affix marks the actor dead at once.
	/// </summary>
	protected void IteratorAffixList(List<AffixSkillBase> iteratorList, Actor enemy)
	{
		for (int i = 0; i < iteratorList.Count; i++)
		{
			AffixSkillBase affix = iteratorList[i];
			if (affix == null)
			{
				continue;
			}
			affix.SetTarget(enemy);
			affix.AutoWork();
			CheckState();
		}
	}

	public void DoRoundByList()
	{
		IteratorArrayList(autoworkList);
	}

	public void DoAffixRoundByList()
	{
		IteratorList(roundAffixList);
	}

	public void DoGridTurnOverByList()
	{
		IteratorList(gridTurnOverAffixList);
	}

	public void DoGridRoundByList()
	{
		IteratorList(gridRoundAffixList);
	}

	/// <summary>
	/// A dead actor does nothing and returns false; a petrified one skips its round affixes and
	/// auto work but returns true.
	/// </summary>
	public virtual bool AutoWork()
	{
		if (state == ActorState.eDied)
		{
			return false;
		}
		if (!IsHasDebuffState(ActorDebuffState.ePetrochemical))
		{
			DoAffixRoundByList();
			DoRoundByList();
		}
		return true;
	}

	public void ClearAttackActor()
	{
		attackActor = null;
	}

	public void ClearBeAttackActor()
	{
		if (beAttackActor != null)
		{
			// Clears the hit flag on the previous target before dropping the reference.
			beAttackActor.isBeHited = false;
			beAttackActor = null;
		}
	}

	public virtual void OnActorDied()
	{
		if (onDiedTrigger != null)
		{
			onDiedTrigger.Invoke();
		}
	}

	public virtual void CheckIsTwoOffensiveEquips()
	{}

	public override void OnLeftClick()
	{
	}

	public override void OnRightClick()
	{	
	}

	protected virtual void DoCanNotBeHurtedWork(bool isBeatBack, Actor enemy)
	{}

	public virtual void CheckRoundEnd(bool isForce = false)
	{}

	protected virtual void CalculateHit()
	{}

	protected virtual void CalculateDodge()
	{}

	protected virtual void CalculateBlk()
	{}

	/// <summary>
	/// Computes damage for one hand into finalAttr.damage. Example: weapon ATK plus bonus 10 and
	/// base damage 20, atkRate 0.1 plus 0.2 for a rod give ceil(30 * 1.3) = 39. A crit multiplies
	/// by GetFixCritical, and by 2 more for a jab-class weapon: ceil(1.5 * 39 * 2) = 117.
	/// </summary>
	protected virtual void CalculateDmg(EquipSlot attackHand, bool isFullCalculate = true)
	{
		finalAttr.damage = 0;
		int attackDamage = 0;
		float WeaponSkillDmg = 1;
		float WaponSubTypeRate = 0.0f;
        if (attackHand != EquipSlot.eUnknow && equipList.Count > 0)
		{
			// The slot enum value is used directly as the index into equipList.
			EquipAttribute equip = equipList[(int)attackHand];
			if (equip != null && equip.isValid)
			{
                if (equip.classType == EquipClassType.eJabClass)
                {
                    WeaponSkillDmg = 2.0f;
                }
                if (equip.subType == EquipSubType.eRod)
                {
					WaponSubTypeRate += 0.2f;
				}
				attackDamage += equip.GetATK() + equip.GetAttrBonus();
			}
		}
	    float atkRate = maxAttr.extAttr.atkRate + WaponSubTypeRate ;
        // The attacker's atkRate debuff lowers damage only on a full calculation, and crits can
        // happen only then.
        if (isFullCalculate)
            atkRate -= debuffAttr.extAttr.atkRate;
        finalAttr.damage += Mathf.CeilToInt((attackDamage + maxAttr.damage) * (1 + atkRate));

        CommonUtils.ClampMinimum2Int(ref finalAttr.damage, 1);
		// eCriticalCall forces a crit and is consumed, and the buff manager's count for it is set
		// to 0.
		if ((IsHasBuffState(ActorBuffState.eCriticalCall) || CommonUtils.CheckRate(finalAttr.extAttr.criticalAtkRate)) && isFullCalculate)
		{
            RemoveBuffState(ActorBuffState.eCriticalCall);
            BuffManagerBase.GetInstance().setBuff(ActorBuffState.eCriticalCall, 0);
            finalAttr.damage = Mathf.CeilToInt(GetFixCritical() * finalAttr.damage * WeaponSkillDmg);
            Debug.Log(actorName + " critical attack, criticalRate = " + finalAttr.extAttr.criticalAtkRate.ToString());
            finalAttr.isCritical = true;
		}
		else
		{
			finalAttr.isCritical = false;
		}
    }

    public virtual float GetFixCritical()
    {
        return 1.5f;
    }

	private void DoRevengeSkillWork(Actor enemy, int dmg, bool isMagicAttack, MagicType type)
	{
		if (IsHasBuffState(ActorBuffState.eRevenge))
		{
			if (isMagicAttack)
			{
				enemy.LoseHp(dmg);
			}
			else
			{
				enemy.LoseHp(dmg);
			}		
		}
	}

	/// <summary>
	/// Builds the armor value used by GetMgRate; eArmorSunderCall is consumed and zeroes both armor
	/// and armorRate for this calculation. Example: armor 50 with debuff 10, rate 0.2 with debuff
	/// 0.1 give ceil(40 * 1.1) = 44.
	/// </summary>
	protected virtual void CalculateArmor(BaseAttribute debuff)
	{
		int armor = equipEnhanceAttr.maxDEF + maxAttr.extAttr.armor;
		float armorRate = maxAttr.extAttr.armorRate;
		if (IsHasDebuffState(ActorDebuffState.eArmorSunderCall))
		{
			RemoveDebuffState(ActorDebuffState.eArmorSunderCall);
			armor = 0;
			armorRate = 0.0f;
		}
		finalAttr.extAttr.armor = Mathf.CeilToInt((armor - debuff.extAttr.armor) * (1 + 
				armorRate - debuff.extAttr.armorRate));
	
	}

	protected float GetMgRate(int enemyLvl, BaseAttribute debuff)
	{
		CalculateArmor(debuff);
		// Example: armor 60 against an enemy at level 3 gives 60 / (60 + 60) = 0.5, plus any flat
		// mgRate, with a cap of 0.75.
		float mgRate = finalAttr.extAttr.armor / (finalAttr.extAttr.armor + enemyLvl * 20.0f) + finalAttr.extAttr.mgRate;
		if (mgRate > 0.75f)
		{
			mgRate = 0.75f;
		}
		return mgRate;
	}

	protected virtual bool HitSamples(float rate)
    {
        return CommonUtils.CheckRate(rate);
    }
	
	protected bool CheckIsHit(float enemyHitRate, int enemyLvl, EquipSlot attackHand)
	{
        CalculateHit();
        // The final chance is the attacker's hit rate minus this actor's dodge rate, after the
        // CalculateHit hook has run.
        float hitRate = enemyHitRate - finalAttr.extAttr.dodgeRate;
         
		return HitSamples(hitRate);
	}

	protected bool CheckIsBlock()
	{
		CalculateBlk();
		float blockRate = finalAttr.extAttr.blkRate;
		// Block chance is capped at 75 percent.
		if (blockRate > 0.75f)
		{
			blockRate = 0.75f;
		}
		return CommonUtils.CheckRate(blockRate);
	}

	public int GetFinalDmg(EquipSlot attackHand = EquipSlot.eMainHand)
	{
		// calculate dmg according to the type of weapon
		CalculateDmg(attackHand);
		return finalAttr.damage;
	}

	protected void PutOnEquips()
	{
		if (equipList == null)
		{
			return;
		}
		for (int i = 0; i < equipList.Count; i++)
		{
			EquipAttribute eq = equipList[i];
			if (eq != null)
			{
				eq.PutOn(false);
			}
		}
	}

	/// <summary>
	/// Returns null if either attribute layer is missing. eGetAll sums base and enhancement,
	/// eGetBase uses the base alone, and eGetEnhance uses the enhancement alone and is not made
	/// final.
	/// </summary>
	public virtual EquipAttribute GetTotalAttrVal(AttrOperateAction act = AttrOperateAction.eGetAll)
	{
		if (baseAttr == null || enhanceAttr == null)
		{
			return null;
		}

		EquipAttribute eaFinal = new EquipAttribute();
		bool isClone = true;
		bool isFinal = true;
		switch (act)
		{
		case AttrOperateAction.eGetAll:	
			eaFinal.AddVal(baseAttr);
			eaFinal.AddVal(enhanceAttr, true);
			break;
		case AttrOperateAction.eGetBase:
			eaFinal.AddVal(baseAttr, true);
			break;
		case AttrOperateAction.eGetEnhance:
			eaFinal.AddVal(enhanceAttr);
			isFinal = false;
			break;
		}
		return (EquipAttribute)eaFinal.GenerateFinal(isFinal, isClone);
	}

	/// <summary>
	/// Rebuilds all attributes from scratch, then sets hp to a share of the full value: 200 at 0.3
	/// gives 60.
	/// </summary>
	public void BackToLife(float rate)
	{
		InitAttr(true, true, true);
		state = ActorState.eAlive;
		finalAttr.hp = Mathf.CeilToInt(maxAttr.GetFullHp() * rate);
	}

	/// <summary>
	/// Revives without rebuilding attributes, so buffs and current values other than hp stay as
	/// they are.
	/// </summary>
	public void BackToLifeEx(float rate)
	{
		state = ActorState.eAlive;
		finalAttr.hp = Mathf.CeilToInt(maxAttr.GetFullHp() * rate);
	}

	public void RestoreHp(int restore)
	{
		RestoreHpByClamp(restore);
	}

	/// <summary>
	/// A dead actor cannot heal. Under eHpCanNotBeRestored hp does not change and a fly effect
	/// plays toward the monster found by GameData. The green number is queued even if hp is already
	/// full, and isClamp false lets hp go above full.
	/// </summary>
	public void RestoreHpByClamp(int restore, bool isClamp = true)
	{
		if (state == ActorState.eDied)
		{
			return;
		}	
		if (!IsHasBehaviorState(ActorBehaviorState.eHpCanNotBeRestored))
		{
			infoQueue.Enqueue(new InfoShowObject(GetInfoShowPos(), restore.ToString(), Color.green, true, false));
			finalAttr.hp += restore;
			if (finalAttr.hp > maxAttr.GetFullHp() && isClamp)
			{
				finalAttr.hp = maxAttr.GetFullHp();
			}
		}
		else
		{
			Monster mon = GameData.FindHpRestoreLockMonster();

			if (mon)
				SkillFxManager.HpFly(new Vector3(GameMacro.HeroPosition.x,GameMacro.HeroPosition.y,0),mon.transform.localPosition);
		}
	}

	public void ForceRestoreAllHp()
	{
		finalAttr.hp = maxAttr.GetFullHp();
	}

	public void RestoreHp(float rate)
	{
		RestoreHp(Mathf.CeilToInt(maxAttr.GetFullHp() * rate));
	}

	public void RestoreHp(float rate, int restore)
	{
		// The rate part and the flat part are added before rounding up: 200 at 0.1 plus 5 gives
		// 25.
		RestoreHp(Mathf.CeilToInt(maxAttr.GetFullHp() * rate + restore));
	}

	public void RestoreAllHp()
	{
		RestoreHp(maxAttr.GetFullHp());
	}

	/// <summary>
	/// At least 1 hp is lost, and minVal 0 lets hp reach 0 unless an undead buff keeps a floor.
	/// </summary>
	public void LoseHp(int lose)
	{
		if (lose < 1)
		{
			lose = 1;
		}
		LoseHpEx(lose, 0);
	}

	public int LoseHp(float rate)
	{
		return LoseHpEx(rate, 0);
	}

	public int LoseAllHp()
	{
		return LoseHp(1.0f);
	}

	/// <summary>
	/// eUndead and eUndeadEx always keep hp at 1 or more. eUndeadOnce acts only when the caller's
	/// floor is not 1: it stops one lethal drop at 1 and is consumed.
	/// </summary>
	public void LoseHpEx(int lose, int minVal = 1)
	{
		finalAttr.hp -= lose;
		if (IsHasBuffState(ActorBuffState.eUndead) || IsHasBuffState(ActorBuffState.eUndeadEx))
		{
			minVal = 1;
		}
		if (minVal != 1)
		{
			if (IsHasBuffState(ActorBuffState.eUndeadOnce))
			{
				minVal = 1;
				if (finalAttr.hp < minVal)
				{
					RemoveBuffState(ActorBuffState.eUndeadOnce);
					finalAttr.hp = minVal;
				}
			}
		}
		if (finalAttr.hp < minVal)
		{
			finalAttr.hp = minVal;
		}
		// Heroes and non-heroes get different hp-loss effects; death is then checked at once.
		if (GetType() != typeof(Hero))
			SkillFxManager.ShowLossHPFx(true,transform.localPosition);
		else
			SkillFxManager.ShowLossHPFx(false, transform.localPosition);

		CheckState();
	}

	public int LoseHpEx(float rate, int minVal)
	{
		// The rate applies to current hp, not to maximum hp: 80 hp at 0.25 loses 20.
		int mag = Mathf.CeilToInt(finalAttr.hp * rate);
		LoseHpEx(mag, minVal);
		return mag;
	}
	
	public int LoseHpByMax(float rate)
	{
		int mag = Mathf.CeilToInt(maxAttr.GetFullHp() * rate);
		LoseHp(mag);
		return mag;
	}

	public void LoseHpMax(float rate)
	{
		baseAttr.extAttr.hpRate -= rate;
	}

	/// <summary>
	/// Scales the reduction by the current multiplier: hpRate 0.2 and rate 0.5 take off 0.6, giving
	/// -0.4, which halves 1.2 to 0.6. Only baseAttr changes, so it shows after the next InitAttr.
	/// </summary>
	public void LoseHpMaxByRate(float rate)
	{
		float bsattr = 1 + baseAttr.extAttr.hpRate;
		baseAttr.extAttr.hpRate -= bsattr * rate;
	}

	public virtual void RestoreMagic(int restore)
	{
		if (!IsHasBehaviorState(ActorBehaviorState.eMpCanNotBeRestored))
		{
			finalAttr.magic += restore;
			if (finalAttr.magic > maxAttr.GetFullMp())
			{
				finalAttr.magic = maxAttr.GetFullMp();
			}
		}
		else
		{
            Monster mon = GameData.FindMpRestoreLockMonster(null);
			
           if (mon)
                SkillFxManager.ManaFly(SkillFxManager.GetHeroManaFlyPosition(this), mon.transform.localPosition);
		}
	}

	public void RestoreMagic(float rate)
	{
		RestoreMagic(Mathf.CeilToInt(maxAttr.GetFullMp() * rate));
	}

	public float GetMagicRate()
	{
		return finalAttr.magic * 1.0f / maxAttr.GetFullMp();
	}

	public void RestoreAllMagic()
	{
		RestoreMagic(maxAttr.GetFullMp());
	}

	public void LoseAllMagic()
	{
		LoseMagic(maxAttr.GetFullMp());
	}

	public void LoseMagic(int lose)
	{
		finalAttr.magic -= lose;
		if (finalAttr.magic < 0)
		{
			finalAttr.magic = 0;
		}
        else if (finalAttr.magic == 0 && GetType() == typeof(Hero))
        {
            Singleton2Mono<AudioManager>.GetInstance().PlayManaRunout();
        }
	}

	public virtual void RestoreAmor(int restore)
	{
		preArmor = curArmor;
		curArmor += restore;
		CommonUtils.ClampMaximum2Int(ref curArmor, maxArmor);
	}

	public void RestoreAllArmor()
	{
		RestoreAmor(maxArmor - curArmor);
	}
	
	public void LoseArmor(int lose)
	{
		preArmor = curArmor;
		curArmor -= lose;
		CommonUtils.ClampMinimum2Int(ref curArmor, 0);
	}
	
	public void LoseArmorByRate(float rate)
	{
		LoseArmor(Mathf.CeilToInt(rate * maxArmor));
	}
	
	/// <summary>
	/// Unlike RestoreAmor, this can raise current armor above maxArmor.
	/// </summary>
	public virtual void ForceRestoreArmor(int restore)
	{
		preArmor = curArmor;
		curArmor += restore;
	}

	/// <summary>
	/// Adds to the lasting enhancement and, by default, rebuilds without a reset, so current hp and
	/// mp shift by the change in maximums.
	/// </summary>
	public void AttrMaxEnhance(BaseAttribute attr, bool isRefresh = true)
	{
		if (attr != null)
		{
			enhanceAttr.AddVal(attr);
			if (isRefresh)
			{
				InitAttr(false, false);
			}
		}
	}

	/// <summary>
	/// Raises max hp directly without a rebuild; a full actor stays full, otherwise current hp is
	/// unchanged.
	/// </summary>
	public void HpMaxEnhanceOnly(int hp)
	{
		if (hp > 0)
		{
			BaseAttribute attr = new BaseAttribute();
			attr.hp += hp;
			enhanceAttr.AddVal(attr);
			bool wasFull = HpRate >= 1.0f;
			maxAttr.hp += hp;
			if (wasFull)
			{
				finalAttr.hp = maxAttr.hp;
			}
		}
	}

	public void AttrMaxDebuff(BaseAttribute attr)
	{
		if (attr != null)
		{
			debuffAttr.AddVal(attr);
		}
	}

	public void FirstStrike(Actor target)
	{
		if (target == null)
		{
			return;
		}
		// The first strike goes to this actor with chance dex / (dex + target dex): 30 against 10
		// gives 0.75; otherwise the target attacks first.
		float rate = (1.0f * finalAttr.dex / (finalAttr.dex + target.finalAttr.dex));
		if (CommonUtils.CheckRate(rate))
		{
			Attack(target, true);
		}
		else
		{
			target.Attack(this, true);
		}
	}

	// Functions
	public virtual Vector3 GetInfoShowPos()
	{
		Vector3 size;
		if (transform.GetComponent<Renderer>() != null)
		{
			size = transform.GetComponent<Renderer>().bounds.max - transform.GetComponent<Renderer>().bounds.min;
		}
		else
		{
			size = new Vector3(0, 0, 0);
		}
		Vector3 localPosition = transform.localPosition;
		return new Vector3(localPosition.x,localPosition.y, localPosition.z);
	}

	public virtual void SetAttackMode(EquipSlot slotType)
	{}

	public virtual void ForceInit()
	{
		Awake();
	}

	#region Animation Calls

	public virtual IEnumerator PlayAtkAnim(bool checkRoundend = true)
	{
		if (checkRoundend)
			isAtkRoundEnd = true;
		yield return 0;
	}

	public virtual IEnumerator PlayBeAtkAnim(bool isBeatBack)
	{
		isBeAtkRoundEnd = true;
		yield return 0;
	}

	public virtual IEnumerator PlayDodgeAnim()
	{
		isBeAtkRoundEnd = true;
		yield return 0;
	}

	/// <summary>
	/// Runs until stopped. Normally it shows one queued number every 0.2 seconds; in the died mode
	/// it shows queued numbers without waiting between them.
	/// </summary>
	public virtual IEnumerator PlayInfoShow(bool isDied)
	{
		while (true)
		{
			if (infoQueue.Count > 0)
			{
				if (isDied)
				{
					for (int i = 0; i < infoQueue.Count; i++)
					{
						InfoShowObject infoObject = infoQueue.Dequeue();
                        InfoShowFactory.Generate(infoObject);
					}
					yield return 0;
				}
				else
				{
					InfoShowObject infoObject = infoQueue.Dequeue();
					InfoShowFactory.Generate(infoObject);
                    yield return new WaitForSeconds(0.2f);
				}
			}
			yield return 0;
		}
	}

    public void PushShowInfo(string info, Color color)
    {
        infoQueue.Enqueue(new InfoShowObject(GetInfoShowPos(), info, color, false, false));
    }

	public virtual void Disappear()
	{
		isAppeared = false;
		// Queued numbers are dropped so nothing from before shows after Reappear.
		infoQueue.Clear();
	}

	public virtual void Reappear()
	{
		if (state != ActorState.eDied)
		{
			// Starts a new info coroutine each time the actor reappears alive, and registers the
			// actor for auto work.
			StartCoroutine(PlayInfoShow(false));
			GameData.AddAutoWork(this);
		}

		isAppeared = true;
	}
	#endregion

	public EquipAttribute GetEquipBySlot(EquipSlot slot)
	{
		return equipList[(int)slot];
	}

	public bool CheckIsEquiped(EquipSlot slot)
	{
        // Indexes by slot, so the list must already hold an entry for every slot.
        return (equipList[(int)slot] != null);
	}

	public bool CheckHelpHandIsOffensive()
	{
		if (CheckIsEquiped(EquipSlot.eHelpHand) && GetEquipBySlot(EquipSlot.eHelpHand).type == EquipType.eOffensive)
		{
		
			return true;
		}
		return false;
	}

    public void ClearSkillBase(ArrayList list)
    {
        if (list == null || list.Count <= 0)
        {
            return;
        }
        for (int i = list.Count - 1; i >= 0; i--)
        {
            if (list.Count == 0)
            {
                break;
            }
            // DoUnInit can remove more than one entry, so the index is pulled back inside the list
            // before each read.
            if (list.Count <= i)
            {
                i = list.Count - 1;
            }
            SkillBase skill = list[i] as SkillBase;
            if (skill != null)
            {
                skill.DoUnInit();
            }
        }
    }

    public void ClearSkillBaseByLevel(ArrayList list)
    {
        if (list == null || list.Count <= 0)
        {
            return;
        }
        for (int i = list.Count - 1; i >= 0; i--)
        {
            SkillBase skill = list[i] as SkillBase;
            if (skill != null && skill.isClearByLevel)
            {
                skill.DoUnInit();
            }
        }
    }

    /// <summary>
    /// Calls RemoveTarget on each affix from the end, re-bounding the index as entries are removed,
    /// then empties the list.
    /// </summary>
    public void ClearAffixList(List<AffixSkillBase> list)
    {
        if (!CommonUtils.IsListValid<AffixSkillBase>(list))
        {
            return;
        }
        for (int i = list.Count - 1; i >= 0 ; i--)
        {
            if (list.Count == 0)
            {
                break;
            }
            if (list.Count <= i)
            {
                i = list.Count - 1;
                Debug.Log("clear occur");
            }
            AffixSkillBase affix = list[i];
            if (affix != null)
            {
                affix.RemoveTarget();
            }
        }
        list.Clear();
    }

    public void ClearAffixListByLevel(List<AffixSkillBase> list)
    {
        if (!CommonUtils.IsListValid<AffixSkillBase>(list))
        {
            return;
        }
        for (int i = list.Count - 1; i >= 0 ; i--)
        {
            AffixSkillBase affix = list[i];
            if (affix != null && affix.isClearByLevel)
            {
                affix.RemoveTarget();
            }
        }
    }

    public void ResetAffixListByLevel(List<AffixSkillBase> list)
    {
        if (!CommonUtils.IsListValid<AffixSkillBase>(list))
        {
            return;
        }
        foreach (AffixSkillBase affix in list)
        {
            if (affix != null && affix.isResetByLevel)
            {
                affix.ResetTarget();
            }
        }
    }

    public void SetAffixListState(List<AffixSkillBase> list, bool isSuspend)
    {
        if (!CommonUtils.IsListValid<AffixSkillBase>(list))
        {
            return;
        }
        foreach (AffixSkillBase affix in list)
        {
            if (affix != null)
            {
                if (isSuspend)
                {
                    affix.Suspend();
                }
                else
                {
                    affix.Resume();
                }
            }
        }
    }

    /// <summary>
    /// Empties all ten affix lists.
    /// </summary>
    public virtual void RemoveAllAffix()
    {
		ClearAffixList(attrAffixList);
		ClearAffixList(roundAffixList);
		ClearAffixList(gridTurnOverAffixList);
		ClearAffixList(gridRoundAffixList);
		ClearAffixList(combatBeforeAtkAffixList);
		ClearAffixList(combatAtkAffixList);
		ClearAffixList(combatBeforeBeAtkAffixList);
		ClearAffixList(combatBeAtkAffixList);
		ClearAffixList(equipReplaceAffixList);
		ClearAffixList(diedAffixList);
    }

    /// <summary>
    /// attrAffixList and combatBeforeBeAtkAffixList are not suspended or resumed here; GameData's
    /// event work for this actor is.
    /// </summary>
    public virtual void SetAllAffixState(bool isSuspend)
    {
        SetAffixListState(roundAffixList, isSuspend);
        SetAffixListState(gridTurnOverAffixList, isSuspend);
        SetAffixListState(gridRoundAffixList, isSuspend);
        SetAffixListState(combatBeforeAtkAffixList, isSuspend);
        SetAffixListState(combatAtkAffixList, isSuspend);
        SetAffixListState(combatBeAtkAffixList, isSuspend);
        SetAffixListState(equipReplaceAffixList, isSuspend);
        SetAffixListState(diedAffixList, isSuspend);
        GameData.SetEventWorkListState(this, isSuspend);
    }

    public virtual void RemoveAllSkills()
    {}

	public virtual void StopAllAnim()
	{
		isRoundEnd = true;
		// This also stops the PlayInfoShow loop, so floating numbers stop until a new one is
		// started by Reappear or by death.
		StopAllCoroutines();
	}
}
