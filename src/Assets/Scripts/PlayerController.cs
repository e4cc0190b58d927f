/*
 * Drives one combatant in a turn-based battle, used both for the human player and for the
 * AI-controlled enemy, with each instance pointing at its opponent through target. Battle stats
 * live in characterDataVO, while saveCharacterDataVO holds the persisted copy that caps healing
 * and feeds the menus. A turn runs as a chain of delayed callbacks: DoMyTurnStart and its phases
 * apply per-turn buff and skill effects, then the player presses a button or DoAI chooses an
 * action, and the attack lands in the opponent's DoTakePhysicalDamage or DoTakeMagicalDamage.
 * Those methods roll perfect flee, flee and critical, run a fixed pipeline of skill hooks,
 * subtract health and hand control back to GameController.TurnCalculator. The remaining methods
 * wire menu buttons, status upgrades and the HP/SP bars.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One instance per combatant: GameController reaches them as player and enemy. The defensive hooks
/// in the damage methods read the attacker's skills through target, so the two instances are
/// expected to point at each other.
/// </summary>
public class PlayerController : Singleton<PlayerController>
{
	[Header("• Battle Variable")]
	public float processTimer;
	/// <summary>
	/// When set, DoMyTurnStartPhase3 returns right after hiding the blocker. No action is chosen,
	/// buff turns are not counted down and TurnCalculator is not called from there.
	/// </summary>
	public bool isDead;
	/// <summary>
	/// Selects the AI path in DoMyTurnStartPhase3, the side used for popups, cut-ins and buff text,
	/// and whether skipTurnButton is touched; the human side must have skipTurnButton assigned.
	/// </summary>
	public bool isAI;
	/// <summary>
	/// Open only between DoMyTurnStartPhase3 and the next DoPause. While it is false the skill
	/// buttons refuse input and DoIsMyTurnAndDoPause does nothing.
	/// </summary>
	public bool isMyTurn;
	/// <summary>
	/// The opponent. Every attack, debuff and EnemyCheckIsHadSkillInSlot call goes through it, so
	/// Init must run before any battle method.
	/// </summary>
	public PlayerController target;
	/// <summary>
	/// Live battle copy whose health, spirit, buffs and skill slots change during a fight.
	/// </summary>
	public CharacterDataVO characterDataVO;

	[Header("• Battle UI")]
	public Text myNameText;
	public Text myHPText;
	public Text mySPText;
	public Image myHealthPointFill;
	public Image mySpiritPointFill;
	public Button skipTurnButton;

	[Header("• Save")]
	public CharacterDataVO saveCharacterDataVO;

	[Header("• UI")]
	public UIController getStatusUpgradeUIController;
	public UIController getSkillUIController;
	public UIController getGearUIController;
	public Text myLevelText;
	public Text myLevelPercentText;
	public Image myLevelFill;

	/// <summary>
	/// Set during phase 2 when the opponent holds skill 196 or 210 and the roll succeeds, and
	/// cleared at each turn start. In phase 3 it skips the turn like a stun, but without the stun
	/// popup.
	/// </summary>
	private bool isSkipTurn;
	/// <summary>
	/// Stored by DoIsMyTurnAndDoPause(Action) and invoked only if the turn was open at that moment.
	/// </summary>
	private Action isMyTurnCallback;
	/// <summary>
	/// Attack damage and multiplier are kept in fields because the hit lands one second later
	/// through DoProcess, which takes a parameterless callback.
	/// </summary>
	public float damage;
	public float damageMultiplier;
	/// <summary>
	/// Single slot shared by every DoProcess call. The coroutine reads it when its delay ends, so
	/// starting a new process before an older one fires makes both run the newer callback.
	/// </summary>
	private Action processCallback;
	private Action checkHealthPointCallback;
	private Action checkSpiritPointCallback;

	public int stealGold;
	public int loseGold;
	/// <summary>
	/// Reset to 1 at each turn start and raised by the attackCheckHarder of every active buff.
	/// DoPhysicalAttackForAI widens its random range with it, which makes weaker AI hits more
	/// likely.
	/// </summary>
	public float attackCheckHarder;

	/// <summary>
	/// Index of the next entry of saveCharacterDataVO.skillSet during a sequence; it is 0 whenever
	/// no sequence is active.
	/// </summary>
	private int aiSkillSetUseCount;
	private int aiSkillSetLoopCount;
	/// <summary>
	/// Set when a sequence finishes, so the AI's next turn is forced to a plain physical attack
	/// before any new sequence can start.
	/// </summary>
	private bool isAiSkillSetLoopBreakOneTurn;
	/// <summary>
	/// True from the turn a sequence starts until its last skill is used. While true, DoAI
	/// continues the sequence instead of rolling chances.
	/// </summary>
	private bool isSkillSetUsing;

	/// <summary>
	/// Number of slots with positive sp, counted by CountActiveSkillForAI. RandomActiveSkillForAI
	/// stops drawing after this many tries, tracked in aiActiveSkillCannotUseCount.
	/// </summary>
	private int aiActiveSkillCount;
	private int aiActiveSkillCannotUseCount;

	/// <summary>
	/// Rebuilt on every DoRefreshBuffDebuffText. It holds one entry per stackable buff id, and each
	/// entry's turn field counts how many copies of that id are active.
	/// </summary>
	private List<StackableBuffTeller> stackableBuffId = new List<StackableBuffTeller>();
	/// <summary>
	/// Ids already written during the current refresh, so each stackable id produces one line
	/// however many copies exist.
	/// </summary>
	private List<int> addedStackableBuffId = new List<int>();

	// Test Skill and 1 monster.
	private void TestMonster(int id)
	{
		// Both copies get the id, so skill checks on the live data and unit lookups on the saved
		// data refer to the same unit.
		saveCharacterDataVO.id = id;
		characterDataVO.id = id;
	}

	// Setup character's data
	public void Init(string characterDataVO, PlayerController target)
	{
		// The same JSON overwrites both objects, so live and saved data start equal.
		// JsonUtility.FromJsonOverwrite leaves fields absent from the JSON at their current
		// values.
		JsonUtility.FromJsonOverwrite(characterDataVO, this.characterDataVO);
		JsonUtility.FromJsonOverwrite(characterDataVO, saveCharacterDataVO);

		// Fires once per save, when the flag is still false and currentLevel is 0: the flag
		// becomes true and TestMonster replaces both ids with 79. A true flag therefore means the
		// first battle has begun.
		if (!GameController.Instance.playerDataVO.isFirstTimeBattle && GameController.Instance.currentLevel == 0)
		{
			Debug.Log("First time battle.");
			GameController.Instance.playerDataVO.isFirstTimeBattle = true;
			TestMonster(79);
		}

		this.target = target;

		// Optional on the enemy side. The name shown comes from the live data; when the saved name
		// is empty, the unit table name for the saved id is used instead.
		if (myNameText != null)
		{
			myNameText.text = this.characterDataVO.name;
			if (string.IsNullOrEmpty(saveCharacterDataVO.name))
			{
				myNameText.text = GameController.Instance.GetUnitDataVO(saveCharacterDataVO.id).name;
			}
		}

		// Every combatant starts out of turn; DoMyTurnStartPhase3 is the only place that opens it.
		isMyTurn = false;
	}

	/// <summary>
	/// Loads AI behaviour for the saved id from the unit table into both copies: the four slot ids,
	/// skillChance and, when its chance is positive, the skillSet sequence. Non-positive chances
	/// are stored as 0 and skillSet as null, which keeps DoAI from ever indexing a null skillSet.
	/// Must run after Init, since it reads saveCharacterDataVO.id.
	/// </summary>
	public void DoSkillSetInitForAI()
	{
		// Only the live copy takes the table name; the saved name stays as the JSON gave it.
		characterDataVO.name = GameController.Instance.GetUnitDataVO(saveCharacterDataVO.id).name;
		characterDataVO.skillSlot1Id = GameController.Instance.GetUnitDataVO(saveCharacterDataVO.id).skillSlot1Id;
		characterDataVO.skillSlot2Id = GameController.Instance.GetUnitDataVO(saveCharacterDataVO.id).skillSlot2Id;
		characterDataVO.skillSlot3Id = GameController.Instance.GetUnitDataVO(saveCharacterDataVO.id).skillSlot3Id;
		characterDataVO.skillSlot4Id = GameController.Instance.GetUnitDataVO(saveCharacterDataVO.id).skillSlot4Id;

		saveCharacterDataVO.skillSlot1Id = GameController.Instance.GetUnitDataVO(saveCharacterDataVO.id).skillSlot1Id;
		saveCharacterDataVO.skillSlot2Id = GameController.Instance.GetUnitDataVO(saveCharacterDataVO.id).skillSlot2Id;
		saveCharacterDataVO.skillSlot3Id = GameController.Instance.GetUnitDataVO(saveCharacterDataVO.id).skillSlot3Id;
		saveCharacterDataVO.skillSlot4Id = GameController.Instance.GetUnitDataVO(saveCharacterDataVO.id).skillSlot4Id;

		// Negative table values collapse to 0, so DoAI's positive-chance tests treat them like a
		// missing chance.
		if (GameController.Instance.GetUnitDataVO(saveCharacterDataVO.id).skillChance > 0)
		{
			characterDataVO.skillChance = GameController.Instance.GetUnitDataVO(saveCharacterDataVO.id).skillChance;
			saveCharacterDataVO.skillChance = GameController.Instance.GetUnitDataVO(saveCharacterDataVO.id).skillChance;
		}
		else
		{
			characterDataVO.skillChance = 0;
			saveCharacterDataVO.skillChance = 0;
		}

		// The sequence is kept only together with a positive chance; with chance 0 the array is
		// dropped.
		if (GameController.Instance.GetUnitDataVO(saveCharacterDataVO.id).skillSetChance > 0)
		{
			characterDataVO.skillSetChance = GameController.Instance.GetUnitDataVO(saveCharacterDataVO.id).skillSetChance;
			characterDataVO.skillSet = GameController.Instance.GetUnitDataVO(saveCharacterDataVO.id).skillSet;

			saveCharacterDataVO.skillSetChance = GameController.Instance.GetUnitDataVO(saveCharacterDataVO.id).skillSetChance;
			saveCharacterDataVO.skillSet = GameController.Instance.GetUnitDataVO(saveCharacterDataVO.id).skillSet;
		}
		else
		{
			characterDataVO.skillSetChance = 0;
			characterDataVO.skillSet = null;

			saveCharacterDataVO.skillSetChance = 0;
			saveCharacterDataVO.skillSet = null;
		}
	}

	public void DoSettingButton()
	{
		// Each button stays interactable while its sound is on, so the buttons match the saved
		// flags when the settings panel opens.
		GameController.Instance.sfxDisableGameObject.GetComponent<Button>().interactable = !GameController.Instance.playerDataVO.isSFXOff;
		GameController.Instance.bgmDisableGameObject.GetComponent<Button>().interactable = !GameController.Instance.playerDataVO.isBGMOff;
		GameController.Instance.DoShowLanguageDropdown();
	}

	// Show player's current status and level
	public void DoCharacterButton()
	{
		// All six menu buttons are disabled while a battle runs; the page handlers below repeat
		// the same isBattleStarted guard.
		GameController.Instance.statusButton.interactable = !GameController.isBattleStarted;
		GameController.Instance.skillButton.interactable = !GameController.isBattleStarted;
		GameController.Instance.gearButton.interactable = !GameController.isBattleStarted;
		GameController.Instance.worldMapButton.interactable = !GameController.isBattleStarted;
		GameController.Instance.unitButton.interactable = !GameController.isBattleStarted;
		GameController.Instance.shopButton.interactable = !GameController.isBattleStarted;

		// A level needs 10 × level experience. At level 3 with 12 exp the label reads 12/30 (40%)
		// and the fill is 0.4.
		myLevelText.text = saveCharacterDataVO.name + "\nLevel: " + GameController.Instance.ConvertStringN0(saveCharacterDataVO.level);
		// The ratio is built from the formatted strings parsed back with float.Parse, so it uses
		// the same rounded numbers the label shows.
		myLevelPercentText.text = GameController.Instance.ConvertStringN0(saveCharacterDataVO.exp) +
			"/" + GameController.Instance.ConvertStringN0(10 * saveCharacterDataVO.level) +
			" (" + GameController.Instance.ConvertStringN0(float.Parse(GameController.Instance.ConvertStringN0(saveCharacterDataVO.exp)) / float.Parse(GameController.Instance.ConvertStringN0(10 * saveCharacterDataVO.level)) * 100) + "%)";
		myLevelFill.fillAmount = float.Parse(GameController.Instance.ConvertStringN0(saveCharacterDataVO.exp)) / float.Parse(GameController.Instance.ConvertStringN0(10 * saveCharacterDataVO.level));

		// The animator parameter key is 1 while unspent status points remain and 0 otherwise. It
		// reads the player through GameController rather than through this instance.
		if (GameController.Instance.player.saveCharacterDataVO.statusPoint > 0)
		{
			GameController.Instance.groupStatusAnim.SetInteger("key", 1);
		}
		else
		{
			GameController.Instance.groupStatusAnim.SetInteger("key", 0);
		}
	}

	// Show the button to upgrade player's status
	public void DoStatusUpgradeButton()
	{
		// Values come from saveCharacterDataVO, so battle buffs never appear here. Indices 0 to 5
		// are base stats, 6 to 18 derived stats, 19 the remaining status points and 20 to 21
		// regeneration.
		getStatusUpgradeUIController.DoCheckStatusPoint();

		getStatusUpgradeUIController.texts[0].text = "Strength: " + GameController.Instance.ConvertStringN0(saveCharacterDataVO.sStr);
		getStatusUpgradeUIController.texts[1].text = "Agility: " + GameController.Instance.ConvertStringN0(saveCharacterDataVO.sAgi);
		getStatusUpgradeUIController.texts[2].text = "Vitality: " + GameController.Instance.ConvertStringN0(saveCharacterDataVO.sVit);
		getStatusUpgradeUIController.texts[3].text = "Intelligent: " + GameController.Instance.ConvertStringN0(saveCharacterDataVO.sInt);
		getStatusUpgradeUIController.texts[4].text = "Dexterity: " + GameController.Instance.ConvertStringN0(saveCharacterDataVO.sDex);
		getStatusUpgradeUIController.texts[5].text = "Lucky: " + GameController.Instance.ConvertStringN0(saveCharacterDataVO.sLuk);

		getStatusUpgradeUIController.texts[6].text = "<color=#118700>Health Point:</color> " + GameController.Instance.ConvertStringN0(saveCharacterDataVO.DoHealthPointCalculate());
		// Spirit, the rates and the critical values use ConvertStringN1, while whole-number stats
		// use ConvertStringN0.
		getStatusUpgradeUIController.texts[7].text = "<color=#004f7a>Spirit Point:</color> " + GameController.Instance.ConvertStringN1(saveCharacterDataVO.DoSpiritPointCalculate());
		getStatusUpgradeUIController.texts[8].text = "<color=#af2828>Physical Attack:</color> " + GameController.Instance.ConvertStringN0(saveCharacterDataVO.DoPhysicalAttackCalculate());
		getStatusUpgradeUIController.texts[9].text = "<color=#004f7a>Magical Attack:</color> " + GameController.Instance.ConvertStringN0(saveCharacterDataVO.DoMagicAttackCalculate());
		getStatusUpgradeUIController.texts[10].text = "<color=#118700>Physical Defense:</color> " + GameController.Instance.ConvertStringN0(saveCharacterDataVO.DoPhysicalDefenseCalculate());
		getStatusUpgradeUIController.texts[11].text = "<color=#004f7a>Magical Defense:</color> " + GameController.Instance.ConvertStringN0(saveCharacterDataVO.DoMagicDefenseCalculate());
		getStatusUpgradeUIController.texts[12].text = "<color=#bc8e00>Flee Rate:</color> " + GameController.Instance.ConvertStringN1(saveCharacterDataVO.DoFleeRateCalculate()) + "%";
		getStatusUpgradeUIController.texts[13].text = "<color=#a125aa>Perfect Flee Rate:</color> " + GameController.Instance.ConvertStringN1(saveCharacterDataVO.DoPerfectFleeRateCalculate()) + "%";
		getStatusUpgradeUIController.texts[14].text = "<color=#0a0056>Hit Rate:</color> " + GameController.Instance.ConvertStringN1(saveCharacterDataVO.DoHitRateCalculate()) + "%";
		getStatusUpgradeUIController.texts[15].text = "<color=#a125aa>Critical Rate:</color> " + GameController.Instance.ConvertStringN1(saveCharacterDataVO.DoCriticalRateCalculate()) + "%";
		getStatusUpgradeUIController.texts[16].text = "Critical Defense: x" + GameController.Instance.ConvertStringN1(saveCharacterDataVO.DoCriticalDefenseRateCalculate());
		getStatusUpgradeUIController.texts[17].text = "Critical Damage: x" + GameController.Instance.ConvertStringN1(saveCharacterDataVO.DoCriticalDamageCalculate());
		getStatusUpgradeUIController.texts[18].text = "<color=#bc8e00>Attack Speed:</color> " + GameController.Instance.ConvertStringN0(saveCharacterDataVO.DoAttackSpeedCalculate());

		getStatusUpgradeUIController.texts[19].text = "Status Point: " + GameController.Instance.ConvertStringN0(saveCharacterDataVO.statusPoint);

		getStatusUpgradeUIController.texts[20].text = "<color=#118700>HP Regeneration:</color> " + GameController.Instance.ConvertStringN0(saveCharacterDataVO.DoHealthPointRegenerationCalculate());
		getStatusUpgradeUIController.texts[21].text = "<color=#004f7a>SP Regeneration:</color> " + GameController.Instance.ConvertStringN1(saveCharacterDataVO.DoSpiritPointRegenerationCalculate());
	}

	// Button to active skill select page
	public void DoSkillUpgradeButton()
	{
		// Blocked mid-battle. Otherwise it refreshes the skill list and calls the select method
		// with -1 before emptying the description at texts[0].
		if (GameController.isBattleStarted) return;

		GameController.Instance.DoRefreshSelectedSkill();
		GameController.Instance.DoSkillCurrentSelect(-1);

		GameController.Instance.player.getSkillUIController.texts[0].text = "";
	}

	// Button to equipment select page
	public void DoGearUpgradeButton()
	{
		// Same pattern as the skill page, applied to the gear list and its description text.
		if (GameController.isBattleStarted) return;

		GameController.Instance.DoRefreshSelectedGear();
		GameController.Instance.DoGearCurrentSelect(-1);

		GameController.Instance.player.getGearUIController.texts[0].text = "";
	}

	// Button to world map select page
	public void DoWorldMapButton()
	{
		if (GameController.isBattleStarted) return;

		WorldMapController.Instance.DoAvailableWorldMap();
	}

	// Button to unit select page
	public void DoUnitButton()
	{
		if (GameController.isBattleStarted) return;
	}

	// Refresh the MyGold and MyCrystal UI
	public void DoShopButton()
	{
		if (GameController.isBattleStarted) return;

		// UI: Refresh gold UI display on shop panel.
		GameController.Instance.RefreshGoldAndCrystal();
	}

	public void DoUnitCrystalButton()
	{
		if (GameController.isBattleStarted) return;

		UnitCrystalController.Instance.DoAvailableUnitCrystal();
	}

	public void DoGearCrystalButton()
	{
		if (GameController.isBattleStarted) return;

		GearCrystalController.Instance.DoAvailableGearCrystal();
	}

	// Upgrade strength
	public void DoStrUpgrade()
	{
		// Each base stat stops at 100. A click at the cap returns before
		// ShowStatusUpgradeCallback, so no status point is spent and no effect appears.
		if (saveCharacterDataVO.sStr >= 100)
			return;

		// The stat rises first; the shared callback then spends one status point and redraws the
		// panel.
		saveCharacterDataVO.sStr += 1;

		ShowStatusUpgradeCallback();
	}

	// Upgrade agility
	public void DoAgiUpgrade()
	{
		// Same 100 cap and spending order as strength; vitality, intelligence, dexterity and luck
		// follow the same pattern.
		if (saveCharacterDataVO.sAgi >= 100)
			return;

		saveCharacterDataVO.sAgi += 1;

		ShowStatusUpgradeCallback();
	}

	// Upgrade vitality
	public void DoVitUpgrade()
	{
		if (saveCharacterDataVO.sVit >= 100)
			return;

		saveCharacterDataVO.sVit += 1;

		ShowStatusUpgradeCallback();
	}

	// Upgrade intelligent
	public void DoIntUpgrade()
	{
		if (saveCharacterDataVO.sInt >= 100)
			return;

		saveCharacterDataVO.sInt += 1;

		ShowStatusUpgradeCallback();
	}

	// Upgrade dexterity
	public void DoDexUpgrade()
	{
		if (saveCharacterDataVO.sDex >= 100)
			return;

		saveCharacterDataVO.sDex += 1;

		ShowStatusUpgradeCallback();
	}

	// Upgrade lucky
	public void DoLukUpgrade()
	{
		if (saveCharacterDataVO.sLuk >= 100)
			return;

		saveCharacterDataVO.sLuk += 1;

		ShowStatusUpgradeCallback();
	}

	/// <summary>
	/// Common tail of the six upgrade buttons. It plays the upgrade particle where the mouse is,
	/// spends one status point, then redraws the panel so the new stat and its derived values show.
	/// </summary>
	private void ShowStatusUpgradeCallback()
	{
		Vector3 p = Input.mousePosition;
		p = Camera.main.ScreenToWorldPoint(p);
		// The mouse position carries no depth, so z is overwritten after the conversion to place
		// the particle at a fixed depth.
		p.z = 0.5f;

		GameObject fx = Instantiate(GameController.Instance.statusUpgradeParticlePrefab, p, Quaternion.identity);

		// Destroyed two seconds later, so repeated clicks do not leave particles behind.
		Destroy(fx, 2f);

		saveCharacterDataVO.statusPoint--;

		DoStatusUpgradeButton();
	}

	#region Toggle ON/OFF
	// Toggle SFX on/off
	public void DoSfxButton()
	{
		// The flag flips first and the button is then set to its inverse, so a disabled button
		// means the sound is off.
		GameController.Instance.playerDataVO.isSFXOff = !GameController.Instance.playerDataVO.isSFXOff;
		GameController.Instance.sfxDisableGameObject.GetComponent<Button>().interactable = !GameController.Instance.playerDataVO.isSFXOff;
	}

	// Toggle BGM on/off
	public void DoBgmButton()
	{
		GameController.Instance.playerDataVO.isBGMOff = !GameController.Instance.playerDataVO.isBGMOff;
		GameController.Instance.bgmDisableGameObject.GetComponent<Button>().interactable = !GameController.Instance.playerDataVO.isBGMOff;
		// Music volume is set from the new off flag.
		GameController.Instance.SetMusicVolume(GameController.Instance.playerDataVO.isBGMOff);
	}
	#endregion

	#region Processing
	// Consider the continuous action
	public void DoProcess(Action callback)
	{
		// Waits one second before the callback, which lets attack and pause effects play before
		// the result.
		processCallback = callback;
		StartCoroutine(Process());
	}

	// Consider the continuous action with timer
	public void DoProcess(float timer, Action callback)
	{
		// Same as the one-second version but with a caller-chosen delay, such as the 0.04-second
		// gaps between turn phases.
		processCallback = callback;
		StartCoroutine(Process(timer));
	}
	#endregion

	#region Pause and Skip
	// Pause trigger
	public void DoPause()
	{
		// Refreshes this side's buff text, then closes the turn, so the buttons and later pause
		// calls stop acting.
		DoRefreshBuffDebuffText();
		Debug.Log("<color=#a0c4ff>" + characterDataVO.name + ": Pause.</color>");
		isMyTurn = false;
	}

	// Toggle Pause and Skip to start a new turn
	public void DoSkipFromAnyProcess()
	{
		// The human side loses its skip button at once, so it cannot be pressed twice while the
		// one-second delay runs.
		if (!isAI)
			skipTurnButton.interactable = false;

		DoIsMyTurnAndDoPause();

		// After one second TurnCalculator picks the next turn; no damage or regeneration happens
		// on a skipped turn.
		DoProcess(DoSkipFromAnyProcessCallback);
	}

	// Skip to start a new turn
	private void DoSkipFromAnyProcessCallback()
	{
		GameController.Instance.TurnCalculator();
	}
	#endregion

	#region Buff, Skill and Turn Phase
	// Turn and buff effect phase 1
	public void DoMyTurnStart()
	{
		// Turn start runs in three phases, 0.04 seconds apart: buff effects, then slot skill
		// effects, then the turn itself. Each phase is the callback of the previous phase's
		// DoProcess, so the chain continues even for a combatant with no health.
		isSkipTurn = false;
		// Resets the per-turn values. attackCheckHarder starts at 1 and CheckAttackHarderBuff adds
		// buff values on top, so earlier turns do not accumulate.
		attackCheckHarder = 1;

		// Zero-health combatants skip the effects but still reach phase 3, which routes them to
		// TurnCalculator.
		if (characterDataVO.healthPoint > 0)
		{
			// Skill or Buff effect: Check Attack Check Harder
			CheckAttackHarderBuff();

			// Skill or Buff effect: Check if this buff or debuff have EveryXTurnNormalEffect
			CheckEveryXTurnBuff();
		}
		
		DoProcess(0.04f, DoMyTurnStartPhase2);
	}

	// Turn and buff effect phase 2
	private void DoMyTurnStartPhase2()
	{
		if (characterDataVO.healthPoint > 0)
		{
			// Skill or Buff effect: Check if this skill have SetOfEachTurn
			CheckEveryXTurnSkill();
		}

		DoProcess(0.04f, DoMyTurnStartPhase3);
	}

	// Turn and buff effect phase 3
	private void DoMyTurnStartPhase3()
	{
		// The blocker is hidden on every path, including the isDead return below.
		GameController.Instance.blockerGameObject.SetActive(false);

		// Returns before buff turns are counted down and without calling TurnCalculator.
		if (isDead) return;

		// Start the turn
		Debug.Log("<color=#a0c4ff>" + characterDataVO.name + ": My turn.</color>");
		isMyTurn = true;

		// Stunned or skipped turns close at once and pass to TurnCalculator after one second. The
		// stun sound and popup appear only for a real stun, not for isSkipTurn.
		if (characterDataVO.IsStun() || isSkipTurn)
		{
			DoIsMyTurnAndDoPause();

			// UI: View the action popup.
			if (!isSkipTurn)
			{
				GameController.Instance.PlaySoundEffect("Stun");
				// Text > animator
				GameController.Instance.ShowBattlePopUp(isAI, "Stun!!", 3, 2);
			}

			DoProcess(DoBuffProcess);
		}
		else if (characterDataVO.healthPoint <= 0)
		{
			DoIsMyTurnAndDoPause();

			DoProcess(DoBuffProcess);
		}
		else
		{
			// Regeneration happens only on a turn that can act, before input opens.
			DoHealHealthPointRegeneration(characterDataVO.DoHealthPointRegenerationCalculate());
			DoHealSpiritPointRegeneration(characterDataVO.DoSpiritPointRegenerationCalculate());

			if (!isAI)
				skipTurnButton.interactable = true;

			// The AI acts one second later through DoMyTurnStartProcess. The human side waits for
			// a button, with the skill list refreshed.
			if (isAI)
				DoProcess(DoMyTurnStartProcess);
			else
				GameController.Instance.DoRefreshSelectedSkill();
		}

		// Runs on every path except the isDead return. It runs before a delayed AI action, so that
		// action already sees the shortened buff turns.
		Debug.Log("<color=#dbe8ff>Is AI: " + isAI + " buff decrease 1 turn.</color>");
		characterDataVO.BuffTurnDecrease();
		DoRefreshBuffDebuffText();
	}

	// For Skill or Buff effect: check attack check harder.
	private void CheckAttackHarderBuff()
	{
		// Sums only positive attackCheckHarder values: two active buffs with 5 each give 1 + 5 + 5
		// = 11.
		for (int i = 0; i < characterDataVO.buffDataVO.Count; i++)
		{
			if (characterDataVO.buffDataVO[i].attackCheckHarder > 0)
			{
				attackCheckHarder += characterDataVO.buffDataVO[i].attackCheckHarder;
			}
		}

		Debug.Log("Final player attack check harder: " + attackCheckHarder);
	}

	// For Skill or Buff effect: check the EveryXTurnNormalEffect.
	private void CheckEveryXTurnBuff()
	{
		// Each block compares the value of characterDataVO.CheckBuffXTurn() with one buff id and
		// triggers that id's effect on a match; the method is called again for each comparison.
		int checker;
		
		// Regeneration of rest
		// Skill: Set of Attack & Recharge Phase 2
		checker = 10;
		// Buff 10, added by AddPassiveSkillBuff, restores a flat 10 HP and 10 SP through the
		// regeneration methods, which show no popup and do not end the turn.
		if (characterDataVO.CheckBuffXTurn() == checker)
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			DoHealHealthPointRegeneration(10);
			DoHealSpiritPointRegeneration(10);
		}

		// Skill: Cancel
		checker = 96;
		if (characterDataVO.CheckBuffXTurn() == checker)
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			// Buff 96 deals its heal rate times current health as direct damage through
			// ForceTakeDamage, skipping flee, defense and every damage hook.
			ForceTakeDamage(characterDataVO.GetBuffHealHPRate(checker) * characterDataVO.healthPoint, isAI);
		}

		// DoT
		for (int i = 0; i < characterDataVO.buffDataVO.Count; i++)
		{
			// A damaging buff hits through this instance's own DoTakeMagicalDamage, with the
			// opponent's data as attacker, multiplier 1 and isNoSkipTurn true. It can therefore
			// still be perfectly dodged, is reduced by magical defense and does not advance the
			// turn.
			if (characterDataVO.buffDataVO[i].damage > 0 && characterDataVO.CheckBuffXTurn() == characterDataVO.buffDataVO[i].id)
			{
				DoTakeMagicalDamage(target.characterDataVO, characterDataVO.GetBuffDamage(characterDataVO.buffDataVO[i].id), 1, true);
			}
		}
	}

	// For Skill or Buff effect: check the SetOfEachTurn and EveryXTurnSkillCast.
	private void CheckEveryXTurnSkill()
	{
		// Slot skills are rolled once per turn start. UnityEngine.Random.Range(1, 101) returns an
		// int from 1 to 100, so '<= n' is an n percent chance. The blocks are independent, and
		// several can fire in one turn.
		int checker;

		// Passive Skill
		checker = 18;
		// Skill 18, 1 percent: heals by maximum HP and SP, each capped by the saved values.
		if (CheckIsHadSkillInSlot(checker) && UnityEngine.Random.Range(1, 101) <= 1)
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);

			DoHealHealthPointRegeneration(characterDataVO.maxHealthPoint);
			DoHealSpiritPointRegeneration(characterDataVO.maxSpiritPoint);
		}

		// Skil checker = 19:
		checker = 19;
		// Skill 19, 1 percent: this combatant takes its own maximum HP as direct damage, which
		// ForceTakeDamage floors at 0.
		if (CheckIsHadSkillInSlot(checker) && UnityEngine.Random.Range(1, 101) <= 1)
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);

			ForceTakeDamage(characterDataVO.maxHealthPoint, isAI);
		}

		// Skill: checker = 23:
		checker = 23;
		// Skill 23, 10 percent: puts a one-turn, non-stackable stun debuff on the opponent.
		if (CheckIsHadSkillInSlot(checker) && UnityEngine.Random.Range(1, 101) <= 10)
		{
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));

			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = checker;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 1;
			buffDataVO.text = GameController.Instance.GetSkillDataVO(checker).skillName;
			buffDataVO.isStun = true;

			target.characterDataVO.DoAddBuff(buffDataVO);
		}

		// Skill checker = 29
		checker = 29;
		// Skill 29, 5 percent: the same two-turn stun buff object is passed to both combatants.
		if (CheckIsHadSkillInSlot(checker) && UnityEngine.Random.Range(1, 101) <= 5)
		{
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = checker;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.text = GameController.Instance.GetSkillDataVO(checker).skillName;
			buffDataVO.isStun = true;

			target.characterDataVO.DoAddBuff(buffDataVO);
			characterDataVO.DoAddBuff(buffDataVO);
		}

		// Skill checker = 131
		checker = 131;
		// Skills 131, 135, 136, 162 and 177 have no roll and act at every turn start while they
		// sit in a slot.
		if (CheckIsHadSkillInSlot(checker))
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);

			// Skill 131 deals a flat 50 to the opponent, shown on the opponent's side through
			// target.isAI.
			target.ForceTakeDamage(50, target.isAI);
		}

		// Skill: checker = 135:
		checker = 135;
		if (CheckIsHadSkillInSlot(checker))
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);

			DoHealHealthPointRegeneration(250);
		}

		// Skill: checker = 136
		checker = 136;
		// Skill 136 gives both combatants a +50 physical and magical attack buff for 10 turns.
		// isStackable is true, so DoRefreshBuffDebuffText shows its copies as one line with a
		// count.
		if (CheckIsHadSkillInSlot(checker))
		{
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));

			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = checker;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = true;
			buffDataVO.turn = 10;
			buffDataVO.text = GameController.Instance.GetSkillDataVO(checker).skillName;
			buffDataVO.physicalAttack = 50;
			buffDataVO.magicalAttack = 50;

			target.characterDataVO.DoAddBuff(buffDataVO);
			characterDataVO.DoAddBuff(buffDataVO);
		}

		// Skill: checker = 162
		checker = 162;
		// Skill 162 gives both combatants a stackable +10 to all six base stats for 10 turns.
		if (CheckIsHadSkillInSlot(checker))
		{
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));

			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = checker;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = true;
			buffDataVO.turn = 10;
			buffDataVO.text = GameController.Instance.GetSkillDataVO(checker).skillName;
			buffDataVO.sStr = 10;
			buffDataVO.sAgi = 10;
			buffDataVO.sVit = 10;
			buffDataVO.sInt = 10;
			buffDataVO.sDex = 10;
			buffDataVO.sLuk = 10;

			target.characterDataVO.DoAddBuff(buffDataVO);
			characterDataVO.DoAddBuff(buffDataVO);
		}

		// Skill: checker = 177
		checker = 177;
		// Skill 177: flat regeneration of 50 HP and 5 SP.
		if (CheckIsHadSkillInSlot(checker))
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);

			DoHealHealthPointRegeneration(50);
			DoHealSpiritPointRegeneration(5);
		}

		// Skill: checker = 196
		checker = 196;
		// Skills 196 and 210 are read from the opponent's slots. When the roll succeeds (5 and 50
		// percent), this combatant's turn is skipped in phase 3, and the cut-in appears on the
		// opponent's side through !isAI.
		if (target.CheckIsHadSkillInSlot(checker) && UnityEngine.Random.Range(1, 101) <= 5)
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			GameController.Instance.ShowUnitCutIn(!isAI, GameController.Instance.GetUnitDataVO(target.characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);

			isSkipTurn = true;
		}

		// Skill: checker = 210
		checker = 210;
		if (target.CheckIsHadSkillInSlot(checker) && UnityEngine.Random.Range(1, 101) <= 50)
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			GameController.Instance.ShowUnitCutIn(!isAI, GameController.Instance.GetUnitDataVO(target.characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);

			isSkipTurn = true;
		}

		// Skill: checker = 214
		checker = 214;
		// Skill 214 applies a -0.5 rate to all six base stats on both combatants with turn -1,
		// which BuffTurnTeller prints without a turn count; no cut-in is shown.
		if (CheckIsHadSkillInSlot(checker))
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));

			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = checker;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = -1;
			buffDataVO.text = GameController.Instance.GetSkillDataVO(checker).skillName;
			buffDataVO.sStrRate = -0.5f;
			buffDataVO.sAgiRate = -0.5f;
			buffDataVO.sVitRate = -0.5f;
			buffDataVO.sIntRate = -0.5f;
			buffDataVO.sDexRate = -0.5f;
			buffDataVO.sLukRate = -0.5f;

			target.characterDataVO.DoAddBuff(buffDataVO);
			characterDataVO.DoAddBuff(buffDataVO);
		}

		// Both sides are refreshed because the blocks above may add buffs to the opponent.
		DoRefreshBuffDebuffText();
		target.DoRefreshBuffDebuffText();
	}

	/// <summary>
	/// True when any live buff has the id. ReduceDamage uses it for buff 12, which is checked by
	/// buff rather than by slot.
	/// </summary>
	private bool IsHadBuff(int id)
	{
		for (int i = 0; i < characterDataVO.buffDataVO.Count; i++)
		{
			if (characterDataVO.buffDataVO[i].id == id)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Builds this side's buff text in two passes. The first counts copies per stackable id into
	/// stackableBuffId; the second asks BuffTurnTeller for one line per buff, which skips repeated
	/// stackable ids. Three copies of a stackable buff with 10 turns print one line: its text, (10)
	/// and *3.
	/// </summary>
	public void DoRefreshBuffDebuffText()
	{
		string text = "";

		// Both lists are recreated, so counts from an earlier refresh never carry over.
		stackableBuffId = new List<StackableBuffTeller>();
		addedStackableBuffId = new List<int>();

		for (int i = 0; i < characterDataVO.buffDataVO.Count; i++)
		{
			if (characterDataVO.buffDataVO[i].isStackable)
			{
				if (IsStackableBuffContainId(characterDataVO.buffDataVO[i].id))
				{
					IncreaseStackableBuffCount(characterDataVO.buffDataVO[i].id);
				}
				else
				{
					StackableBuffTeller stackableBuffTeller = new StackableBuffTeller();
					stackableBuffTeller.id = characterDataVO.buffDataVO[i].id;
					// A new teller starts at 0, so the first copy counts as 1.
					stackableBuffTeller.turn++;
					stackableBuffId.Add(stackableBuffTeller);
				}
			}
		}

		for (int i = 0; i < characterDataVO.buffDataVO.Count; i++)
		{
			text += BuffTurnTeller(characterDataVO.buffDataVO[i]);
		}

		// The player's text goes to playerBuffText and the AI's to enemyBuffText.
		if (!isAI)
			Singleton<GameController>.Instance.playerBuffText.text = text;
		else
			Singleton<GameController>.Instance.enemyBuffText.text = text;
	}

	private bool IsStackableBuffContainId(int id)
	{
		for (int i = 0; i < stackableBuffId.Count; i++)
		{
			if (stackableBuffId[i].id == id)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Adds one copy to the first entry with the id. Ids are unique in the list, because new
	/// entries are added only when IsStackableBuffContainId fails.
	/// </summary>
	private void IncreaseStackableBuffCount(int id)
	{
		for (int i = 0; i < stackableBuffId.Count; i++)
		{
			if (stackableBuffId[i].id == id)
			{
				stackableBuffId[i].turn++;
				break;
			}
		}
	}

	/// <summary>
	/// Returns the copy count as text, or an empty string for an id with no entry; the first pass
	/// of the refresh gives every stackable buff an entry.
	/// </summary>
	private string GetStackableBuffTurn(int id)
	{
		for (int i = 0; i < stackableBuffId.Count; i++)
		{
			if (stackableBuffId[i].id == id)
			{
				return GameController.Instance.ConvertStringN0(stackableBuffId[i].turn);
			}
		}

		return "";
	}

	/// <summary>
	/// Formats one buff line: the text, a (turn) count when turn is positive, a [xTurn] counter
	/// when xTurnMax is positive and, for stackable buffs, *copies. Debuffs use one colour and
	/// buffs another, and each line ends in a newline.
	/// </summary>
	private string BuffTurnTeller(BuffDataVO b)
	{
		string text = "";

		if (b.turn > 0)
		{
			text = "(" + GameController.Instance.ConvertStringN0(b.turn) + ")";
		}

		if (b.isStackable)
		{
			// Only the first copy of a stackable id is printed; later copies return an empty
			// string.
			if (addedStackableBuffId.Contains(b.id))
			{
				return "";
			}

			addedStackableBuffId.Add(b.id);

			if (b.xTurnMax > 0)
			{
				if (b.isDebuff)
					return "<color=#FF0000>" + b.text + text + "</color>" + "<color=#f4cb42>[" + GameController.Instance.ConvertStringN0(b.xTurn) + "]</color>" + " *" + GetStackableBuffTurn(b.id) + "\n";
				else
					return "<color=#B8E998>" + b.text + text + "</color>" + "<color=#f4cb42>[" + GameController.Instance.ConvertStringN0(b.xTurn) + "]</color>" + " *" + GetStackableBuffTurn(b.id) + "\n";
			}

			if (b.isDebuff)
				return "<color=#FF0000>" + b.text + text + "</color>" + " *" + GetStackableBuffTurn(b.id) + "\n";
			else
				return "<color=#B8E998>" + b.text + text + "</color>" + " *" + GetStackableBuffTurn(b.id) + "\n";
		}
		else
		{
			if (b.xTurnMax > 0)
			{
				if (b.isDebuff)
					return "<color=#FF0000>" + b.text + text + "</color>" + "<color=#f4cb42>[" + GameController.Instance.ConvertStringN0(b.xTurn) + "]</color>" + "\n";
				else
					return "<color=#B8E998>" + b.text + text + "</color>" + "<color=#f4cb42>[" + GameController.Instance.ConvertStringN0(b.xTurn) + "]</color>" + "\n";
			}

			if (b.isDebuff)
				return "<color=#FF0000>" + b.text + text + "</color>" + "\n";
			else
				return "<color=#B8E998>" + b.text + text + "</color>" + "\n";
		}
	}

	// Loop the buff process
	private void DoBuffProcess()
	{
		// Hands the turn back after a stunned, skipped or zero-health turn.
		GameController.Instance.TurnCalculator();
	}

	// For AI
	private void DoMyTurnStartProcess()
	{
		DoAI();
	}
	#endregion

	#region Action
	// To let them take action
	public void DoIsMyTurnAndDoPause()
	{
		// Does nothing outside the turn, so action paths can call it unconditionally.
		if (!isMyTurn) return;

		DoPause();
	}

	// To let them take action with fix callback
	public void DoIsMyTurnAndDoPause(Action callback)
	{
		// The callback is stored even when the turn is closed, but it runs only after DoPause.
		isMyTurnCallback = callback;

		if (!isMyTurn) return;

		DoPause();
		isMyTurnCallback();
	}

	private bool IsNoNeedAttackCheck()
	{
		// Skill 89 in a slot forces the damage multiplier to 1 and shows its cut-in every time it
		// is checked.
		int checker = 89;
		if (CheckIsHadSkillInSlot(checker))
		{
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			return true;
		}

		return false;
	}

	#region Physical Attack
	// Do attack
	public void DoPhysicalAttackButton(float damageMultiplier)
	{
		// Chance skills roll before the damage is read. The turn then closes, the attack particle
		// plays, and one second later the target takes the hit.
		DoChancePhysicalAttack();

		// The base hit is the full physicalAttack; the multiplier, from the AI roll or the caller,
		// scales it.
		damage = characterDataVO.physicalAttack;

		if (IsNoNeedAttackCheck())
			this.damageMultiplier = 1;
		else
			this.damageMultiplier = damageMultiplier;

		DoIsMyTurnAndDoPause();
		GameController.Instance.ShowPhysicalAttackParticle(isAI);
		DoProcess(DoPhysicalAttackButtonProcess);
	}

	// Do attack with my defined damage.
	public void DoPhysicalAttackButton(float damage, float damageMultiplier, int animation)
	{
		// Skill-driven variant: no chance skills roll, the damage comes from the caller and the
		// particle uses the given animation.
		this.damage = damage;

		if (IsNoNeedAttackCheck())
			this.damageMultiplier = 1;
		else
			this.damageMultiplier = damageMultiplier;

		DoIsMyTurnAndDoPause();
		GameController.Instance.ShowPhysicalAttackParticle(isAI, animation);
		DoProcess(DoPhysicalAttackButtonProcess);
	}

	private void DoPhysicalAttackButtonProcess()
	{
		// With isNoSkipTurn false, the defender ends the turn through TurnCalculator after the
		// hit.
		target.DoTakePhysicalDamage(characterDataVO, damage, damageMultiplier, false);
	}
	#endregion

	#region Magical Attack
	// Do attack with my defined damage.
	public void DoMagicalAttackButton(float damage, float damageMultiplier, string name)
	{
		this.damage = damage;
		// The magical path has no skill 89 override and does not roll DoChanceMagicalAttack; the
		// multiplier is used as given.
		this.damageMultiplier = damageMultiplier;

		DoIsMyTurnAndDoPause();
		GameController.Instance.ShowMagicalAttackParticle(isAI, name);
		DoProcess(DoMagicalAttackButtonProcess);
	}

	private void DoMagicalAttackButtonProcess()
	{
		target.DoTakeMagicalDamage(characterDataVO, damage, damageMultiplier, false);
	}
	#endregion

	#region Chance To DO Skill and Buff
	// Do skill
	private void DoChancePhysicalAttack()
	{
		// Rolled on every attack from DoPhysicalAttackButton(float). Each block is independent,
		// and the effects land before the delayed hit, so a debuff or direct damage from here is
		// already applied when DoTakePhysicalDamage runs.
		int checker;

		// Buff Skill S.B.S
		checker = 16;
		// Skill 16, 5 percent: +25 strength and agility for one turn on this combatant.
		if (CheckIsHadSkillInSlot(checker) && UnityEngine.Random.Range(1, 101) <= 5)
		{
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));

			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = checker;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 1;
			buffDataVO.text = GameController.Instance.GetSkillDataVO(checker).skillName;
			buffDataVO.sStr = 25;
			buffDataVO.sAgi = 25;

			characterDataVO.DoAddBuff(buffDataVO);
		}

		// Skill: checker = 36
		checker = 36;
		if (CheckIsHadSkillInSlot(checker) && UnityEngine.Random.Range(1, 101) <= 5)
		{
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			// Skill 36, 5 percent: a flat 15 direct damage to the opponent.
			target.ForceTakeDamage(15, target.isAI);
		}

		// Skill: checker = 45
		checker = 45;
		if (CheckIsHadSkillInSlot(checker) && UnityEngine.Random.Range(1, 101) <= 20)
		{
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));

			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = checker;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 1;
			buffDataVO.text = GameController.Instance.GetSkillDataVO(checker).skillName;
			// Skill 45 raises the opponent's attackCheckHarder by 5 for one turn. It takes effect
			// at the opponent's next turn start, where CheckAttackHarderBuff sums it.
			buffDataVO.attackCheckHarder = 5;

			target.characterDataVO.DoAddBuff(buffDataVO);
		}

		// Skill: checker = 57
		checker = 57;
		if (CheckIsHadSkillInSlot(checker) && UnityEngine.Random.Range(1, 101) <= 10)
		{
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));

			// Skill 57, 10 percent: three times physicalAttack as direct damage, bypassing
			// defense.
			target.ForceTakeDamage(characterDataVO.physicalAttack * 3, target.isAI);
		}

		// Skill: checker = 88
		checker = 88;
		// Skill 88, 50 percent and without a cut-in: +99 luck for two turns.
		if (CheckIsHadSkillInSlot(checker) && UnityEngine.Random.Range(1, 101) <= 50)
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));

			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = checker;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = GameController.Instance.GetSkillDataVO(checker).skillName;
			buffDataVO.sLuk = 99;

			characterDataVO.DoAddBuff(buffDataVO);
		}

		// Skill: checker = 97
		checker = 97;
		if (CheckIsHadSkillInSlot(checker) && UnityEngine.Random.Range(1, 101) <= 50)
		{
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));

			// Skill 97, 50 percent: 1.25 times physicalAttack as direct damage.
			target.ForceTakeDamage(characterDataVO.physicalAttack * 1.25f, target.isAI);
		}

		// Skill: checker = 153
		checker = 153;
		// Skill 153, 50 percent: +100 flee for two turns.
		if (CheckIsHadSkillInSlot(checker) && UnityEngine.Random.Range(1, 101) <= 50)
		{
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));

			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = checker;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = GameController.Instance.GetSkillDataVO(checker).skillName;
			buffDataVO.fleeRate = 100;

			characterDataVO.DoAddBuff(buffDataVO);
		}

		// Skill: checker = 178
		checker = 178;
		// Skill 178, 20 percent: puts a four-turn debuff with damage 100 and xTurnMax 2 on the
		// opponent, which the damaging-buff loop in CheckEveryXTurnBuff picks up.
		if (CheckIsHadSkillInSlot(checker) && UnityEngine.Random.Range(1, 101) <= 20)
		{
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));

			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = checker;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 4;
			buffDataVO.xTurnMax = 2;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = GameController.Instance.GetSkillDataVO(checker).skillName;
			buffDataVO.damage = 100;

			target.characterDataVO.DoAddBuff(buffDataVO);
		}

		// Skill: checker = 181
		checker = 181;
		// Skill 181 has no roll and adds a stackable +0.25 physicalAttackRate buff to the opponent
		// on every such attack.
		if (CheckIsHadSkillInSlot(checker))
		{
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));

			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = checker;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = true;
			buffDataVO.turn = 10;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = GameController.Instance.GetSkillDataVO(checker).skillName;
			buffDataVO.physicalAttackRate = 0.25f;

			target.characterDataVO.DoAddBuff(buffDataVO);
		}

		// Splash 4. DoT, Apply buff to player
		// Skill: checker = 206
		checker = 206;
		// Skill 206 is the same damaging debuff as 178, but with xTurnMax 1 and a 5 percent
		// chance.
		if (CheckIsHadSkillInSlot(checker) && UnityEngine.Random.Range(1, 101) <= 5)
		{
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));

			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = checker;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 4;
			buffDataVO.xTurnMax = 1;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = GameController.Instance.GetSkillDataVO(checker).skillName;
			buffDataVO.damage = 100;

			target.characterDataVO.DoAddBuff(buffDataVO);
		}

		// Splash 5. Stun
		// Skill: checker = 207
		checker = 207;
		// Skill 207, 5 percent: a two-turn stun on the opponent.
		if (CheckIsHadSkillInSlot(checker) && UnityEngine.Random.Range(1, 101) <= 5)
		{
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));

			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = checker;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = GameController.Instance.GetSkillDataVO(checker).skillName;
			buffDataVO.isStun = true;

			target.characterDataVO.DoAddBuff(buffDataVO);
		}

		// Splash 5. Stat reduce
		// Skill: checker = 208
		checker = 208;
		// Skill 208, 5 percent: -5 to all six of the opponent's base stats for two turns.
		if (CheckIsHadSkillInSlot(checker) && UnityEngine.Random.Range(1, 101) <= 5)
		{
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));

			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = checker;
			buffDataVO.isDebuff = true;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = GameController.Instance.GetSkillDataVO(checker).skillName;
			buffDataVO.sStr = -5;
			buffDataVO.sAgi = -5;
			buffDataVO.sVit = -5;
			buffDataVO.sInt = -5;
			buffDataVO.sDex = -5;
			buffDataVO.sLuk = -5;

			target.characterDataVO.DoAddBuff(buffDataVO);
		}

		// Splash 6. 1 Shot
		// Skill: checker = 225
		checker = 225;
		// Skill 225, 5 percent: the opponent's health is set straight to 1, without popup, HUD
		// refresh or death check.
		if (CheckIsHadSkillInSlot(checker) && UnityEngine.Random.Range(1, 101) <= 5)
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);

			target.characterDataVO.healthPoint = 1;
		}
	}

	// Do m.skill
	public void DoChanceMagicalAttack()
	{
		// Public counterpart for magical attacks. This class never calls it, so the caller decides
		// when it rolls; the rolls are independent as in the physical version.
		int checker;

		// Buff Skill S.B.S
		checker = 65;
		// Skill 65, 50 percent: magicalAttack as direct damage to the opponent.
		if (CheckIsHadSkillInSlot(checker) && UnityEngine.Random.Range(1, 101) <= 50)
		{
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));

			target.ForceTakeDamage(characterDataVO.magicalAttack, target.isAI);
		}

		// Skill: checker = 69
		checker = 69;
		// Skill 69 has no roll: it regenerates HP and SP by a tenth of intelligence each.
		if (CheckIsHadSkillInSlot(checker))
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);

			DoHealHealthPointRegeneration(characterDataVO.sInt / 10);
			DoHealSpiritPointRegeneration(characterDataVO.sInt / 10);
		}

		// Skill: checker = 105
		checker = 105;
		if (CheckIsHadSkillInSlot(checker) && UnityEngine.Random.Range(1, 101) <= 20)
		{
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));

			// Skill 105, 20 percent: intelligence plus 250 as direct damage.
			target.ForceTakeDamage(characterDataVO.sInt + 250, target.isAI);
		}

		// Skill: checker = 109
		checker = 109;
		// Skill 109 has no roll: +25 intelligence for two turns.
		if (CheckIsHadSkillInSlot(checker))
		{
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));

			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = checker;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = GameController.Instance.GetSkillDataVO(checker).skillName;
			buffDataVO.sInt = 25;

			characterDataVO.DoAddBuff(buffDataVO);
		}

		// Skill: checker = 152 Flee Plus 100% for 1 turn
		checker = 152;
		// Skill 152 has no roll: +100 flee for two turns.
		if (CheckIsHadSkillInSlot(checker))
		{
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));

			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = checker;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = GameController.Instance.GetSkillDataVO(checker).skillName;
			buffDataVO.fleeRate = 100;

			characterDataVO.DoAddBuff(buffDataVO);
		}
	}

	#region Skill in battle
	// Check and do skill 1
	public void DoSkill1Button()
	{
		// Ignored outside the turn. Shows the slot's name with a description chosen by language
		// index: skillDescription for 0 and skillDescriptionTH for 1. Any other index opens no
		// dialog.
		if (!isMyTurn)
			return;

		if (GameController.Instance.GetCurrentLanguage() == 0)
			GameController.Instance.confirmController.DoShowConfirm(GameController.Instance.GetSkillDataVO(saveCharacterDataVO.skillSlot1Id).skillName,
				GameController.Instance.GetSkillDataVO(saveCharacterDataVO.skillSlot1Id).skillDescription,
				DoSkill1ButtonCallback);
		else if (GameController.Instance.GetCurrentLanguage() == 1)
			GameController.Instance.confirmController.DoShowConfirm(GameController.Instance.GetSkillDataVO(saveCharacterDataVO.skillSlot1Id).skillName,
				GameController.Instance.GetSkillDataVO(saveCharacterDataVO.skillSlot1Id).skillDescriptionTH,
				DoSkill1ButtonCallback);

		// A skill with sp of 0 or less cannot be confirmed, the same test IsHadActiveSkillForAI
		// uses to find castable skills.
		if (GameController.Instance.GetSkillDataVO(saveCharacterDataVO.skillSlot1Id).sp <= 0)
			GameController.Instance.confirmController.DoSetConfirmInteractable(false);
	}

	// Check and do skill 1 callback
	private void DoSkill1ButtonCallback()
	{
		// Closes the turn, raises the blocker against further input and hands the slot's skill to
		// SkillController with target and this. DoAI calls these callbacks directly, which skips
		// the dialog.
		DoIsMyTurnAndDoPause();
		GameController.Instance.blockerGameObject.SetActive(true);
		SkillController.Instance.DoSkill(SkillController.Instance.DoGetSkillData(saveCharacterDataVO.skillSlot1Id), target, this);
	}

	// Check and do skill 2
	public void DoSkill2Button()
	{
		// Slots 2 to 4 repeat slot 1, each with its own slot id.
		if (!isMyTurn)
			return;

		if (GameController.Instance.GetCurrentLanguage() == 0)
			GameController.Instance.confirmController.DoShowConfirm(GameController.Instance.GetSkillDataVO(saveCharacterDataVO.skillSlot2Id).skillName,
				GameController.Instance.GetSkillDataVO(saveCharacterDataVO.skillSlot2Id).skillDescription,
				DoSkill2ButtonCallback);
		else if (GameController.Instance.GetCurrentLanguage() == 1)
			GameController.Instance.confirmController.DoShowConfirm(GameController.Instance.GetSkillDataVO(saveCharacterDataVO.skillSlot2Id).skillName,
				GameController.Instance.GetSkillDataVO(saveCharacterDataVO.skillSlot2Id).skillDescriptionTH,
				DoSkill2ButtonCallback);

		if (GameController.Instance.GetSkillDataVO(saveCharacterDataVO.skillSlot2Id).sp <= 0)
			GameController.Instance.confirmController.DoSetConfirmInteractable(false);
	}

	// Check and do skill 2 callback
	private void DoSkill2ButtonCallback()
	{
		DoIsMyTurnAndDoPause();
		GameController.Instance.blockerGameObject.SetActive(true);
		SkillController.Instance.DoSkill(SkillController.Instance.DoGetSkillData(saveCharacterDataVO.skillSlot2Id), target, this);
	}

	// Check and do skill 3
	public void DoSkill3Button()
	{
		if (!isMyTurn)
			return;

		if (GameController.Instance.GetCurrentLanguage() == 0)
			GameController.Instance.confirmController.DoShowConfirm(GameController.Instance.GetSkillDataVO(saveCharacterDataVO.skillSlot3Id).skillName,
				GameController.Instance.GetSkillDataVO(saveCharacterDataVO.skillSlot3Id).skillDescription,
				DoSkill3ButtonCallback);
		else if (GameController.Instance.GetCurrentLanguage() == 1)
			GameController.Instance.confirmController.DoShowConfirm(GameController.Instance.GetSkillDataVO(saveCharacterDataVO.skillSlot3Id).skillName,
				GameController.Instance.GetSkillDataVO(saveCharacterDataVO.skillSlot3Id).skillDescriptionTH,
				DoSkill3ButtonCallback);

		if (GameController.Instance.GetSkillDataVO(saveCharacterDataVO.skillSlot3Id).sp <= 0)
			GameController.Instance.confirmController.DoSetConfirmInteractable(false);
	}

	// Check and do skill 3 callback
	private void DoSkill3ButtonCallback()
	{
		DoIsMyTurnAndDoPause();
		GameController.Instance.blockerGameObject.SetActive(true);
		SkillController.Instance.DoSkill(SkillController.Instance.DoGetSkillData(saveCharacterDataVO.skillSlot3Id), target, this);
	}

	// Check and do skill 4
	public void DoSkill4Button()
	{
		if (!isMyTurn)
			return;

		if (GameController.Instance.GetCurrentLanguage() == 0)
			GameController.Instance.confirmController.DoShowConfirm(GameController.Instance.GetSkillDataVO(saveCharacterDataVO.skillSlot4Id).skillName,
				GameController.Instance.GetSkillDataVO(saveCharacterDataVO.skillSlot4Id).skillDescription,
				DoSkill4ButtonCallback);
		else if (GameController.Instance.GetCurrentLanguage() == 1)
			GameController.Instance.confirmController.DoShowConfirm(GameController.Instance.GetSkillDataVO(saveCharacterDataVO.skillSlot4Id).skillName,
				GameController.Instance.GetSkillDataVO(saveCharacterDataVO.skillSlot4Id).skillDescriptionTH,
				DoSkill4ButtonCallback);

		if (GameController.Instance.GetSkillDataVO(saveCharacterDataVO.skillSlot4Id).sp <= 0)
			GameController.Instance.confirmController.DoSetConfirmInteractable(false);
	}

	// Check and do skill 4 callback
	private void DoSkill4ButtonCallback()
	{
		DoIsMyTurnAndDoPause();
		GameController.Instance.blockerGameObject.SetActive(true);
		SkillController.Instance.DoSkill(SkillController.Instance.DoGetSkillData(saveCharacterDataVO.skillSlot4Id), target, this);
	}
	#endregion
	#endregion
	#endregion

	#region Damage Basic
	// Do damage dealing
	public void DoTakePhysicalDamage(CharacterDataVO attacker, 
		float damage, float damageMultiplier, bool isNoSkipTurn)
	{
		// Runs on the defender, with attacker carrying the striker's data. The order is perfect
		// flee, flee against hit rate, critical, defense, damage increase and reduction, reflect,
		// drain, then FinalTakeDamage. Both dodge branches call TurnCalculator whatever
		// isNoSkipTurn says.
		float dealDamagePhysical = damage * damageMultiplier;

		Debug.Log("<color=#ffd4a0>" + attacker.name + " Damage: " + GameController.Instance.ConvertStringN0(dealDamagePhysical) + "</color>" + 
			"<color=green>(" + damageMultiplier + ")</color>");

		// Perfect flee formula
		float criticalChecker = 0;

		// Random.Range with ints excludes the maximum, so the roll is 0 to 99 and a rate r
		// succeeds on r + 1 of 100 outcomes. For example, perfect flee 10 dodges 11 percent of
		// hits.
		criticalChecker = UnityEngine.Random.Range(0, 100);
		Debug.Log("<color=#ffd4a0>" + characterDataVO.name + 
			" Perfect flee rate: " + GameController.Instance.ConvertStringN0(characterDataVO.perfectFleeRate) + 
			" vs " + GameController.Instance.ConvertStringN0(criticalChecker) + 
			" == " + (characterDataVO.perfectFleeRate >= criticalChecker) + "</color>");

		float perfectFleeRateCheckValue = characterDataVO.perfectFleeRate;
		// Only skill 123 on magical damage changes this value, so for physical hits it passes
		// through unchanged.
		perfectFleeRateCheckValue = PerfectFleeReduce(perfectFleeRateCheckValue, 1);

		// A perfect dodge deals no damage and skips every later hook.
		if (perfectFleeRateCheckValue >= criticalChecker)
		{
			Debug.Log("<color=#ffd4a0>" + characterDataVO.name + ": Perfect flee.</color>");

			// UI: View the action popup.
			GameController.Instance.ShowBattlePopUp(isAI, "Perfect dodge!!", 1, 1.4f);
			GameController.Instance.PlaySoundEffect("PerfectDodge");

			GameController.Instance.ShowPerfectFleeParticle();
			GameController.Instance.TurnCalculator();
			return;
		}

		criticalChecker = UnityEngine.Random.Range(0, 100);
		float fleeRateCheckValue = characterDataVO.fleeRate;
		// Hit rate is subtracted from flee. Flee 30 against hit 20 leaves 10, which dodges on
		// rolls 0 to 10; a negative result never dodges.
		fleeRateCheckValue -= attacker.hitRate;

		// FleeReduce only logs and returns its input.
		fleeRateCheckValue = FleeReduce(fleeRateCheckValue, 1);

		Debug.Log("<color=#ffd4a0>" + characterDataVO.name +
			" Flee rate: " + GameController.Instance.ConvertStringN0(characterDataVO.fleeRate) +
			" -= " + attacker.name + 
			" Hit rate: " + GameController.Instance.ConvertStringN0(attacker.hitRate) +
			" == " + fleeRateCheckValue + "</color>");

		Debug.Log("<color=#ffd4a0>" + characterDataVO.name + 
			" Flee rate: " + GameController.Instance.ConvertStringN0(fleeRateCheckValue) + 
			" vs " + GameController.Instance.ConvertStringN0(criticalChecker) + 
			" == " + (fleeRateCheckValue >= criticalChecker) + "</color>");

		if (fleeRateCheckValue >= criticalChecker)
		{
			Debug.Log(characterDataVO.name + ": Flee.");

			// UI: View the action popup.
			GameController.Instance.ShowBattlePopUp(isAI, "Dodge!!", 2, 1);
			GameController.Instance.PlaySoundEffect("Dodge");

			GameController.Instance.TurnCalculator();
			return;
		}

		criticalChecker = UnityEngine.Random.Range(0, 100);

		Debug.Log("<color=#ffd4a0>" + attacker.name + " Critical rate: " + GameController.Instance.ConvertStringN1(attacker.criticalRate) +
			" vs " + GameController.Instance.ConvertStringN0(criticalChecker) + 
			" == " + (attacker.criticalRate >= criticalChecker) + "</color>");

		float finalDamage;

		// The critical chance follows the same roll rule, using the attacker's criticalRate.
		if (attacker.criticalRate >= criticalChecker)
		{
			// UI: View the action popup.
			GameController.Instance.ShowCriticalFlashParticle();
			GameController.Instance.PlaySoundEffect("Critical");

			//Critical Damage
			float criticalDamageRate = attacker.criticalDamageRate;
			Debug.Log("<color=#ffd4a0>" + attacker.name + " Critical damage rate: " + GameController.Instance.ConvertStringN1(criticalDamageRate) + "</color>");

			// The crit multiplier is the attacker's criticalDamageRate minus the defender's
			// criticalDefenseRate. For example, 2.0 - 0.5 = 1.5 turns 100 into 150, and a result
			// below 1 makes a critical weaker than a normal hit.
			criticalDamageRate -= characterDataVO.criticalDefenseRate;
			Debug.Log("<color=#ffd4a0>" + attacker.name +
				" Critical damage rate: " + GameController.Instance.ConvertStringN1(criticalDamageRate) +
				" - " + characterDataVO.name +
				" Critical defense rate: " + GameController.Instance.ConvertStringN1(characterDataVO.criticalDefenseRate) +
				"</color>");

			dealDamagePhysical *= criticalDamageRate;
			Debug.Log("<color=#ffd4a0>" + attacker.name + " Critical damage rate: " + GameController.Instance.ConvertStringN1(criticalDamageRate) + "</color>");
		}

		// Pre-defense damage, kept for the log only.
		finalDamage = dealDamagePhysical;

		// Defense is subtracted after the critical, and IgnoreDamage may zero it based on the
		// attacker's skills. A 100 hit at 0.8 gives 80, and against defense 30 that leaves 50.
		dealDamagePhysical -= IgnoreDamage(characterDataVO.physicalDefense, 1);

		// Floored at 0 so that large defense never heals.
		if (dealDamagePhysical <= 0)
			dealDamagePhysical = 0;

		Debug.Log("<color=#ffd4a0>" + attacker.name +
			" Damage: " + GameController.Instance.ConvertStringN0(finalDamage) +
			" -= " + characterDataVO.name +
			" Defense: " + GameController.Instance.ConvertStringN0(characterDataVO.physicalDefense) +
			" == " + GameController.Instance.ConvertStringN0(dealDamagePhysical) + "</color>");

		Debug.Log("<color=#ffd4a0>" + characterDataVO.name + " Health point: " + GameController.Instance.ConvertStringN0(characterDataVO.healthPoint) +
			"-" + GameController.Instance.ConvertStringN0(dealDamagePhysical) + "</color>");

		// Increase runs before reduction, so a zeroing reduction cancels any multiplier. The
		// reduced value is what reflect, drain and the final hit use.
		dealDamagePhysical = IncreaseDamage(dealDamagePhysical, 1);
		dealDamagePhysical = ReduceDamage(dealDamagePhysical, 1);

		// Only the skill 9 branch of IsReflectDamage returns true; the hit is then cancelled and
		// the turn passes on.
		if (IsReflectDamage(dealDamagePhysical, 1)) { GameController.Instance.TurnCalculator(); return; }

		// Drain heals the attacker from the damage before it is applied here.
		DrainHP(dealDamagePhysical, 1);

		FinalTakeDamage(dealDamagePhysical, 1);

		// UI: View the action popup.
		GameController.Instance.ShowBattlePopUp(isAI, "-" + GameController.Instance.ConvertStringN0(dealDamagePhysical), 0, 2.5f);

		// With isNoSkipTurn true, health is checked but the turn is not advanced.
		if (!isNoSkipTurn)
			CheckHealthPoint(DoTakePhysicalDamageCallback);
		else
			CheckHealthPoint();
	}

	private void DoTakePhysicalDamageCallback()
	{
		GameController.Instance.TurnCalculator();
	}

	// Do Magical Damage dealing - On going.
	public void DoTakeMagicalDamage(CharacterDataVO attacker, 
		float damage, float damageMultiplier, bool isNoSkipTurn)
	{
		// Magical hits have no flee-against-hit check and no critical: only perfect flee, defense
		// and the same hooks with damageType 2.
		float dealDamageMagical = damage * damageMultiplier;

		Debug.Log("<color=#ffd4a0>" + attacker.name + " Magic Damage: " + GameController.Instance.ConvertStringN0(dealDamageMagical) + "</color>");

		// Perfect flee formula
		float criticalChecker = 0;

		criticalChecker = UnityEngine.Random.Range(0, 100);
		Debug.Log("<color=#ffd4a0>" + characterDataVO.name +
			" Perfect flee rate: " + GameController.Instance.ConvertStringN0(characterDataVO.perfectFleeRate) +
			" vs " + GameController.Instance.ConvertStringN0(criticalChecker) +
			" == " + (characterDataVO.perfectFleeRate >= criticalChecker) + "</color>");

		float perfectFleeRateCheckValue = characterDataVO.perfectFleeRate;
		perfectFleeRateCheckValue = PerfectFleeReduce(perfectFleeRateCheckValue, 2);

		if (perfectFleeRateCheckValue >= criticalChecker)
		{
			Debug.Log("<color=#ffd4a0>" + characterDataVO.name + ": Perfect flee.</color>");

			// UI: View the action popup.
			GameController.Instance.ShowBattlePopUp(isAI, "Perfect dodge!!", 1, 1.4f);
			GameController.Instance.PlaySoundEffect("PerfectDodge");

			// Unlike the physical path, a dodge here honours isNoSkipTurn.
			if (!isNoSkipTurn)
				GameController.Instance.TurnCalculator();
			return;
		}

		float plainDamage = dealDamageMagical;

		// Magical defense may be ignored because of the attacker's skills 44, 110 or 134.
		dealDamageMagical -= IgnoreDamage(characterDataVO.magicalDefense, 2);

		if (dealDamageMagical <= 0)
			dealDamageMagical = 0;

		Debug.Log("<color=#ffd4a0>" + attacker.name +
			" Magic Damage: " + GameController.Instance.ConvertStringN0(plainDamage) +
			" -= " + characterDataVO.name +
			" Magic Defense: " + GameController.Instance.ConvertStringN0(characterDataVO.magicalDefense) +
			" == " + GameController.Instance.ConvertStringN0(dealDamageMagical) + "</color>");

		Debug.Log("<color=#ffd4a0>" + characterDataVO.name + " Health point: " + GameController.Instance.ConvertStringN0(characterDataVO.healthPoint) +
			"-" + GameController.Instance.ConvertStringN0(dealDamageMagical) + "</color>");

		// Do IncreaseDamage()
		dealDamageMagical = IncreaseDamage(dealDamageMagical, 2);
		dealDamageMagical = ReduceDamage(dealDamageMagical, 2);

		// A skill 9 reflect cancels the hit and, unless isNoSkipTurn is true, passes the turn.
		if (IsReflectDamage(dealDamageMagical, 2)) { if (!isNoSkipTurn) GameController.Instance.TurnCalculator(); return; }

		DrainHP(dealDamageMagical, 2);
		FinalTakeDamage(dealDamageMagical, 2);

		GameController.Instance.ShowBattlePopUp(isAI, "-" + GameController.Instance.ConvertStringN0(dealDamageMagical), 0, 2.5f);

		if (!isNoSkipTurn)
			CheckHealthPoint(DoTakeMagicalDamageCallback);
		else
			CheckHealthPoint();
	}

	private void DoTakeMagicalDamageCallback()
	{
		GameController.Instance.TurnCalculator();
	}
	#endregion

	#region Skill in game
	/// <summary>
	/// Applies the final damage to this defender after its own on-hit skills run; damageType 1 is
	/// physical and 2 magical. The hooks fire even for 0 damage. Health is lowered here without a
	/// floor; the caller's CheckHealthPoint clamps it to 0.
	/// </summary>
	private void FinalTakeDamage(float damage, int damageType)
	{
		int checker;

		// Skill: checker = 37
		checker = 37;
		if (CheckIsHadSkillInSlot(checker))
		{
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			// Skill 37 restores SP equal to the damage taken, capped by the saved SP, without
			// ending the turn.
			DoHealSpiritPoint(damage, true);
		}

		// Skill: checker = 41
		checker = 41;
		// Skill 41 adds a stackable +5 physical attack buff with turn -1 on every hit taken,
		// including zero-damage ones.
		if (CheckIsHadSkillInSlot(checker))
		{
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));

			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = checker;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = true;
			buffDataVO.turn = -1;
			buffDataVO.text = GameController.Instance.GetSkillDataVO(checker).skillName;
			buffDataVO.physicalAttack = 5;

			characterDataVO.DoAddBuff(buffDataVO);
		}

		// Skill: checker = 84
		checker = 84;
		// Skills 84 and 85 each have a 10 percent chance to give +99 flee for two turns, 84 on
		// physical hits and 85 on magical ones.
		if (CheckIsHadSkillInSlot(checker) && damageType == 1 && UnityEngine.Random.Range(1, 101) <= 10)
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));

			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = checker;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = GameController.Instance.GetSkillDataVO(checker).skillName;
			buffDataVO.fleeRate = 99;

			characterDataVO.DoAddBuff(buffDataVO);
		}

		// Skill: checker = 85
		checker = 85;
		if (CheckIsHadSkillInSlot(checker) && damageType == 2 && UnityEngine.Random.Range(1, 101) <= 10)
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));

			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = checker;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 2;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = GameController.Instance.GetSkillDataVO(checker).skillName;
			buffDataVO.fleeRate = 99;

			characterDataVO.DoAddBuff(buffDataVO);
		}

		// Skill: checker = 141
		checker = 141;
		// Skill 141, 50 percent on physical hits: shows cut-ins and particles for both 141 and
		// 142, grants +100 flee for one turn and strikes back for a tenth of physicalAttack.
		if (CheckIsHadSkillInSlot(checker) && damageType == 1 && UnityEngine.Random.Range(1, 101) <= 50)
		{
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(142).skillName, 1);

			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(142));
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = checker;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = 1;
			buffDataVO.xTurnMax = 0;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = GameController.Instance.GetSkillDataVO(checker).skillName;
			buffDataVO.fleeRate = 100;

			characterDataVO.DoAddBuff(buffDataVO);

			target.ForceTakeDamage(characterDataVO.physicalAttack * 0.1f, target.isAI);
		}

		// Skill: checker = 226
		checker = 226;
		// Skill 226, 5 percent on magical hits: the attacker's health is set to 1.
		if (CheckIsHadSkillInSlot(checker) && damageType == 2 && UnityEngine.Random.Range(1, 101) <= 5)
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));

			target.characterDataVO.healthPoint = 1;
		}

		// Random.Range(1, 6) picks one of TakeDamage01 to TakeDamage05; zero damage has its own
		// sound.
		if (damage > 0)
			GameController.Instance.PlaySoundEffect("TakeDamage0" + UnityEngine.Random.Range(1, 6));
		else
			GameController.Instance.PlaySoundEffect("ZeroDamage");

		// The int cast drops the fraction, so 49.9 damage removes 49 health.
		characterDataVO.healthPoint -= (int)damage;
	}

	// Final Flee Course
	private float FleeReduce(float flee, int damageType)
	{
		// Returns flee unchanged; damageType is not used.
		float calcFlee = flee;

		Debug.Log("<color=#ff0000>Flee rate: " + GameController.Instance.ConvertStringN0(calcFlee) + "</color>");

		Debug.Log("<color=#ff0000>Final Flee rate: " + GameController.Instance.ConvertStringN0(calcFlee) + "</color>");

		return calcFlee;
	}

	// Final Perfect Flee Course
	private float PerfectFleeReduce(float perfectFlee, int damageType)
	{
		// Defender-side perfect flee modifier: skill 123 in this combatant's slots sets it to 0
		// for magical hits. A rate of 0 still dodges when the roll is 0, because the check is
		// '>='.
		float calcPerfectFlee = perfectFlee;
		int checker;

		Debug.Log("<color=#ff0000>Perfect Flee rate: " + GameController.Instance.ConvertStringN0(calcPerfectFlee) + "</color>");

		// Skill: checker = 123
		checker = 123;
		if (CheckIsHadSkillInSlot(checker) && damageType == 2)
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			calcPerfectFlee *= 0f;
		}

		Debug.Log("<color=#ff0000>Final Perfect Flee rate: " + GameController.Instance.ConvertStringN0(calcPerfectFlee) + "</color>");

		return calcPerfectFlee;
	}

	// Flee
	private void Flee(int damageType)
	{
		int checker;

		// Skill: checker = 111
		checker = 111;

		if (CheckIsHadSkillInSlot(checker))
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);

			target.ForceTakeDamage(characterDataVO.physicalAttack, target.isAI);
		}

		// Skill: checker = 150
		checker = 150;
		if (CheckIsHadSkillInSlot(checker))
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);

			target.ForceTakeDamage(characterDataVO.physicalAttack, target.isAI);
		}

		Debug.Log("<color=#ff0000>Flee</color>");
	}

	// Perfect Flee
	private void PerfectFlee(int damageType)
	{
		int checker;

		// Skill: checker = 111
		checker = 111;

		if (CheckIsHadSkillInSlot(checker))
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);

			target.ForceTakeDamage(characterDataVO.physicalAttack, target.isAI);
		}

		// Skill: checker = 150
		checker = 150;
		if (CheckIsHadSkillInSlot(checker))
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);

			target.ForceTakeDamage(characterDataVO.physicalAttack, target.isAI);
		}

		Debug.Log("<color=#ff0000>Perfect Flee</color>");
	}

	/// <summary>
	/// Returns the defense to subtract. It is zeroed when the attacker, read through target, has
	/// skill 44 (10 percent, any damage), 110 (magical) or 134 (always). Cut-ins show on the
	/// attacker's side through !isAI.
	/// </summary>
	private float IgnoreDamage(float defense, int damageType)
	{
		float d = defense;
		int checker;

		Debug.Log("<color=#ff0000>Final Damage: " + GameController.Instance.ConvertStringN0(d) + "</color>");

		// Skill: checker = xx
		checker = 44;
		if (EnemyCheckIsHadSkillInSlot(checker) && UnityEngine.Random.Range(1, 101) <= 10)
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			GameController.Instance.ShowUnitCutIn(!isAI, GameController.Instance.GetUnitDataVO(target.characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			d *= 0f;
		}

		// Skill: checker = xx
		checker = 110;
		if (EnemyCheckIsHadSkillInSlot(checker) && damageType == 2)
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			GameController.Instance.ShowUnitCutIn(!isAI, GameController.Instance.GetUnitDataVO(target.characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);

			d *= 0f;
		}

		// Skill: checker = xx
		checker = 134;
		if (EnemyCheckIsHadSkillInSlot(checker))
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			GameController.Instance.ShowUnitCutIn(!isAI, GameController.Instance.GetUnitDataVO(target.characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);

			d *= 0f;
		}

		Debug.Log("<color=#ff0000>Final Defense: " + GameController.Instance.ConvertStringN0(d) + "</color>");

		return d;
	}

	/// <summary>
	/// Attacker-side multipliers, read through target, and they compound: skills 43 and 160 both
	/// firing on a physical hit turn 100 into 400, and skill 211 multiplies by 10. Skill 176, 1
	/// percent on magical hits, kills the defender through ForceTakeDamage of its current health
	/// while d goes on unchanged.
	/// </summary>
	private float IncreaseDamage(float damage, int damageType)
	{
		float d = damage;
		int checker;

		Debug.Log("<color=#ff0000>Final Damage: " + GameController.Instance.ConvertStringN0(d) + "</color>");

		// Skill: checker = xx
		checker = 43;
		if (EnemyCheckIsHadSkillInSlot(checker) && damageType == 1 && UnityEngine.Random.Range(1, 101) <= 25)
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			GameController.Instance.ShowUnitCutIn(!isAI, GameController.Instance.GetUnitDataVO(target.characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			d *= 2;
		}

		// Skill: checker = xx
		checker = 73;
		if (EnemyCheckIsHadSkillInSlot(checker) && damageType == 2 && UnityEngine.Random.Range(1, 101) <= 10)
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			GameController.Instance.ShowUnitCutIn(!isAI, GameController.Instance.GetUnitDataVO(target.characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			d *= 2;
		}

		// Skill: checker = xx
		checker = 160;
		if (EnemyCheckIsHadSkillInSlot(checker) && damageType == 1 && UnityEngine.Random.Range(1, 101) <= 50)
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			GameController.Instance.ShowUnitCutIn(!isAI, GameController.Instance.GetUnitDataVO(target.characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			d *= 2;
		}

		// Skill: checker = xx
		checker = 176;
		if (EnemyCheckIsHadSkillInSlot(checker) && damageType == 2 && UnityEngine.Random.Range(1, 101) <= 1)
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			GameController.Instance.ShowUnitCutIn(!isAI, GameController.Instance.GetUnitDataVO(target.characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);

			ForceTakeDamage(characterDataVO.healthPoint, isAI);
		}

		// Skill: checker = xx
		checker = 211;
		if (EnemyCheckIsHadSkillInSlot(checker) && damageType == 1 && UnityEngine.Random.Range(1, 101) <= 10)
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			GameController.Instance.ShowUnitCutIn(!isAI, GameController.Instance.GetUnitDataVO(target.characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			d *= 10;
		}

		// Skill: checker = xx
		checker = 220;
		if (EnemyCheckIsHadSkillInSlot(checker) && damageType == 1 && UnityEngine.Random.Range(1, 101) <= 50)
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			GameController.Instance.ShowUnitCutIn(!isAI, GameController.Instance.GetUnitDataVO(target.characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			d *= 2;
		}

		Debug.Log("<color=#ff0000>Increase Final Damage: " + GameController.Instance.ConvertStringN0(d) + "</color>");

		return d;
	}

	/// <summary>
	/// Defender-side reductions from this combatant's own skills. Skill 8 halves the damage (5
	/// percent), buff 12 zeroes it, 61 (5 percent) and 137 (50 percent) zero it, and 147 on magical
	/// hits (50 percent) zeroes it and strikes the attacker for 100, with 149 shown alongside.
	/// </summary>
	private float ReduceDamage(float damage, int damageType)
	{
		float d = damage;
		int checker;

		Debug.Log("<color=#ff0000>Final Damage: " + GameController.Instance.ConvertStringN0(d) + "</color>");

		// Skill: checker = xx
		checker = 8;
		if (CheckIsHadSkillInSlot(checker) && UnityEngine.Random.Range(1, 101) <= 5)
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			d *= 0.5f;
		}

		// Skill: checker = xx
		checker = 12;
		if (IsHadBuff(checker))
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			d *= 0;
		}

		// Skill: checker = xx
		checker = 61;
		if (CheckIsHadSkillInSlot(checker) && UnityEngine.Random.Range(1, 101) <= 5)
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			d *= 0;
		}

		// Skill: checker = xx
		checker = 137;
		if (CheckIsHadSkillInSlot(checker) && UnityEngine.Random.Range(1, 101) <= 50)
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			d *= 0;
		}

		// Skill: checker = xx
		checker = 147;
		if (CheckIsHadSkillInSlot(checker) && UnityEngine.Random.Range(1, 101) <= 50 && damageType == 2)
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(149));
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(149).skillName, 1);

			d *= 0;
			target.ForceTakeDamage(100, target.isAI);
		}

		Debug.Log("<color=#ff0000>Decrease Final Damage: " + GameController.Instance.ConvertStringN0(d) + "</color>");

		return d;
	}

	/// <summary>
	/// Heals the attacker, read through target, from the damage dealt. Skill 40 on physical hits
	/// drains 5 percent, so 200 damage heals 10; skill 216 on magical hits drains the full amount.
	/// </summary>
	private void DrainHP(float damage, int damageType)
	{
		bool isDrainHP = false;
		float d = damage;
		int checker;

		Debug.Log("<color=#ad1682>Final Damage: " + GameController.Instance.ConvertStringN0(d) + "</color>");

		// Skill: checker = xx
		checker = 40;
		if (EnemyCheckIsHadSkillInSlot(checker) && damageType == 1)
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			GameController.Instance.ShowUnitCutIn(!isAI, GameController.Instance.GetUnitDataVO(target.characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			d *= 0.05f;
			isDrainHP = true;
		}

		// Skill: checker = xx
		checker = 216;
		if (EnemyCheckIsHadSkillInSlot(checker) && damageType == 2)
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			GameController.Instance.ShowUnitCutIn(!isAI, GameController.Instance.GetUnitDataVO(target.characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			isDrainHP = true;
		}

		if (isDrainHP)
		{
			Debug.Log("<color=#ad1682>Drain Final Damage: " + GameController.Instance.ConvertStringN0(d) + "</color>");
			// The two-argument heal is used so that the drain does not call TurnCalculator; the
			// heal is capped by the attacker's saved health.
			target.DoHealHealthPoint(d, false);
		}
	}

	// Skill: checker = xx
	private bool IsReflectDamage(float damage, int damageType)
	{
		float d = damage;
		int checker;

		Debug.Log("<color=#42ebf4>Final Damage: " + GameController.Instance.ConvertStringN0(d) + "</color>");

		// Skill: checker = xx
		checker = 9;
		if (CheckIsHadSkillInSlot(checker) && UnityEngine.Random.Range(1, 101) <= 5)
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			d *= 0.05f;

			// The reflected damage goes to GameController's player or enemy, chosen by isAI rather
			// than through target.
			if (isAI) GameController.Instance.player.ForceTakeDamage(d, false);
			else GameController.Instance.enemy.ForceTakeDamage(d, true);

			Debug.Log("<color=#42ebf4>Reflect Final Damage: " + GameController.Instance.ConvertStringN0(d) + "</color>");

			return true;
		}

		// Skill: checker = xx
		checker = 81;
		if (CheckIsHadSkillInSlot(checker))
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			d *= 0.3f;

			if (isAI) GameController.Instance.player.ForceTakeDamage(d, false);
			else GameController.Instance.enemy.ForceTakeDamage(d, true);

			Debug.Log("<color=#42ebf4>Reflect Final Damage: " + GameController.Instance.ConvertStringN0(d) + "</color>");

			return false;
		}

		// Skill: checker = xx
		checker = 195;
		if (CheckIsHadSkillInSlot(checker) && damageType == 1)
		{
			GameController.Instance.ShowSkillParticle(GameController.Instance.ConvertStringN0(checker));
			GameController.Instance.ShowUnitCutIn(isAI, GameController.Instance.GetUnitDataVO(characterDataVO.id).photoName, GameController.Instance.GetSkillDataVO(checker).skillName, 1);
			d *= 0.05f;

			if (isAI) GameController.Instance.player.ForceTakeDamage(d, false);
			else GameController.Instance.enemy.ForceTakeDamage(d, true);

			Debug.Log("<color=#42ebf4>Reflect Final Damage: " + GameController.Instance.ConvertStringN0(d) + "</color>");

			return false;
		}

		return false;
	}
	#endregion

	#region Skill in Battle
	/// <summary>
	/// Checks the live slots; for the AI these hold the table ids copied by DoSkillSetInitForAI.
	/// </summary>
	public bool CheckIsHadSkillInSlot(int skillId)
	{
		if (characterDataVO.skillSlot1Id == skillId ||
			characterDataVO.skillSlot2Id == skillId ||
			characterDataVO.skillSlot3Id == skillId ||
			characterDataVO.skillSlot4Id == skillId)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Same check on the opponent's live slots; the damage hooks use it to read the attacker's
	/// skills from the defender's side.
	/// </summary>
	public bool EnemyCheckIsHadSkillInSlot(int skillId)
	{
		if (target.characterDataVO.skillSlot1Id == skillId ||
			target.characterDataVO.skillSlot2Id == skillId ||
			target.characterDataVO.skillSlot3Id == skillId ||
			target.characterDataVO.skillSlot4Id == skillId)
		{
			return true;
		}

		return false;
	}
	#endregion

	#region Health Point and Spirit Point
	// Take a damage for both players (AI is OK to use this method)
	public void ForceTakeDamage(float damage, bool isEnemy)
	{
		// Direct damage that skips flee, defense and every hook. Health is floored at 0 and the
		// bar is refreshed, but the battle is not ended and no turn passes. isEnemy picks the
		// popup side, so callers pass the receiver's isAI.
		GameController.Instance.ShowBattlePopUp(isEnemy, "-" + GameController.Instance.ConvertStringN0(damage), 0, 2.5f);

		characterDataVO.healthPoint -= (int)damage;

		if (characterDataVO.healthPoint <= 0)
			characterDataVO.healthPoint = 0;

		// The fill is current over maximum health; 250 of 1000 gives 0.25.
		myHealthPointFill.fillAmount = characterDataVO.healthPoint / characterDataVO.maxHealthPoint;
		myHPText.text = GameController.Instance.ConvertStringN0(characterDataVO.healthPoint) + "/" + GameController.Instance.ConvertStringN0(characterDataVO.maxHealthPoint);

		Debug.Log("<color=#ffd4a0>" + characterDataVO.name + " Health point: " + characterDataVO.healthPoint + "</color>");
	}

	// Refresh the HP/SP HUD on battlefield
	public void RefreshHPSPHud()
	{
		myHealthPointFill.fillAmount = characterDataVO.healthPoint / characterDataVO.maxHealthPoint;
		myHPText.text = GameController.Instance.ConvertStringN0(characterDataVO.healthPoint) + "/" + GameController.Instance.ConvertStringN0(characterDataVO.maxHealthPoint);

		// The spirit bar uses the same ratio, with one decimal in its label.
		mySpiritPointFill.fillAmount = characterDataVO.spiritPoint / characterDataVO.maxSpiritPoint;
		mySPText.text = GameController.Instance.ConvertStringN1(characterDataVO.spiritPoint) + "/" + GameController.Instance.ConvertStringN1(characterDataVO.maxSpiritPoint);
	}

	// Set the HP/SP UI to zero when finished game
	public void SetHealthPointAndSpiritPointFillToZero()
	{
		myHealthPointFill.fillAmount = 0;
		mySpiritPointFill.fillAmount = 0;

		myHPText.text = "";
		mySPText.text = "";
	}

	// Stop battle when health point lower than zero
	public void CheckHealthPoint()
	{
		// In this class only the two CheckHealthPoint overloads end the battle. Health at or below
		// 0 is clamped and GameController.isBattleStarted cleared.
		if (characterDataVO.healthPoint <= 0)
		{
			characterDataVO.healthPoint = 0;
			GameController.isBattleStarted = false;
		}

		myHealthPointFill.fillAmount = characterDataVO.healthPoint / characterDataVO.maxHealthPoint;
		myHPText.text = GameController.Instance.ConvertStringN0(characterDataVO.healthPoint) + "/" + GameController.Instance.ConvertStringN0(characterDataVO.maxHealthPoint);

		Debug.Log("<color=#ffd4a0>" + characterDataVO.name + " Health point: " + characterDataVO.healthPoint + "</color>");
	}

	// Stop battle when health point lower than zero
	public void CheckHealthPoint(Action callback)
	{
		// The callback is kept in a field and called after the update even when health reached 0.
		// The usual callback, TurnCalculator, therefore runs after isBattleStarted has been
		// cleared.
		checkHealthPointCallback = callback;

		if (characterDataVO.healthPoint <= 0)
		{
			characterDataVO.healthPoint = 0;
			GameController.isBattleStarted = false;
		}

		myHealthPointFill.fillAmount = characterDataVO.healthPoint / characterDataVO.maxHealthPoint;
		myHPText.text = GameController.Instance.ConvertStringN0(characterDataVO.healthPoint) + "/" + GameController.Instance.ConvertStringN0(characterDataVO.maxHealthPoint);

		Debug.Log("<color=#ffd4a0>" + characterDataVO.name + " Health point: " + characterDataVO.healthPoint + "</color>");

		if (checkHealthPointCallback != null)
			checkHealthPointCallback();
	}

	// Keep spirit point from going below zero
	public void CheckSpiritPoint()
	{
		// Spirit is floored at 0 but not capped; the heal methods do the capping.
		if (characterDataVO.spiritPoint < 0)
			characterDataVO.spiritPoint = 0;

		mySpiritPointFill.fillAmount = characterDataVO.spiritPoint / characterDataVO.maxSpiritPoint;
		mySPText.text = GameController.Instance.ConvertStringN1(characterDataVO.spiritPoint) + "/" + GameController.Instance.ConvertStringN1(characterDataVO.maxSpiritPoint);

		Debug.Log("<color=#ffd4a0>" + characterDataVO.name + " Spirit point: " + characterDataVO.spiritPoint + "</color>");
	}

	// Keep spirit point from going below zero
	public void CheckSpiritPoint(Action callback)
	{
		// Same floor and refresh, then the stored callback runs if one was given.
		checkSpiritPointCallback = callback;

		if (characterDataVO.spiritPoint < 0)
			characterDataVO.spiritPoint = 0;

		mySpiritPointFill.fillAmount = characterDataVO.spiritPoint / characterDataVO.maxSpiritPoint;
		mySPText.text = GameController.Instance.ConvertStringN1(characterDataVO.spiritPoint) + "/" + GameController.Instance.ConvertStringN1(characterDataVO.maxSpiritPoint);

		Debug.Log("<color=#ffd4a0>" + characterDataVO.name + " Spirit point: " + characterDataVO.spiritPoint + "</color>");

		if (checkSpiritPointCallback != null)
			checkSpiritPointCallback();
	}

	// For heal health point
	public void DoHealHealthPoint(float healthPoint)
	{
		// Heal with a popup that ends the turn: health is capped by the saved health, the popup
		// shows the requested amount, and CheckHealthPoint then calls TurnCalculator. Healing 50
		// at 80 of 100 gives 100, while the popup still reads +50.
		Debug.Log("<color=#ffd4a0>" + characterDataVO.name + " Health point: " + GameController.Instance.ConvertStringN0(characterDataVO.healthPoint) + "+" + GameController.Instance.ConvertStringN0(healthPoint) + "</color>");

		characterDataVO.healthPoint += healthPoint;

		if (characterDataVO.healthPoint > saveCharacterDataVO.healthPoint)
			characterDataVO.healthPoint = saveCharacterDataVO.healthPoint;

		// UI: View the action popup.
		GameController.Instance.ShowBattlePopUp(isAI, "+" + GameController.Instance.ConvertStringN0(healthPoint), 7, 1);

		CheckHealthPoint(DoHealHealthPointCallback);
	}

	/// <summary>
	/// Same heal without ending the turn; the bool argument only selects this overload and is never
	/// read.
	/// </summary>
	public void DoHealHealthPoint(float healthPoint, bool isNoSkipTurn)
	{
		Debug.Log("<color=#ffd4a0>" + characterDataVO.name + " Health point: " + GameController.Instance.ConvertStringN0(characterDataVO.healthPoint) + "+" + GameController.Instance.ConvertStringN0(healthPoint) + "</color>");

		characterDataVO.healthPoint += healthPoint;

		if (characterDataVO.healthPoint > saveCharacterDataVO.healthPoint)
			characterDataVO.healthPoint = saveCharacterDataVO.healthPoint;

		// UI: View the action popup.
		GameController.Instance.ShowBattlePopUp(isAI, "+" + GameController.Instance.ConvertStringN0(healthPoint), 7, 1);

		CheckHealthPoint();
	}

	// Regeneration health point - Can not do skill turncalculator 
	public void DoHealHealthPointRegeneration(float healthPoint)
	{
		// Silent heal with the same cap, no popup and no turn change, used for turn-start
		// regeneration and effect heals.
		Debug.Log("<color=#ffcccc>" + characterDataVO.name + " Health point: " + GameController.Instance.ConvertStringN0(characterDataVO.healthPoint) + "+" + GameController.Instance.ConvertStringN0(healthPoint) + "</color>");

		characterDataVO.healthPoint += healthPoint;

		if (characterDataVO.healthPoint > saveCharacterDataVO.healthPoint)
			characterDataVO.healthPoint = saveCharacterDataVO.healthPoint;

		CheckHealthPoint();
	}

	// For heal health point
	private void DoHealHealthPointCallback()
	{
		GameController.Instance.TurnCalculator();
	}

	// For heal spirit point
	public void DoHealSpiritPoint(float spiritPoint)
	{
		Debug.Log("<color=#ffd4a0>" + characterDataVO.name + " Spirit point: " + GameController.Instance.ConvertStringN0(characterDataVO.spiritPoint) + "+" + GameController.Instance.ConvertStringN0(spiritPoint) + "</color>");

		// Spirit heal capped by the saved spirit. DoHealSpiritPointCallback acts only when a cast
		// timer is pending, so this heal does not end the turn.
		characterDataVO.spiritPoint += spiritPoint;

		if (characterDataVO.spiritPoint > saveCharacterDataVO.spiritPoint)
			characterDataVO.spiritPoint = saveCharacterDataVO.spiritPoint;

		// UI: View the action popup.
		GameController.Instance.ShowBattlePopUp(isAI, "+" + GameController.Instance.ConvertStringN0(spiritPoint), 8, 1);

		CheckSpiritPoint(DoHealSpiritPointCallback);
	}

	public void DoHealSpiritPoint(float spiritPoint, bool isNoSkipTurn)
	{
		Debug.Log("<color=#ffd4a0>" + characterDataVO.name + " Spirit point: " + GameController.Instance.ConvertStringN0(characterDataVO.spiritPoint) + "+" + GameController.Instance.ConvertStringN0(spiritPoint) + "</color>");

		characterDataVO.spiritPoint += spiritPoint;

		if (characterDataVO.spiritPoint > saveCharacterDataVO.spiritPoint)
			characterDataVO.spiritPoint = saveCharacterDataVO.spiritPoint;

		// UI: View the action popup.
		GameController.Instance.ShowBattlePopUp(isAI, "+" + GameController.Instance.ConvertStringN0(spiritPoint), 8, 1);

		CheckSpiritPoint();
	}

	// Regeneration spirit point - Can not do skill turncalculator 
	public void DoHealSpiritPointRegeneration(float spiritPoint)
	{
		Debug.Log("<color=#cfccff>" + characterDataVO.name + " Spirit point: " + GameController.Instance.ConvertStringN0(characterDataVO.spiritPoint) + "+" + GameController.Instance.ConvertStringN1(spiritPoint) + "</color>");

		characterDataVO.spiritPoint += spiritPoint;

		if (characterDataVO.spiritPoint > saveCharacterDataVO.spiritPoint)
			characterDataVO.spiritPoint = saveCharacterDataVO.spiritPoint;

		CheckSpiritPoint(DoHealSpiritPointCallback);
	}

	// Use sp with number, to overload the spirit point (Mana)
	public void DoUseSpiritPoint(float spiritPoint)
	{
		// Spends spirit and floors it at 0, so a cost larger than the pool still goes through and
		// simply empties it.
		Debug.Log("<color=#ffd4a0>" + characterDataVO.name + " Spirit point: " + GameController.Instance.ConvertStringN0(characterDataVO.spiritPoint) + "-" + GameController.Instance.ConvertStringN0(spiritPoint) + "</color>");

		characterDataVO.spiritPoint -= spiritPoint;

		if (characterDataVO.spiritPoint < 0)
			characterDataVO.spiritPoint = 0;

		// UI: View the action popup.
		GameController.Instance.ShowBattlePopUp(isAI, "-" + GameController.Instance.ConvertStringN0(spiritPoint), 4, 1);
		GameController.Instance.ShowManaUseParticle(isAI);

		CheckSpiritPoint(DoHealSpiritPointCallback);
	}

	// Use sp with number, to overload the spirit point (Mana) with cast timer
	public void DoUseSpiritPoint(float spiritPoint, float castTimer)
	{
		GameController.Instance.PlaySoundEffect("ManaUsing");

		// Stored before CheckSpiritPoint runs the callback, which then starts a delay of this
		// length.
		processTimer = castTimer;

		Debug.Log("<color=#ffd4a0>" + characterDataVO.name + " Spirit point: " + GameController.Instance.ConvertStringN0(characterDataVO.spiritPoint) + "-" + GameController.Instance.ConvertStringN0(spiritPoint) + "</color>");

		characterDataVO.spiritPoint -= spiritPoint;

		if (characterDataVO.spiritPoint < 0)
			characterDataVO.spiritPoint = 0;

		// UI: View the action popup.
		GameController.Instance.ShowBattlePopUp(isAI, "-" + GameController.Instance.ConvertStringN0(spiritPoint), 4, 1);
		GameController.Instance.ShowManaUseParticle(isAI);

		CheckSpiritPoint(DoHealSpiritPointCallback);
	}

	// For using spirit point with cast timer
	private void DoHealSpiritPointCallback()
	{
		// Consumes a pending cast timer once: it schedules DoHealSpiritPointCallback2 after that
		// delay and resets the timer, whose value has already been passed to the coroutine. It
		// shares processCallback with every other DoProcess call.
		if (processTimer > 0)
		{
			DoProcess(processTimer, DoHealSpiritPointCallback2);
			processTimer = 0;
		}
	}

	private void DoHealSpiritPointCallback2()
	{

	}
	#endregion

	#region Other
	// Reset buff and debuff when not in battle.
	public void DoResetAllBuffDeBuff()
	{
		// Both copies get new empty lists, so buffs from one battle do not reach the next.
		characterDataVO.buffDataVO = new List<BuffDataVO> { };
		saveCharacterDataVO.buffDataVO = new List<BuffDataVO> { };
	}
	#endregion

	#region Passive Skill
	// Add buff for skill passive
	public void AddPassiveSkillBuff()
	{
		// Skill 10 in a slot adds a buff with id 10, turn -1 and an xTurn counter starting at 3.
		// CheckEveryXTurnBuff restores 10 HP and SP when CheckBuffXTurn returns 10.
		if (CheckIsHadSkillInSlot(10))
		{
			// Skill: checker = 10
			BuffDataVO buffDataVO = new BuffDataVO();
			buffDataVO.id = 10;
			buffDataVO.isDebuff = false;
			buffDataVO.isStackable = false;
			buffDataVO.turn = -1;
			buffDataVO.xTurnMax = 3;
			buffDataVO.xTurn = buffDataVO.xTurnMax;
			buffDataVO.text = GameController.Instance.GetSkillDataVO(10).skillName;

			characterDataVO.DoAddBuff(buffDataVO);

			Debug.Log("<color=#89f442>Add passive buff.</color>");
		}
	}
	#endregion

	#region AI
	/// <summary>
	/// Chooses the AI's turn in priority order. After a finished sequence, one plain attack is
	/// forced. During a sequence the next skill is used if spirit allows; otherwise the AI attacks
	/// and retries the same step next turn. When idle, a positive skillSetChance means only
	/// sequences are tried; otherwise single skills are rolled by skillChance. Every fallback is
	/// DoPhysicalAttackForAI.
	/// </summary>
	public void DoAI()
	{
		if (isAiSkillSetLoopBreakOneTurn)
		{
			Debug.Log("AI: Break skill set one turn.");
			// Skill Set 1 turn for AI
			isAiSkillSetLoopBreakOneTurn = false;
			aiSkillSetUseCount = 0;
			DoPhysicalAttackForAI();
		}
		else
		{
			if (isSkillSetUsing)
			{
				Debug.Log("AI: Skill set using.");

				// aiSkillSetUseCount stays unchanged on a failed mana check, so the same step is
				// retried.
				if (SkillManaCalculateForAI(saveCharacterDataVO.skillSet[aiSkillSetUseCount]))
				{
					Debug.Log("AI: Mana is enough for continue using skill set.");

					// AI use skill set
					SkillSetUse(saveCharacterDataVO.skillSet[aiSkillSetUseCount]);
					aiSkillSetUseCount++;

					// For a three-skill set, steps 0, 1 and 2 run on three turns and the fourth
					// turn is the forced attack.
					if (aiSkillSetUseCount >= saveCharacterDataVO.skillSet.Length)
					{
						Debug.Log("AI: Skill set ended.");
						// Skill set 1 turn for AI
						isAiSkillSetLoopBreakOneTurn = true;
						isSkillSetUsing = false;
					}
				}
				else
				{
					DoPhysicalAttackForAI();
				}
			}
			else
			{
				if (saveCharacterDataVO.skillSetChance > 0)
				{
					Debug.Log("AI: Random skill set use chance.");

					// With no active sequence, aiSkillSetUseCount is 0, so this tests the cost of
					// the first step.
					if (SkillManaCalculateForAI(saveCharacterDataVO.skillSet[aiSkillSetUseCount]))
					{
						// Random.Range(0, 101) gives 0 to 100, so a chance of 30 succeeds on 31 of
						// 101 outcomes, about 30.7 percent.
						Debug.Log("AI: Mana is enough for skill set.");
						// Can use all skill set in sequence
						if (UnityEngine.Random.Range(0, 101) <= saveCharacterDataVO.skillSetChance)
						{
							Debug.Log("AI: Start skill set.");
							isSkillSetUsing = true;
							isAiSkillSetLoopBreakOneTurn = false;
							aiSkillSetUseCount = 0;

							// AI use skill set
							SkillSetUse(saveCharacterDataVO.skillSet[aiSkillSetUseCount]);
							aiSkillSetUseCount++; 

							if (aiSkillSetUseCount >= saveCharacterDataVO.skillSet.Length)
							{
								Debug.Log("AI: Skill set ended.");
								// Skill set 1 turn for AI
								isAiSkillSetLoopBreakOneTurn = true;
								isSkillSetUsing = false;
							}
						}
						else
						{
							DoPhysicalAttackForAI();
						}
					}
					else
					{
						DoPhysicalAttackForAI();
					}
				}
				else
				{
					// Normal skill
					if (saveCharacterDataVO.skillChance > 0 && IsHadActiveSkillForAI())
					{
						// Single skills are considered only with a positive skillChance and at
						// least one slot whose sp is above 0; the roll uses the same 0-to-100
						// range.
						Debug.Log("AI: Random skill use chance.");

						if (UnityEngine.Random.Range(0, 101) <= saveCharacterDataVO.skillChance)
						{
							// The count must be set before RandomActiveSkillForAI, which uses it
							// as its try limit; a result of 0 falls back to a plain attack.
							aiActiveSkillCount = CountActiveSkillForAI();
							Debug.Log("AI: Skill use, Active Skill count: " + aiActiveSkillCount);
							int checker = RandomActiveSkillForAI();
							if (checker == 1) DoSkill1ButtonCallback();
							else if (checker == 2) DoSkill2ButtonCallback();
							else if (checker == 3) DoSkill3ButtonCallback();
							else if (checker == 4) DoSkill4ButtonCallback();
							else DoPhysicalAttackForAI();
						}
						else DoPhysicalAttackForAI();
					}
					else
					{
						DoPhysicalAttackForAI();
					}
				}
			}
		}
	}

	/// <summary>
	/// Picks a damage multiplier for the AI's plain attack: roll 0 gives 1, 1 gives 0.8, 2 gives
	/// 0.6, 3 gives 0.4, and 4 or more gives 0.2. Normally the roll is 0 to 4, each value one time
	/// in five.
	/// </summary>
	private void DoPhysicalAttackForAI()
	{
		Debug.Log("AI: Physical Attack.");
		float tempDamageMuliplier = 1;

		// AI attack check harder status changer (5+i) low %
		int calcAttackCheckHarder = 0;
		int random = UnityEngine.Random.Range(0, 5);
		// With attackCheckHarder 6 the roll widens to 0 to 9, so 0.2 comes up six times in ten and
		// a full hit one time in ten. Values below 2 change nothing, since the cast to int and the
		// decrement leave 0.
		if (attackCheckHarder > 1)
		{
			calcAttackCheckHarder = (int)attackCheckHarder;
			calcAttackCheckHarder--;
			
			random = UnityEngine.Random.Range(0, 5 + calcAttackCheckHarder);
			Debug.Log("AI Attack check harder: " + (5 + calcAttackCheckHarder));
		}

		if (random == 0)
			tempDamageMuliplier = 1;
		else if (random == 1)
			tempDamageMuliplier = 0.8f;
		else if (random == 2)
			tempDamageMuliplier = 0.6f;
		else if (random == 3)
			tempDamageMuliplier = 0.4f;
		else if (random >= 4)
			tempDamageMuliplier = 0.2f;

		// Goes through the normal attack, so chance skills and the skill 89 override still apply.
		DoPhysicalAttackButton(tempDamageMuliplier);
	}

	// Calculate skill set mana
	private bool SkillManaCalculateForAI(int skillId)
	{
		// Affordable when spirit is at least the skill's sp, or when skill 133 is in a slot, which
		// makes every cost affordable.
		if (characterDataVO.spiritPoint >= GameController.Instance.GetSkillDataVO(skillId).sp || CheckIsHadSkillInSlot(133))
			return true;

		return false;
	}

	/// <summary>
	/// Uses the saved slots and treats sp above 0 as castable, matching the confirm-button rule on
	/// the human side.
	/// </summary>
	private bool IsHadActiveSkillForAI()
	{
		if (GameController.Instance.GetSkillDataVO(saveCharacterDataVO.skillSlot1Id).sp > 0)
			return true;
		if (GameController.Instance.GetSkillDataVO(saveCharacterDataVO.skillSlot2Id).sp > 0)
			return true;
		if (GameController.Instance.GetSkillDataVO(saveCharacterDataVO.skillSlot3Id).sp > 0)
			return true;
		if (GameController.Instance.GetSkillDataVO(saveCharacterDataVO.skillSlot4Id).sp > 0)
			return true;

		return false;
	}

	private int CountActiveSkillForAI()
	{
		int counter = 0;

		if (GameController.Instance.GetSkillDataVO(saveCharacterDataVO.skillSlot1Id).sp > 0)
			counter++;
		if (GameController.Instance.GetSkillDataVO(saveCharacterDataVO.skillSlot2Id).sp > 0)
			counter++;
		if (GameController.Instance.GetSkillDataVO(saveCharacterDataVO.skillSlot3Id).sp > 0)
			counter++;
		if (GameController.Instance.GetSkillDataVO(saveCharacterDataVO.skillSlot4Id).sp > 0)
			counter++;

		return counter;
	}

	/// <summary>
	/// Draws a random slot up to aiActiveSkillCount times and returns the first that is castable
	/// and affordable, or 0. Draws can repeat, so with two active skills both draws may land on
	/// other slots and the AI attacks instead.
	/// </summary>
	private int RandomActiveSkillForAI()
	{
		// when attempt is impossible to use skill is zero
		aiActiveSkillCannotUseCount = 0;

		while (true)
		{
			aiActiveSkillCannotUseCount++;
			Debug.Log("AI: Skill using count: " + aiActiveSkillCannotUseCount + " / " + aiActiveSkillCount);

			if (aiActiveSkillCannotUseCount > aiActiveSkillCount)
				return 0;

			// Range(1, 5) excludes 5, giving slots 1 to 4.
			int checker = UnityEngine.Random.Range(1, 5);

			if (GameController.Instance.GetSkillDataVO(saveCharacterDataVO.skillSlot1Id).sp > 0 && checker == 1 && SkillManaCalculateForAI(saveCharacterDataVO.skillSlot1Id))
				return checker;
			else if (checker == 1)
				continue;

			if (GameController.Instance.GetSkillDataVO(saveCharacterDataVO.skillSlot2Id).sp > 0 && checker == 2 && SkillManaCalculateForAI(saveCharacterDataVO.skillSlot2Id))
				return checker;
			else if (checker == 2)
				continue;

			if (GameController.Instance.GetSkillDataVO(saveCharacterDataVO.skillSlot3Id).sp > 0 && checker == 3 && SkillManaCalculateForAI(saveCharacterDataVO.skillSlot3Id))
				return checker;
			else if (checker == 3)
				continue;

			if (GameController.Instance.GetSkillDataVO(saveCharacterDataVO.skillSlot4Id).sp > 0 && checker == 4 && SkillManaCalculateForAI(saveCharacterDataVO.skillSlot4Id))
				return checker;
			else if (checker == 4)
				continue;

			break;
		}

		return 0;
	}

	/// <summary>
	/// Fires the first slot holding the id; an id found in no slot calls nothing.
	/// </summary>
	private void SkillSetUse(int skillId)
	{
		if (saveCharacterDataVO.skillSlot1Id == skillId)
			DoSkill1ButtonCallback();
		else if (saveCharacterDataVO.skillSlot2Id == skillId)
			DoSkill2ButtonCallback();
		else if (saveCharacterDataVO.skillSlot3Id == skillId)
			DoSkill3ButtonCallback();
		else if (saveCharacterDataVO.skillSlot4Id == skillId)
			DoSkill4ButtonCallback();
	}
	#endregion

	#region Coroutine
	// Coroutine for a second process
	private IEnumerator Process()
	{
		// processCallback is read when the wait ends, not when the coroutine starts.
		yield return new WaitForSeconds(1f);
		processCallback();
	}

	// Coroutine custom process
	private IEnumerator Process(float timer)
	{
		yield return new WaitForSeconds(timer);
		processCallback();
	}
	#endregion

	/// <summary>
	/// Per-id counter for the buff text; turn counts copies of the buff, not remaining turns.
	/// </summary>
	private class StackableBuffTeller
	{
		public int id;
		public int turn;
	}
}
