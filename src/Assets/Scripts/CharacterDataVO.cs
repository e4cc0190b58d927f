/*
 * Holds one character's saved data and turns it into battle stats: base attributes, six gear
 * slots, four skill slots, drop tables and a list of active buffs. For each attribute, a private
 * More… helper adds up flat bonuses from equipped gear, looked up through the GearController
 * singleton, and from buffs. A More…Rate helper adds buff rate bonuses onto 1. A public
 * Do…Calculate method combines these with a formula on the stored base value.
 * DoCalculateCurrentStatus runs those calculators in a fixed order and writes the results back
 * into the fields. The remaining methods handle experience and levels, move gear between the slots
 * and the player's myGears collection held by GameController, and add, tick, query, transfer and
 * remove buffs between turns.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Serializable lets Unity serialize the public fields below, so the whole character state, the
/// buff list included, can be saved, shown in the inspector or copied as plain data.
/// </summary>
[Serializable]
public class CharacterDataVO
{
	/// <summary>
	/// Active buffs and debuffs in the order they were added. Every stat helper reads the whole
	/// list, a stackable buff appears once per stack, and the turn-based methods at the end edit it
	/// in place. It starts as an empty list, so the loops see no entries rather than null.
	/// </summary>
	public List<BuffDataVO> buffDataVO = new List<BuffDataVO>();
	
		//Main Status including all status bonuses from all gears, deflaut + bonuses = currentStatus
	public bool isActive;
	public int uniqueId;
	public int id;
	public int[] randomText;
	public string name;
	/// <summary>
	/// Unspent points earned on level up. IncreaseEXP, IncreaseLevel and DoResetStatus all grant 2,
	/// 3, 4 or 5 per level using the same level bands.
	/// </summary>
	public int statusPoint;
	/// <summary>
	/// Stored primary attribute. DoCalculateCurrentStatus overwrites it with the gear- and
	/// buff-adjusted value, raised to at least 1, and the same holds for the five attributes below.
	/// </summary>
	public int sStr;
	public int sAgi;
	public int sVit;
	public int sInt;
	public int sDex; 	
	public int sLuk; 	
	public int worldMapUnlock;
	public int gold;
	/// <summary>
	/// Experience toward the next level. A level is gained once this reaches 10 times the current
	/// level.
	/// </summary>
	public int exp;
	public int level;
	
		//Secondary Status including all status bonuses from all gears, deflaut + bonuses = currentStatus
	public float healthPoint;
	/// <summary>
	/// Set only by DoCalculateCurrentStatus, which never changes healthPoint itself.
	/// </summary>
	public float maxHealthPoint;
	public float healthPointRegeneration;
	public float spiritPoint;
	public float maxSpiritPoint;
	public float spiritPointRegeneration;
	public float physicalAttack;
	public float magicalAttack;
	public float physicalDefense;
	public float magicalDefense;
	public float fleeRate;	
	public float perfectFleeRate;	
	public float hitRate;	
	public float criticalRate;	
	public float criticalDefenseRate;	
	public float criticalDamageRate;		
	/// <summary>
	/// An int, unlike the other secondary stats. It is built from sAgi plus gear and buff bonuses,
	/// with no multiplier.
	/// </summary>
	public int attackSpeed;
	
		//Skill
	public int[] skillSet;
	public int skillSetChance;
	public int skillChance;
	
	/// <summary>
	/// Skill ids in the four slots. isSkillAlreadyUsed compares an id against all four.
	/// </summary>
	public int skillSlot1Id;
	public int skillSlot2Id;
	public int skillSlot3Id;
	public int skillSlot4Id;

		//Gear in Characters	
	public int gearSlot1Id;
	public int gearSlot2Id;
	public int gearSlot3Id;
	public int gearSlot4Id;
	public int gearSlot5Id;
	public int gearSlot6Id;
	
		//Gear to Drop from Character when battle
	public int[] gearDropId;
	public int[] gearDropRate;
	
		//Unit to Drop from Character when battle
	public int[] unitDropId;
	public int[] unitDropRate;

	/// <summary>
	/// Flat strength bonus from gear and buffs. A slot counts only if its id is above 0 and
	/// GearController returns data for it, so an unknown id adds nothing; the lookup runs twice per
	/// slot, once for the test and once for the value. Buff values are added with no floor, so
	/// debuffs can make the sum negative. Every More… helper below has this same shape and reads a
	/// different field.
	/// </summary>
	private int MoreSTR()
	{
		int sum = 0;
		if(gearSlot1Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id).sStr;
		}
		if(gearSlot2Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id).sStr;
		}
		if(gearSlot3Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id).sStr;
		}
		if(gearSlot4Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id).sStr;
		}
		if(gearSlot5Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id).sStr;
		}
		if(gearSlot6Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id).sStr;
		}

		// Every buff, each stack included, adds its flat value. For example, two stacks of the id
		// 98 buff made by AddBuffStack add 20.
		for(int i = 0; i < buffDataVO.Count; i++)
		{
			sum += buffDataVO[i].sStr;
		}

		return sum;
	}
	/// <summary>
	/// Multiplier that starts at 1 and adds each buff's rate: rates 0.1 and 0.2 give 1.3, and a
	/// single -0.5 gives 0.5. The floor at 0 means stacked negative rates can zero the stat but
	/// never flip its sign. Gear contributes no rate.
	/// </summary>
	private float MoreSTRRate()
	{
		float sum = 1f;
		for(int i = 0; i < buffDataVO.Count; i++)
		{
			sum += buffDataVO[i].sStrRate;
		}

		if(sum < 0f) sum = 0f;
		return sum;
	}
	/// <summary>
	/// Computes (base + flat bonus) × rate, truncated toward zero by the int cast. With sStr 20,
	/// gear +5, buff +3 and rate 1.3 this is 28 × 1.3 = 36.4, returned as 36. It reads sStr as
	/// currently stored, so after DoCalculateCurrentStatus it starts from the already adjusted
	/// value.
	/// </summary>
	public int DoSTRCalculate()
	{
		return (int)((sStr + MoreSTR()) * MoreSTRRate());
	}
	
	/// <summary>
	/// Same gear-plus-buff flat sum as MoreSTR, reading each source's sAgi.
	/// </summary>
	private int MoreAGI()
	{
		int sum = 0;
		if(gearSlot1Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id).sAgi;
		}
		if(gearSlot2Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id).sAgi;
		}
		if(gearSlot3Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id).sAgi;
		}
		if(gearSlot4Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id).sAgi;
		}
		if(gearSlot5Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id).sAgi;
		}
		if(gearSlot6Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id).sAgi;
		}

		for(int i = 0; i < buffDataVO.Count; i++)
		{
			sum += buffDataVO[i].sAgi;
		}

		return sum;
	}
	/// <summary>
	/// Agility multiplier: 1 plus every buff's sAgiRate, floored at 0.
	/// </summary>
	private float MoreAGIRate()
	{
		float sum = 1f;
		for(int i = 0; i < buffDataVO.Count; i++)
		{
			sum += buffDataVO[i].sAgiRate;
		}

		if(sum < 0f) sum = 0f;
		return sum;
	}
	/// <summary>
	/// Same formula as DoSTRCalculate on sAgi. With sAgi 15, no gear and one buff of rate -0.2 it
	/// gives (int)(15 × 0.8) = 12.
	/// </summary>
	public int DoAGICalculate()
	{
		return (int)((sAgi + MoreAGI()) * MoreAGIRate());
	}
	
	/// <summary>
	/// Same flat sum as MoreSTR, reading each source's sVit.
	/// </summary>
	private int MoreVIT()
	{
		int sum = 0;
		if(gearSlot1Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id).sVit;
		}
		if(gearSlot2Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id).sVit;
		}
		if(gearSlot3Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id).sVit;
		}
		if(gearSlot4Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id).sVit;
		}
		if(gearSlot5Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id).sVit;
		}
		if(gearSlot6Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id).sVit;
		}

		for(int i = 0; i < buffDataVO.Count; i++)
		{
			sum += buffDataVO[i].sVit;
		}

		return sum;
	}
	/// <summary>
	/// Vitality multiplier: 1 plus every buff's sVitRate, floored at 0.
	/// </summary>
	private float MoreVITRate()
	{
		float sum = 1f;
		for(int i = 0; i < buffDataVO.Count; i++)
		{
			sum += buffDataVO[i].sVitRate;
		}

		if(sum < 0f) sum = 0f;
		return sum;
	}
	/// <summary>
	/// Same formula as DoSTRCalculate on sVit. The result is truncated, so 9 × 1.15 = 10.35 gives
	/// 10.
	/// </summary>
	public int DoVITCalculate()
	{
		return (int)((sVit + MoreVIT()) * MoreVITRate());
	}
	
	/// <summary>
	/// Same flat sum as MoreSTR, reading each source's sInt.
	/// </summary>
	private int MoreINT()
	{
		int sum = 0;
		if(gearSlot1Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id).sInt;
		}
		if(gearSlot2Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id).sInt;
		}
		if(gearSlot3Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id).sInt;
		}
		if(gearSlot4Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id).sInt;
		}
		if(gearSlot5Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id).sInt;
		}
		if(gearSlot6Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id).sInt;
		}

		for(int i = 0; i < buffDataVO.Count; i++)
		{
			sum += buffDataVO[i].sInt;
		}

		return sum;
	}
	/// <summary>
	/// Intelligence multiplier: 1 plus every buff's sIntRate, floored at 0.
	/// </summary>
	private float MoreINTRate()
	{
		float sum = 1f;
		for(int i = 0; i < buffDataVO.Count; i++)
		{
			sum += buffDataVO[i].sIntRate;
		}

		if(sum < 0f) sum = 0f;
		return sum;
	}
	/// <summary>
	/// Same formula as DoSTRCalculate on sInt. A rate floored at 0 returns 0 here, which
	/// DoCalculateCurrentStatus then raises to 1.
	/// </summary>
	public int DoINTCalculate()
	{
		return (int)((sInt + MoreINT()) * MoreINTRate());
	}
	
	/// <summary>
	/// Same flat sum as MoreSTR, reading each source's sDex.
	/// </summary>
	private int MoreDEX()
	{
		int sum = 0;
		if(gearSlot1Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id).sDex;
		}
		if(gearSlot2Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id).sDex;
		}
		if(gearSlot3Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id).sDex;
		}
		if(gearSlot4Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id).sDex;
		}
		if(gearSlot5Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id).sDex;
		}
		if(gearSlot6Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id).sDex;
		}

		for(int i = 0; i < buffDataVO.Count; i++)
		{
			sum += buffDataVO[i].sDex;
		}

		return sum;
	}
	/// <summary>
	/// Dexterity multiplier: 1 plus every buff's sDexRate, floored at 0.
	/// </summary>
	private float MoreDEXRate()
	{
		float sum = 1f;
		for(int i = 0; i < buffDataVO.Count; i++)
		{
			sum += buffDataVO[i].sDexRate;
		}

		if(sum < 0f) sum = 0f;
		return sum;
	}
	/// <summary>
	/// Same formula as DoSTRCalculate on sDex.
	/// </summary>
	public int DoDEXCalculate()
	{
		return (int)((sDex + MoreDEX()) * MoreDEXRate());
	}
	
	/// <summary>
	/// Same flat sum as MoreSTR, reading each source's sLuk.
	/// </summary>
	private int MoreLUK()
	{
		int sum = 0;
		if(gearSlot1Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id).sLuk;
		}
		if(gearSlot2Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id).sLuk;
		}
		if(gearSlot3Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id).sLuk;
		}
		if(gearSlot4Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id).sLuk;
		}
		if(gearSlot5Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id).sLuk;
		}
		if(gearSlot6Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id).sLuk;
		}

		for(int i = 0; i < buffDataVO.Count; i++)
		{
			sum += buffDataVO[i].sLuk;
		}

		return sum;
	}
	/// <summary>
	/// Luck multiplier: 1 plus every buff's sLukRate, floored at 0.
	/// </summary>
	private float MoreLUKRate()
	{
		float sum = 1f;
		for(int i = 0; i < buffDataVO.Count; i++)
		{
			sum += buffDataVO[i].sLukRate;
		}

		if(sum < 0f) sum = 0f;
		return sum;
	}
	/// <summary>
	/// Same formula as DoSTRCalculate on sLuk.
	/// </summary>
	public int DoLUKCalculate()
	{
		return (int)((sLuk + MoreLUK()) * MoreLUKRate());
	}
	
	/// <summary>
	/// Float sum of gear and buff healthPoint. It has no floor here, so a large negative buff can
	/// push the total below zero; DoCalculateCurrentStatus later raises the final maximum to 1.
	/// </summary>
	private float MoreHealthPoint()
	{
		float sum = 0f;
		if(gearSlot1Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id).healthPoint;
		}
		if(gearSlot2Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id).healthPoint;
		}
		if(gearSlot3Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id).healthPoint;
		}
		if(gearSlot4Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id).healthPoint;
		}
		if(gearSlot5Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id).healthPoint;
		}
		if(gearSlot6Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id).healthPoint;
		}

		for(int i = 0; i < buffDataVO.Count; i++)
		{
			sum += buffDataVO[i].healthPoint;
		}

		return sum;
	}
	/// <summary>
	/// Health multiplier: 1 plus every buff's healthPointRate, floored at 0.
	/// </summary>
	private float MoreHealthPointRate()
	{
		float sum = 1f;
		for(int i = 0; i < buffDataVO.Count; i++)
		{
			sum += buffDataVO[i].healthPointRate;
		}

		if(sum < 0f) sum = 0f;
		return sum;
	}
	/// <summary>
	/// Gives 50 HP per point of sVit, adds gear and buff flat HP, then applies the buff rate. With
	/// sVit 10, gear +100 and rate 1.2 this is (500 + 100) × 1.2 = 720. sVit * 50 is integer math
	/// done before the conversion to float.
	/// </summary>
	public float DoHealthPointCalculate()
	{
		float value = (sVit * 50) + MoreHealthPoint();
		value *= MoreHealthPointRate();
		return value;
	}
	
	/// <summary>
	/// Gear and buff health regeneration, added with no floor.
	/// </summary>
	private float MoreHealthPointRegeneration()
	{
		float sum = 0f;
		if(gearSlot1Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id).healthPointRegeneration;
		}
		if(gearSlot2Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id).healthPointRegeneration;
		}
		if(gearSlot3Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id).healthPointRegeneration;
		}
		if(gearSlot4Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id).healthPointRegeneration;
		}
		if(gearSlot5Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id).healthPointRegeneration;
		}
		if(gearSlot6Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id).healthPointRegeneration;
		}

		for(int i = 0; i < buffDataVO.Count; i++)
		{
			sum += buffDataVO[i].healthPointRegeneration;
		}

		return sum;
	}
	/// <summary>
	/// Regeneration multiplier: 1 plus every buff's healthPointRegenerationRate, floored at 0.
	/// </summary>
	private float MoreHealthPointRegenerationRate()
	{
		float sum = 1f;
		for(int i = 0; i < buffDataVO.Count; i++)
		{
			sum += buffDataVO[i].healthPointRegenerationRate;
		}

		if(sum < 0f) sum = 0f;
		return sum;
	}
	/// <summary>
	/// Has no attribute-based part: regeneration comes only from gear and buffs, scaled by the buff
	/// rate, so a character with neither gets 0. DoCalculateCurrentStatus does not store this
	/// result.
	/// </summary>
	public float DoHealthPointRegenerationCalculate()
	{
		float value = 0 + MoreHealthPointRegeneration();
		value *= MoreHealthPointRegenerationRate();
		return value;
	}
	
	/// <summary>
	/// Gear and buff flat spirit points, added with no floor.
	/// </summary>
	private float MoreSpiritPoint()
	{
		float sum = 0f;
		if(gearSlot1Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id).spiritPoint;
		}
		if(gearSlot2Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id).spiritPoint;
		}
		if(gearSlot3Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id).spiritPoint;
		}
		if(gearSlot4Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id).spiritPoint;
		}
		if(gearSlot5Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id).spiritPoint;
		}
		if(gearSlot6Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id).spiritPoint;
		}

		for(int i = 0; i < buffDataVO.Count; i++)
		{
			sum += buffDataVO[i].spiritPoint;
		}

		return sum;
	}
	/// <summary>
	/// Spirit multiplier: 1 plus every buff's spiritPointRate, floored at 0.
	/// </summary>
	private float MoreSpiritPointRate()
	{
		float sum = 1f;
		for(int i = 0; i < buffDataVO.Count; i++)
		{
			sum += buffDataVO[i].spiritPointRate;
		}

		if(sum < 0f) sum = 0f;
		return sum;
	}
	/// <summary>
	/// Starts at 1, adds a tenth of sInt and the flat bonuses, then applies the rate. sInt 30 with
	/// no bonuses gives (1 + 3) × 1 = 4.
	/// </summary>
	public float DoSpiritPointCalculate()
	{
		float value = 1f + (sInt * 0.1f) + MoreSpiritPoint();
		value *= MoreSpiritPointRate();
		return value;
	}
	
	/// <summary>
	/// Gear and buff spirit regeneration, added with no floor.
	/// </summary>
	private float MoreSpiritPointRegeneration()
	{
		float sum = 0f;
		if(gearSlot1Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id).spiritPointRegeneration;
		}
		if(gearSlot2Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id).spiritPointRegeneration;
		}
		if(gearSlot3Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id).spiritPointRegeneration;
		}
		if(gearSlot4Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id).spiritPointRegeneration;
		}
		if(gearSlot5Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id).spiritPointRegeneration;
		}
		if(gearSlot6Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id).spiritPointRegeneration;
		}

		for(int i = 0; i < buffDataVO.Count; i++)
		{
			sum += buffDataVO[i].spiritPointRegeneration;
		}

		return sum;
	}
	/// <summary>
	/// Spirit regeneration multiplier: 1 plus every buff's spiritPointRegenerationRate, floored at
	/// 0.
	/// </summary>
	private float MoreSpiritPointRegenerationRate()
	{
		float sum = 1f;
		for(int i = 0; i < buffDataVO.Count; i++)
		{
			sum += buffDataVO[i].spiritPointRegenerationRate;
		}

		if(sum < 0f) sum = 0f;
		return sum;
	}
	/// <summary>
	/// A tenth of sInt plus flat bonuses, times the rate. sInt 30, gear +2 and rate 1.5 give (3 +
	/// 2) × 1.5 = 7.5. Like health regeneration, the result is not stored by
	/// DoCalculateCurrentStatus.
	/// </summary>
	public float DoSpiritPointRegenerationCalculate()
	{
		float value = (sInt * 0.1f) + MoreSpiritPointRegeneration();
		value *= MoreSpiritPointRegenerationRate();
		return value;
	}
	
	/// <summary>
	/// Gear and buff flat physical attack, added with no floor.
	/// </summary>
	private float MorePhysicalAttack()
	{
		float sum = 0f;
		if(gearSlot1Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id).physicalAttack;
		}
		if(gearSlot2Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id).physicalAttack;
		}
		if(gearSlot3Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id).physicalAttack;
		}
		if(gearSlot4Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id).physicalAttack;
		}
		if(gearSlot5Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id).physicalAttack;
		}
		if(gearSlot6Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id).physicalAttack;
		}

		for(int i = 0; i < buffDataVO.Count; i++)
		{
			sum += buffDataVO[i].physicalAttack;
		}

		return sum;
	}
	/// <summary>
	/// Physical attack multiplier: 1 plus every buff's physicalAttackRate, floored at 0.
	/// </summary>
	private float MorePhysicalAttackRate()
	{
		float sum = 1f;
		for(int i = 0; i < buffDataVO.Count; i++)
		{
			sum += buffDataVO[i].physicalAttackRate;
		}

		if(sum < 0f) sum = 0f;
		return sum;
	}
	/// <summary>
	/// Gives 10 attack per point of sStr, plus flat bonuses, times the rate. sStr 12, gear +30 and
	/// rate 1.1 give (120 + 30) × 1.1 = 165.
	/// </summary>
	public float DoPhysicalAttackCalculate()
	{
		float value = (sStr * 10) + MorePhysicalAttack();
		value *= MorePhysicalAttackRate();
		return value;
	}
	
	/// <summary>
	/// Gear and buff flat magical attack, added with no floor.
	/// </summary>
	private float MoreMagicalAttack()
	{
		float sum = 0f;
		if(gearSlot1Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id).magicalAttack;
		}
		if(gearSlot2Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id).magicalAttack;
		}
		if(gearSlot3Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id).magicalAttack;
		}
		if(gearSlot4Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id).magicalAttack;
		}
		if(gearSlot5Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id).magicalAttack;
		}
		if(gearSlot6Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id).magicalAttack;
		}

		for(int i = 0; i < buffDataVO.Count; i++)
		{
			sum += buffDataVO[i].magicalAttack;
		}

		return sum;
	}
	/// <summary>
	/// Magical attack multiplier: 1 plus every buff's magicalAttackRate, floored at 0.
	/// </summary>
	private float MoreMagicalAttackRate()
	{
		float sum = 1f;
		for(int i = 0; i < buffDataVO.Count; i++)
		{
			sum += buffDataVO[i].magicalAttackRate;
		}

		if(sum < 0f) sum = 0f;
		return sum;
	}
	/// <summary>
	/// Same shape as physical attack but on sInt: sInt 8, no gear and rate 1 give 80.
	/// </summary>
	public float DoMagicAttackCalculate()
	{
		float value = (sInt * 10) + MoreMagicalAttack();
		value *= MoreMagicalAttackRate();
		return value;
	}
	
	/// <summary>
	/// Gear and buff flat physical defense, added with no floor.
	/// </summary>
	private float MorePhysicalDefense()
	{
		float sum = 0f;
		if(gearSlot1Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id).physicalDefense;
		}
		if(gearSlot2Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id).physicalDefense;
		}
		if(gearSlot3Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id).physicalDefense;
		}
		if(gearSlot4Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id).physicalDefense;
		}
		if(gearSlot5Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id).physicalDefense;
		}
		if(gearSlot6Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id).physicalDefense;
		}

		for(int i = 0; i < buffDataVO.Count; i++)
		{
			sum += buffDataVO[i].physicalDefense;
		}

		return sum;
	}
	/// <summary>
	/// Physical defense multiplier: 1 plus every buff's physicalDefenseRate, floored at 0.
	/// </summary>
	private float MorePhysicalDefenseRate()
	{
		float sum = 1f;
		for(int i = 0; i < buffDataVO.Count; i++)
		{
			sum += buffDataVO[i].physicalDefenseRate;
		}

		if(sum < 0f) sum = 0f;
		return sum;
	}
	/// <summary>
	/// Adds sVit one for one to the flat bonuses, then applies the rate. sVit 20, gear +15 and rate
	/// 1 give 35.
	/// </summary>
	public float DoPhysicalDefenseCalculate()
	{
		float value = sVit + MorePhysicalDefense();
		value *= MorePhysicalDefenseRate();
		return value;
	}
	
	/// <summary>
	/// Gear and buff flat magical defense, added with no floor.
	/// </summary>
	private float MoreMagicalDefense()
	{
		float sum = 0f;
		if(gearSlot1Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id).magicalDefense;
		}
		if(gearSlot2Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id).magicalDefense;
		}
		if(gearSlot3Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id).magicalDefense;
		}
		if(gearSlot4Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id).magicalDefense;
		}
		if(gearSlot5Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id).magicalDefense;
		}
		if(gearSlot6Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id).magicalDefense;
		}

		for(int i = 0; i < buffDataVO.Count; i++)
		{
			sum += buffDataVO[i].magicalDefense;
		}

		return sum;
	}
	/// <summary>
	/// Magical defense multiplier: 1 plus every buff's magicalDefenseRate, floored at 0.
	/// </summary>
	private float MoreMagicalDefenseRate()
	{
		float sum = 1f;
		for(int i = 0; i < buffDataVO.Count; i++)
		{
			sum += buffDataVO[i].magicalDefenseRate;
		}

		if(sum < 0f) sum = 0f;
		return sum;
	}
	/// <summary>
	/// Adds sInt one for one to the flat bonuses, then applies the rate.
	/// </summary>
	public float DoMagicDefenseCalculate()
	{
		float value = sInt + MoreMagicalDefense();
		value *= MoreMagicalDefenseRate();
		return value;
	}
	
	/// <summary>
	/// Unlike the health and attack helpers, this sum is floored at 0 here, so negative buffs can
	/// cancel gear bonuses but cannot lower flee below the sAgi base. Flee has no rate helper.
	/// </summary>
	private float MoreFleeRate()
	{
		float sum = 0f;
		if(gearSlot1Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id).fleeRate;
		}
		if(gearSlot2Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id).fleeRate;
		}
		if(gearSlot3Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id).fleeRate;
		}
		if(gearSlot4Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id).fleeRate;
		}
		if(gearSlot5Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id).fleeRate;
		}
		if(gearSlot6Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id).fleeRate;
		}

		for(int i = 0; i < buffDataVO.Count; i++)
		{
			sum += buffDataVO[i].fleeRate;
		}

		if(sum < 0f) sum = 0f;
		return sum;
	}
	public float DoFleeRateCalculate()
	{
		float sum = sAgi + MoreFleeRate();
		// Capped at 100 with no multiplier: sAgi 80 plus a bonus of 35 gives 100.
		if(sum > 100f)
		{
			sum = 100f;
		}
		return sum;
	}
	/// <summary>
	/// Gear and buff perfect flee, floored at 0 like MoreFleeRate.
	/// </summary>
	private float MorePerfectFleeRate()
	{
		float sum = 0f;
		if(gearSlot1Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id).perfectFleeRate;
		}
		if(gearSlot2Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id).perfectFleeRate;
		}
		if(gearSlot3Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id).perfectFleeRate;
		}
		if(gearSlot4Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id).perfectFleeRate;
		}
		if(gearSlot5Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id).perfectFleeRate;
		}
		if(gearSlot6Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id).perfectFleeRate;
		}

		for(int i = 0; i < buffDataVO.Count; i++)
		{
			sum += buffDataVO[i].perfectFleeRate;
		}

		if(sum < 0f) sum = 0f;
		return sum;
	}
	/// <summary>
	/// A tenth of sLuk plus the bonus, capped at 100: sLuk 40 plus 2 gives 6.
	/// </summary>
	public float DoPerfectFleeRateCalculate()
	{
		float sum = (sLuk * 0.1f) + MorePerfectFleeRate();
		if(sum > 100f)
		{
			sum = 100f;
		}
		return sum;
	}
	/// <summary>
	/// Gear and buff hit rate, floored at 0.
	/// </summary>
	private float MoreHitRate()
	{
		float sum = 0f;
		if(gearSlot1Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id).hitRate;
		}
		if(gearSlot2Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id).hitRate;
		}
		if(gearSlot3Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id).hitRate;
		}
		if(gearSlot4Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id).hitRate;
		}
		if(gearSlot5Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id).hitRate;
		}
		if(gearSlot6Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id).hitRate;
		}

		for(int i = 0; i < buffDataVO.Count; i++)
		{
			sum += buffDataVO[i].hitRate;
		}

		if(sum < 0f) sum = 0f;
		return sum;
	}
	/// <summary>
	/// sDex one for one plus the bonus, capped at 100 with no multiplier.
	/// </summary>
	public float DoHitRateCalculate()
	{
		float sum = sDex + MoreHitRate();
		if(sum > 100f)
		{
			sum = 100f;
		}
		return sum;
	}
	/// <summary>
	/// Gear and buff critical rate, floored at 0.
	/// </summary>
	private float MoreCriticalRate()
	{
		float sum = 0f;
		if(gearSlot1Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id).criticalRate;
		}
		if(gearSlot2Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id).criticalRate;
		}
		if(gearSlot3Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id).criticalRate;
		}
		if(gearSlot4Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id).criticalRate;
		}
		if(gearSlot5Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id).criticalRate;
		}
		if(gearSlot6Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id).criticalRate;
		}

		for(int i = 0; i < buffDataVO.Count; i++)
		{
			sum += buffDataVO[i].criticalRate;
		}

		if(sum < 0f) sum = 0f;
		return sum;
	}
	/// <summary>
	/// Half of sLuk plus the bonus, capped at 100: sLuk 30 and gear +5 give 20.
	/// </summary>
	public float DoCriticalRateCalculate()
	{
		float sum = (sLuk * 0.5f) + MoreCriticalRate();
		if(sum > 100f)
		{
			sum = 100f;
		}
		return sum;
	}
	/// <summary>
	/// Gear adds its criticalDefense field and buffs add their criticalDefenseRate field. Both are
	/// treated as flat amounts, and the total is floored at 0.
	/// </summary>
	private float MoreCriticalDefense()
	{
		float sum = 0f;
		if(gearSlot1Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id).criticalDefense;
		}
		if(gearSlot2Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id).criticalDefense;
		}
		if(gearSlot3Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id).criticalDefense;
		}
		if(gearSlot4Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id).criticalDefense;
		}
		if(gearSlot5Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id).criticalDefense;
		}
		if(gearSlot6Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id).criticalDefense;
		}

		for(int i = 0; i < buffDataVO.Count; i++)
		{
			sum += buffDataVO[i].criticalDefenseRate;
		}

		if(sum < 0f) sum = 0f;
		return sum;
	}
	/// <summary>
	/// No attribute-based part, cap or multiplier: the result is only the gear and buff total.
	/// </summary>
	public float DoCriticalDefenseRateCalculate()
	{
		float sum = MoreCriticalDefense();
		return sum;
	}
	/// <summary>
	/// Gear adds its criticalDamage field and buffs add their criticalDamageRate field, and the
	/// total is floored at 0.
	/// </summary>
	private float MoreCriticalDamage()
	{
		float sum = 0f;
		if(gearSlot1Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id).criticalDamage;
		}
		if(gearSlot2Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id).criticalDamage;
		}
		if(gearSlot3Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id).criticalDamage;
		}
		if(gearSlot4Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id).criticalDamage;
		}
		if(gearSlot5Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id).criticalDamage;
		}
		if(gearSlot6Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id).criticalDamage;
		}

		for(int i = 0; i < buffDataVO.Count; i++)
		{
			sum += buffDataVO[i].criticalDamageRate;
		}

		if(sum < 0f) sum = 0f;
		return sum;
	}
	/// <summary>
	/// Starts at 2 and adds the bonus, so with no gear or buffs it returns 2. The bonus is floored,
	/// so the result is never below 2, and there is no cap.
	/// </summary>
	public float DoCriticalDamageCalculate()
	{
		float sum = 2f + MoreCriticalDamage();
		return sum;
	}
	/// <summary>
	/// Integer sum of gear and buff attack speed, floored at 0.
	/// </summary>
	private int MoreAttackSpeed()
	{
		int sum = 0;
		if(gearSlot1Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot1Id).attackSpeed;
		}
		if(gearSlot2Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot2Id).attackSpeed;
		}
		if(gearSlot3Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot3Id).attackSpeed;
		}
		if(gearSlot4Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot4Id).attackSpeed;
		}
		if(gearSlot5Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot5Id).attackSpeed;
		}
		if(gearSlot6Id > 0 && Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id) != null)
		{
			sum += Singleton<GearController>.Instance.DoGetGearData(gearSlot6Id).attackSpeed;
		}

		for(int i = 0; i < buffDataVO.Count; i++)
		{
			sum += buffDataVO[i].attackSpeed;
		}

		if(sum < 0) sum = 0;
		return sum;
	}
	/// <summary>
	/// sAgi plus the bonus, with no multiplier or cap: sAgi 25 and gear +5 give 30.
	/// </summary>
	public int DoAttackSpeedCalculate()
	{
		int value = (sAgi) + MoreAttackSpeed();
		return value;
	}

	/// <summary>
	/// Order matters. The six primary attributes are computed first, written back into the s…
	/// fields and raised to at least 1. The secondary stats are computed next, and their formulas
	/// read those updated fields. Then floors are applied. Because the fields are overwritten, each
	/// call starts from the values the previous call stored. healthPoint, spiritPoint and both
	/// regeneration values are left unchanged.
	/// </summary>
	public void DoCalculateCurrentStatus()
	{
		sStr = DoSTRCalculate();
		sAgi = DoAGICalculate();
		sVit = DoVITCalculate();
		sInt = DoINTCalculate();
		sDex = DoDEXCalculate();
		sLuk = DoLUKCalculate();
		// The floor of 1 is applied only after all six are computed, so a zero multiplier or heavy
		// debuffs still leave each attribute at 1, and the formulas below never see a value under
		// 1.
		if(sStr < 1)
		{
			sStr = 1;
		}

		if(sAgi < 1)
		{
			sAgi = 1;
		}

		if(sVit < 1)
		{
			sVit = 1;
		}

		if(sInt < 1)
		{
			sInt = 1;
		}
		
		if(sDex < 1)
		{
			sDex = 1;
		}
		
		if(sLuk < 1)
		{
			sLuk = 1;
		}
		
		// Each of these reads the just-updated sVit, sInt, sStr, sAgi, sDex or sLuk rather than
		// calling the attribute calculators again.
		maxHealthPoint = DoHealthPointCalculate();
		maxSpiritPoint = DoSpiritPointCalculate();
		physicalAttack = DoPhysicalAttackCalculate();
		magicalAttack = DoMagicAttackCalculate();
		physicalDefense = DoPhysicalDefenseCalculate();
		magicalDefense = DoMagicDefenseCalculate();
		fleeRate = DoFleeRateCalculate();
		perfectFleeRate = DoPerfectFleeRateCalculate();
		hitRate = DoHitRateCalculate();
		criticalRate = DoCriticalRateCalculate();
		criticalDefenseRate = DoCriticalDefenseRateCalculate();
		criticalDamageRate = DoCriticalDamageCalculate();	
		attackSpeed = DoAttackSpeedCalculate();

		// maxHealthPoint is floored at 1 while every other stat here is floored at 0. The flee,
		// hit and critical rates already carry a cap of 100 from their calculators.
		if(maxHealthPoint < 1)
		{
			maxHealthPoint = 1;
		}
		if(maxSpiritPoint < 0)
		{
			maxSpiritPoint = 0;
		}
		if(physicalAttack < 0)
		{
			physicalAttack = 0;
		}
		if(magicalAttack < 0)
		{
			magicalAttack = 0;
		}
		if(physicalDefense < 0)
		{
			physicalDefense = 0;
		}
		if(magicalDefense < 0)
		{
			magicalDefense = 0;
		}
		if(fleeRate < 0)
		{
			fleeRate = 0;
		}
		if(perfectFleeRate < 0)
		{
			perfectFleeRate = 0;
		}
		if(hitRate < 0)
		{
			hitRate = 0;
		}
		if(criticalRate < 0)
		{
			criticalRate = 0;
		}
		if(criticalDefenseRate < 0)
		{
			criticalDefenseRate = 0;
		}
		if(criticalDamageRate < 0)
		{
			criticalDamageRate = 0;
		}
		if(attackSpeed < 0)
		{
			attackSpeed = 0;
		}
	}
	
	/// <summary>
	/// Refunds every point. It replays the per-level grants from level 1 up to the current level,
	/// stores the total as statusPoint and sets all six attributes back to 1. The band follows the
	/// level being left: 1–10 give 2, 11–50 give 3, 51–90 give 4 and above 90 give 5. Level 12
	/// yields 10 × 2 + 1 × 3 = 23 points. level is written back from the counter, so a level of 0
	/// or less becomes 1 with 0 points.
	/// </summary>
	public void DoResetStatus()
	{
		int baseLevel = 1;
		int baseStatus = 0;
		// i only counts iterations. baseLevel holds the level being left and ends equal to the old
		// level whenever that was above 1.
		for(int i = baseLevel; i < level; i++)
		{
			if(baseLevel > 90)
			{
				baseStatus += 5;
			}
			else if(baseLevel > 50)
			{
				baseStatus += 4;
			}
			else if(baseLevel > 10)
			{
				baseStatus += 3;
			}
			else
			{
				baseStatus += 2;
			}
			baseLevel++;
		}
		this.statusPoint = baseStatus;
		this.level = baseLevel;
		this.sStr = 1;
		this.sAgi = 1;
		this.sVit = 1;
		this.sInt = 1;
		this.sDex = 1;
		this.sLuk = 1;
	}
	
	/// <summary>
	/// Adds exp and levels up while exp covers 10 × the current level, subtracting that cost each
	/// time, so one large gain can give several levels. Example: level 3 with 0 exp gains 75. 75 ≥
	/// 30 leaves 45, level 4, +2 points. 45 ≥ 40 leaves 5, level 5, +2 points. 5 &lt; 50 stops the
	/// loop. The log strings use Unity rich-text color tags for the console.
	/// </summary>
	public void IncreaseEXP(int exp)
	{
		this.exp += exp;
		UnityEngine.Debug.Log("<color=#D8E631>EXP:</color> " + this.exp);
		while(this.exp >= (10 * this.level))
		{
			// At level 99 the loop stops and exp is pinned at 990, the level-99 threshold, so
			// extra experience is dropped. This only runs once exp reaches that threshold.
			if(this.level >= 99)
			{
				this.exp = 10 * this.level;
				UnityEngine.Debug.Log("<color=#80C4C8>Already max level.</color>");
				return;
			}
			this.exp -= 10 * this.level;
			// Points follow the level being left, in the same bands as DoResetStatus, so the two
			// agree on the total for any level.
			if(this.level > 90)
			{
				this.statusPoint += 5;
			}
			else if(this.level > 50)
			{
				this.statusPoint += 4;
			}
			else if(this.level > 10)
			{
				this.statusPoint += 3;
			}
			else
			{
				this.statusPoint += 2;
			}
			this.level += 1;
			UnityEngine.Debug.Log("<color=#D8E631>EXP:</color> " + this.exp);
			UnityEngine.Debug.Log("<color=#80C4C8>Status Point:</color> " + this.statusPoint);
		}
	}
	
	/// <summary>
	/// Grants up to level levels directly with the same point bands, stopping at 99. exp is set to
	/// 0 first, so progress toward the next level is dropped. A count of zero or less changes only
	/// exp. Level 9 with +3: levels 9 and 10 give 2 each and 11 gives 3, ending at level 12 with 7
	/// more points.
	/// </summary>
	public void IncreaseLevel(int level)
	{
		this.exp = 0;
		while(level > 0)
		{
			if(this.level >= 99)
			{
				break;
			}
			if(this.level > 90)
			{
				this.statusPoint += 5;
			}
			else if(this.level > 50)
			{
				this.statusPoint += 4;
			}
			else if(this.level > 10)
			{
				this.statusPoint += 3;
			}
			else
			{
				this.statusPoint += 2;
			}
			this.level += 1;
			
			level--;
		}
		// Reaching 99 stores the same pinned exp of 990 that IncreaseEXP uses.
		if(this.level == 99)
		{
			this.exp = 10 * this.level;
			UnityEngine.Debug.Log("<color=#80C4C8>Already max level.</color>");
		}
		UnityEngine.Debug.Log("<color=#D8E631>EXP:</color> " + this.exp);
		UnityEngine.Debug.Log("<color=#80C4C8>Status Point:</color> " + this.statusPoint);
	}

	/// <summary>
	/// True when any of the four skill slots holds a value equal to id, 0 included.
	/// </summary>
	public bool isSkillAlreadyUsed(int id)
	{
		if(this.skillSlot1Id == id)
		{
			return true;
		}
		if(this.skillSlot2Id == id)
		{
			return true;
		}
		if(this.skillSlot3Id == id)
		{
			return true;
		}
		if(this.skillSlot4Id == id)
		{
			return true;
		}
		return false;
	}
	
	public void DoSetSkillToSlot(int id, int slot)
	{
	}
	
	/// <summary>
	/// Equips gear id into slot 1–6, or with id 0 unequips that slot, keeping myGears in step. To
	/// equip, id leaves myGears, the slot's previous gear returns to myGears, the slot takes id,
	/// and DoRemoveGearWhenTypeDuplicate checks the new gear's type. Example: slot 2 holds 7 and 9
	/// is equipped; 9 leaves myGears, 7 returns to it and gearSlot2Id becomes 9.
	/// </summary>
	public void DoSetGearToSlot(int id, int slot)
	{
		// This chain handles one case per call: a nonzero id is only removed from myGears, and
		// only for id 0 does the slot's current gear go back into myGears.
		if(id != 0)
		{
			Singleton<GameController>.Instance.playerDataVO.myGears.Remove(id);
		}
		else if(slot == 1 && gearSlot1Id > 0)
		{
			Singleton<GameController>.Instance.playerDataVO.myGears.Add(gearSlot1Id);
		}
		else if(slot == 2 && gearSlot2Id > 0)
		{
			Singleton<GameController>.Instance.playerDataVO.myGears.Add(gearSlot2Id);
		}
		else if(slot == 3 && gearSlot3Id > 0)
		{
			Singleton<GameController>.Instance.playerDataVO.myGears.Add(gearSlot3Id);
		}
		else if(slot == 4 && gearSlot4Id > 0)
		{
			Singleton<GameController>.Instance.playerDataVO.myGears.Add(gearSlot4Id);
		}
		else if(slot == 5 && gearSlot5Id > 0)
		{
			Singleton<GameController>.Instance.playerDataVO.myGears.Add(gearSlot5Id);
		}
		else if(slot == 6 && gearSlot6Id > 0)
		{
			Singleton<GameController>.Instance.playerDataVO.myGears.Add(gearSlot6Id);
		}
				
		// Returns the replaced gear when equipping over an occupied slot. The id != 0 test stops
		// the unequip case from adding the same gear a second time, since the chain above already
		// did that.
		if(slot == 1 && gearSlot1Id != 0 && id != 0)
		{
			Singleton<GameController>.Instance.playerDataVO.myGears.Add(gearSlot1Id);
			gearSlot1Id = 0;
		}
		else if(slot == 2 && gearSlot2Id != 0 && id != 0)
		{
			Singleton<GameController>.Instance.playerDataVO.myGears.Add(gearSlot2Id);
			gearSlot2Id = 0;
		}
		else if(slot == 3 && gearSlot3Id != 0 && id != 0)
		{
			Singleton<GameController>.Instance.playerDataVO.myGears.Add(gearSlot3Id);
			gearSlot3Id = 0;
		}
		else if(slot == 4 && gearSlot4Id != 0 && id != 0)
		{
			Singleton<GameController>.Instance.playerDataVO.myGears.Add(gearSlot4Id);
			gearSlot4Id = 0;
		}
		else if(slot == 5 && gearSlot5Id != 0 && id != 0)
		{
			Singleton<GameController>.Instance.playerDataVO.myGears.Add(gearSlot5Id);
			gearSlot5Id = 0;
		}
		else if(slot == 6 && gearSlot6Id != 0 && id != 0)
		{
			Singleton<GameController>.Instance.playerDataVO.myGears.Add(gearSlot6Id);
			gearSlot6Id = 0;
		}
		
		// The slot takes id, which is 0 when unequipping.
		if(slot == 1)
		{
			gearSlot1Id = id;
		}
		else if(slot == 2)
		{
			gearSlot2Id = id;
		}
		else if(slot == 3)
		{
			gearSlot3Id = id;
		}
		else if(slot == 4)
		{
			gearSlot4Id = id;
		}
		else if(slot == 5)
		{
			gearSlot5Id = id;
		}
		else if(slot == 6)
		{
			gearSlot6Id = id;
		}		
		// Runs after the slot is set, so the new gear can be excluded by slot number while another
		// piece of the same type is looked for.
		DoRemoveGearWhenTypeDuplicate(Singleton<GameController>.Instance.GetGearDataVO(id).type, slot);
	}
	
	/// <summary>
	/// Only gear types 1 and 2 are limited. For them it scans slots 1 to 6, skipping slot, and
	/// unequips into myGears the first other slot whose gear has the same type. The branches form
	/// an else-if chain, so one call clears at most one slot. Example: equipping a type 1 piece
	/// into slot 4 while slot 1 holds another type 1 piece moves the slot 1 gear back to myGears
	/// and sets gearSlot1Id to 0.
	/// </summary>
	public void DoRemoveGearWhenTypeDuplicate(int type, int slot)
	{
		if(type == 1 || type == 2)
		{
			Debug.Log("Duplicate gear type check");
			if(Singleton<GameController>.Instance.GetGearDataVO(gearSlot1Id).type == type && gearSlot1Id != 0 && slot != 1)
			{
				Singleton<GameController>.Instance.playerDataVO.myGears.Add(gearSlot1Id);
				gearSlot1Id = 0;
				Debug.Log("Found Duplicate gear type slot 1");
			}
			else if(Singleton<GameController>.Instance.GetGearDataVO(gearSlot2Id).type == type && gearSlot2Id != 0 && slot != 2)
			{
				Singleton<GameController>.Instance.playerDataVO.myGears.Add(gearSlot2Id);
				gearSlot2Id = 0;
				Debug.Log("Found Duplicate gear type slot 2");
			}
			else if(Singleton<GameController>.Instance.GetGearDataVO(gearSlot3Id).type == type && gearSlot3Id != 0 && slot != 3)
			{
				Singleton<GameController>.Instance.playerDataVO.myGears.Add(gearSlot3Id);
				gearSlot3Id = 0;
				Debug.Log("Found Duplicate gear type slot 3");
			}
			else if(Singleton<GameController>.Instance.GetGearDataVO(gearSlot4Id).type == type && gearSlot4Id != 0 && slot != 4)
			{
				Singleton<GameController>.Instance.playerDataVO.myGears.Add(gearSlot4Id);
				gearSlot4Id = 0;
				Debug.Log("Found Duplicate gear type slot 4");
			}
			else if(Singleton<GameController>.Instance.GetGearDataVO(gearSlot5Id).type == type && gearSlot5Id != 0 && slot != 5)
			{
				Singleton<GameController>.Instance.playerDataVO.myGears.Add(gearSlot5Id);
				gearSlot5Id = 0;
				Debug.Log("Found Duplicate gear type slot 5");
			}
			else if(Singleton<GameController>.Instance.GetGearDataVO(gearSlot6Id).type == type && gearSlot6Id != 0 && slot != 6)
			{
				Singleton<GameController>.Instance.playerDataVO.myGears.Add(gearSlot6Id);
				gearSlot6Id = 0;
				Debug.Log("Found Duplicate gear type slot 6");
			}
		}
	}
	
	/// <summary>
	/// Overwrites this object's listed fields with those of characterDataVO. buffDataVO,
	/// randomText, worldMapUnlock, the two maximums, both regeneration values, skillSet,
	/// skillSetChance, skillChance and the drop arrays are not assigned and keep this instance's
	/// values.
	/// </summary>
	public void Clone(CharacterDataVO characterDataVO)
	{
		this.isActive = characterDataVO.isActive;
		this.uniqueId = characterDataVO.uniqueId;
		this.id = characterDataVO.id;
		this.name = characterDataVO.name;
		this.statusPoint = characterDataVO.statusPoint;
		this.sStr = characterDataVO.sStr;
		this.sAgi = characterDataVO.sAgi;
		this.sVit = characterDataVO.sVit;
		this.sInt = characterDataVO.sInt;
		this.sDex = characterDataVO.sDex;
		this.sLuk = characterDataVO.sLuk;
		this.gold = characterDataVO.gold;
		this.exp = characterDataVO.exp;
		this.level = characterDataVO.level;
		this.healthPoint = characterDataVO.healthPoint;
		this.spiritPoint = characterDataVO.spiritPoint;
		this.physicalAttack = characterDataVO.physicalAttack;
		this.magicalAttack = characterDataVO.magicalAttack;
		this.physicalDefense = characterDataVO.physicalDefense;
		this.magicalDefense = characterDataVO.magicalDefense;
		this.fleeRate = characterDataVO.fleeRate;
		this.perfectFleeRate = characterDataVO.perfectFleeRate;
		this.hitRate = characterDataVO.hitRate;
		this.criticalRate = characterDataVO.criticalRate;
		this.criticalDefenseRate = characterDataVO.criticalDefenseRate;
		this.criticalDamageRate = characterDataVO.criticalDamageRate;
		this.attackSpeed = characterDataVO.attackSpeed;		
		this.skillSlot1Id = characterDataVO.skillSlot1Id;
		this.skillSlot2Id = characterDataVO.skillSlot2Id;
		this.skillSlot3Id = characterDataVO.skillSlot3Id;
		this.skillSlot4Id = characterDataVO.skillSlot4Id;			
		this.gearSlot1Id = characterDataVO.gearSlot1Id;
		this.gearSlot2Id = characterDataVO.gearSlot2Id;
		this.gearSlot3Id = characterDataVO.gearSlot3Id;
		this.gearSlot4Id = characterDataVO.gearSlot4Id;
		this.gearSlot5Id = characterDataVO.gearSlot5Id;
		this.gearSlot6Id = characterDataVO.gearSlot6Id;
	}

	/// <summary>
	/// A non-stackable buff replaces the first entry with the same id at that position, so its turn
	/// count restarts from the new one; if there is no such entry it is appended. A stackable buff
	/// is always appended, and each copy counts separately in the stat sums and in GetBuffCount.
	/// </summary>
	public void DoAddBuff(BuffDataVO b)
    {        
        if(!b.isStackable)
        {           
            bool found = false;

            for(int i = 0; i < buffDataVO.Count; i++)
            {
                if(buffDataVO[i].id == b.id)
                {
                    buffDataVO[i] = b;
                    found = true;
                    break;
                }
            }

            if(!found)
            {
                buffDataVO.Add(b);
            }
        }

        else
        {
            buffDataVO.Add(b);
        }
    }

    /// <summary>
    /// True if any entry has isStun, whatever its remaining turns.
    /// </summary>
    public bool IsStun()
    {
        for(int i = 0; i < buffDataVO.Count; i++)
        {
            if(buffDataVO[i].isStun)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Per-turn tick. It walks the list backward so that removing an entry does not shift entries
    /// not yet visited. A turn of -1 marks a buff that never expires: its turn is left alone and
    /// only its xTurn cycle advances, and only when xTurnMax &gt; 0. Every other entry loses one
    /// turn, advances xTurn, and is removed once turn is 0 or below.
    /// </summary>
    public void BuffTurnDecrease()
    {
        for(int i = this.buffDataVO.Count - 1; i >= 0; i--)
        {
            if(this.buffDataVO[i].turn == -1)
            {
                if(this.buffDataVO[i].xTurnMax > 0)
                {
                    // Counts down and wraps. With xTurnMax 3, xTurn goes 3, 2, 1, then 0, which
                    // resets to 3, so CheckBuffXTurn matches once every three ticks.
                    this.buffDataVO[i].xTurn--;
                    if(this.buffDataVO[i].xTurn <= 0)
                    {
                        this.buffDataVO[i].xTurn = this.buffDataVO[i].xTurnMax;
                    }
                }
                continue;
            }
            
            
            else
            {
                this.buffDataVO[i].turn -= 1;
                if(this.buffDataVO[i].xTurn > 0)
                {
                    this.buffDataVO[i].xTurn--;
                }

                // A buff with xTurnMax 0 stays at 0 here, so its xTurn always equals its maximum.
                if(this.buffDataVO[i].xTurn <= 0)
                {
                    this.buffDataVO[i].xTurn = this.buffDataVO[i].xTurnMax;
                }

                // A buff added with turn 1 is removed on its first tick.
                if(this.buffDataVO[i].turn <= 0)
                {
                    this.buffDataVO.Remove(this.buffDataVO[i]);
                }
            }
        }
    }

    /// <summary>
    /// Returns the id of the first buff whose xTurn equals xTurnMax, or 0 when none matches. Only
    /// one id is reported per call even if several match, and buffs with xTurnMax 0, such as those
    /// AddBuffStack creates, match on every call.
    /// </summary>
    public int CheckBuffXTurn()
    {
        for(int i = 0; i < this.buffDataVO.Count; i++)
        {
            if(this.buffDataVO[i].xTurn == this.buffDataVO[i].xTurnMax)
            {
                return this.buffDataVO[i].id;
            }
        }
        return 0;
    }
    
    /// <summary>
    /// Returns the damage of the first entry with id, or 0 when there is none. With stacked copies,
    /// only the first copy's value is read.
    /// </summary>
    public float GetBuffDamage(int id)
    {
        for(int i = 0; i < this.buffDataVO.Count; i++)
        {
            if(this.buffDataVO[i].id == id)
            {
                return this.buffDataVO[i].damage;
            }
        }
        return 0f;
    }

    /// <summary>
    /// Same first-match lookup as GetBuffDamage, returning healHP, or 0 when absent.
    /// </summary>
    public float GetBuffHealHP(int id)
    {
        for(int i = 0; i < this.buffDataVO.Count; i++)
        {
            if(this.buffDataVO[i].id == id)
            {
                return this.buffDataVO[i].healHP;
            }
        }
        return 0f;
    }
    
    /// <summary>
    /// First-match healHPRate, or 0 when absent.
    /// </summary>
    public float GetBuffHealHPRate(int id)
    {
        for(int i = 0; i < this.buffDataVO.Count; i++)
        {
            if(this.buffDataVO[i].id == id)
            {
                return this.buffDataVO[i].healHPRate;
            }
        }
        return 0f;
    }
    
    /// <summary>
    /// First-match healSP, or 0 when absent.
    /// </summary>
    public float GetBuffHealSP(int id)
    {
        for(int i = 0; i < this.buffDataVO.Count; i++)
        {
            if(this.buffDataVO[i].id == id)
            {
                return this.buffDataVO[i].healSP;
            }
        }
        return 0f;
    } 
    
    /// <summary>
    /// First-match healSPRate, or 0 when absent.
    /// </summary>
    public float GetBuffHealSPRate(int id)
    {
        for(int i = 0; i < this.buffDataVO.Count; i++)
        {
            if(this.buffDataVO[i].id == id)
            {
                return this.buffDataVO[i].healSPRate;
            }
        }
        return 0f;
    }   
    
    /// <summary>
    /// Counts the entries with id, one per stack, then removes all of them if isRemove is set. The
    /// count is taken first, so it reports how many existed before removal. The result is returned
    /// as a float, though it is always a whole number.
    /// </summary>
    public float GetBuffCount(int id, bool isRemove)
    {
        float count = 0;
        for(int i = 0; i < this.buffDataVO.Count; i++)
        {
            if(this.buffDataVO[i].id == id)
            {
                count++;
            }
        }

        if(isRemove)
        {
            for(int i = this.buffDataVO.Count - 1; i >= 0; i--)
            {
                if(this.buffDataVO[i].id == id)
                {
                    this.buffDataVO.Remove(this.buffDataVO[i]);
                }
            }
        }
        return count;
    }
    
    /// <summary>
    /// With isAllBuff, every entry gets turn, debuffs and -1 entries included, and id is ignored.
    /// Otherwise every copy of id gets it. A positive value on a -1 entry makes it expire through
    /// BuffTurnDecrease, and -1 makes any entry permanent.
    /// </summary>
    public void SetBuffTurn(int id, int turn, bool isAllBuff)
    {
        if(isAllBuff)
        {
            for(int i = 0; i < this.buffDataVO.Count; i++)
            {
                this.buffDataVO[i].turn = turn;
            }  
        }

        else
        {
            for(int i = 0; i < this.buffDataVO.Count; i++)
            {
                if(this.buffDataVO[i].id == id)
                {
                    this.buffDataVO[i].turn = turn; 
                } 
            }
        }
    }

    /// <summary>
    /// Multiplies existing stacks: it counts the copies of id and adds count × multiplier new ones,
    /// so 2 copies with multiplier 2 add 4, giving 6. Nothing is added when no copy exists or the
    /// multiplier is 0 or less. Only id 98 has a template here, and for other ids the loop runs
    /// without effect.
    /// </summary>
    public void AddBuffStack(int id, int multiplier)
    {
        int count = 0;
        for(int i = 0; i < this.buffDataVO.Count; i++)
        {
            if(this.buffDataVO[i].id == id)
            {
                count++;
            }
        }

        if(count > 0)
        {
            count *= multiplier;
            for(int i = 0; i < count; i++)
            {
                if(id == 98)
                {
                    // The new stack is stackable, lasts 10 turns and adds 10 to each of the six
                    // primary attributes. Its text is the name of the skill with the same id, read
                    // from GameController.
                    BuffDataVO b = new BuffDataVO();
                    b.id = id;
                    b.isDebuff = false;
                    b.isStackable = true;
                    b.turn = 10;
                    // xTurnMax 0 gives this buff no periodic cycle, and its xTurn stays equal to
                    // that maximum.
                    b.xTurnMax = 0;
                    b.xTurn = b.xTurnMax;
                    b.text = Singleton<GameController>.Instance.GetSkillDataVO(id).skillName;
                    b.sStr = 10;
                    b.sAgi = 10;
                    b.sVit = 10;
                    b.sInt = 10;
                    b.sDex = 10;
                    b.sLuk = 10;
                    DoAddBuff(b);
                }
            }
        }
    }
    
    /// <summary>
    /// Deletes every entry with id by index, walking backward so that the indices still to be
    /// visited stay valid.
    /// </summary>
    public void RemoveBuff(int id)
    {
        for(int i = this.buffDataVO.Count - 1; i >= 0; i--)
        {
            if(this.buffDataVO[i].id == id)
            {
                this.buffDataVO.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Removes every non-debuff whose turn is not -1, so permanent buffs stay. With isDrainBuff,
    /// each such buff is first passed through DoAddBuff to GameController's enemy when isAI is set,
    /// or to its player otherwise. Because the loop runs backward, drained buffs reach the receiver
    /// in reverse order, and a non-stackable one replaces the receiver's entry with the same id.
    /// </summary>
    public void ClearBuff(bool isDrainBuff, bool isAI)
    {
        for(int i = this.buffDataVO.Count - 1; i >= 0; i--)
        {
            if(!this.buffDataVO[i].isDebuff)
            {
                if(this.buffDataVO[i].turn != -1)
                {
                    if(isDrainBuff)
                    {
                        if(isAI)
                        {
                            Singleton<GameController>.Instance.enemy.characterDataVO.DoAddBuff(this.buffDataVO[i]);
                        }

                        else
                        {
                            Singleton<GameController>.Instance.player.characterDataVO.DoAddBuff(this.buffDataVO[i]);
                        }
                    }
                    this.buffDataVO.Remove(this.buffDataVO[i]);
                }
            }
        }
    }

    /// <summary>
    /// Removes every debuff whose turn is not -1. Permanent debuffs and all buffs stay.
    /// </summary>
    public void ClearDebuff()
    {
        for(int i = this.buffDataVO.Count - 1; i >= 0; i--)
        {
            if(this.buffDataVO[i].isDebuff)
            {
                if(this.buffDataVO[i].turn != -1)
                {
                    this.buffDataVO.Remove(this.buffDataVO[i]);
                }
            }
        }
    }
}
