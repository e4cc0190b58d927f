/*
 * Runs one skill cast by one combatant against another and turns it into buffs, heals, gold
 * changes or an attack. DoSkill stores the skill, caster and target in fields, shows a cut-in, and
 * chains timed stages through DoProcess. SkillCutInCallback shows early effects, charges spirit
 * and waits the cast time. DoSkillCallback then branches on the skill id to apply the effect. Some
 * ids start a tap-count skill check, or roll a random value for an AI caster, and the check's
 * callback builds the final damage from bounds kept in shared fields. Those fields must not change
 * until the last stage of a cast has run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Derives through Singleton from a component type that can start coroutines, since DoProcess calls
/// StartCoroutine. Other code reaches the single instance through
/// Singleton&lt;SkillController&gt;.Instance.
/// </summary>
public class SkillController : Singleton<SkillController>
{
	public GameObject skillSelectPrefab;

	public Transform[] transforms;

	public List<GameObject> allSkillSelectPrefab = new List<GameObject>();

	/// <summary>
	/// Skill being cast. DoSkill sets it and every later stage reads it, including skill-check
	/// callbacks that can fire after DoSkillCallback has already returned.
	/// </summary>
	private SkillDataVO.Data sk;

	/// <summary>
	/// Receiver of debuffs, forced damage and target heals. It is set per cast in DoSkill.
	/// </summary>
	private PlayerController target;

	/// <summary>
	/// Caster. Its isAI flag picks between the interactive skill check and the random AI roll, and
	/// also decides the gold fields used by skills 7, 201 and 202.
	/// </summary>
	private PlayerController self;

	/// <summary>
	/// Serialized, but every skill-check branch in DoSkillCallback writes both bounds before
	/// starting a check, so inspector values matter only until the first check. In the multiplier
	/// check it is the floor multiplier; in the additive check it is the floor added damage, and it
	/// can be negative (skill 47 uses -500).
	/// </summary>
	[SerializeField]
	private float lowestMultiplierRate;

	/// <summary>
	/// Upper bound paired with lowestMultiplierRate. A skill check with 30 or more taps returns
	/// this value directly.
	/// </summary>
	[SerializeField]
	private float highestMultiplierRate;

	/// <summary>
	/// Value drawn for an AI caster between the two bounds. Both check callbacks use it in place of
	/// the tap-derived result whenever self.isAI is true.
	/// </summary>
	private float aiMultiplierRate;

	/// <summary>
	/// Base damage for skill-check skills, set before the check starts. It is multiplied by the
	/// check result in InitSkillCheckCallback and has the result added to it in
	/// InitSkillCheckCallbackNoneMultiplier. The purely additive skills set it to 0.
	/// </summary>
	private float damage;

	/// <summary>
	/// Particle name derived once from the skill id in DoSkill. Every branch reuses it, either
	/// passing it to DoMagicalAttackButton or to ShowSkillParticle.
	/// </summary>
	private string currentParticleName;

	/// <summary>
	/// Holds only one pending callback. If DoProcess is called again before a wait ends, the
	/// earlier coroutine also invokes the newer callback when its own wait ends.
	/// </summary>
	private Action processCallback;

	public void DoAvailableSkill(int slot)
	{
	}

	/// <summary>
	/// Scans GameController's skillDataVO.data in order and returns the first entry with a matching
	/// id. An id that appears twice resolves to its earliest entry, and an unknown id returns null,
	/// which callers must handle.
	/// </summary>
	public SkillDataVO.Data DoGetSkillData(int id)
	{
		for (int i = 0; i < Singleton<GameController>.Instance.skillDataVO.data.Length; i++)
		{
			if (Singleton<GameController>.Instance.skillDataVO.data[i].id == id)
			{
				return Singleton<GameController>.Instance.skillDataVO.data[i];
			}
		}
		return null;
	}

	public void DoSelectAvailableSkill(int id)
	{
	}

	public void DoSkill(SkillDataVO.Data sk, PlayerController target, PlayerController self)
	{
		// The start sound plays before any state is stored, so it sounds even for the cut-in stage
		// alone.
		Singleton<GameController>.Instance.PlaySoundEffect("SkillStart");
		// The name is cached here so that the cut-in, cast and effect stages all show the same
		// particle for this cast.
		currentParticleName = Singleton<GameController>.Instance.ConvertStringN0(sk.id);
		// All three fields must be assigned before DoProcess below, because both timed callbacks
		// read them instead of taking parameters.
		this.sk = sk;
		this.target = target;
		this.self = self;
		// The cut-in receives the caster's AI flag, the portrait name found by looking up unit
		// data with the saved character id, and the skill name.
		Singleton<GameController>.Instance.ShowUnitCutIn(self.isAI, Singleton<GameController>.Instance.GetUnitDataVO(self.saveCharacterDataVO.id).photoName, sk.skillName, 0);
		// A fixed two-second wait covers the cut-in, after which SkillCutInCallback continues the
		// cast.
		DoProcess(2f, SkillCutInCallback);
	}

	private void SkillCutInCallback()
	{
		// Early heal sounds and particles fire before spirit is charged, so they appear at the
		// start of the cast time rather than at resolution.
		CheckSkillParticleBeforeCastTimer();
		// When CheckIsHadSkillInSlot(133) is true the spirit cost is not charged. 133 is also one
		// of the ids DoSkillCallback treats as passive.
		if (!self.CheckIsHadSkillInSlot(133))
		{
			// Both the skill's sp cost and its castTimer go to DoUseSpiritPoint.
			self.DoUseSpiritPoint(sk.sp, sk.castTimer);
		}
		// The effect lands castTimer seconds after this point, so the total delay from DoSkill is
		// 2 + castTimer seconds; for example, a castTimer of 1.5 resolves 3.5 seconds after the
		// cast starts.
		DoProcess(sk.castTimer, DoSkillCallback);
	}

	private void CheckSkillParticleBeforeCastTimer()
	{
		// Type 4 gets its Heal sound here, at cast start. Types 2 and 3 get their sounds only at
		// resolution in DoSkillCallback.
		if (sk.type == 4)
		{
			Singleton<GameController>.Instance.PlaySoundEffect("Heal");
		}
		// These five ids show their particle before the cast time. For 4, 32, 76 and 228 it is the
		// only ShowSkillParticle call this file makes, because their branches in DoSkillCallback
		// only heal. Skill 70 shows the particle again when it resolves.
		if ((sk.id == 4 || sk.id == 32 || sk.id == 70 || sk.id == 76 || sk.id == 228) ? true : false)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
		}
	}

	private void DoSkillCallback()
	{
		// Buff and debuff sounds are chosen by skill type, not by id, and play before the effect
		// branch runs.
		if (sk.type == 2)
		{
			Singleton<GameController>.Instance.PlaySoundEffect("Buff");
		}
		else if (sk.type == 3)
		{
			Singleton<GameController>.Instance.PlaySoundEffect("Debuff");
		}
		// Runs for every skill id before branching, including passives and ids with no branch.
		self.DoChanceMagicalAttack();
		// One branch per id. An id with no branch falls straight through to the refresh calls at
		// the end of the method.
		if (sk.id == 1)
		{
			// Attack branches pass a damage value and a multiplier to the caster's
			// DoMagicalAttackButton together with the particle name. Here that is physicalAttack
			// with a multiplier of 2.
			self.DoMagicalAttackButton(self.characterDataVO.physicalAttack, 2f, currentParticleName);
		}
		else if (sk.id == 2)
		{
			// Buff branches share one pattern: show the particle, fill a new BuffDataVO with the
			// skill id, debuff and stack flags, turn counts and the skill name as text, set the
			// stat fields, add it to self or target, and end with DoSkipFromAnyProcess on the
			// caster.
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			// xTurn always starts equal to xTurnMax. Most buffs use 0; the damage-over-time buffs
			// use 1 or 2.
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.isStun = true;
			// The stun goes to the target's character data, not the caster's, even though the
			// caster ends the turn.
			target.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 3)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// The buff's fleeRate copies the caster's current fleeRate at cast time; for example,
			// a fleeRate of 15 yields a buff fleeRate of 15.
			buffDataVO.fleeRate = self.characterDataVO.fleeRate;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 4)
		{
			// Heals five times magicalAttack, so 40 magicalAttack heals 200. Its particle was
			// already shown by CheckSkillParticleBeforeCastTimer.
			self.DoHealHealthPoint(5 * self.characterDataVO.magicalAttack);
		}
		else if (sk.id == 5)
		{
			// Fixed damage value of 10 that does not depend on any stat.
			self.DoMagicalAttackButton(10f, 1f, currentParticleName);
		}
		else if (sk.id == 6)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.sAgi = 10;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 7)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			// The same player object records both outcomes: a human caster adds to stealGold and
			// an AI caster adds to loseGold.
			if (!self.isAI)
			{
				Singleton<GameController>.Instance.player.stealGold++;
			}
			else
			{
				Singleton<GameController>.Instance.player.loseGold++;
			}
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 8)
		{
			// Passive ids have no active effect; casting one only ends the caster's action through
			// ThisIsPassiveSkill.
			ThisIsPassiveSkill();
		}
		else if (sk.id == 9)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 10)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 11)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// attackCheckHarder is set on a buff placed on the target, for two turns.
			buffDataVO.attackCheckHarder = 1f;
			target.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 12)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			// Unlike most buffs this one lasts one turn and changes no stat field; only its id and
			// presence are recorded.
			buffDataVO.turn = 1;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 13)
		{
			// Uses magicalAttack with a multiplier of 3.
			self.DoMagicalAttackButton(self.characterDataVO.magicalAttack, 3f, currentParticleName);
		}
		else if (sk.id == 14)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.sStr = 20;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 15)
		{
			// The damage value sums physicalAttack and the sStr stat, for example 80 + 20 = 100 at
			// multiplier 1.
			self.DoMagicalAttackButton(self.characterDataVO.physicalAttack + self.characterDataVO.sStr, 1f, currentParticleName);
		}
		else if (sk.id == 16)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 17)
		{
			self.DoMagicalAttackButton(self.characterDataVO.physicalAttack + self.characterDataVO.magicalAttack, 1f, currentParticleName);
		}
		else if (sk.id == 18)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 19)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 20)
		{
			float power = 1f;
			// There are two independent 25% rolls on 1–100, and the second overrides the first:
			// power 3 has a 25% chance, power 2 has 0.75 × 0.25 = 18.75%, and power 1 has the
			// remaining 56.25%.
			if (UnityEngine.Random.Range(1, 101) <= 25)
			{
				power = 2f;
			}
			if (UnityEngine.Random.Range(1, 101) <= 25)
			{
				power = 3f;
			}
			self.DoMagicalAttackButton(self.characterDataVO.physicalAttack, power, currentParticleName);
		}
		else if (sk.id == 21)
		{
			// Same roll scheme as skill 20, but the damage value is based on magicalAttack.
			float power = 1f;
			if (UnityEngine.Random.Range(1, 101) <= 25)
			{
				power = 2f;
			}
			if (UnityEngine.Random.Range(1, 101) <= 25)
			{
				power = 3f;
			}
			self.DoMagicalAttackButton(self.characterDataVO.magicalAttack, power, currentParticleName);
		}
		else if (sk.id == 22)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			// The second roll overrides the first, so the stun lasts 3 turns 25% of the time, 2
			// turns 0.75 × 0.5 = 37.5%, and 1 turn 37.5%.
			int turn = 1;
			if (UnityEngine.Random.Range(1, 101) <= 50)
			{
				turn = 2;
			}
			if (UnityEngine.Random.Range(1, 101) <= 25)
			{
				turn = 3;
			}
			buffDataVO.turn = turn;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.isStun = true;
			target.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 23)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 24)
		{
			// Fixed damage value of 30.
			self.DoMagicalAttackButton(30f, 1f, currentParticleName);
		}
		else if (sk.id == 25)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.fleeRate = 30f;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 26)
		{
			// The integer Range excludes its upper bound, so the bonus is 1 to 50 and is converted
			// to float before being added.
			float bonusDamage = UnityEngine.Random.Range(1, 51);
			self.DoMagicalAttackButton(self.characterDataVO.magicalAttack + bonusDamage, 1f, currentParticleName);
		}
		else if (sk.id == 27)
		{
			float bonusDamage = UnityEngine.Random.Range(1, 51);
			self.DoMagicalAttackButton(self.characterDataVO.physicalAttack + bonusDamage, 1f, currentParticleName);
		}
		else if (sk.id == 28)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.sStr = 20;
			buffDataVO.sAgi = 20;
			buffDataVO.sVit = 20;
			buffDataVO.sInt = 20;
			buffDataVO.sDex = 20;
			buffDataVO.sLuk = 20;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 29)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 30)
		{
			// Skill-check pattern: store the base damage and the multiplier bounds, then let a
			// human tap through GameController's check, or roll the AI value at once. Either way
			// InitSkillCheckCallback makes the attack. Here the base is magicalAttack and the
			// bounds are 1 to 3.
			damage = self.characterDataVO.magicalAttack;
			lowestMultiplierRate = 1f;
			highestMultiplierRate = 3f;
			if (!self.isAI)
			{
				// The human path returns immediately; the attack happens later, when
				// GameController calls the callback, after the refresh calls at the end of this
				// method have already run.
				Singleton<GameController>.Instance.InitSkillCheck(InitSkillCheckCallback);
			}
			else
			{
				// The float Range includes both ends, so an AI multiplier lies anywhere from 1 to
				// 3. The callback is then called synchronously, and it ignores the tap count
				// because self.isAI is true.
				aiMultiplierRate = UnityEngine.Random.Range(lowestMultiplierRate, highestMultiplierRate);
				InitSkillCheckCallback();
			}
		}
		else if (sk.id == 31)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// The integer Range(1, 3) yields only 1 or 2, so with magicalAttack 50 both defense
			// fields become either 50 or 100.
			float defenseMultiplier = UnityEngine.Random.Range(1, 3);
			buffDataVO.physicalDefense = self.characterDataVO.magicalAttack * defenseMultiplier;
			buffDataVO.magicalDefense = self.characterDataVO.magicalAttack * defenseMultiplier;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 32)
		{
			// Heals magicalAttack squared, so 30 magicalAttack heals 900. The amount grows quickly
			// with the stat.
			self.DoHealHealthPoint(self.characterDataVO.magicalAttack * self.characterDataVO.magicalAttack);
		}
		else if (sk.id == 33)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// Debuff that lowers all six stats of the target by 5 for two turns.
			buffDataVO.sStr = -5;
			buffDataVO.sAgi = -5;
			buffDataVO.sVit = -5;
			buffDataVO.sInt = -5;
			buffDataVO.sDex = -5;
			buffDataVO.sLuk = -5;
			target.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 34)
		{
			float power = 1f;
			// One 25% roll raises the multiplier from 1 to 5.
			if (UnityEngine.Random.Range(1, 101) <= 25)
			{
				power = 5f;
			}
			self.DoMagicalAttackButton(self.characterDataVO.physicalAttack, power, currentParticleName);
		}
		else if (sk.id == 35)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 3;
			// Damage-over-time debuff lasting 3 turns with xTurnMax 1, carrying 1.5 ×
			// physicalAttack; for example, 80 gives 120.
			buffDataVO.xTurnMax = 1;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.damage = self.characterDataVO.physicalAttack * 1.5f;
			target.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 36)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 37)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 38)
		{
			// The attack call comes first, followed by a separate particle and a self flee buff.
			// The particle name therefore goes to both the attack call and ShowSkillParticle.
			self.DoMagicalAttackButton(self.characterDataVO.physicalAttack, 2.5f, currentParticleName);
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.fleeRate = 25f;
			self.characterDataVO.DoAddBuff(buffDataVO);
		}
		else if (sk.id == 39)
		{
			// Attack at multiplier 2 followed by an agility buff. Unlike skill 38, this branch
			// makes no separate ShowSkillParticle call.
			self.DoMagicalAttackButton(self.characterDataVO.physicalAttack, 2f, currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.sAgi = 25;
			self.characterDataVO.DoAddBuff(buffDataVO);
		}
		else if (sk.id == 40)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 41)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 42)
		{
			// Additive-check pattern: the base damage is 0, and
			// InitSkillCheckCallbackNoneMultiplier adds a value between the bounds, here 1 to
			// 1000, then attacks at multiplier 1.
			damage = 0f;
			lowestMultiplierRate = 1f;
			highestMultiplierRate = 1000f;
			if (!self.isAI)
			{
				Singleton<GameController>.Instance.InitSkillCheck(InitSkillCheckCallbackNoneMultiplier);
			}
			else
			{
				aiMultiplierRate = UnityEngine.Random.Range(lowestMultiplierRate, highestMultiplierRate);
				InitSkillCheckCallbackNoneMultiplier();
			}
		}
		else if (sk.id == 43)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 44)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 45)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 46)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 6;
			buffDataVO.xTurnMax = 2;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.damage = self.characterDataVO.physicalAttack * 1.25f;
			target.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 47)
		{
			damage = 0f;
			// Bounds of -500 to 500 mean the added damage can be negative, for example -500 with
			// four or fewer taps.
			lowestMultiplierRate = -500f;
			highestMultiplierRate = 500f;
			if (!self.isAI)
			{
				Singleton<GameController>.Instance.InitSkillCheck(InitSkillCheckCallbackNoneMultiplier);
			}
			else
			{
				aiMultiplierRate = UnityEngine.Random.Range(lowestMultiplierRate, highestMultiplierRate);
				InitSkillCheckCallbackNoneMultiplier();
			}
		}
		else if (sk.id == 48)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.sStr = 100;
			buffDataVO.sVit = -100;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 49)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 50)
		{
			damage = 0f;
			lowestMultiplierRate = 1f;
			highestMultiplierRate = 1000f;
			if (!self.isAI)
			{
				Singleton<GameController>.Instance.InitSkillCheck(InitSkillCheckCallbackNoneMultiplier);
			}
			else
			{
				aiMultiplierRate = UnityEngine.Random.Range(lowestMultiplierRate, highestMultiplierRate);
				InitSkillCheckCallbackNoneMultiplier();
			}
		}
		else if (sk.id == 51)
		{
			// The attack call is made before the target's physicalDefenseRate debuff is added.
			self.DoMagicalAttackButton(self.characterDataVO.physicalAttack, 1f, currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.physicalDefenseRate = -1f;
			target.characterDataVO.DoAddBuff(buffDataVO);
		}
		else if (sk.id == 52)
		{
			// Base physicalAttack with multiplier bounds of 1 to 10.
			damage = self.characterDataVO.physicalAttack;
			lowestMultiplierRate = 1f;
			highestMultiplierRate = 10f;
			if (!self.isAI)
			{
				Singleton<GameController>.Instance.InitSkillCheck(InitSkillCheckCallback);
			}
			else
			{
				aiMultiplierRate = UnityEngine.Random.Range(lowestMultiplierRate, highestMultiplierRate);
				InitSkillCheckCallback();
			}
		}
		else if (sk.id == 53)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// Self buff that raises physicalAttackRate by 5 while lowering physicalDefenseRate by
			// 1.
			buffDataVO.physicalAttackRate = 5f;
			buffDataVO.physicalDefenseRate = -1f;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 54)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.sDex = 50;
			buffDataVO.physicalAttack = 50f;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 55)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.sAgi = 50;
			buffDataVO.fleeRate = 50f;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 56)
		{
			// The agility debuff is added to the target before the check starts, so it is already
			// in place when the delayed attack fires. This branch shows no separate particle.
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.sAgi = -25;
			target.characterDataVO.DoAddBuff(buffDataVO);
			damage = self.characterDataVO.physicalAttack;
			lowestMultiplierRate = 1f;
			highestMultiplierRate = 5f;
			if (!self.isAI)
			{
				Singleton<GameController>.Instance.InitSkillCheck(InitSkillCheckCallback);
			}
			else
			{
				aiMultiplierRate = UnityEngine.Random.Range(lowestMultiplierRate, highestMultiplierRate);
				InitSkillCheckCallback();
			}
		}
		else if (sk.id == 57)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 58)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// Self buff that sets perfectFleeRate to 100 for two turns.
			buffDataVO.perfectFleeRate = 100f;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 59)
		{
			damage = self.characterDataVO.magicalAttack;
			lowestMultiplierRate = 1f;
			highestMultiplierRate = 6f;
			if (!self.isAI)
			{
				Singleton<GameController>.Instance.InitSkillCheck(InitSkillCheckCallback);
			}
			else
			{
				aiMultiplierRate = UnityEngine.Random.Range(lowestMultiplierRate, highestMultiplierRate);
				InitSkillCheckCallback();
			}
		}
		else if (sk.id == 60)
		{
			// The flee buff is added to the caster before the attack call here, the reverse of
			// skill 38.
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.fleeRate = 50f;
			buffDataVO.perfectFleeRate = 50f;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoMagicalAttackButton(self.characterDataVO.physicalAttack, 2f, currentParticleName);
		}
		else if (sk.id == 61)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 62)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// Flat +100 to all four attack and defense fields of the caster for two turns.
			buffDataVO.physicalAttack = 100f;
			buffDataVO.magicalAttack = 100f;
			buffDataVO.physicalDefense = 100f;
			buffDataVO.magicalDefense = 100f;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 63)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// Mirror of skill 62, placed on the target with -100 on each field.
			buffDataVO.physicalAttack = -100f;
			buffDataVO.magicalAttack = -100f;
			buffDataVO.physicalDefense = -100f;
			buffDataVO.magicalDefense = -100f;
			target.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 64)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// Rate debuff of -0.9 on all six stats of the target.
			buffDataVO.sStrRate = -0.9f;
			buffDataVO.sAgiRate = -0.9f;
			buffDataVO.sVitRate = -0.9f;
			buffDataVO.sIntRate = -0.9f;
			buffDataVO.sDexRate = -0.9f;
			buffDataVO.sLukRate = -0.9f;
			target.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 65)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 66)
		{
			// Stun the target first, then attack. The power comes from integer division, so an
			// sInt of 23 gives 4, and any sInt below 5 gives a multiplier of 0.
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.isStun = true;
			target.characterDataVO.DoAddBuff(buffDataVO);
			int power = self.characterDataVO.sInt / 5;
			self.DoMagicalAttackButton(self.characterDataVO.magicalAttack, power, currentParticleName);
		}
		else if (sk.id == 67)
		{
			// Same as skill 66, except the debuff lowers all six stats by 10 instead of stunning.
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.sStr = -10;
			buffDataVO.sAgi = -10;
			buffDataVO.sVit = -10;
			buffDataVO.sInt = -10;
			buffDataVO.sDex = -10;
			buffDataVO.sLuk = -10;
			target.characterDataVO.DoAddBuff(buffDataVO);
			int power = self.characterDataVO.sInt / 5;
			self.DoMagicalAttackButton(self.characterDataVO.magicalAttack, power, currentParticleName);
		}
		else if (sk.id == 68)
		{
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 3;
			buffDataVO.xTurnMax = 1;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// sInt / 5 is integer division done before the float conversion, so an sInt of 23
			// gives damage-over-time 4.0 on the target.
			buffDataVO.damage = self.characterDataVO.sInt / 5;
			target.characterDataVO.DoAddBuff(buffDataVO);
			int power = self.characterDataVO.sInt / 5;
			self.DoMagicalAttackButton(self.characterDataVO.magicalAttack, power, currentParticleName);
		}
		else if (sk.id == 69)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 70)
		{
			// This heals the target, not the caster, by 10% of its max health with the second flag
			// set, and then debuffs it by -0.25 on all stat rates.
			target.DoHealHealthPoint(target.characterDataVO.maxHealthPoint * 0.1f, true);
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.sStrRate = -0.25f;
			buffDataVO.sAgiRate = -0.25f;
			buffDataVO.sVitRate = -0.25f;
			buffDataVO.sIntRate = -0.25f;
			buffDataVO.sDexRate = -0.25f;
			buffDataVO.sLukRate = -0.25f;
			target.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 71)
		{
			// Adds 12.5% of the target's current health to magicalAttack; for example, 100 + 800 ×
			// 0.125 = 200. The damage value therefore shrinks as the target weakens.
			float power = self.characterDataVO.magicalAttack + target.characterDataVO.healthPoint * 0.125f;
			self.DoMagicalAttackButton(power, 1f, currentParticleName);
		}
		else if (sk.id == 72)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.magicalAttackRate = 5f;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 73)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 74)
		{
			// Fixed damage value of 500.
			self.DoMagicalAttackButton(500f, 1f, currentParticleName);
		}
		else if (sk.id == 75)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.physicalDefense = 500f;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 76)
		{
			// Flat heal of 500. Its particle was shown before the cast time.
			self.DoHealHealthPoint(500f);
		}
		else if (sk.id == 77)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.sStr = 25;
			buffDataVO.sAgi = 25;
			buffDataVO.sVit = 25;
			buffDataVO.sInt = 25;
			buffDataVO.sDex = 25;
			buffDataVO.sLuk = 25;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 78)
		{
			// The damage value is sInt / 2 in integer division and the multiplier is sInt × 0.1;
			// an sInt of 15 gives a damage value of 7 and a multiplier of 1.5.
			float power = self.characterDataVO.sInt / 2;
			self.DoMagicalAttackButton(power, self.characterDataVO.sInt * 0.1f, currentParticleName);
		}
		else if (sk.id == 79)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// Debuff of -9999 on the target's sInt and sLuk.
			buffDataVO.sInt = -9999;
			buffDataVO.sLuk = -9999;
			target.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 80)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.sInt = 50;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 81)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 82)
		{
			// The base damage is the caster's agility, with multiplier bounds of 1 to 10.
			damage = self.characterDataVO.sAgi;
			lowestMultiplierRate = 1f;
			highestMultiplierRate = 10f;
			if (!self.isAI)
			{
				Singleton<GameController>.Instance.InitSkillCheck(InitSkillCheckCallback);
			}
			else
			{
				aiMultiplierRate = UnityEngine.Random.Range(lowestMultiplierRate, highestMultiplierRate);
				InitSkillCheckCallback();
			}
		}
		else if (sk.id == 83)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			// Lasts 4 turns with xTurnMax 1 and carries twice the caster's agility as damage, so
			// 30 agility gives 60. It is added to the target.
			buffDataVO.turn = 4;
			buffDataVO.xTurnMax = 1;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.damage = self.characterDataVO.sAgi * 2;
			target.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 84)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 85)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 86)
		{
			// The base damage is sLuk. The additive check adds 0 to 500, so with 20 luck the total
			// ranges from 20 to 520.
			damage = self.characterDataVO.sLuk;
			lowestMultiplierRate = 0f;
			highestMultiplierRate = 500f;
			if (!self.isAI)
			{
				Singleton<GameController>.Instance.InitSkillCheck(InitSkillCheckCallbackNoneMultiplier);
			}
			else
			{
				aiMultiplierRate = UnityEngine.Random.Range(lowestMultiplierRate, highestMultiplierRate);
				InitSkillCheckCallbackNoneMultiplier();
			}
		}
		else if (sk.id == 87)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// Places attackCheckHarder 5 on the target for two turns.
			buffDataVO.attackCheckHarder = 5f;
			target.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 88)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 89)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 90)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// Self buff that sets criticalRate to 99 for two turns.
			buffDataVO.criticalRate = 99f;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 91)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// Self buff that raises physicalAttackRate by 5 and sets attackCheckHarder 5 on the
			// caster itself.
			buffDataVO.physicalAttackRate = 5f;
			buffDataVO.attackCheckHarder = 5f;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 92)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// Self buff with +5 physicalAttackRate and -5 physicalDefenseRate.
			buffDataVO.physicalAttackRate = 5f;
			buffDataVO.physicalDefenseRate = -5f;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 93)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// The first of two separate buffs with the same id added to the target:
			// attackCheckHarder for two turns, then a one-turn stun built from a new BuffDataVO.
			buffDataVO.attackCheckHarder = 5f;
			target.characterDataVO.DoAddBuff(buffDataVO);
			buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 1;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.isStun = true;
			target.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 94)
		{
			// The cost is 10% of the caster's current health, taken before the self-damage call.
			// It is forced on the caster and then reused as the damage value at multiplier 2; for
			// example, 600 health costs 60 and attacks with 60 × 2.
			float healthCost = self.characterDataVO.healthPoint * 0.1f;
			self.ForceTakeDamage(healthCost, self.isAI);
			self.DoMagicalAttackButton(healthCost, 2f, currentParticleName);
		}
		else if (sk.id == 95)
		{
			damage = 0f;
			lowestMultiplierRate = 1f;
			// Additive check with bounds of 1 to 1250 on a base of 0.
			highestMultiplierRate = 1250f;
			if (!self.isAI)
			{
				Singleton<GameController>.Instance.InitSkillCheck(InitSkillCheckCallbackNoneMultiplier);
			}
			else
			{
				aiMultiplierRate = UnityEngine.Random.Range(lowestMultiplierRate, highestMultiplierRate);
				InitSkillCheckCallbackNoneMultiplier();
			}
		}
		else if (sk.id == 96)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			// Self buff with +1 on every stat rate and a healHPRate of 0.1. It lasts 2 turns, with
			// xTurnMax 1.
			buffDataVO.xTurnMax = 1;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.sStrRate = 1f;
			buffDataVO.sAgiRate = 1f;
			buffDataVO.sVitRate = 1f;
			buffDataVO.sIntRate = 1f;
			buffDataVO.sDexRate = 1f;
			buffDataVO.sLukRate = 1f;
			buffDataVO.healHPRate = 0.1f;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 97)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 98)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			// Stackable 10-turn buff of +10 to all stats. Skills 99 and 101 read and extend this
			// same buff id.
			buffDataVO.isStackable = true;
			buffDataVO.turn = 10;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.sStr = 10;
			buffDataVO.sAgi = 10;
			buffDataVO.sVit = 10;
			buffDataVO.sInt = 10;
			buffDataVO.sDex = 10;
			buffDataVO.sLuk = 10;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 99)
		{
			// The multiplier is 100 and the damage value is the stack count of buff 98 truncated
			// to an integer, so 3 stacks attack with 3 × 100 and no stacks with 0.
			int buffCount = (int)self.characterDataVO.GetBuffCount(98, true);
			self.DoMagicalAttackButton(buffCount, 100f, currentParticleName);
		}
		else if (sk.id == 100)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			// SetBuffTurn is called with 0, 10 and true on the caster's own character data; no
			// BuffDataVO is created.
			self.characterDataVO.SetBuffTurn(0, 10, true);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 101)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			// Adds one stack to the caster's existing buff 98, the buff that skill 98 creates.
			self.characterDataVO.AddBuffStack(98, 1);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 102)
		{
			// 20% of the target's current health is read before the forced damage, and the caster
			// heals that same amount; for example, 500 health drains 100.
			float drainedHealth = target.characterDataVO.healthPoint * 0.2f;
			target.ForceTakeDamage(drainedHealth, target.isAI);
			self.DoHealHealthPoint(drainedHealth);
		}
		else if (sk.id == 103)
		{
			// Clears buffs on the target, passing true and the caster's AI flag.
			target.characterDataVO.ClearBuff(true, self.isAI);
		}
		else if (sk.id == 104)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 105)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 106)
		{
			// The damage value sums physicalAttack, sInt and sDex at multiplier 1.
			self.DoMagicalAttackButton(self.characterDataVO.physicalAttack + self.characterDataVO.sInt + self.characterDataVO.sDex, 1f, currentParticleName);
		}
		else if (sk.id == 107)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 3;
			buffDataVO.xTurnMax = 1;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// Damage-over-time equal to magicalAttack, 3 turns with xTurnMax 1, added to the
			// target.
			buffDataVO.damage = self.characterDataVO.magicalAttack;
			target.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 108)
		{
			// Same check setup as skill 30: magicalAttack with bounds of 1 to 3.
			damage = self.characterDataVO.magicalAttack;
			lowestMultiplierRate = 1f;
			highestMultiplierRate = 3f;
			if (!self.isAI)
			{
				Singleton<GameController>.Instance.InitSkillCheck(InitSkillCheckCallback);
			}
			else
			{
				aiMultiplierRate = UnityEngine.Random.Range(lowestMultiplierRate, highestMultiplierRate);
				InitSkillCheckCallback();
			}
		}
		else if (sk.id == 109)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 110)
		{
			// physicalAttack at a multiplier of 1.15.
			self.DoMagicalAttackButton(self.characterDataVO.physicalAttack, 1.15f, currentParticleName);
		}
		else if (sk.id == 111)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 112)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			// This buff uses a turn count of -1. After adding it, the branch removes buff 113, and
			// skill 113 removes 112, so the caster holds at most one of these two opposite buffs.
			buffDataVO.turn = -1;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.physicalDefenseRate = 4f;
			buffDataVO.physicalAttackRate = -4f;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.characterDataVO.RemoveBuff(113);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 113)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = -1;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.physicalDefenseRate = -4f;
			buffDataVO.physicalAttackRate = 4f;
			self.characterDataVO.DoAddBuff(buffDataVO);
			// Mirror of skill 112: attack rate +4, defense rate -4, and buff 112 removed.
			self.characterDataVO.RemoveBuff(112);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 114)
		{
			// The attack call for 50 comes before the target's one-turn stun is added.
			self.DoMagicalAttackButton(50f, 1f, currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 1;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.isStun = true;
			target.characterDataVO.DoAddBuff(buffDataVO);
		}
		else if (sk.id == 115)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.physicalDefenseRate = 10f;
			// Self buff of +10 to both defense rates.
			buffDataVO.magicalDefenseRate = 10f;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 116)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// Self buff of +99 strength.
			buffDataVO.sStr = 99;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 117)
		{
			// magicalAttack with multiplier bounds of 1 to 4.
			damage = self.characterDataVO.magicalAttack;
			lowestMultiplierRate = 1f;
			highestMultiplierRate = 4f;
			if (!self.isAI)
			{
				Singleton<GameController>.Instance.InitSkillCheck(InitSkillCheckCallback);
			}
			else
			{
				aiMultiplierRate = UnityEngine.Random.Range(lowestMultiplierRate, highestMultiplierRate);
				InitSkillCheckCallback();
			}
		}
		else if (sk.id == 118)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 3;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// Self buff of +2 magicalAttackRate for three turns.
			buffDataVO.magicalAttackRate = 2f;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 119)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 3;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// Mirror of skill 118, placed on the target with -2.
			buffDataVO.magicalAttackRate = -2f;
			target.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 120)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// Self buff of 50 fleeRate.
			buffDataVO.fleeRate = 50f;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 121)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// Self buff of 50 perfectFleeRate.
			buffDataVO.perfectFleeRate = 50f;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 122)
		{
			damage = 0f;
			// Additive check with bounds of 5 to 500.
			lowestMultiplierRate = 5f;
			highestMultiplierRate = 500f;
			if (!self.isAI)
			{
				Singleton<GameController>.Instance.InitSkillCheck(InitSkillCheckCallbackNoneMultiplier);
			}
			else
			{
				aiMultiplierRate = UnityEngine.Random.Range(lowestMultiplierRate, highestMultiplierRate);
				InitSkillCheckCallbackNoneMultiplier();
			}
		}
		else if (sk.id == 123)
		{
			self.DoMagicalAttackButton(self.characterDataVO.physicalAttack, 1.5f, currentParticleName);
		}
		else if (sk.id == 124)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// spiritPoint is read at resolution, after SkillCutInCallback has already charged the
			// cost, so the buff reflects the spirit left over.
			buffDataVO.physicalAttack = self.characterDataVO.spiritPoint;
			buffDataVO.magicalAttack = self.characterDataVO.spiritPoint;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 125)
		{
			damage = 0f;
			// Additive check with bounds of 10 to 500.
			lowestMultiplierRate = 10f;
			highestMultiplierRate = 500f;
			if (!self.isAI)
			{
				Singleton<GameController>.Instance.InitSkillCheck(InitSkillCheckCallbackNoneMultiplier);
			}
			else
			{
				aiMultiplierRate = UnityEngine.Random.Range(lowestMultiplierRate, highestMultiplierRate);
				InitSkillCheckCallbackNoneMultiplier();
			}
		}
		else if (sk.id == 126)
		{
			damage = 0f;
			// Additive check with bounds of 50 to 300.
			lowestMultiplierRate = 50f;
			highestMultiplierRate = 300f;
			if (!self.isAI)
			{
				Singleton<GameController>.Instance.InitSkillCheck(InitSkillCheckCallbackNoneMultiplier);
			}
			else
			{
				aiMultiplierRate = UnityEngine.Random.Range(lowestMultiplierRate, highestMultiplierRate);
				InitSkillCheckCallbackNoneMultiplier();
			}
		}
		else if (sk.id == 127)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			// Five-turn buff of +5 on all six stats of the caster.
			buffDataVO.turn = 5;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.sStr = 5;
			buffDataVO.sAgi = 5;
			buffDataVO.sVit = 5;
			buffDataVO.sInt = 5;
			buffDataVO.sDex = 5;
			buffDataVO.sLuk = 5;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 128)
		{
			// sStr / 10 is integer division, so 35 strength gives a multiplier of 3 and any value
			// under 10 gives 0.
			int power = self.characterDataVO.sStr / 10;
			self.DoMagicalAttackButton(self.characterDataVO.physicalAttack, power, currentParticleName);
		}
		else if (sk.id == 129)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			// Ten-turn buff of +10 strength.
			buffDataVO.turn = 10;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.sStr = 10;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 130)
		{
			// The roll on 1 to 100 hits only at 1, so there is a 1% chance of 5000 and otherwise
			// 50.
			float power = 50f;
			if (UnityEngine.Random.Range(1, 101) <= 1)
			{
				power = 5000f;
			}
			self.DoMagicalAttackButton(power, 1f, currentParticleName);
		}
		else if (sk.id == 131)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 132)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			// Removes a random 1% to 99% of the target's current health through forced damage; for
			// example, 800 health with a roll of 0.5 loses 400.
			float lostHealth = target.characterDataVO.healthPoint * UnityEngine.Random.Range(0.01f, 0.99f);
			target.ForceTakeDamage(lostHealth, target.isAI);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 133)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 134)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 135)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 136)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 137)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 138)
		{
			// A low bound of 0.1 lets a weak check shrink the damage. Four taps give 0.1; ten taps
			// run two loop passes for a rate of 0.3 and a multiplier of 5 × 0.3 = 1.5; thirty taps
			// give the full 5.
			damage = self.characterDataVO.physicalAttack + self.characterDataVO.sStr;
			lowestMultiplierRate = 0.1f;
			highestMultiplierRate = 5f;
			if (!self.isAI)
			{
				Singleton<GameController>.Instance.InitSkillCheck(InitSkillCheckCallback);
			}
			else
			{
				aiMultiplierRate = UnityEngine.Random.Range(lowestMultiplierRate, highestMultiplierRate);
				InitSkillCheckCallback();
			}
		}
		else if (sk.id == 139)
		{
			// Same bounds as skill 138, with a base of physicalAttack plus agility.
			damage = self.characterDataVO.physicalAttack + self.characterDataVO.sAgi;
			lowestMultiplierRate = 0.1f;
			highestMultiplierRate = 5f;
			if (!self.isAI)
			{
				Singleton<GameController>.Instance.InitSkillCheck(InitSkillCheckCallback);
			}
			else
			{
				aiMultiplierRate = UnityEngine.Random.Range(lowestMultiplierRate, highestMultiplierRate);
				InitSkillCheckCallback();
			}
		}
		else if (sk.id == 140)
		{
			// Base physicalAttack with bounds of 0.1 to 6.
			damage = self.characterDataVO.physicalAttack;
			lowestMultiplierRate = 0.1f;
			highestMultiplierRate = 6f;
			if (!self.isAI)
			{
				Singleton<GameController>.Instance.InitSkillCheck(InitSkillCheckCallback);
			}
			else
			{
				aiMultiplierRate = UnityEngine.Random.Range(lowestMultiplierRate, highestMultiplierRate);
				InitSkillCheckCallback();
			}
		}
		else if (sk.id == 141)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 142)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 143)
		{
			// Base physicalAttack plus magicalAttack with bounds of 0.5 to 2.
			damage = self.characterDataVO.physicalAttack + self.characterDataVO.magicalAttack;
			lowestMultiplierRate = 0.5f;
			highestMultiplierRate = 2f;
			if (!self.isAI)
			{
				Singleton<GameController>.Instance.InitSkillCheck(InitSkillCheckCallback);
			}
			else
			{
				aiMultiplierRate = UnityEngine.Random.Range(lowestMultiplierRate, highestMultiplierRate);
				InitSkillCheckCallback();
			}
		}
		else if (sk.id == 144)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// Self buff that raises physicalAttackRate by 5 and lowers magicalAttackRate by 4.
			buffDataVO.physicalAttackRate = 5f;
			buffDataVO.magicalAttackRate = -4f;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 145)
		{
			// physicalAttack with bounds of 1 to 10.
			damage = self.characterDataVO.physicalAttack;
			lowestMultiplierRate = 1f;
			highestMultiplierRate = 10f;
			if (!self.isAI)
			{
				Singleton<GameController>.Instance.InitSkillCheck(InitSkillCheckCallback);
			}
			else
			{
				aiMultiplierRate = UnityEngine.Random.Range(lowestMultiplierRate, highestMultiplierRate);
				InitSkillCheckCallback();
			}
		}
		else if (sk.id == 146)
		{
			// Base physicalAttack plus agility with bounds of 1 to 2.
			damage = self.characterDataVO.physicalAttack + self.characterDataVO.sAgi;
			lowestMultiplierRate = 1f;
			highestMultiplierRate = 2f;
			if (!self.isAI)
			{
				Singleton<GameController>.Instance.InitSkillCheck(InitSkillCheckCallback);
			}
			else
			{
				aiMultiplierRate = UnityEngine.Random.Range(lowestMultiplierRate, highestMultiplierRate);
				InitSkillCheckCallback();
			}
		}
		else if (sk.id == 147)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 148)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 149)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// The agility buff is added before the attack call.
			buffDataVO.sAgi = 50;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoMagicalAttackButton(self.characterDataVO.physicalAttack, 1f, currentParticleName);
		}
		else if (sk.id == 150)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 151)
		{
			// magicalAttack with bounds of 1 to 4.
			damage = self.characterDataVO.magicalAttack;
			lowestMultiplierRate = 1f;
			highestMultiplierRate = 4f;
			if (!self.isAI)
			{
				Singleton<GameController>.Instance.InitSkillCheck(InitSkillCheckCallback);
			}
			else
			{
				aiMultiplierRate = UnityEngine.Random.Range(lowestMultiplierRate, highestMultiplierRate);
				InitSkillCheckCallback();
			}
		}
		else if (sk.id == 152)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 153)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 154)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 4;
			buffDataVO.xTurnMax = 1;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// Damage-over-time of 1.25 × sInt on the target for 4 turns with xTurnMax 1; 20 sInt
			// gives 25.
			buffDataVO.damage = self.characterDataVO.sInt * 1.25f;
			target.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 155)
		{
			// Range(0, 2) yields 0 or 1, so the stun is applied half the time. The attack at
			// multiplier 2 happens either way.
			if (UnityEngine.Random.Range(0, 2) <= 0)
			{
				Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
				BuffDataVO buffDataVO = new BuffDataVO();
				buffDataVO.id = sk.id;
				buffDataVO.isDebuff = true;
				buffDataVO.isStackable = false;
				buffDataVO.turn = 2;
				buffDataVO.xTurnMax = 0;
				buffDataVO.xTurn = buffDataVO.xTurnMax;
				buffDataVO.text = sk.skillName;
				buffDataVO.isStun = true;
				target.characterDataVO.DoAddBuff(buffDataVO);
			}
			self.DoMagicalAttackButton(self.characterDataVO.physicalAttack, 2f, currentParticleName);
		}
		else if (sk.id == 156)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// This debuff on the target carries +2 physicalAttackRate and -2 physicalDefenseRate.
			buffDataVO.physicalAttackRate = 2f;
			buffDataVO.physicalDefenseRate = -2f;
			target.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 157)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// Self buff of +500 vitality.
			buffDataVO.sVit = 500;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 158)
		{
			// One-turn stun on the target, then an attack of 250 at multiplier 2, with no separate
			// particle call.
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 1;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.isStun = true;
			target.characterDataVO.DoAddBuff(buffDataVO);
			self.DoMagicalAttackButton(250f, 2f, currentParticleName);
		}
		else if (sk.id == 159)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// The buff copies the target's physicalDefense at cast time into the caster's
			// physicalAttack buff field.
			buffDataVO.physicalAttack = target.characterDataVO.physicalDefense;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 160)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 161)
		{
			// The particle name is rebuilt from sk.id, which gives the same value as
			// currentParticleName. The forced damage on the target is 1.25 × physicalAttack, so 80
			// gives 100.
			Singleton<GameController>.Instance.ShowSkillParticle(Singleton<GameController>.Instance.ConvertStringN0(sk.id));
			target.ForceTakeDamage(self.characterDataVO.physicalAttack * 1.25f, target.isAI);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 162)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 163)
		{
			// Adds two 10-turn buffs with the same rates: one on the target flagged as a debuff,
			// one on the caster. The particle is shown before each.
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 10;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.physicalAttackRate = 1f;
			buffDataVO.magicalAttackRate = 1f;
			target.characterDataVO.DoAddBuff(buffDataVO);
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 10;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.physicalAttackRate = 1f;
			buffDataVO.magicalAttackRate = 1f;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 164)
		{
			damage = 0f;
			// Additive check with bounds of 250 to 1500.
			lowestMultiplierRate = 250f;
			highestMultiplierRate = 1500f;
			if (!self.isAI)
			{
				Singleton<GameController>.Instance.InitSkillCheck(InitSkillCheckCallbackNoneMultiplier);
			}
			else
			{
				aiMultiplierRate = UnityEngine.Random.Range(lowestMultiplierRate, highestMultiplierRate);
				InitSkillCheckCallbackNoneMultiplier();
			}
		}
		else if (sk.id == 165)
		{
			damage = 0f;
			// Additive check with bounds of 100 to 1000.
			lowestMultiplierRate = 100f;
			highestMultiplierRate = 1000f;
			if (!self.isAI)
			{
				Singleton<GameController>.Instance.InitSkillCheck(InitSkillCheckCallbackNoneMultiplier);
			}
			else
			{
				aiMultiplierRate = UnityEngine.Random.Range(lowestMultiplierRate, highestMultiplierRate);
				InitSkillCheckCallbackNoneMultiplier();
			}
		}
		else if (sk.id == 166)
		{
			// Fixed damage value of 150.
			self.DoMagicalAttackButton(150f, 1f, currentParticleName);
		}
		else if (sk.id == 167)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 10;
			buffDataVO.xTurnMax = 2;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// Damage-over-time from the integer Range(1, 201), which gives 1 to 200. It lasts 10
			// turns with xTurnMax 2 and is placed on the target.
			buffDataVO.damage = UnityEngine.Random.Range(1, 201);
			target.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 168)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 169)
		{
			// Additive check with bounds of 1 to 1000.
			damage = 0f;
			lowestMultiplierRate = 1f;
			highestMultiplierRate = 1000f;
			if (!self.isAI)
			{
				Singleton<GameController>.Instance.InitSkillCheck(InitSkillCheckCallbackNoneMultiplier);
			}
			else
			{
				aiMultiplierRate = UnityEngine.Random.Range(lowestMultiplierRate, highestMultiplierRate);
				InitSkillCheckCallbackNoneMultiplier();
			}
		}
		else if (sk.id == 170)
		{
			// magicalAttack at a multiplier of 1.5.
			self.DoMagicalAttackButton(self.characterDataVO.magicalAttack, 1.5f, currentParticleName);
		}
		else if (sk.id == 171)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// Self buff combining agility, flee and perfect flee at 25 each.
			buffDataVO.sAgi = 25;
			buffDataVO.fleeRate = 25f;
			buffDataVO.perfectFleeRate = 25f;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 172)
		{
			// sDex / 5 is integer division, so magicalAttack 60 with 14 dexterity gives a base of
			// 62.
			damage = self.characterDataVO.magicalAttack + self.characterDataVO.sDex / 5;
			lowestMultiplierRate = 1f;
			highestMultiplierRate = 3f;
			if (!self.isAI)
			{
				Singleton<GameController>.Instance.InitSkillCheck(InitSkillCheckCallback);
			}
			else
			{
				aiMultiplierRate = UnityEngine.Random.Range(lowestMultiplierRate, highestMultiplierRate);
				InitSkillCheckCallback();
			}
		}
		else if (sk.id == 173)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// Both defense fields get sInt × 5, computed in integers; 12 sInt gives 60.
			buffDataVO.physicalDefense = self.characterDataVO.sInt * 5;
			buffDataVO.magicalDefense = self.characterDataVO.sInt * 5;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 174)
		{
			// Base magicalAttack plus sInt with bounds of 1 to 5.
			damage = self.characterDataVO.magicalAttack + self.characterDataVO.sInt;
			lowestMultiplierRate = 1f;
			highestMultiplierRate = 5f;
			if (!self.isAI)
			{
				Singleton<GameController>.Instance.InitSkillCheck(InitSkillCheckCallback);
			}
			else
			{
				aiMultiplierRate = UnityEngine.Random.Range(lowestMultiplierRate, highestMultiplierRate);
				InitSkillCheckCallback();
			}
		}
		else if (sk.id == 175)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// Places an agility rate debuff of -1 on the target.
			buffDataVO.sAgiRate = -1f;
			target.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 176)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 177)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 178)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 179)
		{
			// Base strength with bounds of 1 to 10.
			damage = self.characterDataVO.sStr;
			lowestMultiplierRate = 1f;
			highestMultiplierRate = 10f;
			if (!self.isAI)
			{
				Singleton<GameController>.Instance.InitSkillCheck(InitSkillCheckCallback);
			}
			else
			{
				aiMultiplierRate = UnityEngine.Random.Range(lowestMultiplierRate, highestMultiplierRate);
				InitSkillCheckCallback();
			}
		}
		else if (sk.id == 180)
		{
			// Fixed damage value of 250.
			self.DoMagicalAttackButton(250f, 1f, currentParticleName);
		}
		else if (sk.id == 181)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 182)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// The second assignment wins, so this debuff ends up stackable.
			buffDataVO.isStackable = true;
			target.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 183)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			// Forced damage of 20% of the target's current health, so 500 health loses 100.
			target.ForceTakeDamage(target.characterDataVO.healthPoint * 0.2f, target.isAI);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 184)
		{
			// The target's spiritPoint is set straight to 1 before the debuff is added, bypassing
			// any heal or spend method.
			target.characterDataVO.spiritPoint = 1f;
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.attackCheckHarder = 5f;
			target.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 185)
		{
			// Fixed damage value of 100.
			self.DoMagicalAttackButton(100f, 1f, currentParticleName);
		}
		else if (sk.id == 186)
		{
			// Heals by full max health and full max spirit, the spirit call with its flag set to
			// true.
			self.DoHealHealthPoint(self.characterDataVO.maxHealthPoint);
			self.DoHealSpiritPoint(self.characterDataVO.maxSpiritPoint, true);
		}
		else if (sk.id == 187)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.isStun = true;
			target.characterDataVO.DoAddBuff(buffDataVO);
			// The integer Range(500, 1000) gives 500 to 999, applied after a two-turn stun on the
			// target.
			self.DoMagicalAttackButton(UnityEngine.Random.Range(500, 1000), 1f, currentParticleName);
		}
		else if (sk.id == 188)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// Places a -99 physicalAttackRate debuff on the target for two turns.
			buffDataVO.physicalAttackRate = -99f;
			target.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 189)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.physicalAttackRate = -99f;
			target.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 190)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// Lowers both the physical and magical attack rates of the target by 99.
			buffDataVO.physicalAttackRate = -99f;
			buffDataVO.magicalAttackRate = -99f;
			target.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 191)
		{
			// Three-turn stun on the target, followed by an attack with damage value 1 and
			// multiplier 1.
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 3;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.isStun = true;
			target.characterDataVO.DoAddBuff(buffDataVO);
			self.DoMagicalAttackButton(1f, 1f, currentParticleName);
		}
		else if (sk.id == 192)
		{
			// physicalAttack with bounds of 1 to 3.
			damage = self.characterDataVO.physicalAttack;
			lowestMultiplierRate = 1f;
			highestMultiplierRate = 3f;
			if (!self.isAI)
			{
				Singleton<GameController>.Instance.InitSkillCheck(InitSkillCheckCallback);
			}
			else
			{
				aiMultiplierRate = UnityEngine.Random.Range(lowestMultiplierRate, highestMultiplierRate);
				InitSkillCheckCallback();
			}
		}
		else if (sk.id == 193)
		{
			// Restores half of max health and half of max spirit.
			self.DoHealHealthPoint(0.5f * self.characterDataVO.maxHealthPoint);
			self.DoHealSpiritPoint(0.5f * self.characterDataVO.maxSpiritPoint, true);
		}
		else if (sk.id == 194)
		{
			damage = 0f;
			// Additive check with bounds of 1 to 1000.
			lowestMultiplierRate = 1f;
			highestMultiplierRate = 1000f;
			if (!self.isAI)
			{
				Singleton<GameController>.Instance.InitSkillCheck(InitSkillCheckCallbackNoneMultiplier);
			}
			else
			{
				aiMultiplierRate = UnityEngine.Random.Range(lowestMultiplierRate, highestMultiplierRate);
				InitSkillCheckCallbackNoneMultiplier();
			}
		}
		else if (sk.id == 195)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 196)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 197)
		{
			// Fixed base of 400 with bounds of 1 to 2. Four or fewer taps give 400, thirty give
			// 800, and because the low bound is 1 any count in between hits the 0.9 cap and gives
			// 720.
			damage = 400f;
			lowestMultiplierRate = 1f;
			highestMultiplierRate = 2f;
			if (!self.isAI)
			{
				Singleton<GameController>.Instance.InitSkillCheck(InitSkillCheckCallback);
			}
			else
			{
				aiMultiplierRate = UnityEngine.Random.Range(lowestMultiplierRate, highestMultiplierRate);
				InitSkillCheckCallback();
			}
		}
		else if (sk.id == 198)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// Rate debuff of -0.5 on all six stats of the target.
			buffDataVO.sStrRate = -0.5f;
			buffDataVO.sAgiRate = -0.5f;
			buffDataVO.sVitRate = -0.5f;
			buffDataVO.sIntRate = -0.5f;
			buffDataVO.sDexRate = -0.5f;
			buffDataVO.sLukRate = -0.5f;
			target.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 199)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// Self buff of +1 to both attack rates.
			buffDataVO.physicalAttackRate = 1f;
			buffDataVO.magicalAttackRate = 1f;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 200)
		{
			// Fixed damage value of 200.
			self.DoMagicalAttackButton(200f, 1f, currentParticleName);
		}
		else if (sk.id == 201)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			if (!self.isAI)
			{
				// Same split as skill 7, moving 200 gold instead of 1; skill 202 moves 300.
				Singleton<GameController>.Instance.player.stealGold += 200;
			}
			else
			{
				Singleton<GameController>.Instance.player.loseGold += 200;
			}
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 202)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			if (!self.isAI)
			{
				Singleton<GameController>.Instance.player.stealGold += 300;
			}
			else
			{
				Singleton<GameController>.Instance.player.loseGold += 300;
			}
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 203)
		{
			damage = 0f;
			// Additive check with bounds of 1 to 1000.
			lowestMultiplierRate = 1f;
			highestMultiplierRate = 1000f;
			if (!self.isAI)
			{
				Singleton<GameController>.Instance.InitSkillCheck(InitSkillCheckCallbackNoneMultiplier);
			}
			else
			{
				aiMultiplierRate = UnityEngine.Random.Range(lowestMultiplierRate, highestMultiplierRate);
				InitSkillCheckCallbackNoneMultiplier();
			}
		}
		else if (sk.id == 204)
		{
			// physicalAttack at a multiplier of 5.
			self.DoMagicalAttackButton(self.characterDataVO.physicalAttack, 5f, currentParticleName);
		}
		else if (sk.id == 205)
		{
			// The multiplier scales with agility: 1.15 × 20 agility gives 23.
			self.DoMagicalAttackButton(self.characterDataVO.physicalAttack, 1.15f * self.characterDataVO.sAgi, currentParticleName);
		}
		else if (sk.id == 206)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 207)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 208)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 209)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// Self buff of 99 for both flee and perfect flee.
			buffDataVO.fleeRate = 99f;
			buffDataVO.perfectFleeRate = 99f;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 210)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 211)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 212)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			// Swaps the two health values through a temporary, writing the fields directly; no
			// heal or damage method is called.
			float healthPoint = self.characterDataVO.healthPoint;
			self.characterDataVO.healthPoint = target.characterDataVO.healthPoint;
			target.characterDataVO.healthPoint = healthPoint;
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 213)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 10;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// Ten-turn rate debuff of -0.05 on all six stats of the target.
			buffDataVO.sStrRate = -0.05f;
			buffDataVO.sAgiRate = -0.05f;
			buffDataVO.sVitRate = -0.05f;
			buffDataVO.sIntRate = -0.05f;
			buffDataVO.sDexRate = -0.05f;
			buffDataVO.sLukRate = -0.05f;
			target.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 214)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 215)
		{
			damage = 0f;
			// Additive check with bounds of 50 to 500.
			lowestMultiplierRate = 50f;
			highestMultiplierRate = 500f;
			if (!self.isAI)
			{
				Singleton<GameController>.Instance.InitSkillCheck(InitSkillCheckCallbackNoneMultiplier);
			}
			else
			{
				aiMultiplierRate = UnityEngine.Random.Range(lowestMultiplierRate, highestMultiplierRate);
				InitSkillCheckCallbackNoneMultiplier();
			}
		}
		else if (sk.id == 216)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 217)
		{
			// The damage value is the caster's strength, at a multiplier of 2.
			self.DoMagicalAttackButton(self.characterDataVO.sStr, 2f, currentParticleName);
		}
		else if (sk.id == 218)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// Self buff of +500 strength.
			buffDataVO.sStr = 500;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 219)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			// Self buff of +500 agility.
			buffDataVO.sAgi = 500;
			self.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 220)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 221)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = true;
			// Stackable 10-turn debuff on the target; skill 222 turns its stack count into a
			// multiplier.
			buffDataVO.isStackable = true;
			buffDataVO.turn = 10;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.sStr = -10;
			buffDataVO.sAgi = -10;
			buffDataVO.sVit = -10;
			buffDataVO.sInt = -10;
			buffDataVO.sDex = -10;
			buffDataVO.sLuk = -10;
			target.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 222)
		{
			// The multiplier is the stack count of buff 221 on the target, so 3 stacks attack with
			// 150 × 3 and none with 0.
			int buffCount = (int)target.characterDataVO.GetBuffCount(221, true);
			self.DoMagicalAttackButton(150f, buffCount, currentParticleName);
		}
		else if (sk.id == 223)
		{
			// Stackable debuff read by skill 224, built the same way as 221.
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = sk.id;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = true;
			buffDataVO.turn = 10;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = sk.skillName;
			buffDataVO.sStr = -10;
			buffDataVO.sAgi = -10;
			buffDataVO.sVit = -10;
			buffDataVO.sInt = -10;
			buffDataVO.sDex = -10;
			buffDataVO.sLuk = -10;
			target.characterDataVO.DoAddBuff(buffDataVO);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 224)
		{
			// Same as skill 222, reading buff 223 stacks with a damage value of 100.
			int buffCount = (int)target.characterDataVO.GetBuffCount(223, true);
			self.DoMagicalAttackButton(100f, buffCount, currentParticleName);
		}
		else if (sk.id == 225)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 226)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 227)
		{
			// Base physicalAttack plus magicalAttack plus sInt with bounds of 0.5 to 2.
			damage = self.characterDataVO.physicalAttack + self.characterDataVO.magicalAttack + self.characterDataVO.sInt;
			lowestMultiplierRate = 0.5f;
			highestMultiplierRate = 2f;
			if (!self.isAI)
			{
				Singleton<GameController>.Instance.InitSkillCheck(InitSkillCheckCallback);
			}
			else
			{
				aiMultiplierRate = UnityEngine.Random.Range(lowestMultiplierRate, highestMultiplierRate);
				InitSkillCheckCallback();
			}
		}
		else if (sk.id == 228)
		{
			// Heals 9999 health and 9999 spirit. The particle was shown before the cast time.
			self.DoHealHealthPoint(9999f);
			self.DoHealSpiritPoint(9999f, true);
		}
		else if (sk.id == 229)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 230)
		{
			ThisIsPassiveSkill();
		}
		// Runs after every branch. For a human skill check the attack has not happened yet here,
		// so the refresh comes before that attack.
		Singleton<GameController>.Instance.DoRefreshSelectedSkill();
		target.DoRefreshBuffDebuffText();
		self.DoRefreshBuffDebuffText();
	}

	/// <summary>
	/// Turns the tap count from GameController's static skillCheckTapCount into a multiplier for
	/// the stored damage, or uses aiMultiplierRate when the caster is AI.
	/// </summary>
	private void InitSkillCheckCallback()
	{
		// The three branches below cover every tap count, so this 0 is always overwritten.
		float multiplier = 0f;
		if (GameController.skillCheckTapCount >= 30)
		{
			// Thirty or more taps give the full upper bound.
			multiplier = highestMultiplierRate;
		}
		else if (GameController.skillCheckTapCount > 4)
		{
			int tapCount = GameController.skillCheckTapCount;
			float rate = lowestMultiplierRate;
			// Each pass removes 3 taps and adds 0.1, so the pass count is how many 3-tap steps
			// bring the count to 4 or below. For example, 10 taps run at 10 and 7, adding 0.2.
			while (tapCount > 4)
			{
				tapCount -= 3;
				rate += 0.1f;
			}
			// With the 0.9 cap, a low bound of 0.9 or more leaves any count from 5 to 29 at 0.9.
			// With low bound 0.1, 10 taps give 0.3.
			if (rate > 0.9f)
			{
				rate = 0.9f;
			}
			// For example, bounds of 1 to 3 with 10 taps reach 1.2, are capped at 0.9, and give 3
			// × 0.9 = 2.7.
			multiplier = highestMultiplierRate * rate;
		}
		else if (GameController.skillCheckTapCount <= 4)
		{
			// Four or fewer taps, including none, give the low bound.
			multiplier = lowestMultiplierRate;
		}
		// The tap result is computed for AI casters too but is used only on the human path.
		if (!self.isAI)
		{
			self.DoMagicalAttackButton(damage, multiplier, currentParticleName);
		}
		else
		{
			self.DoMagicalAttackButton(damage, aiMultiplierRate, currentParticleName);
		}
	}

	/// <summary>
	/// Turns the tap count into an amount added to the stored damage, then attacks at multiplier 1.
	/// An AI caster uses the aiMultiplierRate roll as the added amount instead.
	/// </summary>
	private void InitSkillCheckCallbackNoneMultiplier()
	{
		float addedDamage = 0f;
		if (GameController.skillCheckTapCount >= 30)
		{
			addedDamage = highestMultiplierRate;
		}
		else if (GameController.skillCheckTapCount > 4)
		{
			int tapCount = GameController.skillCheckTapCount;
			// The rate starts at the ratio of the bounds, so 1 to 1000 starts at 0.001 and -500 to
			// 500 starts at -1.
			float rate = lowestMultiplierRate / highestMultiplierRate;
			while (tapCount > 4)
			{
				tapCount -= 3;
				rate += 0.1f;
			}
			if (rate > 0.9f)
			{
				rate = 0.9f;
			}
			// For bounds of 1 to 1000, 10 taps give a rate of 0.201 and add 201; 29 taps run nine
			// passes, reach 0.901, are capped at 0.9, and add 900.
			addedDamage = highestMultiplierRate * rate;
		}
		else if (GameController.skillCheckTapCount <= 4)
		{
			// Four or fewer taps add the low bound, which is negative for skill 47.
			addedDamage = lowestMultiplierRate;
		}
		if (!self.isAI)
		{
			// The added amount and the base damage are summed into one damage value at multiplier
			// 1.
			self.DoMagicalAttackButton(addedDamage + damage, 1f, currentParticleName);
		}
		else
		{
			self.DoMagicalAttackButton(aiMultiplierRate + damage, 1f, currentParticleName);
		}
	}

	/// <summary>
	/// Shared ending for passive ids: no effect is applied and the caster's action ends through
	/// DoSkipFromAnyProcess.
	/// </summary>
	private void ThisIsPassiveSkill()
	{
		self.DoSkipFromAnyProcess();
	}

	/// <summary>
	/// The callback is stored before the coroutine starts, so it is ready by the time the wait
	/// ends.
	/// </summary>
	public void DoProcess(float timer, Action callback)
	{
		processCallback = callback;
		StartCoroutine(Process(timer));
	}

	private IEnumerator Process(float timer)
	{
		// WaitForSeconds uses scaled game time, so the wait stretches or freezes with
		// Time.timeScale.
		yield return new WaitForSeconds(timer);
		// Invokes whatever callback the field holds when the wait ends, not necessarily the one
		// passed when this coroutine started.
		processCallback();
	}
}
