/*
 * Handles the behaviour of one list entry or button in the UI. Each instance holds one data record
 * (skill, gear, unit, world map or crystal pack) plus arrays of texts, images and objects wired in
 * the inspector, and its public methods are hooked to button or pointer events. Most actions read
 * the current language from GameController (0 English, 1 Thai), build a localized message and pass
 * it to the confirm or okay popup, along with private callbacks that then call the matching
 * singleton controller. Unit sell and reset callbacks change save data, then redraw the unit list
 * and the currency counts. Gear descriptions use press-and-hold: a press starts a 0.6 s coroutine,
 * and a release sets holdTimer negative to cancel it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
public class ObjectController : MonoBehaviour
{
	/// <summary>
	/// Pack number read by DoBuyCrystalWithMoney and GetCrystalInfo; DoBuyCrystal uses
	/// crystalData.id instead.
	/// </summary>
	public int crystalId;
	public string url;
	public int duplicateGearCount;

	/// <summary>
	/// Slot position passed to DoSkillCurrentSelect and DoGearCurrentSelect so GameController knows
	/// which slot was picked.
	/// </summary>
	public int index;

	/// <summary>
	/// Indexes into these arrays are fixed by role in the methods below, e.g. gameObjects[5] holds
	/// the tap Animator and gameObjects[6] the tap ParticleSystem during a skill check, so the
	/// inspector order must match.
	/// </summary>
	public GameObject[] gameObjects;
	public Text[] texts;
	public Image[] images;
	public Sprite[] sprites;
	public Button[] buttons;

	public SkillDataVO.Data skillData;
	public GearDataVO.Data gearData;
	public UnitDataVO.Data unitData;
	public PlayerDataVO.Data playerData;
	public WorldMapDataVO.Data worldMapData;
	public CrystalDataVO.Data crystalData;

	/// <summary>
	/// Used as a flag, not counted up: 0 means pressed, and -1 (set by DoReleaseLeftMouse) means
	/// released; ProcessShowGearDescription checks it after its wait.
	/// </summary>
	public float holdTimer;

	public void InitWorldMapData(WorldMapDataVO.Data data)
	{
		this.worldMapData = data;
		this.texts[0].text = this.worldMapData.worldMapName;
	}

	public void DoSelectAvailableSkill()
	{
		Singleton<SkillController>.Instance.DoSelectAvailableSkill(this.skillData.id);
	}

	public void DoSelectAvailableGear()
	{
		Singleton<GearController>.Instance.DoSelectAvailableGear(this.gearData.id);
	}

	/// <summary>
	/// Opens the unit detail popup with select, cancel, sell and reset actions; the sell price
	/// shown is level * 10, e.g. a level 7 unit reads 70 Gold.
	/// </summary>
	public void DoSelectAvailableUnit()
	{
		Texture2D texture2D = null;
		if (this.unitData == null)
		{
			texture2D = (Resources.Load("trueUnitImage/" + 0) as Texture2D);
		}
		else
		{
			texture2D = (Resources.Load("trueUnitImage/" + this.unitData.photoName) as Texture2D);
		}
		// The sprite covers the whole texture with a centred pivot.
		Sprite sprite = Sprite.Create(texture2D, new Rect(0f, 0f, texture2D.width, texture2D.height), new Vector2(0.5f, 0.5f));
		if (Singleton<GameController>.Instance.GetCurrentLanguage() == 0)
		{
			Singleton<GameController>.Instance.confirmController.DoShowConfirm(this.unitData.name, this.unitData.description, sprite, true, this.unitData.star, this.DoSelectAvailableUnitCallback, this.DoCancelAvailableUnitCallback, this.DoSellAvailableUnitCallback, "Sell " + this.unitData.name, "Do you want to sell " + this.unitData.name + " for " + Singleton<GameController>.Instance.ConvertStringN0(this.playerData.characterDataVO.level * 10) + " Gold?" + "\n" + "*Equipped gear on this units will automatic unequip.", this.DoResetAvailableUnitCallback, "Confirm Reset Status", "Do you want to reset status of " + this.unitData.name + "?" + "\n" + "- This will reset all status." + "\n" + "- You will receive status point up to your level." + "\n" + "- Reset cost is 10 Crystal");
		}
		else if (Singleton<GameController>.Instance.GetCurrentLanguage() == 1)
		{
			Singleton<GameController>.Instance.confirmController.DoShowConfirm(this.unitData.name, this.unitData.descriptionTH, sprite, true, this.unitData.star, this.DoSelectAvailableUnitCallback, this.DoCancelAvailableUnitCallback, this.DoSellAvailableUnitCallback, "ขาย " + this.unitData.name, "คุณต้องการขาย " + this.unitData.name + " เพื่อ " + Singleton<GameController>.Instance.ConvertStringN0(this.playerData.characterDataVO.level * 10) + " Gold?" + "\n" + "*Gear ที่อยู่ใน Unit จะถูกถอดคืนให้อัตโนมัติ", this.DoResetAvailableUnitCallback, "ยืนยัน Reset Status", "คุณต้องการ Reset Status ให้ " + this.unitData.name + "?" + "\n" + "- Status ทุกประเภทจะเหลือ 1" + "\n" + "- คุณจะได้รับ Status Point คืนทั้งหมด" + "\n" + "- ค่าใช้จ่ายคือ 10 Crystal");
		}
		// The unit picker is hidden for any language value; the cancel callback and
		// DoShowChooseUnit show it again.
		Singleton<GameController>.Instance.changeUnitGameObject.SetActive(false);
	}

	void DoSelectAvailableUnitCallback()
	{
		// Identifies the unit by the player's uniqueId rather than by the unit type id.
		Singleton<UnitController>.Instance.DoSelectAvailableUnit(this.playerData.characterDataVO.uniqueId);
	}

	void DoCancelAvailableUnitCallback()
	{
		Singleton<GameController>.Instance.changeUnitGameObject.SetActive(true);
	}

	void DoSellAvailableUnitCallback()
	{
		// An active unit cannot be sold; the error popup is shown and the list is redrawn without
		// touching save data.
		if (this.playerData.characterDataVO.isActive)
		{
			if (Singleton<GameController>.Instance.GetCurrentLanguage() == 0)
			{
				Singleton<GameController>.Instance.okayController.DoShowConfirm("Error", "You can't sell active unit.");
			}
			else if (Singleton<GameController>.Instance.GetCurrentLanguage() == 1)
			{
				Singleton<GameController>.Instance.okayController.DoShowConfirm("เกิดข้อผิดพลาด", "คุณไม่สามารถขาย Unit ที่ใช้งานอยู่ได้");
			}
			this.DoShowChooseUnit();
		}
		else
		{
			// The success text reads GameController.sellPrice after SellUnitFromSave returns, not
			// the level * 10 figure shown in the confirm, and the list is redrawn before the
			// popup.
			Singleton<GameController>.Instance.SellUnitFromSave(this.playerData.characterDataVO.uniqueId);
			this.DoShowChooseUnit();
			if (Singleton<GameController>.Instance.GetCurrentLanguage() == 0)
			{
				Singleton<GameController>.Instance.ShowOkayPopUp("Success", "Sold " + this.unitData.name + " for " + Singleton<GameController>.Instance.sellPrice + " Gold.");
			}
			else if (Singleton<GameController>.Instance.GetCurrentLanguage() == 1)
			{
				Singleton<GameController>.Instance.ShowOkayPopUp("สำเร็จ", "ขาย " + this.unitData.name + " ได้รับ " + Singleton<GameController>.Instance.sellPrice + " Gold");
			}
		}
	}

	/// <summary>
	/// Checks run in order: an active unit first, then a balance below 10 crystals. Only when both
	/// pass are 10 crystals taken (e.g. 25 becomes 15) and the status reset written to the save.
	/// </summary>
	void DoResetAvailableUnitCallback()
	{
		if (this.playerData.characterDataVO.isActive)
		{
			if (Singleton<GameController>.Instance.GetCurrentLanguage() == 0)
			{
				Singleton<GameController>.Instance.okayController.DoShowConfirm("Error", "You can't reset status on active unit.");
			}
			else if (Singleton<GameController>.Instance.GetCurrentLanguage() == 1)
			{
				Singleton<GameController>.Instance.okayController.DoShowConfirm("เกิดข้อผิดพลาด", "คุณไม่สามารถ Reset Status ให้ Unit ที่ใช้งานอยู่ได้");
			}
			this.DoShowChooseUnit();
		}
		else if (Singleton<GameController>.Instance.playerDataVO.crystal < 10)
		{
			if (Singleton<GameController>.Instance.GetCurrentLanguage() == 0)
			{
				Singleton<GameController>.Instance.okayController.DoShowConfirm("Error", "Need 10 Crystal.");
			}
			else if (Singleton<GameController>.Instance.GetCurrentLanguage() == 1)
			{
				Singleton<GameController>.Instance.okayController.DoShowConfirm("เกิดข้อผิดพลาด", "ต้องการ 10 Crystal");
			}
			this.DoShowChooseUnit();
		}
		else
		{
			// Crystals are deducted before ResetStatusUnitFromSave, and RefreshGoldAndCrystal in
			// DoShowChooseUnit then shows the new balance.
			Singleton<GameController>.Instance.playerDataVO.crystal -= 10;
			Singleton<GameController>.Instance.ResetStatusUnitFromSave(this.playerData.characterDataVO.uniqueId);
			this.DoShowChooseUnit();
			if (Singleton<GameController>.Instance.GetCurrentLanguage() == 0)
			{
				Singleton<GameController>.Instance.ShowOkayPopUp("Success", this.unitData.name + " has been reset status.");
			}
			else if (Singleton<GameController>.Instance.GetCurrentLanguage() == 1)
			{
				Singleton<GameController>.Instance.ShowOkayPopUp("สำเร็จ", this.unitData.name + " ได้ทำการ Reset Status สำเร็จแล้ว");
			}
		}
	}

	/// <summary>
	/// Common exit for every sell and reset path: shows the unit picker again, rebuilds the
	/// available unit list and redraws the gold and crystal counts so they reflect the change.
	/// </summary>
	void DoShowChooseUnit()
	{
		Singleton<GameController>.Instance.changeUnitGameObject.SetActive(true);
		Singleton<UnitController>.Instance.DoAvailableUnit();
		Singleton<GameController>.Instance.RefreshGoldAndCrystal();
	}

	/// <summary>
	/// Only the description is localized; the map name is the same in both languages.
	/// </summary>
	public void DoSelectAvailableWorldMap()
	{
		if (Singleton<GameController>.Instance.GetCurrentLanguage() == 0)
		{
			Singleton<GameController>.Instance.confirmController.DoShowConfirm(this.worldMapData.worldMapName, this.worldMapData.worldMapDescription, this.DoSelectAvailableWorldMapCallback);
		}
		else if (Singleton<GameController>.Instance.GetCurrentLanguage() == 1)
		{
			Singleton<GameController>.Instance.confirmController.DoShowConfirm(this.worldMapData.worldMapName, this.worldMapData.worldMapDescriptionTH, this.DoSelectAvailableWorldMapCallback);
		}
	}

	void DoSelectAvailableWorldMapCallback()
	{
		Singleton<WorldMapController>.Instance.DoSelectAvailableWorldMap(this.worldMapData.id);
	}

	/// <summary>
	/// Real-money purchase: crystalId 1 to 8 each map to one IAP pack method, e.g. 3 calls
	/// BuyCrystal900, and any other id does nothing.
	/// </summary>
	public void DoBuyCrystalWithMoney()
	{
		if (this.crystalId == 1)
		{
			Singleton<GameController>.Instance.iapController.BuyCrystal100();
		}
		else if (this.crystalId == 2)
		{
			Singleton<GameController>.Instance.iapController.BuyCrystal300();
		}
		else if (this.crystalId == 3)
		{
			Singleton<GameController>.Instance.iapController.BuyCrystal900();
		}
		else if (this.crystalId == 4)
		{
			Singleton<GameController>.Instance.iapController.BuyCrystal2500();
		}
		else if (this.crystalId == 5)
		{
			Singleton<GameController>.Instance.iapController.BuyCrystal5000();
		}
		else if (this.crystalId == 6)
		{
			Singleton<GameController>.Instance.iapController.BuyCrystal7500();
		}
		else if (this.crystalId == 7)
		{
			Singleton<GameController>.Instance.iapController.BuyCrystal20000();
		}
		else if (this.crystalId == 8)
		{
			Singleton<GameController>.Instance.iapController.BuyCrystal50000();
		}
	}

	/// <summary>
	/// In-game purchase keyed by crystalData.id, handled entirely by GameController.
	/// </summary>
	public void DoBuyCrystal()
	{
		Singleton<GameController>.Instance.DoBuyCrystal(this.crystalData.id);
	}

	/// <summary>
	/// Skill icons are keyed by skill type. A missing record or type 0 loads skillImage/0, and type
	/// 3, for example, loads skillImage/3.
	/// </summary>
	public void RefreshSkillImage()
	{
		Texture2D texture2D = null;
		if (this.skillData == null || this.skillData.type == 0)
		{
			texture2D = (Resources.Load("skillImage/" + 0) as Texture2D);
		}
		else
		{
			texture2D = (Resources.Load("skillImage/" + this.skillData.type) as Texture2D);
		}
		this.images[0].sprite = Sprite.Create(texture2D, new Rect(0f, 0f, texture2D.width, texture2D.height), new Vector2(0.5f, 0.5f));
	}

	/// <summary>
	/// Gear icons are keyed by gear type, falling back to gearImage/0 when gearData is null.
	/// </summary>
	public void RefreshGearImage()
	{
		Texture2D texture2D = null;
		if (this.gearData == null)
		{
			texture2D = (Resources.Load("gearImage/" + 0) as Texture2D);
		}
		else
		{
			texture2D = (Resources.Load("gearImage/" + this.gearData.type) as Texture2D);
		}
		this.images[0].sprite = Sprite.Create(texture2D, new Rect(0f, 0f, texture2D.width, texture2D.height), new Vector2(0.5f, 0.5f));
	}

	public void RefreshCrystal()
	{
		// The label text comes from the IAPController component on the GameController object,
		// looked up by crystalId.
		this.texts[0].text = Singleton<GameController>.Instance.GetComponent<IAPController>().GetCrystalInfo(this.crystalId);
	}

	/// <summary>
	/// Empty slots (null, or an id of 0 or below) are ignored. Otherwise the skill panel text is
	/// rebuilt with Unity rich-text colour tags and the slot is marked as selected.
	/// </summary>
	public void DoShowSkillDescription()
	{
		if (this.skillData == null || this.skillData.id <= 0)
		{
			return;
		}
		this.holdTimer = 0f;
		// An sp of zero or less marks a passive skill, so the last line shows a passive label
		// instead of "Use: N SP".
		if (this.skillData.sp <= 0f)
		{
			if (Singleton<GameController>.Instance.GetCurrentLanguage() == 0)
			{
				Singleton<GameController>.Instance.player.getSkillUIController.texts[0].text = "<color=#001F48>" + this.skillData.skillName + "</color>" + "\n" + "<color=#2F3537>" + this.skillData.skillDescription + "</color>" + "\n<color=#4b00e2>" + "Passive Skill" + "</color>";
			}
			else if (Singleton<GameController>.Instance.GetCurrentLanguage() == 1)
			{
				Singleton<GameController>.Instance.player.getSkillUIController.texts[0].text = "<color=#001F48>" + this.skillData.skillName + "</color>" + "\n" + "<color=#2F3537>" + this.skillData.skillDescriptionTH + "</color>" + "\n<color=#4b00e2>" + "สกิลติดตัว" + "</color>";
			}
		}
		else
		{
			if (Singleton<GameController>.Instance.GetCurrentLanguage() == 0)
			{
				Singleton<GameController>.Instance.player.getSkillUIController.texts[0].text = "<color=#001F48>" + this.skillData.skillName + "</color>" + "\n" + "<color=#2F3537>" + this.skillData.skillDescription + "</color>" + "\n<color=#4b00e2>" + "Use: " + Singleton<GameController>.Instance.ConvertStringN0(this.skillData.sp) + " SP" +"</color>";
			}
			else if (Singleton<GameController>.Instance.GetCurrentLanguage() == 1)
			{
				Singleton<GameController>.Instance.player.getSkillUIController.texts[0].text = "<color=#001F48>" + this.skillData.skillName + "</color>" + "\n" + "<color=#2F3537>" + this.skillData.skillDescriptionTH + "</color>" + "\n<color=#4b00e2>" + "ใช้: " + Singleton<GameController>.Instance.ConvertStringN0(this.skillData.sp) + " SP" +"</color>";
			}
		}
		Singleton<GameController>.Instance.DoSkillCurrentSelect(this.index);
	}

	/// <summary>
	/// Clears the hold state, turns the gear buttons back on, then starts the 0.6 s hold check; the
	/// description appears only if the press is still held when the check runs.
	/// </summary>
	public void DoShowGearDescription()
	{
		if (this.gearData == null || this.gearData.id <= 0)
		{
			return;
		}
		Singleton<GameController>.Instance.isGearHold = false;
		Singleton<GameController>.Instance.DoGearButtonActive(true);
		this.holdTimer = 0f;
		StartCoroutine(this.ProcessShowGearDescription());
	}

	/// <summary>
	/// Opens a sell-only confirm that reuses the sell and cancel callbacks from the detail popup,
	/// so the same active-unit rule applies.
	/// </summary>
	public void DoSellUnit()
	{
		if (this.unitData == null || this.unitData.id <= 0)
		{
			return;
		}
		Texture2D texture2D = null;
		if (this.unitData == null)
		{
			texture2D = (Resources.Load("trueUnitImage/" + 0) as Texture2D);
		}
		else
		{
			texture2D = (Resources.Load("trueUnitImage/" + this.unitData.photoName) as Texture2D);
		}
		Sprite sprite = Sprite.Create(texture2D, new Rect(0f, 0f, texture2D.width, texture2D.height), new Vector2(0.5f, 0.5f));
		if (Singleton<GameController>.Instance.GetCurrentLanguage() == 0)
		{
			Singleton<GameController>.Instance.confirmController.DoShowConfirm("Sell: " + this.unitData.name + " for " + Singleton<GameController>.Instance.ConvertStringN0(this.playerData.characterDataVO.level * 10) + " Gold", this.unitData.description, sprite, true, this.unitData.star, this.DoSellAvailableUnitCallback, this.DoCancelAvailableUnitCallback);
		}
		else if (Singleton<GameController>.Instance.GetCurrentLanguage() == 1)
		{
			Singleton<GameController>.Instance.confirmController.DoShowConfirm("ขาย: " + this.unitData.name + " ได้รับ " + Singleton<GameController>.Instance.ConvertStringN0(this.playerData.characterDataVO.level * 10) + " Gold", this.unitData.descriptionTH, sprite, true, this.unitData.star, this.DoSellAvailableUnitCallback, this.DoCancelAvailableUnitCallback);
		}
		Singleton<GameController>.Instance.changeUnitGameObject.SetActive(false);
	}

	/// <summary>
	/// Marks the press as released so that a pending hold coroutine exits after its wait.
	/// </summary>
	public void DoReleaseLeftMouse()
	{
		this.holdTimer = -1f;
	}

	/// <summary>
	/// Waits 0.6 s and, unless released, writes the skill name, English description and SP cost,
	/// whatever the language setting.
	/// </summary>
	private IEnumerator ProcessShowSkillDescription()
	{
		yield return new WaitForSeconds(0.6f);
		if (this.holdTimer < 0f)
		{
			yield break;
		}
		Singleton<GameController>.Instance.player.getSkillUIController.texts[0].text = "<color=#001F48>" + this.skillData.skillName + "</color>" + "\n<color=#2F3537> " + this.skillData.skillDescription + "</color>" + "\n <color=#9DEDFF>Use:</color>" + "<color=#ECFBFF> " + Singleton<GameController>.Instance.ConvertStringN0(this.skillData.sp) + " </color>" + "<color=#9DEDFF>SP</color>";
	}

	private IEnumerator ProcessShowGearDescription()
	{
		// A press shorter than 0.6 s counts as a tap: by then DoReleaseLeftMouse has set holdTimer
		// to -1 and nothing is shown.
		yield return new WaitForSeconds(0.6f);
		if (this.holdTimer < 0f)
		{
			yield break;
		}
		// Holding sets isGearHold and turns the gear buttons off, reversing what
		// DoShowGearDescription set at press time.
		Singleton<GameController>.Instance.isGearHold = true;
		Singleton<GameController>.Instance.DoGearButtonActive(false);
		if (Singleton<GameController>.Instance.GetCurrentLanguage() == 0)
		{
			Singleton<GameController>.Instance.player.getGearUIController.texts[0].text = "<color=#001F48>" + this.gearData.gearName + "</color>" + "\n<color=#2F3537>" + this.gearData.gearDescription + "</color>";
		}
		else if (Singleton<GameController>.Instance.GetCurrentLanguage() == 1)
		{
			Singleton<GameController>.Instance.player.getGearUIController.texts[0].text = "<color=#001F48>" + this.gearData.gearName + "</color>" + "\n<color=#2F3537>" + this.gearData.gearDescriptionTH + "</color>";
		}
		Singleton<GameController>.Instance.DoGearCurrentSelect(this.index);
		Singleton<GameController>.Instance.PlaySoundEffect("ButtonPressed");
	}

	/// <summary>
	/// Prepares the skill-check view. It clears the label, turns gameObjects[1] on at zero scale so
	/// it is active but not visible, and hides gameObjects[2] until StartSkillCheck.
	/// </summary>
	public void InitSkillCheck()
	{
		this.texts[0].text = "";
		this.gameObjects[1].transform.localScale = new Vector3(0f, 0f, 0f);
		this.gameObjects[1].SetActive(true);
		this.gameObjects[2].SetActive(false);
	}

	public void StartSkillCheck()
	{
		this.gameObjects[2].SetActive(true);
	}

	public void DoTapSkillCheck()
	{
		// Taps count only while GameController's tap window is open; the count is static, so every
		// instance shares it.
		if (!GameController.isCanSkillCheckTap)
		{
			return;
		}
		Singleton<GameController>.Instance.PlaySoundEffect("SkillCheckPress");
		GameController.skillCheckTapCount++;
		this.texts[1].text = Singleton<GameController>.Instance.ConvertStringN0(GameController.skillCheckTapCount);
		// Switches the Animator key between 1 and 2 on each tap; any other current value,
		// including 0, goes to 2.
		if (this.gameObjects[5].GetComponent<Animator>().GetInteger("key") == 2)
		{
			this.gameObjects[5].GetComponent<Animator>().SetInteger("key", 1);
		}
		else
		{
			this.gameObjects[5].GetComponent<Animator>().SetInteger("key", 2);
		}
		this.gameObjects[6].GetComponent<ParticleSystem>().Play();
	}

	public void SkillCheckTimeOut()
	{
		this.texts[0].text = "";
		// Hides gameObjects[4] and sets the gameObjects[3] Animator key to 1 when the check runs
		// out of time.
		this.gameObjects[4].SetActive(false);
		this.gameObjects[3].GetComponent<Animator>().SetInteger("key", 1);
	}

	public void InitUnitCutIn(string skillName)
	{
		this.texts[0].text = skillName;
	}

	public void GoToURL()
	{
		// Opens the url set in the inspector with the platform's default handler.
		Application.OpenURL(this.url);
	}
}
