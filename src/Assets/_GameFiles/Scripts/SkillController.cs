using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkillController : Singleton<SkillController>
{
	public GameObject skillSelectPrefab;

	public Transform[] transforms;

	public List<GameObject> allSkillSelectPrefab = new List<GameObject>();

	private SkillDataVO.Data sk;

	private PlayerController target;

	private PlayerController self;

	[SerializeField]
	private float lowestMultiplierRate;

	[SerializeField]
	private float highestMultiplierRate;

	private float aiMultiplierRate;

	private float damage;

	private string currentParticleName;

	private Action processCallback;

	public void DoAvailableSkill(int slot)
	{
	}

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
		Singleton<GameController>.Instance.PlaySoundEffect("SkillStart");
		currentParticleName = Singleton<GameController>.Instance.ConvertStringN0(sk.id);
		this.sk = sk;
		this.target = target;
		this.self = self;
		Singleton<GameController>.Instance.ShowUnitCutIn(self.isAI, Singleton<GameController>.Instance.GetUnitDataVO(self.saveCharacterDataVO.id).photoName, sk.skillName, 0);
		DoProcess(2f, SkillCutInCallback);
	}

	private void SkillCutInCallback()
	{
		CheckSkillParticleBeforeCastTimer();
		if (!self.CheckIsHadSkillInSlot(133))
		{
			self.DoUseSpiritPoint(sk.sp, sk.castTimer);
		}
		DoProcess(sk.castTimer, DoSkillCallback);
	}

	private void CheckSkillParticleBeforeCastTimer()
	{
		if (sk.type == 4)
		{
			Singleton<GameController>.Instance.PlaySoundEffect("Heal");
		}
		if ((sk.id == 4 || sk.id == 32 || sk.id == 70 || sk.id == 76 || sk.id == 228) ? true : false)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
		}
	}

	private void DoSkillCallback()
	{
		if (sk.type == 2)
		{
			Singleton<GameController>.Instance.PlaySoundEffect("Buff");
		}
		else if (sk.type == 3)
		{
			Singleton<GameController>.Instance.PlaySoundEffect("Debuff");
		}
		self.DoChanceMagicalAttack();
		if (sk.id == 1)
		{
			self.DoMagicalAttackButton(self.characterDataVO.physicalAttack, 2f, currentParticleName);
		}
		else if (sk.id == 2)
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
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 3)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO2 = new BuffDataVO();
			buffDataVO2.id = sk.id;
			buffDataVO2.isDebuff = false;
			buffDataVO2.isStackable = false;
			buffDataVO2.turn = 2;
			buffDataVO2.xTurnMax = 0;
			buffDataVO2.xTurn = buffDataVO2.xTurnMax;
			buffDataVO2.text = sk.skillName;
			buffDataVO2.fleeRate = self.characterDataVO.fleeRate;
			self.characterDataVO.DoAddBuff(buffDataVO2);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 4)
		{
			self.DoHealHealthPoint(5 * self.characterDataVO.magicalAttack);
		}
		else if (sk.id == 5)
		{
			self.DoMagicalAttackButton(10f, 1f, currentParticleName);
		}
		else if (sk.id == 6)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO3 = new BuffDataVO();
			buffDataVO3.id = sk.id;
			buffDataVO3.isDebuff = false;
			buffDataVO3.isStackable = false;
			buffDataVO3.turn = 2;
			buffDataVO3.xTurnMax = 0;
			buffDataVO3.xTurn = buffDataVO3.xTurnMax;
			buffDataVO3.text = sk.skillName;
			buffDataVO3.sAgi = 10;
			self.characterDataVO.DoAddBuff(buffDataVO3);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 7)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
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
			BuffDataVO buffDataVO4 = new BuffDataVO();
			buffDataVO4.id = sk.id;
			buffDataVO4.isDebuff = true;
			buffDataVO4.isStackable = false;
			buffDataVO4.turn = 2;
			buffDataVO4.xTurnMax = 0;
			buffDataVO4.xTurn = buffDataVO4.xTurnMax;
			buffDataVO4.text = sk.skillName;
			buffDataVO4.attackCheckHarder = 1f;
			target.characterDataVO.DoAddBuff(buffDataVO4);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 12)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO5 = new BuffDataVO();
			buffDataVO5.id = sk.id;
			buffDataVO5.isDebuff = false;
			buffDataVO5.isStackable = false;
			buffDataVO5.turn = 1;
			buffDataVO5.xTurnMax = 0;
			buffDataVO5.xTurn = buffDataVO5.xTurnMax;
			buffDataVO5.text = sk.skillName;
			self.characterDataVO.DoAddBuff(buffDataVO5);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 13)
		{
			self.DoMagicalAttackButton(self.characterDataVO.magicalAttack, 3f, currentParticleName);
		}
		else if (sk.id == 14)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO6 = new BuffDataVO();
			buffDataVO6.id = sk.id;
			buffDataVO6.isDebuff = false;
			buffDataVO6.isStackable = false;
			buffDataVO6.turn = 2;
			buffDataVO6.xTurnMax = 0;
			buffDataVO6.xTurn = buffDataVO6.xTurnMax;
			buffDataVO6.text = sk.skillName;
			buffDataVO6.sStr = 20;
			self.characterDataVO.DoAddBuff(buffDataVO6);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 15)
		{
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
			float power2 = 1f;
			if (UnityEngine.Random.Range(1, 101) <= 25)
			{
				power2 = 2f;
			}
			if (UnityEngine.Random.Range(1, 101) <= 25)
			{
				power2 = 3f;
			}
			self.DoMagicalAttackButton(self.characterDataVO.magicalAttack, power2, currentParticleName);
		}
		else if (sk.id == 22)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO7 = new BuffDataVO();
			buffDataVO7.id = sk.id;
			buffDataVO7.isDebuff = true;
			buffDataVO7.isStackable = false;
			int turn = 1;
			if (UnityEngine.Random.Range(1, 101) <= 50)
			{
				turn = 2;
			}
			if (UnityEngine.Random.Range(1, 101) <= 25)
			{
				turn = 3;
			}
			buffDataVO7.turn = turn;
			buffDataVO7.xTurnMax = 0;
			buffDataVO7.xTurn = buffDataVO7.xTurnMax;
			buffDataVO7.text = sk.skillName;
			buffDataVO7.isStun = true;
			target.characterDataVO.DoAddBuff(buffDataVO7);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 23)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 24)
		{
			self.DoMagicalAttackButton(30f, 1f, currentParticleName);
		}
		else if (sk.id == 25)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO8 = new BuffDataVO();
			buffDataVO8.id = sk.id;
			buffDataVO8.isDebuff = false;
			buffDataVO8.isStackable = false;
			buffDataVO8.turn = 2;
			buffDataVO8.xTurnMax = 0;
			buffDataVO8.xTurn = buffDataVO8.xTurnMax;
			buffDataVO8.text = sk.skillName;
			buffDataVO8.fleeRate = 30f;
			self.characterDataVO.DoAddBuff(buffDataVO8);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 26)
		{
			float num = UnityEngine.Random.Range(1, 51);
			self.DoMagicalAttackButton(self.characterDataVO.magicalAttack + num, 1f, currentParticleName);
		}
		else if (sk.id == 27)
		{
			float num2 = UnityEngine.Random.Range(1, 51);
			self.DoMagicalAttackButton(self.characterDataVO.physicalAttack + num2, 1f, currentParticleName);
		}
		else if (sk.id == 28)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO9 = new BuffDataVO();
			buffDataVO9.id = sk.id;
			buffDataVO9.isDebuff = false;
			buffDataVO9.isStackable = false;
			buffDataVO9.turn = 2;
			buffDataVO9.xTurnMax = 0;
			buffDataVO9.xTurn = buffDataVO9.xTurnMax;
			buffDataVO9.text = sk.skillName;
			buffDataVO9.sStr = 20;
			buffDataVO9.sAgi = 20;
			buffDataVO9.sVit = 20;
			buffDataVO9.sInt = 20;
			buffDataVO9.sDex = 20;
			buffDataVO9.sLuk = 20;
			self.characterDataVO.DoAddBuff(buffDataVO9);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 29)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 30)
		{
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
		else if (sk.id == 31)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO10 = new BuffDataVO();
			buffDataVO10.id = sk.id;
			buffDataVO10.isDebuff = false;
			buffDataVO10.isStackable = false;
			buffDataVO10.turn = 2;
			buffDataVO10.xTurnMax = 0;
			buffDataVO10.xTurn = buffDataVO10.xTurnMax;
			buffDataVO10.text = sk.skillName;
			float num3 = UnityEngine.Random.Range(1, 3);
			buffDataVO10.physicalDefense = self.characterDataVO.magicalAttack * num3;
			buffDataVO10.magicalDefense = self.characterDataVO.magicalAttack * num3;
			self.characterDataVO.DoAddBuff(buffDataVO10);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 32)
		{
			self.DoHealHealthPoint(self.characterDataVO.magicalAttack * self.characterDataVO.magicalAttack);
		}
		else if (sk.id == 33)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO11 = new BuffDataVO();
			buffDataVO11.id = sk.id;
			buffDataVO11.isDebuff = true;
			buffDataVO11.isStackable = false;
			buffDataVO11.turn = 2;
			buffDataVO11.xTurnMax = 0;
			buffDataVO11.xTurn = buffDataVO11.xTurnMax;
			buffDataVO11.text = sk.skillName;
			buffDataVO11.sStr = -5;
			buffDataVO11.sAgi = -5;
			buffDataVO11.sVit = -5;
			buffDataVO11.sInt = -5;
			buffDataVO11.sDex = -5;
			buffDataVO11.sLuk = -5;
			target.characterDataVO.DoAddBuff(buffDataVO11);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 34)
		{
			float power3 = 1f;
			if (UnityEngine.Random.Range(1, 101) <= 25)
			{
				power3 = 5f;
			}
			self.DoMagicalAttackButton(self.characterDataVO.physicalAttack, power3, currentParticleName);
		}
		else if (sk.id == 35)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO12 = new BuffDataVO();
			buffDataVO12.id = sk.id;
			buffDataVO12.isDebuff = true;
			buffDataVO12.isStackable = false;
			buffDataVO12.turn = 3;
			buffDataVO12.xTurnMax = 1;
			buffDataVO12.xTurn = buffDataVO12.xTurnMax;
			buffDataVO12.text = sk.skillName;
			buffDataVO12.damage = self.characterDataVO.physicalAttack * 1.5f;
			target.characterDataVO.DoAddBuff(buffDataVO12);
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
			self.DoMagicalAttackButton(self.characterDataVO.physicalAttack, 2.5f, currentParticleName);
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO13 = new BuffDataVO();
			buffDataVO13.id = sk.id;
			buffDataVO13.isDebuff = false;
			buffDataVO13.isStackable = false;
			buffDataVO13.turn = 2;
			buffDataVO13.xTurnMax = 0;
			buffDataVO13.xTurn = buffDataVO13.xTurnMax;
			buffDataVO13.text = sk.skillName;
			buffDataVO13.fleeRate = 25f;
			self.characterDataVO.DoAddBuff(buffDataVO13);
		}
		else if (sk.id == 39)
		{
			self.DoMagicalAttackButton(self.characterDataVO.physicalAttack, 2f, currentParticleName);
			BuffDataVO buffDataVO14 = new BuffDataVO();
			buffDataVO14.id = sk.id;
			buffDataVO14.isDebuff = false;
			buffDataVO14.isStackable = false;
			buffDataVO14.turn = 2;
			buffDataVO14.xTurnMax = 0;
			buffDataVO14.xTurn = buffDataVO14.xTurnMax;
			buffDataVO14.text = sk.skillName;
			buffDataVO14.sAgi = 25;
			self.characterDataVO.DoAddBuff(buffDataVO14);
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
			BuffDataVO buffDataVO15 = new BuffDataVO();
			buffDataVO15.id = sk.id;
			buffDataVO15.isDebuff = true;
			buffDataVO15.isStackable = false;
			buffDataVO15.turn = 6;
			buffDataVO15.xTurnMax = 2;
			buffDataVO15.xTurn = buffDataVO15.xTurnMax;
			buffDataVO15.text = sk.skillName;
			buffDataVO15.damage = self.characterDataVO.physicalAttack * 1.25f;
			target.characterDataVO.DoAddBuff(buffDataVO15);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 47)
		{
			damage = 0f;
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
			BuffDataVO buffDataVO16 = new BuffDataVO();
			buffDataVO16.id = sk.id;
			buffDataVO16.isDebuff = false;
			buffDataVO16.isStackable = false;
			buffDataVO16.turn = 2;
			buffDataVO16.xTurnMax = 0;
			buffDataVO16.xTurn = buffDataVO16.xTurnMax;
			buffDataVO16.text = sk.skillName;
			buffDataVO16.sStr = 100;
			buffDataVO16.sVit = -100;
			self.characterDataVO.DoAddBuff(buffDataVO16);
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
			self.DoMagicalAttackButton(self.characterDataVO.physicalAttack, 1f, currentParticleName);
			BuffDataVO buffDataVO17 = new BuffDataVO();
			buffDataVO17.id = sk.id;
			buffDataVO17.isDebuff = true;
			buffDataVO17.isStackable = false;
			buffDataVO17.turn = 2;
			buffDataVO17.xTurnMax = 0;
			buffDataVO17.xTurn = buffDataVO17.xTurnMax;
			buffDataVO17.text = sk.skillName;
			buffDataVO17.physicalDefenseRate = -1f;
			target.characterDataVO.DoAddBuff(buffDataVO17);
		}
		else if (sk.id == 52)
		{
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
			BuffDataVO buffDataVO18 = new BuffDataVO();
			buffDataVO18.id = sk.id;
			buffDataVO18.isDebuff = false;
			buffDataVO18.isStackable = false;
			buffDataVO18.turn = 2;
			buffDataVO18.xTurnMax = 0;
			buffDataVO18.xTurn = buffDataVO18.xTurnMax;
			buffDataVO18.text = sk.skillName;
			buffDataVO18.physicalAttackRate = 5f;
			buffDataVO18.physicalDefenseRate = -1f;
			self.characterDataVO.DoAddBuff(buffDataVO18);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 54)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO19 = new BuffDataVO();
			buffDataVO19.id = sk.id;
			buffDataVO19.isDebuff = false;
			buffDataVO19.isStackable = false;
			buffDataVO19.turn = 2;
			buffDataVO19.xTurnMax = 0;
			buffDataVO19.xTurn = buffDataVO19.xTurnMax;
			buffDataVO19.text = sk.skillName;
			buffDataVO19.sDex = 50;
			buffDataVO19.physicalAttack = 50f;
			self.characterDataVO.DoAddBuff(buffDataVO19);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 55)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO20 = new BuffDataVO();
			buffDataVO20.id = sk.id;
			buffDataVO20.isDebuff = false;
			buffDataVO20.isStackable = false;
			buffDataVO20.turn = 2;
			buffDataVO20.xTurnMax = 0;
			buffDataVO20.xTurn = buffDataVO20.xTurnMax;
			buffDataVO20.text = sk.skillName;
			buffDataVO20.sAgi = 50;
			buffDataVO20.fleeRate = 50f;
			self.characterDataVO.DoAddBuff(buffDataVO20);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 56)
		{
			BuffDataVO buffDataVO21 = new BuffDataVO();
			buffDataVO21.id = sk.id;
			buffDataVO21.isDebuff = true;
			buffDataVO21.isStackable = false;
			buffDataVO21.turn = 2;
			buffDataVO21.xTurnMax = 0;
			buffDataVO21.xTurn = buffDataVO21.xTurnMax;
			buffDataVO21.text = sk.skillName;
			buffDataVO21.sAgi = -25;
			target.characterDataVO.DoAddBuff(buffDataVO21);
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
			BuffDataVO buffDataVO22 = new BuffDataVO();
			buffDataVO22.id = sk.id;
			buffDataVO22.isDebuff = false;
			buffDataVO22.isStackable = false;
			buffDataVO22.turn = 2;
			buffDataVO22.xTurnMax = 0;
			buffDataVO22.xTurn = buffDataVO22.xTurnMax;
			buffDataVO22.text = sk.skillName;
			buffDataVO22.perfectFleeRate = 100f;
			self.characterDataVO.DoAddBuff(buffDataVO22);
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
			BuffDataVO buffDataVO23 = new BuffDataVO();
			buffDataVO23.id = sk.id;
			buffDataVO23.isDebuff = false;
			buffDataVO23.isStackable = false;
			buffDataVO23.turn = 2;
			buffDataVO23.xTurnMax = 0;
			buffDataVO23.xTurn = buffDataVO23.xTurnMax;
			buffDataVO23.text = sk.skillName;
			buffDataVO23.fleeRate = 50f;
			buffDataVO23.perfectFleeRate = 50f;
			self.characterDataVO.DoAddBuff(buffDataVO23);
			self.DoMagicalAttackButton(self.characterDataVO.physicalAttack, 2f, currentParticleName);
		}
		else if (sk.id == 61)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 62)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO24 = new BuffDataVO();
			buffDataVO24.id = sk.id;
			buffDataVO24.isDebuff = false;
			buffDataVO24.isStackable = false;
			buffDataVO24.turn = 2;
			buffDataVO24.xTurnMax = 0;
			buffDataVO24.xTurn = buffDataVO24.xTurnMax;
			buffDataVO24.text = sk.skillName;
			buffDataVO24.physicalAttack = 100f;
			buffDataVO24.magicalAttack = 100f;
			buffDataVO24.physicalDefense = 100f;
			buffDataVO24.magicalDefense = 100f;
			self.characterDataVO.DoAddBuff(buffDataVO24);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 63)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO25 = new BuffDataVO();
			buffDataVO25.id = sk.id;
			buffDataVO25.isDebuff = true;
			buffDataVO25.isStackable = false;
			buffDataVO25.turn = 2;
			buffDataVO25.xTurnMax = 0;
			buffDataVO25.xTurn = buffDataVO25.xTurnMax;
			buffDataVO25.text = sk.skillName;
			buffDataVO25.physicalAttack = -100f;
			buffDataVO25.magicalAttack = -100f;
			buffDataVO25.physicalDefense = -100f;
			buffDataVO25.magicalDefense = -100f;
			target.characterDataVO.DoAddBuff(buffDataVO25);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 64)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO26 = new BuffDataVO();
			buffDataVO26.id = sk.id;
			buffDataVO26.isDebuff = true;
			buffDataVO26.isStackable = false;
			buffDataVO26.turn = 2;
			buffDataVO26.xTurnMax = 0;
			buffDataVO26.xTurn = buffDataVO26.xTurnMax;
			buffDataVO26.text = sk.skillName;
			buffDataVO26.sStrRate = -0.9f;
			buffDataVO26.sAgiRate = -0.9f;
			buffDataVO26.sVitRate = -0.9f;
			buffDataVO26.sIntRate = -0.9f;
			buffDataVO26.sDexRate = -0.9f;
			buffDataVO26.sLukRate = -0.9f;
			target.characterDataVO.DoAddBuff(buffDataVO26);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 65)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 66)
		{
			BuffDataVO buffDataVO27 = new BuffDataVO();
			buffDataVO27.id = sk.id;
			buffDataVO27.isDebuff = true;
			buffDataVO27.isStackable = false;
			buffDataVO27.turn = 2;
			buffDataVO27.xTurnMax = 0;
			buffDataVO27.xTurn = buffDataVO27.xTurnMax;
			buffDataVO27.text = sk.skillName;
			buffDataVO27.isStun = true;
			target.characterDataVO.DoAddBuff(buffDataVO27);
			int power4 = self.characterDataVO.sInt / 5;
			self.DoMagicalAttackButton(self.characterDataVO.magicalAttack, power4, currentParticleName);
		}
		else if (sk.id == 67)
		{
			BuffDataVO buffDataVO28 = new BuffDataVO();
			buffDataVO28.id = sk.id;
			buffDataVO28.isDebuff = true;
			buffDataVO28.isStackable = false;
			buffDataVO28.turn = 2;
			buffDataVO28.xTurnMax = 0;
			buffDataVO28.xTurn = buffDataVO28.xTurnMax;
			buffDataVO28.text = sk.skillName;
			buffDataVO28.sStr = -10;
			buffDataVO28.sAgi = -10;
			buffDataVO28.sVit = -10;
			buffDataVO28.sInt = -10;
			buffDataVO28.sDex = -10;
			buffDataVO28.sLuk = -10;
			target.characterDataVO.DoAddBuff(buffDataVO28);
			int power5 = self.characterDataVO.sInt / 5;
			self.DoMagicalAttackButton(self.characterDataVO.magicalAttack, power5, currentParticleName);
		}
		else if (sk.id == 68)
		{
			BuffDataVO buffDataVO29 = new BuffDataVO();
			buffDataVO29.id = sk.id;
			buffDataVO29.isDebuff = true;
			buffDataVO29.isStackable = false;
			buffDataVO29.turn = 3;
			buffDataVO29.xTurnMax = 1;
			buffDataVO29.xTurn = buffDataVO29.xTurnMax;
			buffDataVO29.text = sk.skillName;
			buffDataVO29.damage = self.characterDataVO.sInt / 5;
			target.characterDataVO.DoAddBuff(buffDataVO29);
			int power6 = self.characterDataVO.sInt / 5;
			self.DoMagicalAttackButton(self.characterDataVO.magicalAttack, power6, currentParticleName);
		}
		else if (sk.id == 69)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 70)
		{
			target.DoHealHealthPoint(target.characterDataVO.maxHealthPoint * 0.1f, true);
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO30 = new BuffDataVO();
			buffDataVO30.id = sk.id;
			buffDataVO30.isDebuff = true;
			buffDataVO30.isStackable = false;
			buffDataVO30.turn = 2;
			buffDataVO30.xTurnMax = 0;
			buffDataVO30.xTurn = buffDataVO30.xTurnMax;
			buffDataVO30.text = sk.skillName;
			buffDataVO30.sStrRate = -0.25f;
			buffDataVO30.sAgiRate = -0.25f;
			buffDataVO30.sVitRate = -0.25f;
			buffDataVO30.sIntRate = -0.25f;
			buffDataVO30.sDexRate = -0.25f;
			buffDataVO30.sLukRate = -0.25f;
			target.characterDataVO.DoAddBuff(buffDataVO30);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 71)
		{
			float power7 = self.characterDataVO.magicalAttack + target.characterDataVO.healthPoint * 0.125f;
			self.DoMagicalAttackButton(power7, 1f, currentParticleName);
		}
		else if (sk.id == 72)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO31 = new BuffDataVO();
			buffDataVO31.id = sk.id;
			buffDataVO31.isDebuff = false;
			buffDataVO31.isStackable = false;
			buffDataVO31.turn = 2;
			buffDataVO31.xTurnMax = 0;
			buffDataVO31.xTurn = buffDataVO31.xTurnMax;
			buffDataVO31.text = sk.skillName;
			buffDataVO31.magicalAttackRate = 5f;
			self.characterDataVO.DoAddBuff(buffDataVO31);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 73)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 74)
		{
			self.DoMagicalAttackButton(500f, 1f, currentParticleName);
		}
		else if (sk.id == 75)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO32 = new BuffDataVO();
			buffDataVO32.id = sk.id;
			buffDataVO32.isDebuff = false;
			buffDataVO32.isStackable = false;
			buffDataVO32.turn = 2;
			buffDataVO32.xTurnMax = 0;
			buffDataVO32.xTurn = buffDataVO32.xTurnMax;
			buffDataVO32.text = sk.skillName;
			buffDataVO32.physicalDefense = 500f;
			self.characterDataVO.DoAddBuff(buffDataVO32);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 76)
		{
			self.DoHealHealthPoint(500f);
		}
		else if (sk.id == 77)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO33 = new BuffDataVO();
			buffDataVO33.id = sk.id;
			buffDataVO33.isDebuff = false;
			buffDataVO33.isStackable = false;
			buffDataVO33.turn = 2;
			buffDataVO33.xTurnMax = 0;
			buffDataVO33.xTurn = buffDataVO33.xTurnMax;
			buffDataVO33.text = sk.skillName;
			buffDataVO33.sStr = 25;
			buffDataVO33.sAgi = 25;
			buffDataVO33.sVit = 25;
			buffDataVO33.sInt = 25;
			buffDataVO33.sDex = 25;
			buffDataVO33.sLuk = 25;
			self.characterDataVO.DoAddBuff(buffDataVO33);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 78)
		{
			float power8 = self.characterDataVO.sInt / 2;
			self.DoMagicalAttackButton(power8, self.characterDataVO.sInt * 0.1f, currentParticleName);
		}
		else if (sk.id == 79)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO34 = new BuffDataVO();
			buffDataVO34.id = sk.id;
			buffDataVO34.isDebuff = true;
			buffDataVO34.isStackable = false;
			buffDataVO34.turn = 2;
			buffDataVO34.xTurnMax = 0;
			buffDataVO34.xTurn = buffDataVO34.xTurnMax;
			buffDataVO34.text = sk.skillName;
			buffDataVO34.sInt = -9999;
			buffDataVO34.sLuk = -9999;
			target.characterDataVO.DoAddBuff(buffDataVO34);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 80)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO35 = new BuffDataVO();
			buffDataVO35.id = sk.id;
			buffDataVO35.isDebuff = false;
			buffDataVO35.isStackable = false;
			buffDataVO35.turn = 2;
			buffDataVO35.xTurnMax = 0;
			buffDataVO35.xTurn = buffDataVO35.xTurnMax;
			buffDataVO35.text = sk.skillName;
			buffDataVO35.sInt = 50;
			self.characterDataVO.DoAddBuff(buffDataVO35);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 81)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 82)
		{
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
			BuffDataVO buffDataVO36 = new BuffDataVO();
			buffDataVO36.id = sk.id;
			buffDataVO36.isDebuff = false;
			buffDataVO36.isStackable = false;
			buffDataVO36.turn = 4;
			buffDataVO36.xTurnMax = 1;
			buffDataVO36.xTurn = buffDataVO36.xTurnMax;
			buffDataVO36.text = sk.skillName;
			buffDataVO36.damage = self.characterDataVO.sAgi * 2;
			target.characterDataVO.DoAddBuff(buffDataVO36);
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
			BuffDataVO buffDataVO37 = new BuffDataVO();
			buffDataVO37.id = sk.id;
			buffDataVO37.isDebuff = true;
			buffDataVO37.isStackable = false;
			buffDataVO37.turn = 2;
			buffDataVO37.xTurnMax = 0;
			buffDataVO37.xTurn = buffDataVO37.xTurnMax;
			buffDataVO37.text = sk.skillName;
			buffDataVO37.attackCheckHarder = 5f;
			target.characterDataVO.DoAddBuff(buffDataVO37);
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
			BuffDataVO buffDataVO38 = new BuffDataVO();
			buffDataVO38.id = sk.id;
			buffDataVO38.isDebuff = false;
			buffDataVO38.isStackable = false;
			buffDataVO38.turn = 2;
			buffDataVO38.xTurnMax = 0;
			buffDataVO38.xTurn = buffDataVO38.xTurnMax;
			buffDataVO38.text = sk.skillName;
			buffDataVO38.criticalRate = 99f;
			self.characterDataVO.DoAddBuff(buffDataVO38);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 91)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO39 = new BuffDataVO();
			buffDataVO39.id = sk.id;
			buffDataVO39.isDebuff = false;
			buffDataVO39.isStackable = false;
			buffDataVO39.turn = 2;
			buffDataVO39.xTurnMax = 0;
			buffDataVO39.xTurn = buffDataVO39.xTurnMax;
			buffDataVO39.text = sk.skillName;
			buffDataVO39.physicalAttackRate = 5f;
			buffDataVO39.attackCheckHarder = 5f;
			self.characterDataVO.DoAddBuff(buffDataVO39);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 92)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO40 = new BuffDataVO();
			buffDataVO40.id = sk.id;
			buffDataVO40.isDebuff = false;
			buffDataVO40.isStackable = false;
			buffDataVO40.turn = 2;
			buffDataVO40.xTurnMax = 0;
			buffDataVO40.xTurn = buffDataVO40.xTurnMax;
			buffDataVO40.text = sk.skillName;
			buffDataVO40.physicalAttackRate = 5f;
			buffDataVO40.physicalDefenseRate = -5f;
			self.characterDataVO.DoAddBuff(buffDataVO40);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 93)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO41 = new BuffDataVO();
			buffDataVO41.id = sk.id;
			buffDataVO41.isDebuff = true;
			buffDataVO41.isStackable = false;
			buffDataVO41.turn = 2;
			buffDataVO41.xTurnMax = 0;
			buffDataVO41.xTurn = buffDataVO41.xTurnMax;
			buffDataVO41.text = sk.skillName;
			buffDataVO41.attackCheckHarder = 5f;
			target.characterDataVO.DoAddBuff(buffDataVO41);
			buffDataVO41 = new BuffDataVO();
			buffDataVO41.id = sk.id;
			buffDataVO41.isDebuff = true;
			buffDataVO41.isStackable = false;
			buffDataVO41.turn = 1;
			buffDataVO41.xTurnMax = 0;
			buffDataVO41.xTurn = buffDataVO41.xTurnMax;
			buffDataVO41.text = sk.skillName;
			buffDataVO41.isStun = true;
			target.characterDataVO.DoAddBuff(buffDataVO41);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 94)
		{
			float num4 = self.characterDataVO.healthPoint * 0.1f;
			self.ForceTakeDamage(num4, self.isAI);
			self.DoMagicalAttackButton(num4, 2f, currentParticleName);
		}
		else if (sk.id == 95)
		{
			damage = 0f;
			lowestMultiplierRate = 1f;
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
			BuffDataVO buffDataVO42 = new BuffDataVO();
			buffDataVO42.id = sk.id;
			buffDataVO42.isDebuff = false;
			buffDataVO42.isStackable = false;
			buffDataVO42.turn = 2;
			buffDataVO42.xTurnMax = 1;
			buffDataVO42.xTurn = buffDataVO42.xTurnMax;
			buffDataVO42.text = sk.skillName;
			buffDataVO42.sStrRate = 1f;
			buffDataVO42.sAgiRate = 1f;
			buffDataVO42.sVitRate = 1f;
			buffDataVO42.sIntRate = 1f;
			buffDataVO42.sDexRate = 1f;
			buffDataVO42.sLukRate = 1f;
			buffDataVO42.healHPRate = 0.1f;
			self.characterDataVO.DoAddBuff(buffDataVO42);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 97)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 98)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO43 = new BuffDataVO();
			buffDataVO43.id = sk.id;
			buffDataVO43.isDebuff = false;
			buffDataVO43.isStackable = true;
			buffDataVO43.turn = 10;
			buffDataVO43.xTurnMax = 0;
			buffDataVO43.xTurn = buffDataVO43.xTurnMax;
			buffDataVO43.text = sk.skillName;
			buffDataVO43.sStr = 10;
			buffDataVO43.sAgi = 10;
			buffDataVO43.sVit = 10;
			buffDataVO43.sInt = 10;
			buffDataVO43.sDex = 10;
			buffDataVO43.sLuk = 10;
			self.characterDataVO.DoAddBuff(buffDataVO43);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 99)
		{
			int buffCount = (int)self.characterDataVO.GetBuffCount(98, true);
			self.DoMagicalAttackButton(buffCount, 100f, currentParticleName);
		}
		else if (sk.id == 100)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			self.characterDataVO.SetBuffTurn(0, 10, true);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 101)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			self.characterDataVO.AddBuffStack(98, 1);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 102)
		{
			float num5 = target.characterDataVO.healthPoint * 0.2f;
			target.ForceTakeDamage(num5, target.isAI);
			self.DoHealHealthPoint(num5);
		}
		else if (sk.id == 103)
		{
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
			self.DoMagicalAttackButton(self.characterDataVO.physicalAttack + self.characterDataVO.sInt + self.characterDataVO.sDex, 1f, currentParticleName);
		}
		else if (sk.id == 107)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO44 = new BuffDataVO();
			buffDataVO44.id = sk.id;
			buffDataVO44.isDebuff = false;
			buffDataVO44.isStackable = false;
			buffDataVO44.turn = 3;
			buffDataVO44.xTurnMax = 1;
			buffDataVO44.xTurn = buffDataVO44.xTurnMax;
			buffDataVO44.text = sk.skillName;
			buffDataVO44.damage = self.characterDataVO.magicalAttack;
			target.characterDataVO.DoAddBuff(buffDataVO44);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 108)
		{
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
			self.DoMagicalAttackButton(self.characterDataVO.physicalAttack, 1.15f, currentParticleName);
		}
		else if (sk.id == 111)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 112)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO45 = new BuffDataVO();
			buffDataVO45.id = sk.id;
			buffDataVO45.isDebuff = false;
			buffDataVO45.isStackable = false;
			buffDataVO45.turn = -1;
			buffDataVO45.xTurnMax = 0;
			buffDataVO45.xTurn = buffDataVO45.xTurnMax;
			buffDataVO45.text = sk.skillName;
			buffDataVO45.physicalDefenseRate = 4f;
			buffDataVO45.physicalAttackRate = -4f;
			self.characterDataVO.DoAddBuff(buffDataVO45);
			self.characterDataVO.RemoveBuff(113);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 113)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO46 = new BuffDataVO();
			buffDataVO46.id = sk.id;
			buffDataVO46.isDebuff = false;
			buffDataVO46.isStackable = false;
			buffDataVO46.turn = -1;
			buffDataVO46.xTurnMax = 0;
			buffDataVO46.xTurn = buffDataVO46.xTurnMax;
			buffDataVO46.text = sk.skillName;
			buffDataVO46.physicalDefenseRate = -4f;
			buffDataVO46.physicalAttackRate = 4f;
			self.characterDataVO.DoAddBuff(buffDataVO46);
			self.characterDataVO.RemoveBuff(112);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 114)
		{
			self.DoMagicalAttackButton(50f, 1f, currentParticleName);
			BuffDataVO buffDataVO47 = new BuffDataVO();
			buffDataVO47.id = sk.id;
			buffDataVO47.isDebuff = true;
			buffDataVO47.isStackable = false;
			buffDataVO47.turn = 1;
			buffDataVO47.xTurnMax = 0;
			buffDataVO47.xTurn = buffDataVO47.xTurnMax;
			buffDataVO47.text = sk.skillName;
			buffDataVO47.isStun = true;
			target.characterDataVO.DoAddBuff(buffDataVO47);
		}
		else if (sk.id == 115)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO48 = new BuffDataVO();
			buffDataVO48.id = sk.id;
			buffDataVO48.isDebuff = false;
			buffDataVO48.isStackable = false;
			buffDataVO48.turn = 2;
			buffDataVO48.xTurnMax = 0;
			buffDataVO48.xTurn = buffDataVO48.xTurnMax;
			buffDataVO48.text = sk.skillName;
			buffDataVO48.physicalDefenseRate = 10f;
			buffDataVO48.magicalDefenseRate = 10f;
			self.characterDataVO.DoAddBuff(buffDataVO48);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 116)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO49 = new BuffDataVO();
			buffDataVO49.id = sk.id;
			buffDataVO49.isDebuff = false;
			buffDataVO49.isStackable = false;
			buffDataVO49.turn = 2;
			buffDataVO49.xTurnMax = 0;
			buffDataVO49.xTurn = buffDataVO49.xTurnMax;
			buffDataVO49.text = sk.skillName;
			buffDataVO49.sStr = 99;
			self.characterDataVO.DoAddBuff(buffDataVO49);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 117)
		{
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
			BuffDataVO buffDataVO50 = new BuffDataVO();
			buffDataVO50.id = sk.id;
			buffDataVO50.isDebuff = false;
			buffDataVO50.isStackable = false;
			buffDataVO50.turn = 3;
			buffDataVO50.xTurnMax = 0;
			buffDataVO50.xTurn = buffDataVO50.xTurnMax;
			buffDataVO50.text = sk.skillName;
			buffDataVO50.magicalAttackRate = 2f;
			self.characterDataVO.DoAddBuff(buffDataVO50);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 119)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO51 = new BuffDataVO();
			buffDataVO51.id = sk.id;
			buffDataVO51.isDebuff = true;
			buffDataVO51.isStackable = false;
			buffDataVO51.turn = 3;
			buffDataVO51.xTurnMax = 0;
			buffDataVO51.xTurn = buffDataVO51.xTurnMax;
			buffDataVO51.text = sk.skillName;
			buffDataVO51.magicalAttackRate = -2f;
			target.characterDataVO.DoAddBuff(buffDataVO51);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 120)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO52 = new BuffDataVO();
			buffDataVO52.id = sk.id;
			buffDataVO52.isDebuff = false;
			buffDataVO52.isStackable = false;
			buffDataVO52.turn = 2;
			buffDataVO52.xTurnMax = 0;
			buffDataVO52.xTurn = buffDataVO52.xTurnMax;
			buffDataVO52.text = sk.skillName;
			buffDataVO52.fleeRate = 50f;
			self.characterDataVO.DoAddBuff(buffDataVO52);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 121)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO53 = new BuffDataVO();
			buffDataVO53.id = sk.id;
			buffDataVO53.isDebuff = false;
			buffDataVO53.isStackable = false;
			buffDataVO53.turn = 2;
			buffDataVO53.xTurnMax = 0;
			buffDataVO53.xTurn = buffDataVO53.xTurnMax;
			buffDataVO53.text = sk.skillName;
			buffDataVO53.perfectFleeRate = 50f;
			self.characterDataVO.DoAddBuff(buffDataVO53);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 122)
		{
			damage = 0f;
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
			BuffDataVO buffDataVO54 = new BuffDataVO();
			buffDataVO54.id = sk.id;
			buffDataVO54.isDebuff = false;
			buffDataVO54.isStackable = false;
			buffDataVO54.turn = 2;
			buffDataVO54.xTurnMax = 0;
			buffDataVO54.xTurn = buffDataVO54.xTurnMax;
			buffDataVO54.text = sk.skillName;
			buffDataVO54.physicalAttack = self.characterDataVO.spiritPoint;
			buffDataVO54.magicalAttack = self.characterDataVO.spiritPoint;
			self.characterDataVO.DoAddBuff(buffDataVO54);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 125)
		{
			damage = 0f;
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
			BuffDataVO buffDataVO55 = new BuffDataVO();
			buffDataVO55.id = sk.id;
			buffDataVO55.isDebuff = false;
			buffDataVO55.isStackable = false;
			buffDataVO55.turn = 5;
			buffDataVO55.xTurnMax = 0;
			buffDataVO55.xTurn = buffDataVO55.xTurnMax;
			buffDataVO55.text = sk.skillName;
			buffDataVO55.sStr = 5;
			buffDataVO55.sAgi = 5;
			buffDataVO55.sVit = 5;
			buffDataVO55.sInt = 5;
			buffDataVO55.sDex = 5;
			buffDataVO55.sLuk = 5;
			self.characterDataVO.DoAddBuff(buffDataVO55);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 128)
		{
			int power9 = self.characterDataVO.sStr / 10;
			self.DoMagicalAttackButton(self.characterDataVO.physicalAttack, power9, currentParticleName);
		}
		else if (sk.id == 129)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO56 = new BuffDataVO();
			buffDataVO56.id = sk.id;
			buffDataVO56.isDebuff = false;
			buffDataVO56.isStackable = false;
			buffDataVO56.turn = 10;
			buffDataVO56.xTurnMax = 0;
			buffDataVO56.xTurn = buffDataVO56.xTurnMax;
			buffDataVO56.text = sk.skillName;
			buffDataVO56.sStr = 10;
			self.characterDataVO.DoAddBuff(buffDataVO56);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 130)
		{
			float power10 = 50f;
			if (UnityEngine.Random.Range(1, 101) <= 1)
			{
				power10 = 5000f;
			}
			self.DoMagicalAttackButton(power10, 1f, currentParticleName);
		}
		else if (sk.id == 131)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 132)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			float num6 = target.characterDataVO.healthPoint * UnityEngine.Random.Range(0.01f, 0.99f);
			target.ForceTakeDamage(num6, target.isAI);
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
			BuffDataVO buffDataVO57 = new BuffDataVO();
			buffDataVO57.id = sk.id;
			buffDataVO57.isDebuff = false;
			buffDataVO57.isStackable = false;
			buffDataVO57.turn = 2;
			buffDataVO57.xTurnMax = 0;
			buffDataVO57.xTurn = buffDataVO57.xTurnMax;
			buffDataVO57.text = sk.skillName;
			buffDataVO57.physicalAttackRate = 5f;
			buffDataVO57.magicalAttackRate = -4f;
			self.characterDataVO.DoAddBuff(buffDataVO57);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 145)
		{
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
			BuffDataVO buffDataVO58 = new BuffDataVO();
			buffDataVO58.id = sk.id;
			buffDataVO58.isDebuff = false;
			buffDataVO58.isStackable = false;
			buffDataVO58.turn = 2;
			buffDataVO58.xTurnMax = 0;
			buffDataVO58.xTurn = buffDataVO58.xTurnMax;
			buffDataVO58.text = sk.skillName;
			buffDataVO58.sAgi = 50;
			self.characterDataVO.DoAddBuff(buffDataVO58);
			self.DoMagicalAttackButton(self.characterDataVO.physicalAttack, 1f, currentParticleName);
		}
		else if (sk.id == 150)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 151)
		{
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
			BuffDataVO buffDataVO59 = new BuffDataVO();
			buffDataVO59.id = sk.id;
			buffDataVO59.isDebuff = true;
			buffDataVO59.isStackable = false;
			buffDataVO59.turn = 4;
			buffDataVO59.xTurnMax = 1;
			buffDataVO59.xTurn = buffDataVO59.xTurnMax;
			buffDataVO59.text = sk.skillName;
			buffDataVO59.damage = self.characterDataVO.sInt * 1.25f;
			target.characterDataVO.DoAddBuff(buffDataVO59);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 155)
		{
			if (UnityEngine.Random.Range(0, 2) <= 0)
			{
				Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
				BuffDataVO buffDataVO60 = new BuffDataVO();
				buffDataVO60.id = sk.id;
				buffDataVO60.isDebuff = true;
				buffDataVO60.isStackable = false;
				buffDataVO60.turn = 2;
				buffDataVO60.xTurnMax = 0;
				buffDataVO60.xTurn = buffDataVO60.xTurnMax;
				buffDataVO60.text = sk.skillName;
				buffDataVO60.isStun = true;
				target.characterDataVO.DoAddBuff(buffDataVO60);
			}
			self.DoMagicalAttackButton(self.characterDataVO.physicalAttack, 2f, currentParticleName);
		}
		else if (sk.id == 156)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO61 = new BuffDataVO();
			buffDataVO61.id = sk.id;
			buffDataVO61.isDebuff = true;
			buffDataVO61.isStackable = false;
			buffDataVO61.turn = 2;
			buffDataVO61.xTurnMax = 0;
			buffDataVO61.xTurn = buffDataVO61.xTurnMax;
			buffDataVO61.text = sk.skillName;
			buffDataVO61.physicalAttackRate = 2f;
			buffDataVO61.physicalDefenseRate = -2f;
			target.characterDataVO.DoAddBuff(buffDataVO61);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 157)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO62 = new BuffDataVO();
			buffDataVO62.id = sk.id;
			buffDataVO62.isDebuff = false;
			buffDataVO62.isStackable = false;
			buffDataVO62.turn = 2;
			buffDataVO62.xTurnMax = 0;
			buffDataVO62.xTurn = buffDataVO62.xTurnMax;
			buffDataVO62.text = sk.skillName;
			buffDataVO62.sVit = 500;
			self.characterDataVO.DoAddBuff(buffDataVO62);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 158)
		{
			BuffDataVO buffDataVO63 = new BuffDataVO();
			buffDataVO63.id = sk.id;
			buffDataVO63.isDebuff = true;
			buffDataVO63.isStackable = false;
			buffDataVO63.turn = 1;
			buffDataVO63.xTurnMax = 0;
			buffDataVO63.xTurn = buffDataVO63.xTurnMax;
			buffDataVO63.text = sk.skillName;
			buffDataVO63.isStun = true;
			target.characterDataVO.DoAddBuff(buffDataVO63);
			self.DoMagicalAttackButton(250f, 2f, currentParticleName);
		}
		else if (sk.id == 159)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO64 = new BuffDataVO();
			buffDataVO64.id = sk.id;
			buffDataVO64.isDebuff = false;
			buffDataVO64.isStackable = false;
			buffDataVO64.turn = 2;
			buffDataVO64.xTurnMax = 0;
			buffDataVO64.xTurn = buffDataVO64.xTurnMax;
			buffDataVO64.text = sk.skillName;
			buffDataVO64.physicalAttack = target.characterDataVO.physicalDefense;
			self.characterDataVO.DoAddBuff(buffDataVO64);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 160)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 161)
		{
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
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO65 = new BuffDataVO();
			buffDataVO65.id = sk.id;
			buffDataVO65.isDebuff = true;
			buffDataVO65.isStackable = false;
			buffDataVO65.turn = 10;
			buffDataVO65.xTurnMax = 0;
			buffDataVO65.xTurn = buffDataVO65.xTurnMax;
			buffDataVO65.text = sk.skillName;
			buffDataVO65.physicalAttackRate = 1f;
			buffDataVO65.magicalAttackRate = 1f;
			target.characterDataVO.DoAddBuff(buffDataVO65);
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			buffDataVO65 = new BuffDataVO();
			buffDataVO65.id = sk.id;
			buffDataVO65.isDebuff = false;
			buffDataVO65.isStackable = false;
			buffDataVO65.turn = 10;
			buffDataVO65.xTurnMax = 0;
			buffDataVO65.xTurn = buffDataVO65.xTurnMax;
			buffDataVO65.text = sk.skillName;
			buffDataVO65.physicalAttackRate = 1f;
			buffDataVO65.magicalAttackRate = 1f;
			self.characterDataVO.DoAddBuff(buffDataVO65);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 164)
		{
			damage = 0f;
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
			self.DoMagicalAttackButton(150f, 1f, currentParticleName);
		}
		else if (sk.id == 167)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO66 = new BuffDataVO();
			buffDataVO66.id = sk.id;
			buffDataVO66.isDebuff = false;
			buffDataVO66.isStackable = false;
			buffDataVO66.turn = 10;
			buffDataVO66.xTurnMax = 2;
			buffDataVO66.xTurn = buffDataVO66.xTurnMax;
			buffDataVO66.text = sk.skillName;
			buffDataVO66.damage = UnityEngine.Random.Range(1, 201);
			target.characterDataVO.DoAddBuff(buffDataVO66);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 168)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 169)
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
		else if (sk.id == 170)
		{
			self.DoMagicalAttackButton(self.characterDataVO.magicalAttack, 1.5f, currentParticleName);
		}
		else if (sk.id == 171)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO67 = new BuffDataVO();
			buffDataVO67.id = sk.id;
			buffDataVO67.isDebuff = false;
			buffDataVO67.isStackable = false;
			buffDataVO67.turn = 2;
			buffDataVO67.xTurnMax = 0;
			buffDataVO67.xTurn = buffDataVO67.xTurnMax;
			buffDataVO67.text = sk.skillName;
			buffDataVO67.sAgi = 25;
			buffDataVO67.fleeRate = 25f;
			buffDataVO67.perfectFleeRate = 25f;
			self.characterDataVO.DoAddBuff(buffDataVO67);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 172)
		{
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
			BuffDataVO buffDataVO68 = new BuffDataVO();
			buffDataVO68.id = sk.id;
			buffDataVO68.isDebuff = false;
			buffDataVO68.isStackable = false;
			buffDataVO68.turn = 2;
			buffDataVO68.xTurnMax = 0;
			buffDataVO68.xTurn = buffDataVO68.xTurnMax;
			buffDataVO68.text = sk.skillName;
			buffDataVO68.physicalDefense = self.characterDataVO.sInt * 5;
			buffDataVO68.magicalDefense = self.characterDataVO.sInt * 5;
			self.characterDataVO.DoAddBuff(buffDataVO68);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 174)
		{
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
			BuffDataVO buffDataVO69 = new BuffDataVO();
			buffDataVO69.id = sk.id;
			buffDataVO69.isDebuff = true;
			buffDataVO69.isStackable = false;
			buffDataVO69.turn = 2;
			buffDataVO69.xTurnMax = 0;
			buffDataVO69.xTurn = buffDataVO69.xTurnMax;
			buffDataVO69.text = sk.skillName;
			buffDataVO69.sAgiRate = -1f;
			target.characterDataVO.DoAddBuff(buffDataVO69);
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
			self.DoMagicalAttackButton(250f, 1f, currentParticleName);
		}
		else if (sk.id == 181)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 182)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO70 = new BuffDataVO();
			buffDataVO70.id = sk.id;
			buffDataVO70.isDebuff = true;
			buffDataVO70.isStackable = false;
			buffDataVO70.turn = 2;
			buffDataVO70.xTurnMax = 0;
			buffDataVO70.xTurn = buffDataVO70.xTurnMax;
			buffDataVO70.text = sk.skillName;
			buffDataVO70.isStackable = true;
			target.characterDataVO.DoAddBuff(buffDataVO70);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 183)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			target.ForceTakeDamage(target.characterDataVO.healthPoint * 0.2f, target.isAI);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 184)
		{
			target.characterDataVO.spiritPoint = 1f;
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO71 = new BuffDataVO();
			buffDataVO71.id = sk.id;
			buffDataVO71.isDebuff = true;
			buffDataVO71.isStackable = false;
			buffDataVO71.turn = 2;
			buffDataVO71.xTurnMax = 0;
			buffDataVO71.xTurn = buffDataVO71.xTurnMax;
			buffDataVO71.text = sk.skillName;
			buffDataVO71.attackCheckHarder = 5f;
			target.characterDataVO.DoAddBuff(buffDataVO71);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 185)
		{
			self.DoMagicalAttackButton(100f, 1f, currentParticleName);
		}
		else if (sk.id == 186)
		{
			self.DoHealHealthPoint(self.characterDataVO.maxHealthPoint);
			self.DoHealSpiritPoint(self.characterDataVO.maxSpiritPoint, true);
		}
		else if (sk.id == 187)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO72 = new BuffDataVO();
			buffDataVO72.id = sk.id;
			buffDataVO72.isDebuff = true;
			buffDataVO72.isStackable = false;
			buffDataVO72.turn = 2;
			buffDataVO72.xTurnMax = 0;
			buffDataVO72.xTurn = buffDataVO72.xTurnMax;
			buffDataVO72.text = sk.skillName;
			buffDataVO72.isStun = true;
			target.characterDataVO.DoAddBuff(buffDataVO72);
			self.DoMagicalAttackButton(UnityEngine.Random.Range(500, 1000), 1f, currentParticleName);
		}
		else if (sk.id == 188)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO73 = new BuffDataVO();
			buffDataVO73.id = sk.id;
			buffDataVO73.isDebuff = true;
			buffDataVO73.isStackable = false;
			buffDataVO73.turn = 2;
			buffDataVO73.xTurnMax = 0;
			buffDataVO73.xTurn = buffDataVO73.xTurnMax;
			buffDataVO73.text = sk.skillName;
			buffDataVO73.physicalAttackRate = -99f;
			target.characterDataVO.DoAddBuff(buffDataVO73);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 189)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO74 = new BuffDataVO();
			buffDataVO74.id = sk.id;
			buffDataVO74.isDebuff = true;
			buffDataVO74.isStackable = false;
			buffDataVO74.turn = 2;
			buffDataVO74.xTurnMax = 0;
			buffDataVO74.xTurn = buffDataVO74.xTurnMax;
			buffDataVO74.text = sk.skillName;
			buffDataVO74.physicalAttackRate = -99f;
			target.characterDataVO.DoAddBuff(buffDataVO74);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 190)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO75 = new BuffDataVO();
			buffDataVO75.id = sk.id;
			buffDataVO75.isDebuff = true;
			buffDataVO75.isStackable = false;
			buffDataVO75.turn = 2;
			buffDataVO75.xTurnMax = 0;
			buffDataVO75.xTurn = buffDataVO75.xTurnMax;
			buffDataVO75.text = sk.skillName;
			buffDataVO75.physicalAttackRate = -99f;
			buffDataVO75.magicalAttackRate = -99f;
			target.characterDataVO.DoAddBuff(buffDataVO75);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 191)
		{
			BuffDataVO buffDataVO76 = new BuffDataVO();
			buffDataVO76.id = sk.id;
			buffDataVO76.isDebuff = true;
			buffDataVO76.isStackable = false;
			buffDataVO76.turn = 3;
			buffDataVO76.xTurnMax = 0;
			buffDataVO76.xTurn = buffDataVO76.xTurnMax;
			buffDataVO76.text = sk.skillName;
			buffDataVO76.isStun = true;
			target.characterDataVO.DoAddBuff(buffDataVO76);
			self.DoMagicalAttackButton(1f, 1f, currentParticleName);
		}
		else if (sk.id == 192)
		{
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
			self.DoHealHealthPoint(0.5f * self.characterDataVO.maxHealthPoint);
			self.DoHealSpiritPoint(0.5f * self.characterDataVO.maxSpiritPoint, true);
		}
		else if (sk.id == 194)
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
			BuffDataVO buffDataVO77 = new BuffDataVO();
			buffDataVO77.id = sk.id;
			buffDataVO77.isDebuff = true;
			buffDataVO77.isStackable = false;
			buffDataVO77.turn = 2;
			buffDataVO77.xTurnMax = 0;
			buffDataVO77.xTurn = buffDataVO77.xTurnMax;
			buffDataVO77.text = sk.skillName;
			buffDataVO77.sStrRate = -0.5f;
			buffDataVO77.sAgiRate = -0.5f;
			buffDataVO77.sVitRate = -0.5f;
			buffDataVO77.sIntRate = -0.5f;
			buffDataVO77.sDexRate = -0.5f;
			buffDataVO77.sLukRate = -0.5f;
			target.characterDataVO.DoAddBuff(buffDataVO77);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 199)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO78 = new BuffDataVO();
			buffDataVO78.id = sk.id;
			buffDataVO78.isDebuff = false;
			buffDataVO78.isStackable = false;
			buffDataVO78.turn = 2;
			buffDataVO78.xTurnMax = 0;
			buffDataVO78.xTurn = buffDataVO78.xTurnMax;
			buffDataVO78.text = sk.skillName;
			buffDataVO78.physicalAttackRate = 1f;
			buffDataVO78.magicalAttackRate = 1f;
			self.characterDataVO.DoAddBuff(buffDataVO78);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 200)
		{
			self.DoMagicalAttackButton(200f, 1f, currentParticleName);
		}
		else if (sk.id == 201)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			if (!self.isAI)
			{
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
			self.DoMagicalAttackButton(self.characterDataVO.physicalAttack, 5f, currentParticleName);
		}
		else if (sk.id == 205)
		{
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
			BuffDataVO buffDataVO79 = new BuffDataVO();
			buffDataVO79.id = sk.id;
			buffDataVO79.isDebuff = false;
			buffDataVO79.isStackable = false;
			buffDataVO79.turn = 2;
			buffDataVO79.xTurnMax = 0;
			buffDataVO79.xTurn = buffDataVO79.xTurnMax;
			buffDataVO79.text = sk.skillName;
			buffDataVO79.fleeRate = 99f;
			buffDataVO79.perfectFleeRate = 99f;
			self.characterDataVO.DoAddBuff(buffDataVO79);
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
			float healthPoint = self.characterDataVO.healthPoint;
			self.characterDataVO.healthPoint = target.characterDataVO.healthPoint;
			target.characterDataVO.healthPoint = healthPoint;
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 213)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO80 = new BuffDataVO();
			buffDataVO80.id = sk.id;
			buffDataVO80.isDebuff = true;
			buffDataVO80.isStackable = false;
			buffDataVO80.turn = 10;
			buffDataVO80.xTurnMax = 0;
			buffDataVO80.xTurn = buffDataVO80.xTurnMax;
			buffDataVO80.text = sk.skillName;
			buffDataVO80.sStrRate = -0.05f;
			buffDataVO80.sAgiRate = -0.05f;
			buffDataVO80.sVitRate = -0.05f;
			buffDataVO80.sIntRate = -0.05f;
			buffDataVO80.sDexRate = -0.05f;
			buffDataVO80.sLukRate = -0.05f;
			target.characterDataVO.DoAddBuff(buffDataVO80);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 214)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 215)
		{
			damage = 0f;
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
			self.DoMagicalAttackButton(self.characterDataVO.sStr, 2f, currentParticleName);
		}
		else if (sk.id == 218)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO81 = new BuffDataVO();
			buffDataVO81.id = sk.id;
			buffDataVO81.isDebuff = false;
			buffDataVO81.isStackable = false;
			buffDataVO81.turn = 2;
			buffDataVO81.xTurnMax = 0;
			buffDataVO81.xTurn = buffDataVO81.xTurnMax;
			buffDataVO81.text = sk.skillName;
			buffDataVO81.sStr = 500;
			self.characterDataVO.DoAddBuff(buffDataVO81);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 219)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO82 = new BuffDataVO();
			buffDataVO82.id = sk.id;
			buffDataVO82.isDebuff = false;
			buffDataVO82.isStackable = false;
			buffDataVO82.turn = 2;
			buffDataVO82.xTurnMax = 0;
			buffDataVO82.xTurn = buffDataVO82.xTurnMax;
			buffDataVO82.text = sk.skillName;
			buffDataVO82.sAgi = 500;
			self.characterDataVO.DoAddBuff(buffDataVO82);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 220)
		{
			ThisIsPassiveSkill();
		}
		else if (sk.id == 221)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO83 = new BuffDataVO();
			buffDataVO83.id = sk.id;
			buffDataVO83.isDebuff = true;
			buffDataVO83.isStackable = true;
			buffDataVO83.turn = 10;
			buffDataVO83.xTurnMax = 0;
			buffDataVO83.xTurn = buffDataVO83.xTurnMax;
			buffDataVO83.text = sk.skillName;
			buffDataVO83.sStr = 10;
			buffDataVO83.sAgi = 10;
			buffDataVO83.sVit = 10;
			buffDataVO83.sInt = 10;
			buffDataVO83.sDex = 10;
			buffDataVO83.sLuk = 10;
			target.characterDataVO.DoAddBuff(buffDataVO83);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 222)
		{
			int buffCount2 = (int)target.characterDataVO.GetBuffCount(221, true);
			self.DoMagicalAttackButton(150f, buffCount2, currentParticleName);
		}
		else if (sk.id == 223)
		{
			Singleton<GameController>.Instance.ShowSkillParticle(currentParticleName);
			BuffDataVO buffDataVO84 = new BuffDataVO();
			buffDataVO84.id = sk.id;
			buffDataVO84.isDebuff = true;
			buffDataVO84.isStackable = true;
			buffDataVO84.turn = 10;
			buffDataVO84.xTurnMax = 0;
			buffDataVO84.xTurn = buffDataVO84.xTurnMax;
			buffDataVO84.text = sk.skillName;
			buffDataVO84.sStr = -10;
			buffDataVO84.sAgi = -10;
			buffDataVO84.sVit = -10;
			buffDataVO84.sInt = -10;
			buffDataVO84.sDex = -10;
			buffDataVO84.sLuk = -10;
			target.characterDataVO.DoAddBuff(buffDataVO84);
			self.DoSkipFromAnyProcess();
		}
		else if (sk.id == 224)
		{
			int buffCount3 = (int)target.characterDataVO.GetBuffCount(223, true);
			self.DoMagicalAttackButton(100f, buffCount3, currentParticleName);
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
		Singleton<GameController>.Instance.DoRefreshSelectedSkill();
		target.DoRefreshBuffDebuffText();
		self.DoRefreshBuffDebuffText();
	}

	private void InitSkillCheckCallback()
	{
		float num = 0f;
		if (GameController.skillCheckTapCount >= 30)
		{
			num = highestMultiplierRate;
		}
		else if (GameController.skillCheckTapCount > 4)
		{
			int num2 = GameController.skillCheckTapCount;
			float num3 = lowestMultiplierRate;
			while (num2 > 4)
			{
				num2 -= 3;
				num3 += 0.1f;
			}
			if (num3 > 0.9f)
			{
				num3 = 0.9f;
			}
			num = highestMultiplierRate * num3;
		}
		else if (GameController.skillCheckTapCount <= 4)
		{
			num = lowestMultiplierRate;
		}
		if (!self.isAI)
		{
			self.DoMagicalAttackButton(damage, num, currentParticleName);
		}
		else
		{
			self.DoMagicalAttackButton(damage, aiMultiplierRate, currentParticleName);
		}
	}

	private void InitSkillCheckCallbackNoneMultiplier()
	{
		float num = 0f;
		if (GameController.skillCheckTapCount >= 30)
		{
			num = highestMultiplierRate;
		}
		else if (GameController.skillCheckTapCount > 4)
		{
			int num2 = GameController.skillCheckTapCount;
			float num3 = lowestMultiplierRate / highestMultiplierRate;
			while (num2 > 4)
			{
				num2 -= 3;
				num3 += 0.1f;
			}
			if (num3 > 0.9f)
			{
				num3 = 0.9f;
			}
			num = highestMultiplierRate * num3;
		}
		else if (GameController.skillCheckTapCount <= 4)
		{
			num = lowestMultiplierRate;
		}
		if (!self.isAI)
		{
			self.DoMagicalAttackButton(num + damage, 1f, currentParticleName);
		}
		else
		{
			self.DoMagicalAttackButton(aiMultiplierRate + damage, 1f, currentParticleName);
		}
	}

	private void ThisIsPassiveSkill()
	{
		self.DoSkipFromAnyProcess();
	}

	public void DoProcess(float timer, Action callback)
	{
		processCallback = callback;
		StartCoroutine(Process(timer));
	}

	private IEnumerator Process(float timer)
	{
		yield return new WaitForSeconds(timer);
		processCallback();
	}
}
