/*
 * Runs the whole game from one singleton MonoBehaviour: on Awake it loads the save, picks the
 * active unit and a monster for the current world map, and from then on drives battles, rewards,
 * crystal purchases, ads and audio. Data comes from lookup tables filled from JSON in Resources
 * and from the player's save record, and flows into the two PlayerController fields, player and
 * enemy. A battle runs StartBattle, GetCurrentActiveUnitsForBattle and StartBattleCallback, then
 * repeats TurnCalculator until one side's HP reaches zero, after which EndGameProcess hands off
 * through timed steps to rewards and FindNewMonster. Most of these timed steps go through
 * DoProcess, which holds a single pending callback, so the steps are chained one after another
 * rather than run side by side. Update steps the music crossfade each frame and watches mouse
 * release for the physical attack timing dial.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using UnityEngine.Purchasing;

/// <summary>
/// Other scripts reach this controller through the Singleton base. Most public fields are wired in
/// the Unity inspector, so renaming a serialized field drops the reference stored in the scene.
/// </summary>
public class GameController : Singleton<GameController>
{
    /// <summary>
    /// These three ConfirmController references serve different dialogs. confirmController asks for
    /// confirmation before a crystal purchase. okayController shows one-button messages through
    /// ShowOkayPopUp. goldOrCrystalController offers the choice between paying with gold and paying
    /// with crystals.
    /// </summary>
    [Header("• Singleton")]
    public ConfirmController confirmController;
    public WorldMapController worldMapController;
    public IAPController iapController;
    public ConfirmController okayController;
    public ConfirmController goldOrCrystalController;
    public BuyCrystalController buyCrystalController;

    /// <summary>
    /// playerDataVO is the save record: units, owned gear and maps, gold, crystals, language and
    /// sound switches. It is written by Save and OnApplicationPause. The other VOs are lookup
    /// tables filled by EditorInit and searched by id through the Get...DataVO methods.
    /// </summary>
    [Header("• Game Data")]
    public PlayerDataVO playerDataVO = new PlayerDataVO();
    public SkillDataVO skillDataVO = new SkillDataVO();
    public GearDataVO gearDataVO = new GearDataVO();
    public WorldMapDataVO worldMapDataVO = new WorldMapDataVO();
    public UnitDataVO unitDataVO = new UnitDataVO();
    public CrystalDataVO crystalDataVO = new CrystalDataVO();
    public RandomTextVO randomTextVO = new RandomTextVO();
    /// <summary>
    /// Unit ids grouped by star rating 1 to 6, rebuilt by EditorInit. GetStarUnit draws one id at
    /// random from the list that matches the purchased crystal.
    /// </summary>
    public List<int> unit1Star = new List<int>();
    public List<int> unit2Star = new List<int>();
    public List<int> unit3Star = new List<int>();
    public List<int> unit4Star = new List<int>();
    public List<int> unit5Star = new List<int>();
    public List<int> unit6Star = new List<int>();
    /// <summary>
    /// Gear ids grouped by star rating 1 to 6, rebuilt by EditorInit and drawn from by GetStarGear.
    /// </summary>
    public List<int> gear1Star = new List<int>();
    public List<int> gear2Star = new List<int>();
    public List<int> gear3Star = new List<int>();
    public List<int> gear4Star = new List<int>();
    public List<int> gear5Star = new List<int>();
    public List<int> gear6Star = new List<int>();

    /// <summary>
    /// isAttackingPressing is true while the attack dial is sweeping. Update only turns the
    /// player's needle while this flag is set.
    /// </summary>
    [Header("• Gameplay")]
    public bool isAttackingPressing = false;
    /// <summary>
    /// Grows by 20 per second during the sweep and scales the needle's turn rate, so the needle
    /// speeds up. At a steady frame rate with attackCheckHarder of 1, the needle covers roughly
    /// 100·t² degrees after t seconds: about 100 degrees after one second and a full circle after
    /// about 1.9 seconds.
    /// </summary>
    public float noLerpPower = 0f;
    /// <summary>
    /// Static, so other scripts can read it without the instance. StartBattle sets it, and
    /// SaveIfNotFight and the banner load handler check it.
    /// </summary>
    public static bool isBattleStarted = false;
    /// <summary>
    /// Open only during the five-second countdown in StartSkillCheck. Taps outside that window are
    /// not meant to count.
    /// </summary>
    public static bool isCanSkillCheckTap = false;
    /// <summary>
    /// InitSkillCheck resets this count to zero before each skill check.
    /// </summary>
    public static int skillCheckTapCount = 0;
    /// <summary>
    /// World map id used to build the monster resource paths. DoRefreshSelectedWorldMap copies it
    /// from playerDataVO.currentWorldMap.
    /// </summary>
    public int currentLevel = 0;
    public GameObject backgroundSkillCheckGameObject;
    public GameObject playerSkillCheckGameObject;
    public GameObject targetSkillCheckGameObject;
    public GameObject startBattleGameObject;
    public GameObject battleStatusGameObject;
    public GameObject characterGameObject;

    [Header("• UI")]
    public Button statusButton;
    public Button skillButton;
    public Button gearButton;
    public Button worldMapButton;
    public Button unitButton;
    public Button shopButton;
    public GameObject sfxDisableGameObject;
    public GameObject bgmDisableGameObject;
    public GameObject skillSelectGameObject;
    public GameObject savingGameObject;
    public GameObject alertStatusPointHadGameObject;
    public GameObject blockerGameObject;
    public GameObject groupDefendGameObject;
    public GameObject gearSelectGameObject;
    public GameObject worldMapSelectGameObject;
    public GameObject unitSelectGameObject;
    public GameObject bossFoundRateGameObject;
    public GameObject changeUnitGameObject;
    public GameObject groupcharacterGameObject;
    public GameObject groupMainMenuGameObject;
    public Text turnText;
    public Text playerBuffText;
    public Text enemyBuffText;
    public Text bossFoundRateText;
    public Text attackSpeedText;
    public Text playerAttackSpeedPlusText;
    public Text enemyAttackSpeedPlusText;
    public Text currentMapText;
    public Image mapImage;
    public Image attackSpeedImage;
    public Dropdown languageDropdown;
    public Animator playerSpriteAnim;
    public Animator enemySpriteAnim;
    public Animator skillCheckAnim;
    public Animator attackHoldAnim;
    public Animator groupDefendAnim;
    public Animator groupButtonAnim;
    public Animator groupStatusAnim;
    public Animator backgroundAnim;
    public UIController[] allPlayerUnitsImage;
    public UIController[] allEnemyUnitsImage;
    public UIController getShopUIController;
    public UIController playerBattleStatusUIController;
    public UIController enemyBattleStatusUIController;
    public Sprite[] sprites;

    [Header("• Audio Clip")]
    public AudioClip[] audioClips;
    public GameObject audioPrefab;

    [Header("• Prefab")]
    public GameObject battlePopUpPrefab;
    public GameObject expPopUpPrefab;
    public GameObject rewardPopUpPrefab;
    public GameObject physicalAttackParticlePrefab;
    public GameObject takeDamageParticlePrefab;
    public GameObject levelUpPopUpPrefab;
    public GameObject levelUpParticlePrefab;
    public GameObject criticalFlashParticlePrefab;
    public GameObject perfectDodgeParticlePrefab;
    public GameObject manaUseParticlePrefab;
    public GameObject[] skillParticlePrefab;
    public GameObject currentWorldMapParticlePrefab;
    public GameObject crystalPopUpPrefab;
    public GameObject crystalPopUpParticlePrefab;
    public GameObject crystalPopUpStarParticlePrefab;
    public GameObject bossAlertPopUpPrefab;
    public GameObject skillCheckPrefab;
    public GameObject[] unitCutInPrefab;
    public GameObject unitCutInParticlePrefab;
    public GameObject worldMapUnlockPopUpPrefab;
    public GameObject worldMapUnlockParticlePrefab;
    public GameObject statusUpgradeParticlePrefab;
    public GameObject crystalBoughtPopUpPrefab;
    public GameObject attackCheckPopUpPrefab;
    public GameObject normalDeadParticlePrefab;
    public GameObject bossDeadParticlePrefab;
    public GameObject bossFoundParticlePrefab;
    public GameObject failedToLoadAdsPrefab;
    public GameObject randomTextPopUpPrefab;

    [Header("• Transform")]
    public Transform playerPopUpPoint3D;
    public Transform enemyPopUpPoint3D;
    public RectTransform playerHealthPointPopUpPoint;
    public RectTransform playerCharacterPoint;
    public RectTransform enemyHealthPointPopUpPoint;
    public Transform rewardParentTransform;
    public Transform mainCanvasTransform;

    [Header("• Character Data")]
    public PlayerController player;
    public PlayerController enemy;

    /// <summary>
    /// Volumes for music and for each sound effect. bgmVolume becomes 0 while music is switched
    /// off, and it is also the level at which a fade-in stops.
    /// </summary>
    float bgmVolume = 0.08f;
    float sfxVolume = 0.09f;

    /// <summary>
    /// Copies of the player's and enemy's save data, taken at battle start in StartBattleCallback.
    /// Before every turn's recalculation, ResetCharacterVO copies their stat fields back onto the
    /// working copies.
    /// </summary>
    CharacterDataVO tempPlayerCharacterDataVO = new CharacterDataVO();
    CharacterDataVO tempEnemyCharacterDataVO = new CharacterDataVO();

    [Header("• Ads")]
    GoogleMobileAds.Api.BannerView bannerView;
    GoogleMobileAds.Api.InterstitialAd interstitial;
    GoogleMobileAds.Api.RewardBasedVideoAd rewardBasedVideo;

    /// <summary>
    /// Ad unit ids used for the banner, interstitial and rewarded video requests. The app id passed
    /// to MobileAds.Initialize in Awake is separate.
    /// </summary>
    string bannerId = "ca-app-pub-0000000000000000/0000000001";
    string interId = "ca-app-pub-0000000000000000/0000000002";
    string rewardId = "ca-app-pub-0000000000000000/0000000003";

    /// <summary>
    /// Set by ReleaseLeftClick. After its 0.4 s wait, StartAttackCoroutine checks it to see whether
    /// the button was already released.
    /// </summary>
    bool isMouseReleased = false;
    /// <summary>
    /// While true, the next mouse release in Update turns raycasts on the gear slots back on and
    /// clears the flag. Nothing in this class sets it to true.
    /// </summary>
    public bool isGearHold = false;

    /// <summary>
    /// State for the music crossfade that Update steps each frame. fadeBGMTimer caps a fade at 4 s.
    /// fadeBGMPower is the volume change per second. nextBGM is the clip being faded to.
    /// </summary>
    bool isFadingBGM = false;
    float fadeBGMPower = 0f;
    float fadeBGMTimer = 0f;

    AudioClip nextBGM = null;

    /// <summary>
    /// Gold credited by the last SellUnitFromSave call (level × 10). The value stays readable after
    /// the sale.
    /// </summary>
    public int sellPrice = 0;

    /// <summary>
    /// Monsters beaten on the current map since the last map change, boss unlock or loss. Once it
    /// reaches the map's maxMonster, FindNewMonster starts rolling for the boss.
    /// </summary>
    [SerializeField] int clearCountCurrentMap = 0;
    /// <summary>
    /// Number of failed boss rolls so far. Each failure raises the chance of the next roll by one
    /// in four.
    /// </summary>
    [SerializeField] int bossFoundRate = 0;

    /// <summary>
    /// Kept so that a new boss alert destroys the previous one instead of stacking on top of it.
    /// </summary>
    GameObject lastBossAlertGameObject = null;

    /// <summary>
    /// Callback stored by GetCurrentActiveUnits and invoked at the end of that same call.
    /// </summary>
    System.Action getCurrentActiveUnitsCallback;

    /// <summary>
    /// Turn meters compared in TurnCalculator. The larger meter acts and drops by the smaller
    /// meter's value, and the other side's meter gains its own attack speed.
    /// </summary>
    public int playerTurn;
    public int enemyTurn;

    /// <summary>
    /// Set when a battle ends in a loss or in a world map unlock. EndBattle then opens the main
    /// menu.
    /// </summary>
    bool isReturnToMainMenu = false;
    /// <summary>
    /// Number of reward popups stacked since the last reset. Each new popup is placed 100 units
    /// below the previous one.
    /// </summary>
    int rewardCount = 0;

    /// <summary>
    /// True from StartAttackCoroutine until the release. Update only watches the attack dial while
    /// this is set.
    /// </summary>
    public bool isAttackCoroutineStart = false;

    /// <summary>
    /// skillCheckCallback runs when a skill check finishes. The two lastest fields hold the current
    /// skill check and cut-in objects, so that starting a new one destroys the old one first.
    /// </summary>
    System.Action skillCheckCallback;
    GameObject lastestSkillCheckGameObject;
    GameObject lastestUnitCutInGameObject;

    /// <summary>
    /// Crystal shop entry chosen in DoBuyCrystal. The gold, crystal and confirm callbacks that
    /// follow all read it.
    /// </summary>
    int currentBuyId = 0;

    /// <summary>
    /// Price and currency picked in the gold or crystal callback and charged later in
    /// DoBuyCrystalCallback. A price is reset to 0 before the funds check, so it stays 0 when that
    /// check fails.
    /// </summary>
    int lastGoldPrice = 0;
    int lastCrystalPrice = 0;
    bool isBuyWithGold = false;

    /// <summary>
    /// isBuyCrystalShowUp is cleared when a purchase completes. lastBuyCrystalPopUpGameObject
    /// points at the latest crystal result popup.
    /// </summary>
    public bool isBuyCrystalShowUp = false;
    public GameObject lastBuyCrystalPopUpGameObject = null;

    /// <summary>
    /// Binds the rewarded video handlers here, once, because RewardBasedVideoAd.Instance is a
    /// shared object that ShowVideo reuses for every request. It then prepares the scene and fills
    /// the language list.
    /// </summary>
    void Awake()
    {
        GoogleMobileAds.Api.MobileAds.Initialize("ca-app-pub-0000000000000000~0000000000");

        this.rewardBasedVideo = GoogleMobileAds.Api.RewardBasedVideoAd.Instance;

        this.rewardBasedVideo.OnAdLoaded += this.VideoHandleOnAdLoaded;
        this.rewardBasedVideo.OnAdRewarded += this.VideoHandleOnAdRewarded;
        this.rewardBasedVideo.OnAdFailedToLoad += this.VideoHandleRewardBasedVideoFailedToLoad;

        // Init ends by loading the save. Its callback chain picks the active unit and the first
        // monster, and starts the menu music.
        Init();
        InitDropdownLanguage();
    }

    /// <summary>
    /// Runs three independent per-frame jobs: stepping a music fade, re-enabling gear slots after a
    /// held gear is released, and driving the attack timing dial.
    /// </summary>
    void Update()
    {
        // The fade has two halves while the 4 s timer runs. The volume first falls to 0 on the old
        // clip. The new clip then starts and the volume rises to bgmVolume. Example: with
        // bgmVolume 0.08 and power 0.06, each half takes about 1.3 s.
        if (isFadingBGM)
        {
            fadeBGMTimer -= Time.deltaTime;
            // The timer ran out before the fade finished, so the new clip is set and played at
            // full music volume straight away.
            if (fadeBGMTimer <= 0f)
            {
                isFadingBGM = false;
                this.gameObject.GetComponent<AudioSource>().clip = nextBGM;
                this.gameObject.GetComponent<AudioSource>().volume = bgmVolume;
                this.gameObject.GetComponent<AudioSource>().Play();
            }
            else
            {
                // Fade-out half: the volume drops until silent, and then the new clip is swapped
                // in. From the next frame the clip equals nextBGM, so the else branch raises the
                // volume again.
                if (this.GetComponent<AudioSource>().clip != nextBGM)
                {
                    this.gameObject.GetComponent<AudioSource>().volume -= fadeBGMPower * Time.deltaTime;
                    if (this.gameObject.GetComponent<AudioSource>().volume <= 0f)
                    {
                        this.gameObject.GetComponent<AudioSource>().clip = nextBGM;
                        this.gameObject.GetComponent<AudioSource>().Play();
                    }
                }
                else
                {
                    // Fade-in half: the volume rises until it reaches bgmVolume, which ends the
                    // fade early.
                    this.gameObject.GetComponent<AudioSource>().volume += fadeBGMPower * Time.deltaTime;
                    if (this.gameObject.GetComponent<AudioSource>().volume >= bgmVolume)
                    {
                        this.gameObject.GetComponent<AudioSource>().volume = bgmVolume;
                        isFadingBGM = false;
                    }
                }
            }
        }

        // A held gear item blocks gear slot clicks until the button is released.
        if (isGearHold)
        {
            if (Input.GetMouseButtonUp(0))
            {
                DoGearButtonActive(true);

                isGearHold = false;
            }
        }

        // While the dial is live, a mouse release ends it. Otherwise the needle turns clockwise a
        // little faster each frame.
        if (isAttackCoroutineStart)
        {
            if (Input.GetMouseButtonUp(0))
            {
                ReleaseLeftClick();
            }
            else
            {
                if (isAttackingPressing)
                {
                    // The turn this frame is 10 × noLerpPower × attackCheckHarder × deltaTime
                    // degrees. Example: at 60 fps, after 0.5 s noLerpPower is about 10, so one
                    // frame turns about 1.7 degrees.
                    noLerpPower += Time.deltaTime * 20f;
                    playerSkillCheckGameObject.GetComponent<RectTransform>().Rotate(-Vector3.forward * Time.deltaTime * 10f * noLerpPower * player.attackCheckHarder);

                    // Also ends the sweep without a release once the needle's rotation quaternion
                    // has a positive z component. ReleaseLeftClickCallback grades that same state
                    // as BAD.
                    if (Input.GetMouseButtonUp(0) || playerSkillCheckGameObject.GetComponent<RectTransform>().localRotation.z > 0f)
                    {
                        ReleaseLeftClick();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Stops the dial and starts grading. The flags are cleared first so that Update stops turning
    /// the needle this frame. When the dial is visible, grading waits one second through DoProcess
    /// while the dial's release animation plays. A release before the dial has appeared is graded
    /// at once.
    /// </summary>
    void ReleaseLeftClick()
    {
        PlaySoundEffect("MouseUp");
        attackHoldAnim.SetInteger("key", 0);
        isMouseReleased = true;
        isAttackingPressing = false;
        isAttackCoroutineStart = false;

        if(playerSkillCheckGameObject.activeSelf)
        {
            skillCheckAnim.SetInteger("key", 1);
            DoProcess(ReleaseLeftClickCallback);
        }
        else
        {
            ReleaseLeftClickCallback();
        }

        
    }
    /// <summary>
    /// Grades the needle angle against the target angle with windows that widen step by step. ±10°
    /// is PERFECT (factor 1), ±20° GREAT (0.8), ±30° COOL (0.6) and ±40° GOOD (0.4); anything else
    /// is BAD (0.2). The factor goes to player.DoPhysicalAttackButton. Example: with the target at
    /// 100° and the needle at 125°, the needle misses 90–110 and 80–120 but falls in 70–130, so the
    /// grade is COOL with 0.6.
    /// </summary>
    void ReleaseLeftClickCallback()
    {
        // Both angles are read the same way, as local euler z values in degrees.
        float playerAngle = playerSkillCheckGameObject.GetComponent<Transform>().localEulerAngles.z;
        float targetAngle = targetSkillCheckGameObject.GetComponent<Transform>().localEulerAngles.z;

        for (int i = 0; i < 5; i++)
        {
            // A positive z on the needle's rotation is graded BAD before any window is tried. i ==
            // 4 is the fall-through case after all four windows missed.
            if (i == 4 || playerSkillCheckGameObject.GetComponent<Transform>().localRotation.z > 0f)
            {
                GameObject attackCheckText = Instantiate(attackCheckPopUpPrefab, mainCanvasTransform);
                attackCheckText.GetComponent<Animator>().SetInteger("key", 4);
                attackCheckText.GetComponent<ObjectController>().texts[0].text = "BAD";
                Destroy(attackCheckText, 2f);
                player.DoPhysicalAttackButton(0.2f);
                break;
            }
            // pen widens each window by 10° per tier, so the half-widths run 10, 20, 30 and 40
            // degrees.
            float pen = 0f;
            if (i > 0)
            {
                pen = 10 * i;
            }
            float min = targetAngle - (10f+ pen);
            float max = targetAngle + (10f+ pen);
            if (playerAngle > min && playerAngle < max)
            {
                if (i == 0)
                {
                    GameObject attackCheckText = Instantiate(attackCheckPopUpPrefab, mainCanvasTransform);
                    attackCheckText.GetComponent<Animator>().SetInteger("key", 0);
                    attackCheckText.GetComponent<ObjectController>().texts[0].text = "PERFECT";
                    Destroy(attackCheckText, 2f);
                    player.DoPhysicalAttackButton(1f);
                    break;
                }
                else if (i == 1)
                {
                    GameObject attackCheckText = Instantiate(attackCheckPopUpPrefab, mainCanvasTransform);
                    attackCheckText.GetComponent<Animator>().SetInteger("key", 1);
                    attackCheckText.GetComponent<ObjectController>().texts[0].text = "GREAT";
                    Destroy(attackCheckText, 2f);
                    player.DoPhysicalAttackButton(0.8f);
                    break;
                }
                else if (i == 2)
                {
                    GameObject attackCheckText = Instantiate(attackCheckPopUpPrefab, mainCanvasTransform);
                    attackCheckText.GetComponent<Animator>().SetInteger("key", 2);
                    attackCheckText.GetComponent<ObjectController>().texts[0].text = "COOL";
                    Destroy(attackCheckText, 2f);
                    player.DoPhysicalAttackButton(0.6f);
                    break;
                }
                else if (i == 3)
                {
                    GameObject attackCheckText = Instantiate(attackCheckPopUpPrefab, mainCanvasTransform);
                    attackCheckText.GetComponent<Animator>().SetInteger("key", 3);
                    attackCheckText.GetComponent<ObjectController>().texts[0].text = "GOOD";
                    Destroy(attackCheckText, 2f);
                    player.DoPhysicalAttackButton(0.4f);
                    break;
                }
            }
        }

        // The dial is hidden whatever grade was given, ready for the next StartAttackCoroutine.
        backgroundSkillCheckGameObject.SetActive(false);
        playerSkillCheckGameObject.SetActive(false);
        targetSkillCheckGameObject.SetActive(false);
    }

    /// <summary>
    /// Saves when the app is sent to the background. No callback is passed, so the saving overlay
    /// is not involved.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            playerDataVO.Save();
        }
    }

    /// <summary>
    /// Prepares the scene before the save is read. It pushes each world map table entry into its
    /// map button, loads one shared monster file into both fighters, marks the enemy as AI, and
    /// then starts loading the save.
    /// </summary>
    public void Init()
    {
        // Map buttons and table entries are matched by index. worldMapDataVO.data therefore needs
        // at least as many entries as there are buttons, in the same order.
        for (int i = 0; i < worldMapController.gameObjects.Length; i++)
        {
            worldMapController.gameObjects[i].GetComponent<ObjectController>().InitWorldMapData(worldMapDataVO.data[i]);
        }

        // Both sides get the same file here. Later calls (GetCurrentActiveUnits for the player,
        // RandomMonsterInLevel for the enemy) overwrite it. A missing file skips that side's Init.
        TextAsset _monstertextData = Resources.Load<TextAsset>("monster/00");
        if (_monstertextData != null)
        {
            using (StreamReader reader = new StreamReader(new MemoryStream(_monstertextData.bytes)))
            {
                var data = reader.ReadToEnd();
                player.Init(data, enemy);
            }
        }

        _monstertextData = Resources.Load<TextAsset>("monster/00");
        if (_monstertextData != null)
        {
            using (StreamReader reader = new StreamReader(new MemoryStream(_monstertextData.bytes)))
            {
                var data = reader.ReadToEnd();
                enemy.Init(data, player);
            }
        }
        enemy.isAI = true;

        // LoadCallback continues the setup once the save data is available.
        playerDataVO.Load(LoadCallback);
        buyCrystalController.RefreshCrystalData();
    }

    /// <summary>
    /// Rebuilds every lookup table from the JSON text assets skillData, gearData, worldMapData,
    /// unitData, crystalData and randomTextData. It regroups unit and gear ids by star and appends
    /// stat lines to each gear description. Nothing in this class calls it, so Init and the lookups
    /// depend on the tables already holding their data. A missing asset leaves that table
    /// unchanged.
    /// </summary>
    public void EditorInit()
    {
        TextAsset asset = Resources.Load<TextAsset>("skillData");
        if (asset != null)
        {
            using (StreamReader reader = new StreamReader(new MemoryStream(asset.bytes)))
            {
                var data = reader.ReadToEnd();
                // FromJsonOverwrite fills the existing object, so any field absent from the JSON
                // keeps its current value.
                JsonUtility.FromJsonOverwrite(data, skillDataVO);
            }
        }

        asset = Resources.Load<TextAsset>("gearData");
        if (asset != null)
        {
            using (StreamReader reader = new StreamReader(new MemoryStream(asset.bytes)))
            {
                var data = reader.ReadToEnd();
                JsonUtility.FromJsonOverwrite(data, gearDataVO);
            }
        }

        // The lists are cleared first so a second run does not duplicate ids. Stars outside 1–6 go
        // into no list.
        gear1Star.Clear();
        gear2Star.Clear();
        gear3Star.Clear();
        gear4Star.Clear();
        gear5Star.Clear();
        gear6Star.Clear();
        for (int i = 0; i < gearDataVO.data.Length; i++)
        {
            if (gearDataVO.data[i].star == 1)
            {
                gear1Star.Add(gearDataVO.data[i].id);
            }
            else if (gearDataVO.data[i].star == 2)
            {
                gear2Star.Add(gearDataVO.data[i].id);
            }
            else if (gearDataVO.data[i].star == 3)
            {
                gear3Star.Add(gearDataVO.data[i].id);
            }
            else if (gearDataVO.data[i].star == 4)
            {
                gear4Star.Add(gearDataVO.data[i].id);
            }
            else if (gearDataVO.data[i].star == 5)
            {
                gear5Star.Add(gearDataVO.data[i].id);
            }
            else if (gearDataVO.data[i].star == 6)
            {
                gear6Star.Add(gearDataVO.data[i].id);
            }

            // Each positive stat appends a line such as "STR +5" to both the English and Thai
            // descriptions, in this fixed order. Whole-number stats use N0. HP, SP, their
            // regeneration, the critical values and attack speed use one decimal, so healthPoint
            // 12.5 gives "HP +12.5". The lines are added after whatever text the description
            // already holds.
            if (gearDataVO.data[i].sStr > 0)
            {
                gearDataVO.data[i].gearDescription += "STR +" + ConvertStringN0(gearDataVO.data[i].sStr) + "\n";
                gearDataVO.data[i].gearDescriptionTH += "STR +" + ConvertStringN0(gearDataVO.data[i].sStr) + "\n";
            }
            if (gearDataVO.data[i].sAgi > 0)
            {
                gearDataVO.data[i].gearDescription += "AGI +" + ConvertStringN0(gearDataVO.data[i].sAgi) + "\n";
                gearDataVO.data[i].gearDescriptionTH += "AGI +" + ConvertStringN0(gearDataVO.data[i].sAgi) + "\n";
            }
            if (gearDataVO.data[i].sVit > 0)
            {
                gearDataVO.data[i].gearDescription += "VIT +" + ConvertStringN0(gearDataVO.data[i].sVit) + "\n";
                gearDataVO.data[i].gearDescriptionTH += "VIT +" + ConvertStringN0(gearDataVO.data[i].sVit) + "\n";
            }
            if (gearDataVO.data[i].sInt > 0)
            {
                gearDataVO.data[i].gearDescription += "INT +" + ConvertStringN0(gearDataVO.data[i].sInt) + "\n";
                gearDataVO.data[i].gearDescriptionTH += "INT +" + ConvertStringN0(gearDataVO.data[i].sInt) + "\n";
            }
            if (gearDataVO.data[i].sDex > 0)
            {
                gearDataVO.data[i].gearDescription += "DEX +" + ConvertStringN0(gearDataVO.data[i].sDex) + "\n";
                gearDataVO.data[i].gearDescriptionTH += "DEX +" + ConvertStringN0(gearDataVO.data[i].sDex) + "\n";
            }
            if (gearDataVO.data[i].sLuk > 0)
            {
                gearDataVO.data[i].gearDescription += "LUK +" + ConvertStringN0(gearDataVO.data[i].sLuk) + "\n";
                gearDataVO.data[i].gearDescriptionTH += "LUK +" + ConvertStringN0(gearDataVO.data[i].sLuk) + "\n";
            }

            if (gearDataVO.data[i].healthPoint > 0)
            {
                gearDataVO.data[i].gearDescription += "HP +" + ConvertStringN1(gearDataVO.data[i].healthPoint) + "\n";
                gearDataVO.data[i].gearDescriptionTH += "HP +" + ConvertStringN1(gearDataVO.data[i].healthPoint) + "\n";
            }
            if (gearDataVO.data[i].healthPointRegeneration > 0)
            {
                gearDataVO.data[i].gearDescription += "HP Regen +" + ConvertStringN1(gearDataVO.data[i].healthPointRegeneration) + "\n";
                gearDataVO.data[i].gearDescriptionTH += "HP Regen +" + ConvertStringN1(gearDataVO.data[i].healthPointRegeneration) + "\n";
            }
            if (gearDataVO.data[i].spiritPoint > 0)
            {
                gearDataVO.data[i].gearDescription += "SP +" + ConvertStringN1(gearDataVO.data[i].spiritPoint) + "\n";
                gearDataVO.data[i].gearDescriptionTH += "SP +" + ConvertStringN1(gearDataVO.data[i].spiritPoint) + "\n";
            }
            if (gearDataVO.data[i].spiritPointRegeneration > 0)
            {
                gearDataVO.data[i].gearDescription += "SP Regen +" + ConvertStringN1(gearDataVO.data[i].spiritPointRegeneration) + "\n";
                gearDataVO.data[i].gearDescriptionTH += "SP Regen +" + ConvertStringN1(gearDataVO.data[i].spiritPointRegeneration) + "\n";
            }
            if (gearDataVO.data[i].physicalAttack > 0)
            {
                gearDataVO.data[i].gearDescription += "Physical Attack +" + ConvertStringN0(gearDataVO.data[i].physicalAttack) + "\n";
                gearDataVO.data[i].gearDescriptionTH += "Physical Attack +" + ConvertStringN0(gearDataVO.data[i].physicalAttack) + "\n";
            }
            if (gearDataVO.data[i].magicalAttack > 0)
            {
                gearDataVO.data[i].gearDescription += "Magical Attack +" + ConvertStringN0(gearDataVO.data[i].magicalAttack) + "\n";
                gearDataVO.data[i].gearDescriptionTH += "Magical Attack +" + ConvertStringN0(gearDataVO.data[i].magicalAttack) + "\n";
            }
            if (gearDataVO.data[i].physicalDefense > 0)
            {
                gearDataVO.data[i].gearDescription += "Physical Defense +" + ConvertStringN0(gearDataVO.data[i].physicalDefense) + "\n";
                gearDataVO.data[i].gearDescriptionTH += "Physical Defense +" + ConvertStringN0(gearDataVO.data[i].physicalDefense) + "\n";
            }
            if (gearDataVO.data[i].magicalDefense > 0)
            {
                gearDataVO.data[i].gearDescription += "Magical Defense +" + ConvertStringN0(gearDataVO.data[i].magicalDefense) + "\n";
                gearDataVO.data[i].gearDescriptionTH += "Magical Defense +" + ConvertStringN0(gearDataVO.data[i].magicalDefense) + "\n";
            }

            if (gearDataVO.data[i].fleeRate > 0)
            {
                gearDataVO.data[i].gearDescription += "Flee +" + ConvertStringN0(gearDataVO.data[i].fleeRate) + "\n";
                gearDataVO.data[i].gearDescriptionTH += "Flee +" + ConvertStringN0(gearDataVO.data[i].fleeRate) + "\n";
            }
            if (gearDataVO.data[i].perfectFleeRate > 0)
            {
                gearDataVO.data[i].gearDescription += "Perfect Flee +" + ConvertStringN0(gearDataVO.data[i].perfectFleeRate) + "\n";
                gearDataVO.data[i].gearDescriptionTH += "Perfect Flee +" + ConvertStringN0(gearDataVO.data[i].perfectFleeRate) + "\n";
            }
            if (gearDataVO.data[i].hitRate > 0)
            {
                gearDataVO.data[i].gearDescription += "Hit +" + ConvertStringN0(gearDataVO.data[i].hitRate) + "\n";
                gearDataVO.data[i].gearDescriptionTH += "Hit +" + ConvertStringN0(gearDataVO.data[i].hitRate) + "\n";
            }
            if (gearDataVO.data[i].criticalRate > 0)
            {
                gearDataVO.data[i].gearDescription += "Critical Rate +" + ConvertStringN1(gearDataVO.data[i].criticalRate) + "\n";
                gearDataVO.data[i].gearDescriptionTH += "Critical Rate +" + ConvertStringN1(gearDataVO.data[i].criticalRate) + "\n";
            }
            if (gearDataVO.data[i].criticalDefense > 0)
            {
                gearDataVO.data[i].gearDescription += "Critical Defense +" + ConvertStringN1(gearDataVO.data[i].criticalDefense) + "\n";
                gearDataVO.data[i].gearDescriptionTH += "Critical Defense +" + ConvertStringN1(gearDataVO.data[i].criticalDefense) + "\n";
            }
            if (gearDataVO.data[i].criticalDamage > 0)
            {
                gearDataVO.data[i].gearDescription += "Critical Damage +" + ConvertStringN1(gearDataVO.data[i].criticalDamage) + "\n";
                gearDataVO.data[i].gearDescriptionTH += "Critical Damage +" + ConvertStringN1(gearDataVO.data[i].criticalDamage) + "\n";
            }
            if (gearDataVO.data[i].attackSpeed > 0)
            {
                gearDataVO.data[i].gearDescription += "Attack Speed +" + ConvertStringN1(gearDataVO.data[i].attackSpeed) + "\n";
                gearDataVO.data[i].gearDescriptionTH += "Attack Speed +" + ConvertStringN1(gearDataVO.data[i].attackSpeed) + "\n";
            }
        }

        asset = Resources.Load<TextAsset>("worldMapData");
        if (asset != null)
        {
            using (StreamReader reader = new StreamReader(new MemoryStream(asset.bytes)))
            {
                var data = reader.ReadToEnd();
                JsonUtility.FromJsonOverwrite(data, worldMapDataVO);
            }
        }

        asset = Resources.Load<TextAsset>("unitData");
        if (asset != null)
        {
            using (StreamReader reader = new StreamReader(new MemoryStream(asset.bytes)))
            {
                var data = reader.ReadToEnd();
                JsonUtility.FromJsonOverwrite(data, unitDataVO);
            }
        }

        // Units are grouped by star the same way as gear, so GetStarUnit can draw from each tier.
        unit1Star.Clear();
        unit2Star.Clear();
        unit3Star.Clear();
        unit4Star.Clear();
        unit5Star.Clear();
        unit6Star.Clear();
        for (int i = 0; i < unitDataVO.data.Length; i++)
        {
            if (unitDataVO.data[i].star == 1)
            {
                unit1Star.Add(unitDataVO.data[i].id);
            }
            else if (unitDataVO.data[i].star == 2)
            {
                unit2Star.Add(unitDataVO.data[i].id);
            }
            else if (unitDataVO.data[i].star == 3)
            {
                unit3Star.Add(unitDataVO.data[i].id);
            }
            else if (unitDataVO.data[i].star == 4)
            {
                unit4Star.Add(unitDataVO.data[i].id);
            }
            else if (unitDataVO.data[i].star == 5)
            {
                unit5Star.Add(unitDataVO.data[i].id);
            }
            else if (unitDataVO.data[i].star == 6)
            {
                unit6Star.Add(unitDataVO.data[i].id);
            }
        }

        asset = Resources.Load<TextAsset>("crystalData");
        if (asset != null)
        {
            using (StreamReader reader = new StreamReader(new MemoryStream(asset.bytes)))
            {
                var data = reader.ReadToEnd();
                JsonUtility.FromJsonOverwrite(data, crystalDataVO);
            }
        }

        asset = Resources.Load<TextAsset>("randomTextData");
        if (asset != null)
        {
            using (StreamReader reader = new StreamReader(new MemoryStream(asset.bytes)))
            {
                var data = reader.ReadToEnd();
                JsonUtility.FromJsonOverwrite(data, randomTextVO);
            }
        }

        Debug.Log("Game data re-impoted.");
    }

    #region Init
    /// <summary>
    /// The option order defines the language codes stored in the save: index 0 is English and index
    /// 1 is Thai. The language checks elsewhere compare against these codes.
    /// </summary>
    void InitDropdownLanguage()
    {
        languageDropdown.ClearOptions();

        Dropdown.OptionData option1 = new Dropdown.OptionData();
        option1.text = "English";
        languageDropdown.options.Add(option1);

        Dropdown.OptionData option2 = new Dropdown.OptionData();
        option2.text = "Thai";
        languageDropdown.options.Add(option2);
    }

    /// <summary>
    /// Runs once the save has loaded. On a fresh save (isInitial false) it grants world map 0, unit
    /// id 0 as the first and active unit, 100 gold, 10 crystals and random texts 1 to 11. On every
    /// load it then makes sure world maps 20, 21 and 22 are owned, refreshes the currency labels
    /// and selects the active unit. That selection's callback brings up the pre-battle screen.
    /// </summary>
    void LoadCallback()
    {
        if (!playerDataVO.isInitial)
        {
            playerDataVO.myWorldMaps.Add(0);
            playerDataVO.data.Add(AddNewUnitToSave(0));
            playerDataVO.isInitial = true;
            playerDataVO.currentWorldMap = 0;
            playerDataVO.gold = 100;
            playerDataVO.crystal = 10;

            // Grants text ids 1 to 11, since the bound 12 is exclusive. The save's list is empty
            // at this point, so no duplicate check is needed.
            for (int i = 1; i < 12; i++)
            {
                AddRandomText(i);
            }
        }

        // Checked on every load so that every save, new or existing, holds each of these maps
        // exactly once.
        if (!playerDataVO.myWorldMaps.Contains(20))
        {
            playerDataVO.myWorldMaps.Add(20);
        }
        if (!playerDataVO.myWorldMaps.Contains(21))
        {
            playerDataVO.myWorldMaps.Add(21);
        }
        if (!playerDataVO.myWorldMaps.Contains(22))
        {
            playerDataVO.myWorldMaps.Add(22);
        }

        RefreshGoldAndCrystal();
        GetCurrentActiveUnits(GetCurrentActiveUnitsCallback);
    }

    /// <summary>
    /// Refreshes the skill buttons, the status alert and the world map (which picks the first
    /// monster). It then shows the pre-battle screen and starts the menu music with a fade rate of
    /// 0.03 per second.
    /// </summary>
    void GetCurrentActiveUnitsCallback()
    {
        DoRefreshSelectedSkill();
        DoRefreshPlayerData();
        DoRefreshSelectedWorldMap();

        startBattleGameObject.SetActive(true);
        battleStatusGameObject.SetActive(false);
        characterGameObject.SetActive(true);

        PlayMusic("MainMenu", true, 0.03f);
    }

    /// <summary>
    /// Returns true when an owned unit has this unit id and is still below level 99. In that case
    /// callers level the existing copies instead of adding one. If every copy is at level 99, or
    /// none is owned, it returns false and callers add a fresh copy.
    /// </summary>
    public bool CheckDuplicateUnit(int id)
    {
        for (int i = 0; i < playerDataVO.data.Count; i++)
        {
            if (playerDataVO.data[i].characterDataVO.id == id && playerDataVO.data[i].characterDataVO.level < 99)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Builds a level 1 save entry with every base stat at 1. The id must exist in the unit table
    /// because its name is read. The first unit ever added becomes active and gets uniqueId 1;
    /// later units get Count + 1, so with 3 units saved the new one gets 4. The entry is returned,
    /// and the caller adds it to the save.
    /// </summary>
    public PlayerDataVO.Data AddNewUnitToSave(int id)
    {
        PlayerDataVO.Data newData = new PlayerDataVO.Data();
        if (playerDataVO.data.Count <= 0)
        {
            newData.characterDataVO.isActive = true;
        }
        newData.characterDataVO.name = GetUnitDataVO(id).name;
        newData.characterDataVO.id = id;
        newData.characterDataVO.sStr = 1;
        newData.characterDataVO.sAgi = 1;
        newData.characterDataVO.sVit = 1;
        newData.characterDataVO.sInt = 1;
        newData.characterDataVO.sDex = 1;
        newData.characterDataVO.sLuk = 1;
        newData.characterDataVO.level = 1;
        newData.characterDataVO.exp = 0;
        if (playerDataVO.data.Count <= 0)
        {
            newData.characterDataVO.uniqueId = 1;
            Debug.Log("<color=yellow>UID Type 1: " + newData.characterDataVO.uniqueId + "</color>");

            return newData;
        }
        else
        {
            newData.characterDataVO.uniqueId = playerDataVO.data.Count + 1;

            Debug.Log("<color=yellow>UID Type 3: " + newData.characterDataVO.uniqueId + "</color>");

            return newData;
        }
    }

    /// <summary>
    /// Sells the unit with this uniqueId. Its equipped gear (slot ids above 0) goes back to
    /// myGears, and level × 10 gold is paid, so level 12 pays 120. The unit is removed, and every
    /// higher uniqueId then shifts down by one to keep the ids packed. Example: ids 1, 2, 3, 4 with
    /// 2 sold become 1, 2, 3, which keeps AddNewUnitToSave's Count + 1 unused. An unknown id
    /// changes nothing.
    /// </summary>
    public void SellUnitFromSave(int id)
    {
        int newUniqueId = id;

        bool isSold = false;

        // Scans from the end and stops at the first match, so at most one entry is sold per call.
        for (int i = playerDataVO.data.Count - 1; i >= 0; i--)
        {
            if (playerDataVO.data[i].characterDataVO.uniqueId == id)
            {
                if (!isSold)
                {
                    if (playerDataVO.data[i].characterDataVO.gearSlot1Id > 0)
                    {
                        playerDataVO.myGears.Add(playerDataVO.data[i].characterDataVO.gearSlot1Id);
                    }
                    if (playerDataVO.data[i].characterDataVO.gearSlot2Id > 0)
                    {
                        playerDataVO.myGears.Add(playerDataVO.data[i].characterDataVO.gearSlot2Id);
                    }
                    if (playerDataVO.data[i].characterDataVO.gearSlot3Id > 0)
                    {
                        playerDataVO.myGears.Add(playerDataVO.data[i].characterDataVO.gearSlot3Id);
                    }
                    if (playerDataVO.data[i].characterDataVO.gearSlot4Id > 0)
                    {
                        playerDataVO.myGears.Add(playerDataVO.data[i].characterDataVO.gearSlot4Id);
                    }
                    if (playerDataVO.data[i].characterDataVO.gearSlot5Id > 0)
                    {
                        playerDataVO.myGears.Add(playerDataVO.data[i].characterDataVO.gearSlot5Id);
                    }
                    if (playerDataVO.data[i].characterDataVO.gearSlot6Id > 0)
                    {
                        playerDataVO.myGears.Add(playerDataVO.data[i].characterDataVO.gearSlot6Id);
                    }

                    sellPrice = playerDataVO.data[i].characterDataVO.level * 10;
                    playerDataVO.gold += sellPrice;

                    Debug.Log("<color=yellow>Index: " + i
                        + " | Sell UID: " + playerDataVO.data[i].characterDataVO.uniqueId + " for "
                        + ConvertStringN0(playerDataVO.data[i].characterDataVO.level * 10) + " Gold.</color>");
                    playerDataVO.data.RemoveAt(i);

                    isSold = true;
                    break;
                }
            }
        }

        // After the removal no remaining entry holds the sold id, so the <= test behaves as >
        // here.
        if (isSold)
        {
            for (int i = 0; i < playerDataVO.data.Count; i++)
            {
                if (newUniqueId <= playerDataVO.data[i].characterDataVO.uniqueId)
                {
                    playerDataVO.data[i].characterDataVO.uniqueId -= 1;
                }
            }
        }
    }

    /// <summary>
    /// Applies DoResetStatus to the first entry with this uniqueId, scanning from the end. An
    /// unknown id does nothing.
    /// </summary>
    public void ResetStatusUnitFromSave(int id)
    {
        for (int i = playerDataVO.data.Count - 1; i >= 0; i--)
        {
            if (playerDataVO.data[i].characterDataVO.uniqueId == id)
            {
                playerDataVO.data[i].characterDataVO.DoResetStatus();

                Debug.Log("<color=yellow>Index: " + i
                    + " | Reset Status UID: " + playerDataVO.data[i].characterDataVO.uniqueId + "</color>");
                break;
            }
        }
    }

    /// <summary>
    /// Linear search by id that returns null when the id is absent. Many callers here use the
    /// result directly, so the ids passed in must exist in the table. The four lookups below follow
    /// the same pattern.
    /// </summary>
    public SkillDataVO.Data GetSkillDataVO(int id)
    {
        for (int i = 0; i < skillDataVO.data.Length; i++)
        {
            if (skillDataVO.data[i].id == id)
            {
                return skillDataVO.data[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Gear lookup, used by reward popups and crystal purchases, which read the name, type and
    /// star.
    /// </summary>
    public GearDataVO.Data GetGearDataVO(int id)
    {
        for (int i = 0; i < gearDataVO.data.Length; i++)
        {
            if (gearDataVO.data[i].id == id)
            {
                return gearDataVO.data[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Unit lookup, used for names, photos and stars. AddNewUnitToSave and
    /// GetCurrentActiveUnitsForBattle read the name from it.
    /// </summary>
    public UnitDataVO.Data GetUnitDataVO(int id)
    {
        for (int i = 0; i < unitDataVO.data.Length; i++)
        {
            if (unitDataVO.data[i].id == id)
            {
                return unitDataVO.data[i];
            }
        }
        return null;
    }

    /// <summary>
    /// World map lookup, read for maxMonster and the map name.
    /// </summary>
    public WorldMapDataVO.Data GetWorldMapDataVO(int id)
    {
        for (int i = 0; i < worldMapDataVO.data.Length; i++)
        {
            if (worldMapDataVO.data[i].id == id)
            {
                return worldMapDataVO.data[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Crystal shop lookup, read for prices, names, descriptions and item type.
    /// </summary>
    public CrystalDataVO.Data GetCrystalDataVO(int id)
    {
        for (int i = 0; i < crystalDataVO.data.Length; i++)
        {
            if (crystalDataVO.data[i].id == id)
            {
                return crystalDataVO.data[i];
            }
        }
        return null;
    }
    #endregion

    #region Battle
    /// <summary>
    /// Resets the battle HUD to its pre-fight state and loads the next monster for the current map.
    /// Once clearCountCurrentMap reaches maxMonster, each call rolls Random.Range(0, 4), which
    /// gives 0 to 3, against bossFoundRate. Rate 0 spawns the boss one time in four, rate 1 two in
    /// four, and rate 3 always. A miss raises the rate. On a hit the boss replaces the monster just
    /// loaded, and FoundBossCoroutine starts the battle itself.
    /// </summary>
    public void FindNewMonster()
    {
        player.stealGold = 0;
        player.loseGold = 0;

        player.DoResetAllBuffDeBuff();
        enemy.DoResetAllBuffDeBuff();

        player.myHealthPointFill.fillAmount = 0f;
        player.mySpiritPointFill.fillAmount = 0f;
        enemy.myHealthPointFill.fillAmount = 0f;
        enemy.mySpiritPointFill.fillAmount = 0f;

        player.myHPText.text = "";
        player.mySPText.text = "";
        enemy.myHPText.text = "";
        enemy.mySPText.text = "";
        attackSpeedText.text = "|";
        playerAttackSpeedPlusText.text = "";
        enemyAttackSpeedPlusText.text = "";
        attackSpeedImage.fillAmount = 0.5f;
        enemy.myNameText.enabled = false;
        if (enemySpriteAnim.gameObject.activeInHierarchy)
        {
            enemySpriteAnim.SetInteger("key", 0);
        }
        if (playerSpriteAnim.gameObject.activeInHierarchy)
        {
            playerSpriteAnim.SetInteger("key", 0);
        }
        startBattleGameObject.SetActive(true);
        battleStatusGameObject.SetActive(false);
        characterGameObject.SetActive(true);

        // A normal monster is always loaded first, even when the boss roll then replaces it.
        RandomMonsterInLevel(true);

        bossFoundRateGameObject.SetActive(true);

        if (clearCountCurrentMap >= GetWorldMapDataVO(playerDataVO.currentWorldMap).maxMonster)
        {
            Debug.Log("Finding Boss.");
            bool isSpawnBoss = false;
            if (UnityEngine.Random.Range(0, 4) <= bossFoundRate)
            {
                isSpawnBoss = true;
            }

            if (isSpawnBoss)
            {
                bossFoundRateGameObject.SetActive(false);
                // Any previous alert still on screen is destroyed, so only one alert is shown at a
                // time.
                if (lastBossAlertGameObject != null)
                {
                    Destroy(lastBossAlertGameObject);
                    lastBossAlertGameObject = null;
                }
                lastBossAlertGameObject = Instantiate(bossAlertPopUpPrefab, mainCanvasTransform);
                Destroy(lastBossAlertGameObject, 10f);

                ForceBossMonsterInLevel();

                StartCoroutine(FoundBossCoroutine());
            }
            else
            {
                bossFoundRate++;
            }
        }
        // The displayed chance is 25 × (bossFoundRate + 1) once the player is within one kill of
        // maxMonster, and 0 before that. Example: with maxMonster 10, a count of 9 and rate 0, it
        // shows 25%, matching the one-in-four roll when the count reaches 10. It is computed after
        // a miss has raised the rate, so it always shows the next roll's chance.
        string str = "Boss found rate: 0%";
        int rate = 0;
        if (clearCountCurrentMap >= GetWorldMapDataVO(playerDataVO.currentWorldMap).maxMonster - 1)
        {
            rate = 25 * (bossFoundRate + 1);
        }
        if (rate < 0)
        {
            rate = 0;
        }
        str = "Boss found rate: " + ConvertStringN0(rate) + "%";
        bossFoundRateText.text = str;

        for (int i = 0; i < allEnemyUnitsImage.Length; i++)
        {
            allEnemyUnitsImage[i].DoRefreshImage(2);
        }

        //Show Banner Ads.
        ShowBanner();
        // A banner is requested just before this. Its load handler destroys it again if a battle
        // has started by then. One of the saved random texts then pops up.
        ShowRandomText();
    }

    /// <summary>
    /// Plays the boss intro. It drops the banner and shows the alert for 3 s, then switches to the
    /// map's boss music, the map id followed by "Boss" (map 2 uses clip "2Boss"). After 4 more
    /// seconds it calls StartBattle, and one second later it adds the boss particle for 6 s.
    /// </summary>
    IEnumerator FoundBossCoroutine()
    {
        DestroyBanner();

        backgroundAnim.SetInteger("key", 0);

        PlaySoundEffect("BossAlert");

        yield return new WaitForSeconds(3f);

        PlayMusic(ConvertStringN0(playerDataVO.currentWorldMap) + "Boss", true, 0.06f);

        yield return new WaitForSeconds(4f);

        backgroundAnim.SetInteger("key", 1);

        StartBattle();

        yield return new WaitForSeconds(1f);

        Destroy(Instantiate(bossFoundParticlePrefab), 6f);
    }

    /// <summary>
    /// Loads a normal monster file "monster/L{currentLevel}_{n}" into the enemy. n starts as a
    /// uniform pick from 1 to maxMonster − 1, because Random.Range's upper bound is exclusive for
    /// integers. With isUseMonsterRate, the map's first three monsterRate entries are tried in
    /// order, each with its own 0–99 roll, and the first success sets n to 1, 2 or 3. A rate of 30
    /// passes on 31 of 100 rolls. A missing file leaves the previous enemy data in place.
    /// </summary>
    public void RandomMonsterInLevel(bool isUseMonsterRate)
    {
        int value = UnityEngine.Random.Range(1, GetMaxMonsterCurrentLevel());

        if (isUseMonsterRate)
        {
            //Rate.
            Debug.Log("<color=#ffcece>Using monster rate.</color>");

            if (UnityEngine.Random.Range(0, 100) <= RandomMonsterRateCurrentLevel(0))
            {
                Debug.Log("<color=#ffcece>Monster rate index: 0</color>");
                value = 1;
            }
            else if (UnityEngine.Random.Range(0, 100) <= RandomMonsterRateCurrentLevel(1))
            {
                Debug.Log("<color=#ffcece>Monster rate index: 1</color>");
                value = 2;
            }
            else if (UnityEngine.Random.Range(0, 100) <= RandomMonsterRateCurrentLevel(2))
            {
                Debug.Log("<color=#ffcece>Monster rate index: 2</color>");
                value = 3;
            }
        }

        TextAsset _monstertextData = Resources.Load<TextAsset>("monster/L" + currentLevel + "_" + value);
        if (_monstertextData != null)
        {
            using (StreamReader reader = new StreamReader(new MemoryStream(_monstertextData.bytes)))
            {
                var data = reader.ReadToEnd();
                enemy.Init(data, player);
            }
            // The AI picks its skills only after a successful load.
            enemy.DoSkillSetInitForAI();
        }
    }

    /// <summary>
    /// Every map's boss is file index 4, "monster/L{currentLevel}_4". A missing file keeps the
    /// normal monster that was loaded before.
    /// </summary>
    public void ForceBossMonsterInLevel()
    {
        TextAsset _monstertextData = Resources.Load<TextAsset>("monster/L" + currentLevel + "_4");
        if (_monstertextData != null)
        {
            using (StreamReader reader = new StreamReader(new MemoryStream(_monstertextData.bytes)))
            {
                var data = reader.ReadToEnd();
                enemy.Init(data, player);
            }
            enemy.DoSkillSetInitForAI();
        }
    }

    /// <summary>
    /// Returns the current map's maxMonster, or 0 when currentLevel is not in the table.
    /// </summary>
    int GetMaxMonsterCurrentLevel()
    {
        for (int i = 0; i < worldMapDataVO.data.Length; i++)
        {
            if (worldMapDataVO.data[i].id == currentLevel)
            {
                return worldMapDataVO.data[i].maxMonster;
            }
        }
        return 0;
    }

    /// <summary>
    /// monsterRate needs at least three entries, for the indexes 0–2 that RandomMonsterInLevel asks
    /// for. Returns 0 when the map is not found.
    /// </summary>
    int RandomMonsterRateCurrentLevel(int index)
    {
        for (int i = 0; i < worldMapDataVO.data.Length; i++)
        {
            if (worldMapDataVO.data[i].id == currentLevel)
            {
                return worldMapDataVO.data[i].monsterRate[index];
            }
        }
        return 0;
    }

    /// <summary>
    /// Switches the UI to battle mode and loads the active unit into the player. The start sound is
    /// BattleStart01 or BattleStart02, since Random.Range(1, 3) gives 1 or 2. Map music replaces
    /// the current track unless the boss track for this map is already queued.
    /// </summary>
    public void StartBattle()
    {
        //Destroy Banner Ads.
        DestroyBanner();

        PlaySoundEffect("BattleStart0" + UnityEngine.Random.Range(1, 3));
        // Comparing against the queued clip's name keeps the boss track started by
        // FoundBossCoroutine. Map ids below 1000 format as plain digits under N0.
        if (nextBGM.name != ConvertStringN0(playerDataVO.currentWorldMap) + "Boss")
        {
            PlayMusic(ConvertStringN0(playerDataVO.currentWorldMap), true, 0.03f);
        }

        enemy.myNameText.enabled = true;
        groupDefendGameObject.SetActive(true);
        groupDefendAnim.SetInteger("key", 0);
        groupButtonAnim.SetInteger("key", 0);

        // SaveIfNotFight and the banner load handler read this flag.
        isBattleStarted = true;
        startBattleGameObject.SetActive(false);
        battleStatusGameObject.SetActive(true);
        characterGameObject.SetActive(false);
        enemySpriteAnim.SetInteger("key", 2);
        playerSpriteAnim.SetInteger("key", 0);

        GetCurrentActiveUnitsForBattle();
    }

    /// <summary>
    /// Finds the first unit marked active in the save. Its four skill slots are set from the unit
    /// table, so skills follow the unit's type rather than anything stored in the slot fields. The
    /// unit is handed to the player as saveCharacterDataVO, and the callback is then invoked
    /// synchronously. If no unit is active, the player keeps its previous data and the callback
    /// still runs.
    /// </summary>
    public void GetCurrentActiveUnits(System.Action callback)
    {
        getCurrentActiveUnitsCallback = callback;
        for (int i = 0; i < playerDataVO.data.Count; i++)
        {
            if (playerDataVO.data[i].characterDataVO.isActive)
            {
                CharacterDataVO newVO = new CharacterDataVO();
                newVO = playerDataVO.data[i].characterDataVO;

                newVO.skillSlot1Id = GetSkillSlotFromUnits(1, playerDataVO.data[i].characterDataVO.id);
                newVO.skillSlot2Id = GetSkillSlotFromUnits(2, playerDataVO.data[i].characterDataVO.id);
                newVO.skillSlot3Id = GetSkillSlotFromUnits(3, playerDataVO.data[i].characterDataVO.id);
                newVO.skillSlot4Id = GetSkillSlotFromUnits(4, playerDataVO.data[i].characterDataVO.id);

                player.saveCharacterDataVO = newVO;
                break;
            }
        }

        if(getCurrentActiveUnitsCallback!=null)
        {
            getCurrentActiveUnitsCallback();
        }
    }

    /// <summary>
    /// Uses the same selection as GetCurrentActiveUnits but on a Clone. It takes the name from the
    /// unit table and clones the result into both the player's working copy and its save copy. The
    /// status calculation then follows after one second.
    /// </summary>
    public void GetCurrentActiveUnitsForBattle()
    {
        for (int i = 0; i < playerDataVO.data.Count; i++)
        {
            if (playerDataVO.data[i].characterDataVO.isActive)
            {
                CharacterDataVO newVO = new CharacterDataVO();
                newVO.Clone(playerDataVO.data[i].characterDataVO);

                newVO.skillSlot1Id = GetSkillSlotFromUnits(1, playerDataVO.data[i].characterDataVO.id);
                newVO.skillSlot2Id = GetSkillSlotFromUnits(2, playerDataVO.data[i].characterDataVO.id);
                newVO.skillSlot3Id = GetSkillSlotFromUnits(3, playerDataVO.data[i].characterDataVO.id);
                newVO.skillSlot4Id = GetSkillSlotFromUnits(4, playerDataVO.data[i].characterDataVO.id);
                newVO.name = GetUnitDataVO(playerDataVO.data[i].characterDataVO.id).name;
                
                player.characterDataVO.Clone(newVO);
                player.saveCharacterDataVO.Clone(newVO);
                break;
            }
        }

        StartBattleStatusCalculateProcess();
    }

    /// <summary>
    /// For slot 1–4, returns that skill id from the unit table. Any other slot, or a unit id not in
    /// the table, returns 0.
    /// </summary>
    public int GetSkillSlotFromUnits(int slot, int id)
    {
        for (int i = 0; i < unitDataVO.data.Length; i++)
        {
            if (unitDataVO.data[i].id == id)
            {
                if (slot == 1)
                {
                    return unitDataVO.data[i].skillSlot1Id;
                }
                else if (slot == 2)
                {
                    return unitDataVO.data[i].skillSlot2Id;
                }
                else if (slot == 3)
                {
                    return unitDataVO.data[i].skillSlot3Id;
                }
                else if (slot == 4)
                {
                    return unitDataVO.data[i].skillSlot4Id;
                }
                break;
            }
        }
        return 0;
    }

    /// <summary>
    /// DoProcess delays StartBattleCallback by one second, using the default delay.
    /// </summary>
    void StartBattleStatusCalculateProcess()
    {
        DoProcess(StartBattleCallback);
    }

    /// <summary>
    /// Gets both fighters ready. It recalculates stats, copies the save copies into the temp
    /// snapshots used by ResetCharacterVO, fills HP and SP to their maxima on both copies of each
    /// side, and seeds the turn meters with each side's attack speed. Example: attack speeds 120
    /// and 100 give playerTurn 120 and enemyTurn 100, so the first TurnCalculator gives the player
    /// the opening turn.
    /// </summary>
    void StartBattleCallback()
    {
        player.characterDataVO.DoCalculateCurrentStatus();
        enemy.characterDataVO.DoCalculateCurrentStatus();

        // The snapshots are taken before AddPassiveSkillBuff runs below.
        tempPlayerCharacterDataVO.Clone(player.saveCharacterDataVO);
        tempEnemyCharacterDataVO.Clone(enemy.saveCharacterDataVO);

        player.saveCharacterDataVO.healthPoint = player.characterDataVO.maxHealthPoint;
        player.characterDataVO.healthPoint = player.characterDataVO.maxHealthPoint;
        player.saveCharacterDataVO.spiritPoint = player.characterDataVO.maxSpiritPoint;
        player.characterDataVO.spiritPoint = player.characterDataVO.maxSpiritPoint;

        enemy.saveCharacterDataVO.healthPoint = enemy.characterDataVO.maxHealthPoint;
        enemy.characterDataVO.healthPoint = enemy.characterDataVO.maxHealthPoint;
        enemy.saveCharacterDataVO.spiritPoint = enemy.characterDataVO.maxSpiritPoint;
        enemy.characterDataVO.spiritPoint = enemy.characterDataVO.maxSpiritPoint;

        player.CheckHealthPoint();
        enemy.CheckHealthPoint();

        player.CheckSpiritPoint();
        enemy.CheckSpiritPoint();

        playerTurn = player.characterDataVO.attackSpeed;
        enemyTurn = enemy.characterDataVO.attackSpeed;

        player.isDead = false;
        enemy.isDead = false;

        player.isMyTurn = false;
        enemy.isMyTurn = false;

        player.AddPassiveSkillBuff();
        enemy.AddPassiveSkillBuff();

        TurnCalculator();
    }
    #endregion

    #region Dropdown
    /// <summary>
    /// Shows the saved language in the dropdown without changing the save.
    /// </summary>
    public void DoShowLanguageDropdown()
    {
        languageDropdown.value = GetCurrentLanguage();
        languageDropdown.RefreshShownValue();
    }

    /// <summary>
    /// Stores the chosen index (0 English, 1 Thai) in the save record. Nothing is written to
    /// storage until a later save.
    /// </summary>
    public void DoSetLanguageFromDropdown()
    {
        playerDataVO.language = languageDropdown.value;
    }
    #endregion

    #region Button
    /// <summary>
    /// Turns click detection on or off for every gear slot image. Update turns it back on when a
    /// held gear is released.
    /// </summary>
    public void DoGearButtonActive(bool isActive)
    {
        for (int i = 0; i < player.getGearUIController.gameObjects.Length; i++)
        {
            player.getGearUIController.gameObjects[i].GetComponent<Image>().raycastTarget = isActive;
        }
    }

    /// <summary>
    /// Hides the selection marker (child object 0 of each slot) on the first four skill slots, then
    /// shows it on index. A negative index only clears. index is expected to be 0–3 or negative.
    /// </summary>
    public void DoSkillCurrentSelect(int index)
    {
        for (int i = 0; i < 4; i++)
        {
            player.getSkillUIController.gameObjects[i].GetComponent<ObjectController>().gameObjects[0].SetActive(false);
        }
        if(index >= 0)
        {
            player.getSkillUIController.gameObjects[index].GetComponent<ObjectController>().gameObjects[0].SetActive(true);
        }
    }

    /// <summary>
    /// Same as the skill version, but clears the marker on every gear slot before showing the
    /// chosen one.
    /// </summary>
    public void DoGearCurrentSelect(int index)
    {
        for (int i = 0; i < player.getGearUIController.gameObjects.Length; i++)
        {
            player.getGearUIController.gameObjects[i].GetComponent<ObjectController>().gameObjects[0].SetActive(false);
        }
        if(index >= 0)
        {
            player.getGearUIController.gameObjects[index].GetComponent<ObjectController>().gameObjects[0].SetActive(true);
        }
    }
    #endregion

    #region Text Manager
    /// <summary>
    /// Read text data.
    /// </summary>
    /// <param name="path"></param>
    /// <returns>Text data.</returns>
    public string ReadString(string path)
    {
        // Reads the whole file at path as text. The file must exist.
        StreamReader reader = new StreamReader(path);
        string s = reader.ReadToEnd();
        reader.Close();
        return s;
    }

    /// <summary>
    /// Write text data.
    /// </summary>
    /// <param name="text"></param>
    public void WriteString(string text)
    {
        // Appends the text as a new line to WriteString.txt, relative to the process's working
        // directory. The file is created on first use.
        StreamWriter writer = new StreamWriter("WriteString.txt", true);
        writer.WriteLine(text);
        writer.Close();
    }
    #endregion

    #region Utility
    /// <summary>
    /// Formats with the current culture's group separator and no decimals, so 1234.4 gives "1,234"
    /// under an English culture. Used for whole-number labels and also to turn map ids into
    /// resource and clip names.
    /// </summary>
    public string ConvertStringN0(float input)
    {
        return input.ToString("n0");
    }

    /// <summary>
    /// One decimal place, so 12.34 gives "12.3".
    /// </summary>
    public string ConvertStringN1(float input)
    {
        return input.ToString("n1");
    }

    public string ConvertStringN2(float input)
    {
        return input.ToString("n2");
    }

    /// <summary>
    /// Destroys every object in the list and then empties it. Unity applies the destruction at the
    /// end of the frame.
    /// </summary>
    public void ClearList(List<GameObject> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            Destroy(list[i]);
        }
        list.Clear();
    }

    /// <summary>
    /// Fills the eight skill buttons from the player's four skill slots. Buttons 0–3 and 4–7 are
    /// two sets that show the same skills 1–4. Each button shows its SP cost ("0" for an empty
    /// slot, blank for a free skill) and the skill's name. Buttons 4–7 are then enabled only if the
    /// slot holds a skill whose cost fits the player's current SP. They are also enabled whenever
    /// skill 133 is in one of the player's slots. Example: a cost of 30 with SP 25 is disabled
    /// unless skill 133 is present.
    /// </summary>
    public void DoRefreshSelectedSkill()
    {
        Singleton<PlayerController>.Instance.getSkillUIController.gameObjects[0].GetComponent<ObjectController>().skillData
            = Singleton<SkillController>.Instance.DoGetSkillData(Singleton<PlayerController>.Instance.saveCharacterDataVO.skillSlot1Id);
        Singleton<PlayerController>.Instance.getSkillUIController.gameObjects[1].GetComponent<ObjectController>().skillData
            = Singleton<SkillController>.Instance.DoGetSkillData(Singleton<PlayerController>.Instance.saveCharacterDataVO.skillSlot2Id);
        Singleton<PlayerController>.Instance.getSkillUIController.gameObjects[2].GetComponent<ObjectController>().skillData
            = Singleton<SkillController>.Instance.DoGetSkillData(Singleton<PlayerController>.Instance.saveCharacterDataVO.skillSlot3Id);
        Singleton<PlayerController>.Instance.getSkillUIController.gameObjects[3].GetComponent<ObjectController>().skillData
            = Singleton<SkillController>.Instance.DoGetSkillData(Singleton<PlayerController>.Instance.saveCharacterDataVO.skillSlot4Id);
        Singleton<PlayerController>.Instance.getSkillUIController.gameObjects[4].GetComponent<ObjectController>().skillData
            = Singleton<SkillController>.Instance.DoGetSkillData(Singleton<PlayerController>.Instance.saveCharacterDataVO.skillSlot1Id);
        Singleton<PlayerController>.Instance.getSkillUIController.gameObjects[5].GetComponent<ObjectController>().skillData
            = Singleton<SkillController>.Instance.DoGetSkillData(Singleton<PlayerController>.Instance.saveCharacterDataVO.skillSlot2Id);
        Singleton<PlayerController>.Instance.getSkillUIController.gameObjects[6].GetComponent<ObjectController>().skillData
            = Singleton<SkillController>.Instance.DoGetSkillData(Singleton<PlayerController>.Instance.saveCharacterDataVO.skillSlot3Id);
        Singleton<PlayerController>.Instance.getSkillUIController.gameObjects[7].GetComponent<ObjectController>().skillData
            = Singleton<SkillController>.Instance.DoGetSkillData(Singleton<PlayerController>.Instance.saveCharacterDataVO.skillSlot4Id);

        for (int i = 0; i < 8; i++)
        {
            Singleton<PlayerController>.Instance.getSkillUIController.gameObjects[i].GetComponent<ObjectController>().RefreshSkillImage();
            if (Singleton<PlayerController>.Instance.getSkillUIController.gameObjects[i].GetComponent<ObjectController>().skillData == null)
            {
                Singleton<PlayerController>.Instance.getSkillUIController.gameObjects[i].GetComponent<ObjectController>().texts[0].text = "0";
            }
            else
            {
                if (Singleton<PlayerController>.Instance.getSkillUIController.gameObjects[i].GetComponent<ObjectController>().skillData.sp == 0f)
                {
                    Singleton<PlayerController>.Instance.getSkillUIController.gameObjects[i].GetComponent<ObjectController>().texts[0].text = "";
                }
                else
                {
                    Singleton<PlayerController>.Instance.getSkillUIController.gameObjects[i].GetComponent<ObjectController>().texts[0].text
                        = ConvertStringN0(Singleton<PlayerController>.Instance.getSkillUIController.gameObjects[i].GetComponent<ObjectController>().skillData.sp);
                }
            }
            Singleton<PlayerController>.Instance.getSkillUIController.gameObjects[i].GetComponent<ObjectController>().texts[1].text
                = Singleton<PlayerController>.Instance.getSkillUIController.gameObjects[i].GetComponent<ObjectController>().skillData == null ? ""
                : Singleton<PlayerController>.Instance.getSkillUIController.gameObjects[i].GetComponent<ObjectController>().skillData.skillName;
        }

        // The second set is refreshed again here before its interactable state is decided.
        for (int i = 4; i < 8; i++)
        {
            Singleton<PlayerController>.Instance.getSkillUIController.gameObjects[i].GetComponent<ObjectController>().RefreshSkillImage();

            if (Singleton<PlayerController>.Instance.getSkillUIController.gameObjects[i].GetComponent<ObjectController>().skillData == null)
            {
                Singleton<PlayerController>.Instance.getSkillUIController.gameObjects[i].GetComponent<Button>().interactable = false;
            }
            else
            {
                if (Singleton<PlayerController>.Instance.getSkillUIController.gameObjects[i].GetComponent<ObjectController>().skillData.sp <= player.characterDataVO.spiritPoint
                    || player.CheckIsHadSkillInSlot(133))
                {
                    Singleton<PlayerController>.Instance.getSkillUIController.gameObjects[i].GetComponent<Button>().interactable = true;
                }
                else
                {
                    Singleton<PlayerController>.Instance.getSkillUIController.gameObjects[i].GetComponent<Button>().interactable = false;
                }
            }
        }
    }

    /// <summary>
    /// Loads the six gear slot ids into the gear buttons. Each button is labelled with the gear
    /// name in its star color. gearData is read for every slot, so DoGetGearData must return an
    /// entry even for an empty slot id.
    /// </summary>
    public void DoRefreshSelectedGear()
    {
        Singleton<PlayerController>.Instance.getGearUIController.gameObjects[0].GetComponent<ObjectController>().gearData
            = Singleton<GearController>.Instance.DoGetGearData(Singleton<PlayerController>.Instance.saveCharacterDataVO.gearSlot1Id);
        Singleton<PlayerController>.Instance.getGearUIController.gameObjects[1].GetComponent<ObjectController>().gearData
            = Singleton<GearController>.Instance.DoGetGearData(Singleton<PlayerController>.Instance.saveCharacterDataVO.gearSlot2Id);
        Singleton<PlayerController>.Instance.getGearUIController.gameObjects[2].GetComponent<ObjectController>().gearData
            = Singleton<GearController>.Instance.DoGetGearData(Singleton<PlayerController>.Instance.saveCharacterDataVO.gearSlot3Id);
        Singleton<PlayerController>.Instance.getGearUIController.gameObjects[3].GetComponent<ObjectController>().gearData
            = Singleton<GearController>.Instance.DoGetGearData(Singleton<PlayerController>.Instance.saveCharacterDataVO.gearSlot4Id);
        Singleton<PlayerController>.Instance.getGearUIController.gameObjects[4].GetComponent<ObjectController>().gearData
            = Singleton<GearController>.Instance.DoGetGearData(Singleton<PlayerController>.Instance.saveCharacterDataVO.gearSlot5Id);
        Singleton<PlayerController>.Instance.getGearUIController.gameObjects[5].GetComponent<ObjectController>().gearData
            = Singleton<GearController>.Instance.DoGetGearData(Singleton<PlayerController>.Instance.saveCharacterDataVO.gearSlot6Id);

        for (int i = 0; i < 6; i++)
        {
            Singleton<PlayerController>.Instance.getGearUIController.gameObjects[i].GetComponent<ObjectController>().RefreshGearImage();
            Singleton<PlayerController>.Instance.getGearUIController.gameObjects[i].GetComponent<ObjectController>().texts[0].text
                = "<color=#" + ColorUtility.ToHtmlStringRGB(SetImageColorFromStar(Singleton<PlayerController>.Instance.getGearUIController.gameObjects[i].GetComponent<ObjectController>().gearData.star)) + ">" + Singleton<PlayerController>.Instance.getGearUIController.gameObjects[i].GetComponent<ObjectController>().gearData.gearName + "</color>";
        }
    }

    /// <summary>
    /// Switches to the saved current world map. It resets the kill and boss-roll counters, shows
    /// the texture "mapImage/{id}" from Resources (which must exist), loads the first monster and
    /// sets the play button label.
    /// </summary>
    public void DoRefreshSelectedWorldMap()
    {
        currentLevel = playerDataVO.currentWorldMap;

        PlayMusic("MainMenu", true, 0.06f);

        clearCountCurrentMap = 0;
        bossFoundRate = 0;

        Texture2D sampleTexture = Resources.Load<Texture2D>("mapImage/" + playerDataVO.currentWorldMap);
        mapImage.sprite = Sprite.Create(sampleTexture, new Rect(0, 0, sampleTexture.width, sampleTexture.height), new Vector2(0.5f, 0.5f));

        FindNewMonster();

        currentMapText.text = "PLAY NOW\n'" + GetWorldMapDataVO(currentLevel).worldMapName + "'";
    }

    /// <summary>
    /// Marks only the unit with this uniqueId as active and all others inactive, then reloads the
    /// player from it. An unknown id leaves no unit active.
    /// </summary>
    public void DoRefreshSelectedUnit(int uniqueId)
    {
        for (int i = 0; i < playerDataVO.data.Count; i++)
        {
            playerDataVO.data[i].characterDataVO.isActive = false;
        }
        for (int i = 0; i < playerDataVO.data.Count; i++)
        {
            if (playerDataVO.data[i].characterDataVO.uniqueId == uniqueId)
            {
                playerDataVO.data[i].characterDataVO.isActive = true;
                break;
            }
        }

        GetCurrentActiveUnits(GetCurrentActiveUnitsCallback);
    }

    /// <summary>
    /// Shows the status point alert while the player's saved unit has unspent points, and redraws
    /// the unit list images.
    /// </summary>
    public void DoRefreshPlayerData()
    {
        if (player.saveCharacterDataVO.statusPoint > 0)
        {
            alertStatusPointHadGameObject.SetActive(true);
        }
        else
        {
            alertStatusPointHadGameObject.SetActive(false);
        }

        for (int i = 0; i < allPlayerUnitsImage.Length; i++)
        {
            allPlayerUnitsImage[i].DoRefreshImage(1);
        }
    }

    /// <summary>
    /// Shows the saving overlay until SaveCallback hides it.
    /// </summary>
    public void Save()
    {
        savingGameObject.SetActive(true);
        playerDataVO.Save(SaveCallback);
    }

    /// <summary>
    /// Same as Save, but does nothing while isBattleStarted is true.
    /// </summary>
    public void SaveIfNotFight()
    { 
        if(isBattleStarted)
        {
            return;
        }
        savingGameObject.SetActive(true);
        playerDataVO.Save(SaveCallback);
    }

    void SaveCallback()
    {
        savingGameObject.SetActive(false);
    }

    public int GetCurrentLanguage()
    {
        return playerDataVO.language;
    }

    public Color HexColorToColor(string hexColor)
    {
        Color newCol = new Color();
        ColorUtility.TryParseHtmlString(hexColor, out newCol);
        return newCol;
    }

    /// <summary>
    /// Maps a star rating from 1 to 6 to its display color. It is used for gear names, reward
    /// popups and crystal particles. Any other value gets the fallback color.
    /// </summary>
    public Color SetImageColorFromStar(int star)
    {
        if (star == 1)
        {
            return HexColorToColor("#353535");
        }
        else if (star == 2)
        {
            return HexColorToColor("#FFFFFF");
        }
        else if (star == 3)
        {
            return HexColorToColor("#FFFF00");
        }
        else if (star == 4)
        {
            return HexColorToColor("#6FFF00");
        }
        else if (star == 5)
        {
            return HexColorToColor("#6E00FF");
        }
        else if (star == 6)
        {
            return HexColorToColor("#FF00B9");
        }
        return HexColorToColor("#000000");
    }
    #endregion

    #region Battle System
    /// <summary>
    /// Copies the base and derived stat fields from the battle-start snapshots back onto both
    /// working copies. Each turn's DoCalculateCurrentStatus therefore starts from the same values.
    /// Current HP and SP are left untouched.
    /// </summary>
    void ResetCharacterVO()
    {
        enemy.characterDataVO.sStr = tempEnemyCharacterDataVO.sStr;
        enemy.characterDataVO.sAgi = tempEnemyCharacterDataVO.sAgi;
        enemy.characterDataVO.sVit = tempEnemyCharacterDataVO.sVit;
        enemy.characterDataVO.sInt = tempEnemyCharacterDataVO.sInt;
        enemy.characterDataVO.sDex = tempEnemyCharacterDataVO.sDex;
        enemy.characterDataVO.sLuk = tempEnemyCharacterDataVO.sLuk;
        enemy.characterDataVO.maxHealthPoint = tempEnemyCharacterDataVO.maxHealthPoint;
        enemy.characterDataVO.healthPointRegeneration = tempEnemyCharacterDataVO.healthPointRegeneration;
        enemy.characterDataVO.maxSpiritPoint = tempEnemyCharacterDataVO.maxSpiritPoint;
        enemy.characterDataVO.spiritPointRegeneration = tempEnemyCharacterDataVO.spiritPointRegeneration;
        enemy.characterDataVO.physicalAttack = tempEnemyCharacterDataVO.physicalAttack;
        enemy.characterDataVO.magicalAttack = tempEnemyCharacterDataVO.magicalAttack;
        enemy.characterDataVO.physicalDefense = tempEnemyCharacterDataVO.physicalDefense;
        enemy.characterDataVO.magicalDefense = tempEnemyCharacterDataVO.magicalDefense;
        enemy.characterDataVO.fleeRate = tempEnemyCharacterDataVO.fleeRate;
        enemy.characterDataVO.perfectFleeRate = tempEnemyCharacterDataVO.perfectFleeRate;
        enemy.characterDataVO.hitRate = tempEnemyCharacterDataVO.hitRate;
        enemy.characterDataVO.criticalRate = tempEnemyCharacterDataVO.criticalRate;
        enemy.characterDataVO.criticalDefenseRate = tempEnemyCharacterDataVO.criticalDefenseRate;
        enemy.characterDataVO.criticalDamageRate = tempEnemyCharacterDataVO.criticalDamageRate;
        enemy.characterDataVO.attackSpeed = tempEnemyCharacterDataVO.attackSpeed;

        player.characterDataVO.sStr = tempPlayerCharacterDataVO.sStr;
        player.characterDataVO.sAgi = tempPlayerCharacterDataVO.sAgi;
        player.characterDataVO.sVit = tempPlayerCharacterDataVO.sVit;
        player.characterDataVO.sInt = tempPlayerCharacterDataVO.sInt;
        player.characterDataVO.sDex = tempPlayerCharacterDataVO.sDex;
        player.characterDataVO.sLuk = tempPlayerCharacterDataVO.sLuk;
        player.characterDataVO.maxHealthPoint = tempPlayerCharacterDataVO.maxHealthPoint;
        player.characterDataVO.healthPointRegeneration = tempPlayerCharacterDataVO.healthPointRegeneration;
        player.characterDataVO.maxSpiritPoint = tempPlayerCharacterDataVO.maxSpiritPoint;
        player.characterDataVO.spiritPointRegeneration = tempPlayerCharacterDataVO.spiritPointRegeneration;
        player.characterDataVO.physicalAttack = tempPlayerCharacterDataVO.physicalAttack;
        player.characterDataVO.magicalAttack = tempPlayerCharacterDataVO.magicalAttack;
        player.characterDataVO.physicalDefense = tempPlayerCharacterDataVO.physicalDefense;
        player.characterDataVO.magicalDefense = tempPlayerCharacterDataVO.magicalDefense;
        player.characterDataVO.fleeRate = tempPlayerCharacterDataVO.fleeRate;
        player.characterDataVO.perfectFleeRate = tempPlayerCharacterDataVO.perfectFleeRate;
        player.characterDataVO.hitRate = tempPlayerCharacterDataVO.hitRate;
        player.characterDataVO.criticalRate = tempPlayerCharacterDataVO.criticalRate;
        player.characterDataVO.criticalDefenseRate = tempPlayerCharacterDataVO.criticalDefenseRate;
        player.characterDataVO.criticalDamageRate = tempPlayerCharacterDataVO.criticalDamageRate;
        player.characterDataVO.attackSpeed = tempPlayerCharacterDataVO.attackSpeed;
    }

    /// <summary>
    /// Runs once per turn. It pauses both sides, restores and recalculates stats, clamps HP and SP
    /// to maxima that may have dropped, and refreshes the HUD. It then ends the battle or gives the
    /// turn to the larger meter. The winner's meter drops by the loser's meter, and the loser's
    /// meter gains the loser's attack speed. Example: player 120 against enemy 100, with speeds 120
    /// and 100. The player acts and the meters become 20 and 200. The enemy then acts, giving 140
    /// and 180, and acts again, giving 260 and 40.
    /// </summary>
    public void TurnCalculator()
    {
        groupDefendAnim.SetInteger("key", 1);
        groupButtonAnim.SetInteger("key", 1);

        player.DoPause();
        enemy.DoPause();

        ResetCharacterVO();

        player.characterDataVO.DoCalculateCurrentStatus();
        enemy.characterDataVO.DoCalculateCurrentStatus();
        
        if (player.characterDataVO.maxHealthPoint < player.characterDataVO.healthPoint)
        {
            player.characterDataVO.healthPoint = player.characterDataVO.maxHealthPoint;
        }
        if (enemy.characterDataVO.maxHealthPoint < enemy.characterDataVO.healthPoint)
        {
            enemy.characterDataVO.healthPoint = enemy.characterDataVO.maxHealthPoint;
        }
        
        if (player.characterDataVO.maxSpiritPoint < player.characterDataVO.spiritPoint)
        {
            player.characterDataVO.spiritPoint = player.characterDataVO.maxSpiritPoint;
        }
        if (enemy.characterDataVO.maxSpiritPoint < enemy.characterDataVO.spiritPoint)
        {
            enemy.characterDataVO.spiritPoint = enemy.characterDataVO.maxSpiritPoint;
        }

        player.RefreshHPSPHud();
        enemy.RefreshHPSPHud();

        Debug.Log("<color=#a0c4ff>" + player.characterDataVO.name + " Turn: " + playerTurn + ", " + enemy.characterDataVO.name + " Turn: " + enemyTurn + "</color>");

        DoRefreshAttackSpeedHUD();

        // HP at or below zero on either side ends the battle one second later.
        if (enemy.characterDataVO.healthPoint <= 0f || player.characterDataVO.healthPoint <= 0f)
        {
            DoProcess(EndGameProcess);
        }
        else
        {
            enemySpriteAnim.SetInteger("key", 4);
            if (playerTurn > enemyTurn)
            {
                groupDefendAnim.SetInteger("key", 2);
                groupButtonAnim.SetInteger("key", 2);
                playerSpriteAnim.SetInteger("key", 0);
                turnText.text = "Your turn";
                playerTurn = playerTurn - enemyTurn;

                Debug.Log("<color=#a0c4ff>" + player.characterDataVO.name + " Turn<color=green>(Win)</color>: " + playerTurn + ", " 
                    + enemy.characterDataVO.name + " Turn: " + enemyTurn + "</color>");

                player.DoMyTurnStart();

                enemyTurn += enemy.characterDataVO.attackSpeed;
            }
            else if(enemyTurn > playerTurn)
            {
                playerSpriteAnim.SetInteger("key", 2);
                turnText.text = "Enemy turn";
                enemyTurn = enemyTurn - playerTurn;

                Debug.Log("<color=#a0c4ff>" + player.characterDataVO.name + " Turn: " + playerTurn + ", " 
                    + enemy.characterDataVO.name + " Turn<color=green>(Win)</color>: " + enemyTurn + "</color>");

                enemy.DoMyTurnStart();

                playerTurn += player.characterDataVO.attackSpeed;
            }
            else
            {
                // Equal meters: after 2 s, DrawSpeedRandom adds 1 to a random side, and
                // TurnCalculator then runs again.
                PlaySoundEffect("DrawSpeed");
                ShowBattlePopUp(false, "Draw speed", 5, 1f);
                turnText.text = "Draw speed";
                DoProcess(DrawSpeedRandom, 2f);
            }
        }
    }

    /// <summary>
    /// Settles a finished battle. The enemy's death is checked first, so when both sides reach 0 HP
    /// together the battle counts as a win. A win raises the kill count and unlocks the enemy's
    /// random texts. If the enemy unlocks a world map, the game returns to the menu, resets the
    /// boss counters, records the current map as won, and shows the unlock before experience is
    /// granted. A loss takes the stolen gold, resets the counters and returns to the menu.
    /// </summary>
    void EndGameProcess()
    {
        isReturnToMainMenu = false;

        if (enemy.characterDataVO.healthPoint <= 0f)
        {
            ShowDeadParticle(true, IsUnitBoss(enemy.saveCharacterDataVO.id));

            clearCountCurrentMap++;

            for (int i = 0; i < enemy.saveCharacterDataVO.randomText.Length; i++)
            {
                WinRandomText(enemy.saveCharacterDataVO.randomText[i]);
            }

            if (enemy.saveCharacterDataVO.worldMapUnlock != 0)
            {
                isReturnToMainMenu = true;

                PlayMusic("MainMenu", true, 0.02f);
                clearCountCurrentMap = 0;
                bossFoundRate = 0;
                WinWorldMap(playerDataVO.currentWorldMap);
                if (!playerDataVO.myWorldMaps.Contains(enemy.saveCharacterDataVO.worldMapUnlock))
                {
                    // The 7 s delay matches the lifetime of the unlock popup created in
                    // UnlockWorldMap.
                    DoProcess(UnlockWorldMapProcess, 7f);
                    UnlockWorldMap(enemy.saveCharacterDataVO.worldMapUnlock);
                }
                else
                {
                    UnlockWorldMapProcess();
                }
            }
            else
            {
                UnlockWorldMapProcess();
            }
        }
        else if (player.characterDataVO.healthPoint <= 0f)
        {
            isReturnToMainMenu = true;

            PlayMusic("MainMenu", true, 0.02f);
            ShowDeadParticle(false, IsUnitBoss(enemy.saveCharacterDataVO.id));
            PlaySoundEffect("Lose");
            clearCountCurrentMap = 0;
            bossFoundRate = 0;
            blockerGameObject.SetActive(true);
            ShowExpLoseCallback();
        }
        // Both sprites switch to the end-of-battle animation state whatever the outcome.
        enemySpriteAnim.SetInteger("key", 1);
        playerSpriteAnim.SetInteger("key", 1);
    }

    /// <summary>
    /// Blocks input. For units below level 99, it shows and grants the enemy's experience and waits
    /// 4 s before the rewards. Level 99 units go straight to the rewards.
    /// </summary>
    void UnlockWorldMapProcess()
    {
        blockerGameObject.SetActive(true);
        if (player.saveCharacterDataVO.level < 99)
        {
            ShowExpPopUp(player, enemy.saveCharacterDataVO.exp);
            player.saveCharacterDataVO.IncreaseEXP(enemy.saveCharacterDataVO.exp);
            DoProcess(ShowExpWinCallback, 4f);
        }
        else
        {
            ShowExpWinCallback();
        }
    }

    /// <summary>
    /// Breaks a speed tie with a coin flip, since Random.Range(0, 2) gives 0 or 1. The winner's
    /// meter gets +1, so 100 against 100 becomes 101 against 100, and TurnCalculator runs again
    /// after 2 s.
    /// </summary>
    void DrawSpeedRandom()
    {
        PlaySoundEffect("DrawWin");
        if (UnityEngine.Random.Range(0, 2) == 0)
        {
            Debug.Log("Player win from draw speed.");
            ShowBattlePopUp(false, "Player win", 5, 1f);
            playerTurn += 1;
        }
        else
        {
            Debug.Log("Enemy win from draw speed.");
            ShowBattlePopUp(false, "Enemy win", 5, 1f);
            enemyTurn += 1;
        }

        Debug.Log("<color=#a0c4ff>" + player.characterDataVO.name + " Turn<color=green>(From Draw)</color>: " + playerTurn + ", " 
            + enemy.characterDataVO.name + " Turn<color=green>(From Draw)</color>: " + enemyTurn + "</color>");

        DoProcess(DrawSpeedCallback, 2f);
    }

    void DrawSpeedCallback()
    {
        TurnCalculator();
    }

    /// <summary>
    /// Shows each side's attack speed gain and both meters. The bar fill is the enemy's share of
    /// the combined meters; dividing both by 100 cancels out. Example: meters 20 and 200 give 200 /
    /// 220 ≈ 0.91.
    /// </summary>
    void DoRefreshAttackSpeedHUD()
    {
        playerAttackSpeedPlusText.text = "+" + ConvertStringN0(player.characterDataVO.attackSpeed);
        enemyAttackSpeedPlusText.text = "+" + ConvertStringN0(enemy.characterDataVO.attackSpeed);
        attackSpeedText.text = ConvertStringN0(playerTurn) + " | " + ConvertStringN0(enemyTurn);

        float f_playerTurn = playerTurn;

        Debug.Log("1 playerTurn: " + f_playerTurn);

        f_playerTurn = f_playerTurn / 100f;

        Debug.Log("2 playerTurn: " + f_playerTurn);

        float f_enemyTurn = enemyTurn;

        Debug.Log("1 enemyTurn: " + f_enemyTurn);

        f_enemyTurn = f_enemyTurn / 100f;

        Debug.Log("2 enemyTurn: " + f_enemyTurn);

        Debug.Log("playerTurn / enemyTurn: " + (f_playerTurn / f_enemyTurn));

        float turnAll = f_playerTurn + f_enemyTurn;

        Debug.Log("playerTurn+enemyTurn: " + turnAll);

        attackSpeedImage.fillAmount = (f_enemyTurn / turnAll);
    }

    /// <summary>
    /// Adds a map to the owned list and shows a 7 s popup with its name and the image
    /// "mapImage/{id}". A map already owned returns early with no effects.
    /// </summary>
    void UnlockWorldMap(int id)
    {
        if (playerDataVO.myWorldMaps.Contains(id))
        {
            return;
        }

        PlaySoundEffect("WorldMapUnlock");
        GameObject newWorldMap = Instantiate(worldMapUnlockPopUpPrefab, mainCanvasTransform);
        newWorldMap.GetComponent<ObjectController>().texts[0].text = GetWorldMapDataVO(id).worldMapName;
        Texture2D sampleTexture = Resources.Load<Texture2D>("mapImage/" + id);
        newWorldMap.GetComponent<ObjectController>().images[0].sprite 
            = Sprite.Create(sampleTexture, new Rect(0, 0, sampleTexture.width, sampleTexture.height), new Vector2(0.5f, 0.5f));
        Destroy(newWorldMap, 7f);
        Destroy(Instantiate(worldMapUnlockParticlePrefab), 7f);
        playerDataVO.myWorldMaps.Add(id);
    }

    /// <summary>
    /// Records a beaten map once. Repeated wins add nothing.
    /// </summary>
    void WinWorldMap(int id)
    {
        if (playerDataVO.myWonWorldMaps.Contains(id))
        {
            return;
        }
        playerDataVO.myWonWorldMaps.Add(id);
    }

    /// <summary>
    /// Adds the random text only if the save does not already hold that id.
    /// </summary>
    void WinRandomText(int id)
    {
        Debug.Log("Random text checking.");
        for (int i = 0; i < playerDataVO.randomText.Count; i++)
        {
            if (playerDataVO.randomText[i].id == id)
            {
                return;
            }
        }
        AddRandomText(id);
    }

    /// <summary>
    /// Pays the rewards and ends the battle 4 s later.
    /// </summary>
    void ShowExpWinCallback()
    {
        DoEndBattleReward();

        DoProcess(RewardEndCallback, 4f);
    }

    /// <summary>
    /// Loss path: deducts gold stolen during the battle, shows "Try again." and ends the battle 4 s
    /// later.
    /// </summary>
    void ShowExpLoseCallback()
    {
        if (player.loseGold > 0)
        {
            playerDataVO.gold -= player.loseGold;
            ShowRewardPopUp(-1, 0, "-" + ConvertStringN0(player.loseGold) + " Gold (Stolen)");
            player.loseGold = 0;
        }
        RefreshGoldAndCrystal();

        ShowBattlePopUp(false, "Try again.", 6);
        DoProcess(RewardEndCallback, 4f);
    }

    /// <summary>
    /// Releases the input blocker, then one second later resets for the next monster.
    /// </summary>
    void RewardEndCallback()
    {
        blockerGameObject.SetActive(false);
        DoProcess(EndBattle);
    }

    /// <summary>
    /// Clears the battle texts, hides the defend group, loads the next monster or boss, refreshes
    /// the unit list and empties both HP and SP bars. After a loss or a map unlock it also opens
    /// the main menu.
    /// </summary>
    void EndBattle()
    {
        turnText.text = "";
        playerBuffText.text = "";
        enemyBuffText.text = "";
        groupDefendGameObject.SetActive(false);

        FindNewMonster();
        DoRefreshPlayerData();

        player.SetHealthPointAndSpiritPointFillToZero();
        enemy.SetHealthPointAndSpiritPointFillToZero();

        if (isReturnToMainMenu)
        {
            groupMainMenuGameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Pays gold for a win. The enemy's gold is doubled when skill 49 is in one of the player's
    /// slots, with its effect and cut-in shown; for example, 50 becomes 100. Gold stolen by the
    /// player is then added and gold stolen from the player subtracted. Both adjustments sit inside
    /// the gold branch, so they are settled only when the enemy carries gold. Item drops then roll
    /// in DropRewardCoroutine.
    /// </summary>
    public void DoEndBattleReward()
    {
        // Restarts reward popup stacking from the top position.
        rewardCount = 0;
        if (enemy.saveCharacterDataVO.gold > 0)
        {
            int _gold = enemy.saveCharacterDataVO.gold;

            int luckySkillId = 49;

            if (player.CheckIsHadSkillInSlot(luckySkillId))
            {
                ShowSkillParticle(ConvertStringN0(luckySkillId));
                ShowUnitCutIn(false, GetUnitDataVO(player.saveCharacterDataVO.id).photoName, GetSkillDataVO(luckySkillId).skillName, 0);
                _gold *= 2;
            }

            playerDataVO.gold += _gold;
            ShowRewardPopUp(-1, 0, ConvertStringN0(_gold) + " Gold");

            if (player.stealGold > 0)
            {
                playerDataVO.gold += player.stealGold;
                ShowRewardPopUp(-1, 0, ConvertStringN0(player.stealGold) + " Gold (Steal)");
                player.stealGold = 0;
            }
            if (player.loseGold > 0)
            {
                playerDataVO.gold -= player.loseGold;
                ShowRewardPopUp(-1, 0, "-" + ConvertStringN0(player.loseGold) + " Gold (Stolen)");
                player.loseGold = 0;
            }

            RefreshGoldAndCrystal();
        }

        StartCoroutine(DropRewardCoroutine());
    }

    /// <summary>
    /// Rolls each gear drop and then each unit drop, 0.4 s apart. A roll passes when
    /// Random.Range(0, 100), which gives 0 to 99, is at most the rate. A rate of 0 therefore still
    /// passes 1 time in 100, and 99 or more always passes. Drop ids and rates are read by the same
    /// index, so each rate array must be at least as long as its id array.
    /// </summary>
    IEnumerator DropRewardCoroutine()
    {
        yield return new WaitForSeconds(0.4f);

        for (int i = 0; i < enemy.saveCharacterDataVO.gearDropId.Length; i++)
        {
            if (UnityEngine.Random.Range(0, 100) <= enemy.saveCharacterDataVO.gearDropRate[i])
            {
                ShowRewardPopUp(0, enemy.saveCharacterDataVO.gearDropId[i], "");
                playerDataVO.myGears.Add(enemy.saveCharacterDataVO.gearDropId[i]);

                yield return new WaitForSeconds(0.4f);
            }
        }

        yield return new WaitForSeconds(0.4f);

        for (int i = 0; i < enemy.saveCharacterDataVO.unitDropId.Length; i++)
        {
            if (UnityEngine.Random.Range(0, 100) <= enemy.saveCharacterDataVO.unitDropRate[i])
            {
                // A single unit drop with id −1 means the monster drops itself. The id is replaced
                // with the enemy's own unit id before use.
                if (enemy.saveCharacterDataVO.unitDropRate.Length == 1 && enemy.saveCharacterDataVO.unitDropId[0] == -1)
                {
                    enemy.saveCharacterDataVO.unitDropId[0] = enemy.saveCharacterDataVO.id;
                }

                // A new unit is added unless an owned copy below level 99 exists. In that case
                // every owned copy of the unit under level 99 gains one level instead.
                if (!CheckDuplicateUnit(enemy.saveCharacterDataVO.unitDropId[i]))
                {
                    ShowRewardPopUp(1, enemy.saveCharacterDataVO.unitDropId[i], "");
                    playerDataVO.data.Add(AddNewUnitToSave(enemy.saveCharacterDataVO.unitDropId[i]));
                }
                else
                {
                    ShowRewardPopUp(1, enemy.saveCharacterDataVO.unitDropId[i], "", true);
                    for (int j = 0; j < playerDataVO.data.Count; j++)
                    {
                        if (playerDataVO.data[j].characterDataVO.id == enemy.saveCharacterDataVO.unitDropId[i])
                        {
                            if (playerDataVO.data[j].characterDataVO.level < 99)
                            {
                                playerDataVO.data[j].characterDataVO.IncreaseLevel(1);
                            }
                        }
                    }
                    DoRefreshPlayerData();
                }

                yield return new WaitForSeconds(0.4f);
            }
        }
    }

    /// <summary>
    /// The experience popup removes itself after 5 s.
    /// </summary>
    public void ShowExpPopUp(PlayerController target, int exp)
    {
        GameObject newExpPopUp = Instantiate(expPopUpPrefab, mainCanvasTransform);
        newExpPopUp.GetComponent<ExpPopUpController>().ShowExpPopUp(target, exp);
        Destroy(newExpPopUp, 5f);
    }

    /// <summary>
    /// Spawns one reward line. Type -1 shows the given gold text with the gold icon, 0 a gear by
    /// id, and 1 a unit by id. A star rating of 4 or more also plays "Rare". Only these three types
    /// load a texture, and the sprite is built from it, so no other type can be used. Gear lines
    /// take their star color; others stay white.
    /// </summary>
    public void ShowRewardPopUp(int type, int id, string gold)
    {
        PlaySoundEffect("RewardShow");
        string text = "";
        Texture2D sampleTexture = null;
        if (type == -1)
        {
            text = gold;
            sampleTexture = Resources.Load<Texture2D>("gold");
        }
        else if (type == 0)
        {
            text = "<color=#9eff91>" + GetGearDataVO(id).gearName + "</color>";
            sampleTexture = Resources.Load<Texture2D>("gearImage/" + GetGearDataVO(id).type);

            if (GetGearDataVO(id).star >= 4)
            {
                PlaySoundEffect("Rare");
            }
        }
        else if (type == 1)
        {
            text = "<color=#ff9191>" + GetUnitDataVO(id).name + "</color>";
            sampleTexture = Resources.Load<Texture2D>("miniUnitImage/" + GetUnitDataVO(id).photoName);

            if (GetUnitDataVO(id).star >= 4)
            {
                PlaySoundEffect("Rare");
            }
        }

        GameObject newRewardPopUp = Instantiate(rewardPopUpPrefab, rewardParentTransform);
        Vector2 pos = newRewardPopUp.GetComponent<RectTransform>().anchoredPosition;
        // Each popup sits 100 units below the previous one, so the third since a reset is placed
        // 200 units lower.
        pos.y += -100 * rewardCount;
        newRewardPopUp.GetComponent<RectTransform>().anchoredPosition = pos;
        rewardCount++;

        Color newColor = Color.white;
        if (type == 0)
        {
            newColor = SetImageColorFromStar(GetGearDataVO(id).star);
        }

        newRewardPopUp.GetComponent<RewardPopUpController>().ShowRewardPopUp(text,Sprite.Create(sampleTexture, new Rect(0, 0, sampleTexture.width, sampleTexture.height), new Vector2(0.5f, 0.5f)), newColor);
        Destroy(newRewardPopUp, 5f);
    }

    /// <summary>
    /// Used before shop rewards so that new popups continue below the ones still alive under the
    /// reward parent.
    /// </summary>
    public void ResetRewardCountForShop()
    {
        rewardCount = rewardParentTransform.transform.childCount;
    }

    /// <summary>
    /// Same as the three-argument overload, but for a duplicate unit it appends a note that the
    /// owned copy was levelled instead.
    /// </summary>
    public void ShowRewardPopUp(int type, int id, string gold, bool isDuplicate)
    {
        PlaySoundEffect("RewardShow");
        string text = "";
        Texture2D sampleTexture = null;
        if (type == -1)
        {
            text = gold;
            sampleTexture = Resources.Load<Texture2D>("gold");
        }
        else if (type == 0)
        {
            text = "<color=#9eff91>" + GetGearDataVO(id).gearName + "</color>";
            sampleTexture = Resources.Load<Texture2D>("gearImage/" + GetGearDataVO(id).type);

            if (GetGearDataVO(id).star >= 4)
            {
                PlaySoundEffect("Rare");
            }
        }
        else if (type == 1)
        {
            text = "<color=#ff9191>" + GetUnitDataVO(id).name + "</color>";
            sampleTexture = Resources.Load<Texture2D>("miniUnitImage/" + GetUnitDataVO(id).photoName);

            if (GetUnitDataVO(id).star >= 4)
            {
                PlaySoundEffect("Rare");
            }
        }

        GameObject newRewardPopUp = Instantiate(rewardPopUpPrefab, rewardParentTransform);
        Vector2 pos = newRewardPopUp.GetComponent<RectTransform>().anchoredPosition;
        pos.y += -100 * rewardCount;
        newRewardPopUp.GetComponent<RectTransform>().anchoredPosition = pos;
        rewardCount++;

        Color newColor = Color.white;
        if (type == 0)
        {
            newColor = SetImageColorFromStar(GetGearDataVO(id).star);
        }

        if (isDuplicate)
        {
            text += "\n<color=#f44242>*Owned +1 Lv.</color>";
        }

        newRewardPopUp.GetComponent<RewardPopUpController>().ShowRewardPopUp(text, Sprite.Create(sampleTexture, new Rect(0, 0, sampleTexture.width, sampleTexture.height), new Vector2(0.5f, 0.5f)), newColor);
        Destroy(newRewardPopUp, 5f);
    }

    /// <summary>
    /// Text popup at the player's or enemy's HP point, removed after 2.5 s.
    /// </summary>
    public void ShowBattlePopUp(bool isEnemy, string text)
    {
        RectTransform target = playerHealthPointPopUpPoint;
        if (isEnemy)
        {
            target = enemyHealthPointPopUpPoint;
        }

        GameObject newBattlePopUp = Instantiate(battlePopUpPrefab, target);
        newBattlePopUp.GetComponent<RectTransform>().anchoredPosition = target.anchoredPosition;
        newBattlePopUp.GetComponent<Text>().text = text;
        Destroy(newBattlePopUp, 2.5f);
    }

    /// <summary>
    /// The animation code selects the Animator state. Code 5 also raises the popup 200 units. The
    /// popup lasts 4 s.
    /// </summary>
    public void ShowBattlePopUp(bool isEnemy, string text, int animation)
    {
        RectTransform target = playerHealthPointPopUpPoint;
        if (isEnemy)
        {
            target = enemyHealthPointPopUpPoint;
        }

        GameObject newBattlePopUp = Instantiate(battlePopUpPrefab, target);
        newBattlePopUp.GetComponent<RectTransform>().anchoredPosition = target.anchoredPosition;

        if (animation == 5)
        {
            Vector2 pos = newBattlePopUp.GetComponent<RectTransform>().anchoredPosition;
            pos.y += 200f;
            newBattlePopUp.GetComponent<RectTransform>().anchoredPosition = pos;
        }

        newBattlePopUp.GetComponent<Text>().text = text;
        newBattlePopUp.GetComponent<Animator>().SetInteger("key", animation);
        Destroy(newBattlePopUp, 4f);
    }

    /// <summary>
    /// Codes 0, 7 and 8 turn off the Animator and play through AnimationController instead, each
    /// with its own text color and a random horizontal offset between −0.5 and 0.5. Code 0 also
    /// shifts vertically by up to 0.05, code 7 sits 0.25 above and code 8 sits 0.5 below. Code 5
    /// raises the popup 200 units. timer sets its lifetime.
    /// </summary>
    public void ShowBattlePopUp(bool isEnemy, string text, int animation, float timer)
    {
        RectTransform target = playerHealthPointPopUpPoint;
        if (isEnemy)
        {
            target = enemyHealthPointPopUpPoint;
        }

        GameObject newBattlePopUp = Instantiate(battlePopUpPrefab, target);
        newBattlePopUp.GetComponent<Animator>().SetInteger("key", animation);
        newBattlePopUp.GetComponent<Text>().text = text;
        newBattlePopUp.GetComponent<RectTransform>().anchoredPosition = target.anchoredPosition;

        if (animation == 0)
        {
            newBattlePopUp.GetComponent<Animator>().enabled = false;
            newBattlePopUp.GetComponent<RectTransform>().Translate(new Vector3(UnityEngine.Random.Range(-0.5f, 0.5f), UnityEngine.Random.Range(-0.05f, 0.05f), 0));
            newBattlePopUp.GetComponent<AnimationController>().PlayAnimation(1);
            newBattlePopUp.GetComponent<Text>().text = "<color=#ff0000>" + text + "</color>";
        }
        else if (animation == 5)
        {
            Vector2 pos = newBattlePopUp.GetComponent<RectTransform>().anchoredPosition;
            pos.y += 200f;
            newBattlePopUp.GetComponent<RectTransform>().anchoredPosition = pos;
        }
        else if (animation == 7)
        {
            newBattlePopUp.GetComponent<Animator>().enabled = false;
            newBattlePopUp.GetComponent<RectTransform>().Translate(new Vector3(UnityEngine.Random.Range(-0.5f, 0.5f), 0.25f, 0f));
            newBattlePopUp.GetComponent<AnimationController>().PlayAnimation(1);
            newBattlePopUp.GetComponent<Text>().text = "<color=#00ff3a>" + text + "</color>";
        }
        else if (animation == 8)
        {
            newBattlePopUp.GetComponent<Animator>().enabled = false;
            newBattlePopUp.GetComponent<RectTransform>().Translate(new Vector3(UnityEngine.Random.Range(-0.5f, 0.5f), -0.5f, 0f));
            newBattlePopUp.GetComponent<AnimationController>().PlayAnimation(1);
            newBattlePopUp.GetComponent<Text>().text = "<color=#0061bc>" + text + "</color>";
        }

        Destroy(newBattlePopUp, timer);
    }

    /// <summary>
    /// Launches the basic attack projectile from the attacker's popup point toward the defender,
    /// with one of seven travel sounds (ProjectileMoving01 to 07). The player's shots start 0.4
    /// units left of its point, and enemy shots aim at playerCharacterPoint. This overload passes
    /// takeDamageParticlePrefab to the projectile; the other two pass null.
    /// </summary>
    public void ShowPhysicalAttackParticle(bool isEnemy)
    {
        PlaySoundEffect("ProjectileMoving0" + UnityEngine.Random.Range(1, 8));
        Transform from = playerHealthPointPopUpPoint;
        Transform to = enemyHealthPointPopUpPoint;
        if (isEnemy)
        {
            from = enemyHealthPointPopUpPoint;
            to = playerCharacterPoint;
        }

        GameObject newParticle = Instantiate(physicalAttackParticlePrefab, from);
        Vector3 newVec = new Vector3(from.position.x - 0.4f, from.position.y, from.position.z);
        if (isEnemy)
        {
            newVec = new Vector3(from.position.x, from.position.y, from.position.z);
        }
        newParticle.transform.position = newVec;
        Destroy(newParticle, 2f);
        newParticle.GetComponent<ParticleController>().SetTarget(to, 3.4f, false, false, true, false, false, false, true, takeDamageParticlePrefab, isEnemy);
    }

    /// <summary>
    /// Animation 1 swaps in the first skill particle prefab. The path and timing are otherwise the
    /// same as the basic attack.
    /// </summary>
    public void ShowPhysicalAttackParticle(bool isEnemy, int animation)
    {
        PlaySoundEffect("ProjectileMoving0" + UnityEngine.Random.Range(1, 8));
        Transform from = playerHealthPointPopUpPoint;
        Transform to = enemyHealthPointPopUpPoint;
        if (isEnemy)
        {
            from = enemyHealthPointPopUpPoint;
            to = playerCharacterPoint;
        }

        GameObject particlePrefab = physicalAttackParticlePrefab;
        if (animation == 1)
        {
            particlePrefab = skillParticlePrefab[0];
        }

        GameObject newParticle = Instantiate(particlePrefab, from);
        Vector3 newVec = new Vector3(from.position.x - 0.4f, from.position.y, from.position.z);
        if (isEnemy)
        {
            newVec = new Vector3(from.position.x, from.position.y, from.position.z);
        }
        newParticle.transform.position = newVec;
        Destroy(newParticle, 2f);
        newParticle.GetComponent<ParticleController>().SetTarget(to, 3.4f, false, false, true, false, false, false, true, null, isEnemy);
    }

    /// <summary>
    /// Uses the skill particle prefab whose name equals name, falling back to the basic attack
    /// prefab when none matches.
    /// </summary>
    public void ShowMagicalAttackParticle(bool isEnemy, string name)
    {
        PlaySoundEffect("ProjectileMoving0" + UnityEngine.Random.Range(1, 8));
        Transform from = playerHealthPointPopUpPoint;
        Transform to = enemyHealthPointPopUpPoint;
        if (isEnemy)
        {
            from = enemyHealthPointPopUpPoint;
            to = playerCharacterPoint;
        }

        GameObject particlePrefab = physicalAttackParticlePrefab;
        for (int i = 0; i < skillParticlePrefab.Length; i++)
        {
            if (skillParticlePrefab[i].name == name)
            {
                particlePrefab = skillParticlePrefab[i];
                break;
            }
        }

        GameObject newParticle = Instantiate(particlePrefab, from);
        Vector3 newVec = new Vector3(from.position.x - 0.4f, from.position.y, from.position.z);
        if (isEnemy)
        {
            newVec = new Vector3(from.position.x, from.position.y, from.position.z);
        }
        newParticle.transform.position = newVec;
        Destroy(newParticle, 2f);
        newParticle.GetComponent<ParticleController>().SetTarget(to, 3.4f, false, false, true, false, false, false, true, null, isEnemy);
    }

    /// <summary>
    /// Effect spawned without a parent and removed after 4 s.
    /// </summary>
    public void ShowCriticalFlashParticle()
    {
        Destroy(Instantiate(criticalFlashParticlePrefab), 4f);
    }

    public void ShowPerfectFleeParticle()
    {
        Destroy(Instantiate(perfectDodgeParticlePrefab), 4f);
    }

    /// <summary>
    /// Spawns at the 3D popup point of whichever side spent SP.
    /// </summary>
    public void ShowManaUseParticle(bool isEnemy)
    {
        Transform target = playerPopUpPoint3D;
        if (isEnemy)
        {
            target = enemyPopUpPoint3D;
        }

        GameObject newParticle = Instantiate(manaUseParticlePrefab, target.position, Quaternion.identity);
        newParticle.transform.position = target.position;
        Destroy(newParticle, 4f);
    }

    /// <summary>
    /// Plays the skill effect whose prefab name matches, for example "49" for skill id 49. No match
    /// does nothing.
    /// </summary>
    public void ShowSkillParticle(string name)
    {
        for (int i = 0; i < skillParticlePrefab.Length; i++)
        {
            if (skillParticlePrefab[i].name == name)
            {
                Destroy(Instantiate(skillParticlePrefab[i]), 4f);
                break;
            }
        }
    }

    /// <summary>
    /// Boss deaths, as decided by IsUnitBoss, get their own particle and sound, both placed at the
    /// dying side's HP point.
    /// </summary>
    public void ShowDeadParticle(bool isEnemy, bool isBoss)
    {
        RectTransform target = playerHealthPointPopUpPoint;
        if (isEnemy)
        {
            target = enemyHealthPointPopUpPoint;
        }

        GameObject newParticle = null;
        if (!isBoss)
        {
            PlaySoundEffect("normalDead");
            newParticle = Instantiate(normalDeadParticlePrefab, target);
        }
        else
        {
            PlaySoundEffect("bossDead");
            newParticle = Instantiate(bossDeadParticlePrefab, target);
        }
        newParticle.GetComponent<Transform>().position = target.position;
        Destroy(newParticle, 6f);
    }

    public void ShowOkayPopUp(string title, string description)
    {
        okayController.DoShowConfirm(title, description);
    }
    #endregion

    #region Player Action
    /// <summary>
    /// Passes the start of the attack dial as the callback to player.DoIsMyTurnAndDoPause.
    /// </summary>
    public void PlayerStartAttack()
    {
        player.DoIsMyTurnAndDoPause(PlayerStartAttackCallback);
    }

    void PlayerStartAttackCallback()
    {
        StartCoroutine(StartAttackCoroutine());
    }

    /// <summary>
    /// Resets the needle and the target, arms Update's release watch, and after 0.4 s shows the
    /// dial with the target turned clockwise to a random position. If the button was released
    /// during that wait, ReleaseLeftClick has already graded the attack, and the coroutine stops.
    /// </summary>
    IEnumerator StartAttackCoroutine()
    {
        attackHoldAnim.SetInteger("key", 1);
        playerSkillCheckGameObject.GetComponent<RectTransform>().rotation = new Quaternion(0f, 0f, 0f, 0f);
        targetSkillCheckGameObject.GetComponent<RectTransform>().localRotation = new Quaternion(0f, 0f, 0f, 0f);
        targetSkillCheckGameObject.GetComponent<RectTransform>().Rotate(-Vector3.forward * 180f);

        isMouseReleased = false;
        isAttackCoroutineStart = true;
        isAttackingPressing = false;
        noLerpPower = 0f;

        yield return new WaitForSeconds(0.4f);

        if (isMouseReleased)
        {
            yield break;
        }

        PlaySoundEffect("AttackCheckStart");

        backgroundSkillCheckGameObject.SetActive(true);
        playerSkillCheckGameObject.SetActive(true);
        playerSkillCheckGameObject.GetComponent<RectTransform>().rotation = new Quaternion(0f, 0f, 0f, 0f);
        targetSkillCheckGameObject.SetActive(true);

        // The integer overload of Range is used, so the value is a whole number from 20 to 299
        // degrees.
        float greatValue = UnityEngine.Random.Range(20, 300);

        targetSkillCheckGameObject.GetComponent<RectTransform>().localRotation = new Quaternion(0f, 0f, 0f, 0f);
        targetSkillCheckGameObject.GetComponent<RectTransform>().Rotate(-Vector3.forward * greatValue);

        // Only from here does Update start turning the needle.
        isAttackingPressing = true;
        skillCheckAnim.SetInteger("key", 0);
    }

    /// <summary>
    /// Starts a timed tap check. It replaces any previous check object, resets the tap count,
    /// points the check's canvas at the main camera and runs StartSkillCheck. callback runs once
    /// the check ends.
    /// </summary>
    public void InitSkillCheck(System.Action callback)
    {
        PlaySoundEffect("SkillReady");
        skillCheckTapCount = 0;
        skillCheckCallback = callback;
        if(lastestSkillCheckGameObject!=null)
        {
            Destroy(lastestSkillCheckGameObject);
            lastestSkillCheckGameObject = null;
        }
        isCanSkillCheckTap = false;
        lastestSkillCheckGameObject = Instantiate(skillCheckPrefab);
        lastestSkillCheckGameObject.GetComponent<ObjectController>().gameObjects[0].GetComponent<Canvas>().worldCamera = Camera.main;
        lastestSkillCheckGameObject.GetComponent<ObjectController>().InitSkillCheck();
        StartCoroutine(StartSkillCheck());
    }

    /// <summary>
    /// Timeline: a 3 s wait, then a 5-4-3-2-1 countdown of one second per step during which
    /// isCanSkillCheckTap is true. A 1 s pause follows, then the time-out display, then 1 s more
    /// before the object is destroyed and the callback runs. The whole check takes about 10 s.
    /// </summary>
    IEnumerator StartSkillCheck()
    {
        yield return new WaitForSeconds(3f);

        PlaySoundEffect("SkillCheckStart");

        lastestSkillCheckGameObject.GetComponent<ObjectController>().StartSkillCheck();
        lastestSkillCheckGameObject.GetComponent<ParticleSystem>().Play();
        isCanSkillCheckTap = true;
        lastestSkillCheckGameObject.GetComponent<ObjectController>().texts[0].text = "5";

        yield return new WaitForSeconds(1f);

        lastestSkillCheckGameObject.GetComponent<ObjectController>().texts[0].text = "4";

        yield return new WaitForSeconds(1f);

        PlaySoundEffect("SkillMassLoop");

        lastestSkillCheckGameObject.GetComponent<ObjectController>().texts[0].text = "3";

        yield return new WaitForSeconds(1f);

        lastestSkillCheckGameObject.GetComponent<ObjectController>().texts[0].text = "2";

        yield return new WaitForSeconds(1f);

        lastestSkillCheckGameObject.GetComponent<ObjectController>().texts[0].text = "1";

        yield return new WaitForSeconds(1f);

        isCanSkillCheckTap = false;
        lastestSkillCheckGameObject.GetComponent<ObjectController>().texts[0].text = "";

        yield return new WaitForSeconds(1f);

        PlaySoundEffect("SkillMassEnd");

        lastestSkillCheckGameObject.GetComponent<ObjectController>().SkillCheckTimeOut();

        yield return new WaitForSeconds(1f);
        Destroy(lastestSkillCheckGameObject);
        lastestSkillCheckGameObject = null;

        if(skillCheckCallback!=null)
        {
            skillCheckCallback();
        }
    }

    /// <summary>
    /// Shows the cut-in prefab whose name equals unitPhotoName, replacing any current one. It is
    /// placed 200 units above its default position for the enemy and below for the player, and 400
    /// when animation is 1. Animation 0 also adds the cut-in particle. If no prefab matches,
    /// nothing is shown.
    /// </summary>
    public void ShowUnitCutIn(bool isEnemy, string unitPhotoName, string skillName, int animation)
    {
        if (lastestUnitCutInGameObject != null)
        {
            Destroy(lastestUnitCutInGameObject);
            lastestUnitCutInGameObject = null;
        }

        for (int i = 0; i < unitCutInPrefab.Length; i++)
        {
            if (unitCutInPrefab[i].name == unitPhotoName)
            {
                lastestUnitCutInGameObject = Instantiate(unitCutInPrefab[i], mainCanvasTransform);
                lastestUnitCutInGameObject.GetComponent<Animator>().SetInteger("key", animation);
                Vector2 pos = lastestUnitCutInGameObject.GetComponent<RectTransform>().anchoredPosition;
                if (isEnemy)
                {
                    pos.y += 200f;
                }
                else
                {
                    pos.y -= 200f;
                }
                if (animation == 1)
                {
                    if (isEnemy)
                    {
                        pos.y += 200f;
                    }
                    else
                    {
                        pos.y -= 200f;
                    }
                }
                lastestUnitCutInGameObject.GetComponent<RectTransform>().anchoredPosition = pos;
                lastestUnitCutInGameObject.GetComponent<ObjectController>().InitUnitCutIn(skillName);
                Destroy(lastestUnitCutInGameObject, 5f);
                if (animation == 0)
                {
                    Instantiate(unitCutInParticlePrefab, lastestUnitCutInGameObject.transform);
                }

                break;
            }
        }
    }

    /// <summary>
    /// Writes both fighters' stats into the status panels at text slots 0–18, 20 and 21; slot 19 is
    /// left unchanged. The values come from the Do...Calculate methods of each working copy.
    /// </summary>
    public void RefreshBattleStatus()
    {
        playerBattleStatusUIController.texts[0].text = "STR: " + ConvertStringN0(player.characterDataVO.sStr);
        playerBattleStatusUIController.texts[1].text = "AGI: " + ConvertStringN0(player.characterDataVO.sAgi);
        playerBattleStatusUIController.texts[2].text = "VIT: " + ConvertStringN0(player.characterDataVO.sVit);
        playerBattleStatusUIController.texts[3].text = "INT: " + ConvertStringN0(player.characterDataVO.sInt);
        playerBattleStatusUIController.texts[4].text = "DEX: " + ConvertStringN0(player.characterDataVO.sDex);
        playerBattleStatusUIController.texts[5].text = "LUK: " + ConvertStringN0(player.characterDataVO.sLuk);

        playerBattleStatusUIController.texts[6].text = "HP: " + ConvertStringN0(player.characterDataVO.DoHealthPointCalculate());
        playerBattleStatusUIController.texts[7].text = "SP: " + ConvertStringN1(player.characterDataVO.DoSpiritPointCalculate());
        playerBattleStatusUIController.texts[8].text = "P.ATK: " + ConvertStringN0(player.characterDataVO.DoPhysicalAttackCalculate());
        playerBattleStatusUIController.texts[9].text = "M.ATK: " + ConvertStringN0(player.characterDataVO.DoMagicAttackCalculate());
        playerBattleStatusUIController.texts[10].text = "P.DEF: " + ConvertStringN0(player.characterDataVO.DoPhysicalDefenseCalculate());
        playerBattleStatusUIController.texts[11].text = "M.DEF: " + ConvertStringN0(player.characterDataVO.DoMagicDefenseCalculate());

        playerBattleStatusUIController.texts[12].text = "Flee: " + ConvertStringN1(player.characterDataVO.DoFleeRateCalculate()) + "%";
        playerBattleStatusUIController.texts[13].text = "Perfect Flee: " + ConvertStringN1(player.characterDataVO.DoPerfectFleeRateCalculate()) + "%";
        playerBattleStatusUIController.texts[14].text = "Hit: " + ConvertStringN1(player.characterDataVO.DoHitRateCalculate()) + "%";
        playerBattleStatusUIController.texts[15].text = "Critical: " + ConvertStringN1(player.characterDataVO.DoCriticalRateCalculate()) + "%";
        playerBattleStatusUIController.texts[16].text = "Critical DEF: x" + ConvertStringN1(player.characterDataVO.DoCriticalDefenseRateCalculate());
        playerBattleStatusUIController.texts[17].text = "Critical DMG: x" + ConvertStringN1(player.characterDataVO.DoCriticalDamageCalculate());
        playerBattleStatusUIController.texts[18].text = "ASPD: " + ConvertStringN0(player.characterDataVO.DoAttackSpeedCalculate());

        playerBattleStatusUIController.texts[20].text = "HP Regen: " + ConvertStringN0(player.characterDataVO.DoHealthPointRegenerationCalculate());
        playerBattleStatusUIController.texts[21].text = "SP Regen: " + ConvertStringN1(player.characterDataVO.DoSpiritPointRegenerationCalculate());

        enemyBattleStatusUIController.texts[0].text = "STR: " + ConvertStringN0(enemy.characterDataVO.sStr);
        enemyBattleStatusUIController.texts[1].text = "AGI: " + ConvertStringN0(enemy.characterDataVO.sAgi);
        enemyBattleStatusUIController.texts[2].text = "VIT: " + ConvertStringN0(enemy.characterDataVO.sVit);
        enemyBattleStatusUIController.texts[3].text = "INT: " + ConvertStringN0(enemy.characterDataVO.sInt);
        enemyBattleStatusUIController.texts[4].text = "DEX: " + ConvertStringN0(enemy.characterDataVO.sDex);
        enemyBattleStatusUIController.texts[5].text = "LUK: " + ConvertStringN0(enemy.characterDataVO.sLuk);

        enemyBattleStatusUIController.texts[6].text = "HP: " + ConvertStringN0(enemy.characterDataVO.DoHealthPointCalculate());
        enemyBattleStatusUIController.texts[7].text = "SP: " + ConvertStringN1(enemy.characterDataVO.DoSpiritPointCalculate());
        enemyBattleStatusUIController.texts[8].text = "P.ATK: " + ConvertStringN0(enemy.characterDataVO.DoPhysicalAttackCalculate());
        enemyBattleStatusUIController.texts[9].text = "M.ATK: " + ConvertStringN0(enemy.characterDataVO.DoMagicAttackCalculate());
        enemyBattleStatusUIController.texts[10].text = "P.DEF: " + ConvertStringN0(enemy.characterDataVO.DoPhysicalDefenseCalculate());
        enemyBattleStatusUIController.texts[11].text = "M.DEF: " + ConvertStringN0(enemy.characterDataVO.DoMagicDefenseCalculate());

        enemyBattleStatusUIController.texts[12].text = "Flee: " + ConvertStringN1(enemy.characterDataVO.DoFleeRateCalculate()) + "%";
        enemyBattleStatusUIController.texts[13].text = "Perfect Flee: " + ConvertStringN1(enemy.characterDataVO.DoPerfectFleeRateCalculate()) + "%";
        enemyBattleStatusUIController.texts[14].text = "Hit: " + ConvertStringN1(enemy.characterDataVO.DoHitRateCalculate()) + "%";
        enemyBattleStatusUIController.texts[15].text = "Critical: " + ConvertStringN1(enemy.characterDataVO.DoCriticalRateCalculate()) + "%";
        enemyBattleStatusUIController.texts[16].text = "Critical DEF: x" + ConvertStringN1(enemy.characterDataVO.DoCriticalDefenseRateCalculate());
        enemyBattleStatusUIController.texts[17].text = "Critical DMG: x" + ConvertStringN1(enemy.characterDataVO.DoCriticalDamageCalculate());
        enemyBattleStatusUIController.texts[18].text = "ASPD: " + ConvertStringN0(enemy.characterDataVO.DoAttackSpeedCalculate());

        enemyBattleStatusUIController.texts[20].text = "HP Regen: " + ConvertStringN0(enemy.characterDataVO.DoHealthPointRegenerationCalculate());
        enemyBattleStatusUIController.texts[21].text = "SP Regen: " + ConvertStringN1(enemy.characterDataVO.DoSpiritPointRegenerationCalculate());
    }

    /// <summary>
    /// Unit ids 0 to 21 and 91 count as bosses. Here that only changes the death effect and sound.
    /// </summary>
    public bool IsUnitBoss(int id)
    {
        if (id == 0 || id == 1 || id == 2 || id == 3 || id == 4 || id == 5 || id == 6 || id == 7 || id == 8 || id == 9
            || id == 10 || id == 11 || id == 12 || id == 13 || id == 14 || id == 15 || id == 16 || id == 17 || id == 18 || id == 19 || id == 20
            || id == 21 || id == 91)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Copies the random text with this id from the table into the save. No duplicate check happens
    /// here; WinRandomText does that. An unknown id adds nothing.
    /// </summary>
    public void AddRandomText(int id)
    {
        for (int i = 0; i < randomTextVO.data.Length; i++)
        {
            if (randomTextVO.data[i].id == id)
            {
                PlayerDataVO.RandomTextData newVO = new PlayerDataVO.RandomTextData();
                newVO.id = randomTextVO.data[i].id;
                newVO.photoName = randomTextVO.data[i].photoName;
                newVO.rtDescriptionTH = randomTextVO.data[i].rtDescriptionTH;
                newVO.rtDescription = randomTextVO.data[i].rtDescription;
                playerDataVO.randomText.Add(newVO);
                Debug.Log("Random text added.");
                break;
            }
        }
    }

    /// <summary>
    /// Picks a saved random text uniformly, showing it in Thai when the language is 1 and in
    /// English otherwise. An empty list shows nothing.
    /// </summary>
    void ShowRandomText()
    {
        if (playerDataVO.randomText.Count == 0)
        {
            return;
        }
        PlayerDataVO.RandomTextData randomText = playerDataVO.randomText[UnityEngine.Random.Range(0, playerDataVO.randomText.Count)];
        string text = randomText.rtDescription;
        if (GetCurrentLanguage() == 1)
        {
            text = randomText.rtDescriptionTH;
        }
        Instantiate(randomTextPopUpPrefab, mainCanvasTransform).GetComponent<RandomTextController>().Init(text, randomText.photoName);
    }
    #endregion

    #region Audio
    /// <summary>
    /// Play sound effect in game.
    /// </summary>
    /// <param name="name"></param>
    public void PlaySoundEffect(string name)
    {
        // Sound effects are skipped entirely while SFX is switched off in the save.
        if (playerDataVO.isSFXOff)
        {
            return;
        }

        AudioClip newClip = null;

        // The first clip with a matching name is used. An unknown name plays nothing.
        for (int i = 0; i < audioClips.Length; i++)
        {
            if (audioClips[i].name == name)
            {
                newClip = audioClips[i];
                break;
            }
        }

        if (newClip != null)
        {
            // Each effect gets a new child object, destroyed one second after the clip ends, so
            // overlapping effects do not cut each other off.
            GameObject newAudio = Instantiate(audioPrefab, transform);
            newAudio.GetComponent<AudioSource>().clip = newClip;
            newAudio.GetComponent<AudioSource>().volume = sfxVolume;
            newAudio.GetComponent<AudioSource>().Play();
            Destroy(newAudio, newAudio.GetComponent<AudioSource>().clip.length + 1f);
        }
    }

    /// <summary>
    /// Same as the plain overload, but playback is delayed through AudioController.DelayPlay and
    /// the object's lifetime grows by the delay.
    /// </summary>
    public void PlaySoundEffect(string name, float startDelay)
    {
        if (playerDataVO.isSFXOff)
        {
            return;
        }

        AudioClip newClip = null;

        for (int i = 0; i < audioClips.Length; i++)
        {
            if (audioClips[i].name == name)
            {
                newClip = audioClips[i];
                break;
            }
        }

        if (newClip != null)
        {
            GameObject newAudio = Instantiate(audioPrefab, transform);
            newAudio.GetComponent<AudioSource>().clip = newClip;
            newAudio.GetComponent<AudioSource>().volume = sfxVolume;

            newAudio.GetComponent<AudioController>().DelayPlay(startDelay);

            Destroy(newAudio, newAudio.GetComponent<AudioSource>().clip.length + 1f + startDelay);
        }
    }

    /// <summary>
    /// Also passes an action code to DelayPlay, whose meaning lives in AudioController.
    /// </summary>
    public void PlaySoundEffect(string name, float startDelay, int action)
    {
        if (playerDataVO.isSFXOff)
        {
            return;
        }

        AudioClip newClip = null;

        for (int i = 0; i < audioClips.Length; i++)
        {
            if (audioClips[i].name == name)
            {
                newClip = audioClips[i];
                break;
            }
        }

        if (newClip != null)
        {
            GameObject newAudio = Instantiate(audioPrefab, transform);
            newAudio.GetComponent<AudioSource>().clip = newClip;
            newAudio.GetComponent<AudioSource>().volume = sfxVolume;

            newAudio.GetComponent<AudioController>().DelayPlay(startDelay, action);

            Destroy(newAudio, newAudio.GetComponent<AudioSource>().clip.length + 1f + startDelay);
        }
    }

    /// <summary>
    /// Set music on or off.
    /// </summary>
    /// <param name="isOff"></param>
    public void SetMusicVolume(bool isOff)
    {
        // Mute sets bgmVolume to 0, which also becomes the target of any later fade-in. Unmute
        // restores 0.08.
        if (isOff)
        {
            bgmVolume = 0f;
        }
        else
        {
            bgmVolume = 0.08f;
        }
        this.gameObject.GetComponent<AudioSource>().volume = bgmVolume;
    }

    /// <summary>
    /// Play background music.
    /// </summary>
    /// <param name="name"></param>
    public void PlayMusic(string name, bool isFade, float fadePower)
    {
        // While music is off, this keeps bgmVolume at 0. It never raises the volume, so turning
        // music back on depends on SetMusicVolume(false).
        if (playerDataVO.isBGMOff)
        {
            SetMusicVolume(playerDataVO.isBGMOff);
        }

        AudioClip newClip = null;

        for (int i = 0; i < audioClips.Length; i++)
        {
            if (audioClips[i].name == name)
            {
                newClip = audioClips[i];
                break;
            }
        }

        // An unknown clip name stops any fade in progress and keeps the current track playing.
        if (newClip != null)
        {
            nextBGM = newClip;

            // Without a fade the clip starts at once. The timer is still reset, but isFadingBGM
            // stays false, so Update does not fade.
            if (!isFade)
            {
                this.gameObject.GetComponent<AudioSource>().clip = nextBGM;
                this.gameObject.GetComponent<AudioSource>().volume = bgmVolume;
                this.gameObject.GetComponent<AudioSource>().Play();
            }

            // A fade lasts at most 4 s. Example: with power 0.03 and volume 0.08, going silent
            // takes about 2.7 s, so the fade-in is cut off at 4 s and the volume snaps to 0.08.
            // With power 0.06, both halves finish in about 2.7 s.
            fadeBGMTimer = 4f;
            isFadingBGM = isFade;
            fadeBGMPower = fadePower;
        }
        else
        {
            isFadingBGM = false;
        }
    }
    #endregion

    #region Buy Crystal
    /// <summary>
    /// Starts a crystal purchase by offering gold or crystal payment with both prices and the item
    /// name. The chosen callback checks funds and asks for confirmation, and DoBuyCrystalCallback
    /// then charges and grants the item. currentBuyId is shared by all three steps.
    /// </summary>
    public void DoBuyCrystal(int id)
    {
        currentBuyId = id;
        goldOrCrystalController.DoGoldOrCrystal(BuyWithGoldCallback, BuyWithCrystalCallback, ConvertStringN0(GetCrystalDataVO(currentBuyId).goldPrice), ConvertStringN0(GetCrystalDataVO(currentBuyId).crystalPrice)
            , GetCrystalDataVO(currentBuyId).crystalName);
    }

    /// <summary>
    /// Gold path. If the player cannot afford a positive price, a "not enough gold" message is
    /// shown in the saved language and the purchase stops. A price of 0 skips the check. Otherwise
    /// the price is remembered and charged only after confirmation.
    /// </summary>
    void BuyWithGoldCallback()
    {
        isBuyWithGold = true;

        lastGoldPrice = 0;
        if (GetCrystalDataVO(currentBuyId).goldPrice > 0)
        {
            if (playerDataVO.gold < GetCrystalDataVO(currentBuyId).goldPrice)
            {
                if (GetCurrentLanguage() == 0)
                {
                    ShowOkayPopUp("Not enough gold", "Come back when you had more gold.");
                }
                else if (GetCurrentLanguage() == 1)
                {
                    ShowOkayPopUp("Gold ไม่พอ", "โปรดกลับมาอีกครั้งเมื่อมี Gold มากกว่านี้");
                }
                return;
            }
        }

        lastGoldPrice = GetCrystalDataVO(currentBuyId).goldPrice;
        RefreshGoldAndCrystal();
        if (GetCurrentLanguage() == 0)
        {
            confirmController.DoShowConfirm("Buy " + GetCrystalDataVO(currentBuyId).crystalName, GetCrystalDataVO(currentBuyId).crystalDescription, DoBuyCrystalCallback);

        }
        else if (GetCurrentLanguage() == 1)
        {
            confirmController.DoShowConfirm("ซื้อ " + GetCrystalDataVO(currentBuyId).crystalName, GetCrystalDataVO(currentBuyId).crystalDescriptionTH, DoBuyCrystalCallback);
        }
    }

    /// <summary>
    /// Crystal path, with the same checks and flow as the gold path.
    /// </summary>
    void BuyWithCrystalCallback()
    {
        isBuyWithGold = false;

        lastCrystalPrice = 0;
        if (GetCrystalDataVO(currentBuyId).crystalPrice > 0)
        {
            if (playerDataVO.crystal < GetCrystalDataVO(currentBuyId).crystalPrice)
            {
                if (GetCurrentLanguage() == 0)
                {
                    ShowOkayPopUp("Not enough crystal", "Come back when you had more crystal.");
                }
                else if (GetCurrentLanguage() == 1)
                {
                    ShowOkayPopUp("Crystal ไม่พอ", "โปรดกลับมาอีกครั้งเมื่อมี Crystal มากกว่านี้");
                }
                return;
            }
        }

        lastCrystalPrice = GetCrystalDataVO(currentBuyId).crystalPrice;
        RefreshGoldAndCrystal();
        if (GetCurrentLanguage() == 0)
        {
            confirmController.DoShowConfirm("Buy " + GetCrystalDataVO(currentBuyId).crystalName, GetCrystalDataVO(currentBuyId).crystalDescription, DoBuyCrystalCallback);

        }
        else if (GetCurrentLanguage() == 1)
        {
            confirmController.DoShowConfirm("ซื้อ " + GetCrystalDataVO(currentBuyId).crystalName, GetCrystalDataVO(currentBuyId).crystalDescriptionTH, DoBuyCrystalCallback);
        }
    }

    /// <summary>
    /// Confirmed purchase. It charges the remembered price and then draws a random id from a star
    /// tier. Crystal type 1 gives a unit: a new copy, or +1 level to copies below 99 when one
    /// exists. Type 2 gives a gear added to myGears. It shows the result popup and star-colored
    /// particles, plays "Rare" 2 s later for 4 stars or more, and saves.
    /// </summary>
    void DoBuyCrystalCallback()
    {
        isBuyCrystalShowUp = false;

        PlaySoundEffect("Buy");
        PlaySoundEffect("GachaponOpen");

        if (isBuyWithGold)
        {
            playerDataVO.gold -= lastGoldPrice;
        }
        else
        {
            playerDataVO.crystal -= lastCrystalPrice;
        }

        RefreshGoldAndCrystal();

        int id = 0;
        bool isDuplicate = false;

        // Shop ids map to star tiers in GetStarUnit and GetStarGear. An id outside those maps
        // yields 0.
        if (GetCrystalDataVO(currentBuyId).type == 1)
        {
            id = GetStarUnit(currentBuyId);
        }
        else if (GetCrystalDataVO(currentBuyId).type == 2)
        {
            id = GetStarGear(currentBuyId);
        }

        var newGadget = Instantiate(crystalPopUpPrefab, mainCanvasTransform);
        lastBuyCrystalPopUpGameObject = newGadget;

        if (GetCrystalDataVO(currentBuyId).type == 1)
        {
            string name = GetUnitDataVO(id).name;
            isDuplicate = CheckDuplicateUnit(id);

            if (!isDuplicate)
            {
                playerDataVO.data.Add(AddNewUnitToSave(id));
            }
            else
            {
                name += "\n<color=#f44242>*Owned +1 Lv.</color>";
                for (int j = 0; j < playerDataVO.data.Count; j++)
                {
                    if (playerDataVO.data[j].characterDataVO.id == id)
                    {
                        if (playerDataVO.data[j].characterDataVO.level < 99)
                        {
                            playerDataVO.data[j].characterDataVO.IncreaseLevel(1);
                        }
                    }
                }
                DoRefreshPlayerData();
            }

            newGadget.GetComponent<CrystalPopUpController>().DoShowUnitCrystalGet(GetUnitDataVO(id).photoName,
                GetCrystalDataVO(currentBuyId).crystalName, name, id, isDuplicate);
            Destroy(newGadget, 6f);

            newGadget = Instantiate(crystalPopUpStarParticlePrefab);
            var starParticleMain = newGadget.GetComponent<ParticleSystem>().main;
            starParticleMain.startColor = SetImageColorFromStar(GetUnitDataVO(id).star);
            Destroy(newGadget, 5f);

            if (GetUnitDataVO(id).star >= 4)
            {
                PlaySoundEffect("Rare", 2f, 1);
            }
        }
        else if (GetCrystalDataVO(currentBuyId).type == 2)
        {
            newGadget.GetComponent<CrystalPopUpController>().DoShowGearCrystalGet(GetGearDataVO(id).type,
                GetCrystalDataVO(currentBuyId).crystalName, GetGearDataVO(id).gearName, GetGearDataVO(id).star, id, false);
            Destroy(newGadget, 6f);

            playerDataVO.myGears.Add(id);

            newGadget = Instantiate(crystalPopUpStarParticlePrefab);
            var starParticleMain = newGadget.GetComponent<ParticleSystem>().main;
            starParticleMain.startColor = SetImageColorFromStar(GetGearDataVO(id).star);
            Destroy(newGadget, 5f);

            if (GetGearDataVO(id).star >= 4)
            {
                PlaySoundEffect("Rare", 2f, 1);
            }
        }

        Destroy(Instantiate(crystalPopUpParticlePrefab), 8f);

        Save();
    }

    /// <summary>
    /// Five shop panels each show gold at the even text indexes and crystals at the odd ones.
    /// </summary>
    public void RefreshGoldAndCrystal()
    {
        getShopUIController.texts[0].text = ConvertStringN0(playerDataVO.gold);
        getShopUIController.texts[1].text = ConvertStringN0(playerDataVO.crystal);

        getShopUIController.texts[2].text = ConvertStringN0(playerDataVO.gold);
        getShopUIController.texts[3].text = ConvertStringN0(playerDataVO.crystal);

        getShopUIController.texts[4].text = ConvertStringN0(playerDataVO.gold);
        getShopUIController.texts[5].text = ConvertStringN0(playerDataVO.crystal);

        getShopUIController.texts[6].text = ConvertStringN0(playerDataVO.gold);
        getShopUIController.texts[7].text = ConvertStringN0(playerDataVO.crystal);

        getShopUIController.texts[8].text = ConvertStringN0(playerDataVO.gold);
        getShopUIController.texts[9].text = ConvertStringN0(playerDataVO.crystal);
    }

    /// <summary>
    /// Odd shop ids 1, 3, 5, 7, 9 and 11 draw a unit from star lists 1 to 6; for example, id 5
    /// picks uniformly from unit3Star. Other ids give 0. The chosen list must not be empty.
    /// </summary>
    int GetStarUnit(int id)
    {
        if (id == 1)
        {
            return unit1Star[UnityEngine.Random.Range(0, unit1Star.Count)];
        }
        else if (id == 3)
        {
            return unit2Star[UnityEngine.Random.Range(0, unit2Star.Count)];
        }
        else if (id == 5)
        {
            return unit3Star[UnityEngine.Random.Range(0, unit3Star.Count)];
        }
        else if (id == 7)
        {
            return unit4Star[UnityEngine.Random.Range(0, unit4Star.Count)];
        }
        else if (id == 9)
        {
            return unit5Star[UnityEngine.Random.Range(0, unit5Star.Count)];
        }
        else if (id == 11)
        {
            return unit6Star[UnityEngine.Random.Range(0, unit6Star.Count)];
        }

        return 0;
    }

    /// <summary>
    /// Even shop ids 2 to 12 do the same for gear stars 1 to 6.
    /// </summary>
    int GetStarGear(int id)
    {
        if (id == 2)
        {
            return gear1Star[UnityEngine.Random.Range(0, gear1Star.Count)];
        }
        else if (id == 4)
        {
            return gear2Star[UnityEngine.Random.Range(0, gear2Star.Count)];
        }
        else if (id == 6)
        {
            return gear3Star[UnityEngine.Random.Range(0, gear3Star.Count)];
        }
        else if (id == 8)
        {
            return gear4Star[UnityEngine.Random.Range(0, gear4Star.Count)];
        }
        else if (id == 10)
        {
            return gear5Star[UnityEngine.Random.Range(0, gear5Star.Count)];
        }
        else if (id == 12)
        {
            return gear6Star[UnityEngine.Random.Range(0, gear6Star.Count)];
        }

        return 0;
    }
    #endregion

    #region Ads
    /// <summary>
    /// Replaces any existing banner with a new request for a banner at the bottom of the screen.
    /// The load handler shows it only if no battle has started, and otherwise destroys it.
    /// </summary>
    public void ShowBanner()
    {
        if (bannerView != null)
        {
            DestroyBanner();
        }
        bannerView = new GoogleMobileAds.Api.BannerView(bannerId, GoogleMobileAds.Api.AdSize.SmartBanner, GoogleMobileAds.Api.AdPosition.Bottom);
        GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
        bannerView.LoadAd(request);
        // The handler is attached to this banner instance only, so each new banner needs its own
        // subscription.
        bannerView.OnAdLoaded += this.BannerHandleOnAdLoaded;
    }
    public void BannerHandleOnAdLoaded(object sender, EventArgs args)
    {
        if (!isBattleStarted)
        {
            bannerView.Show();
        }
        else
        {
            DestroyBanner();
        }
    }
    /// <summary>
    /// Expects a banner created earlier by ShowBanner.
    /// </summary>
    public void DestroyBanner()
    {
        bannerView.Destroy();
    }
    /// <summary>
    /// Requests an interstitial with the saving overlay shown. Once loaded, the ad is shown.
    /// Closing it grants 1 crystal through PosterHandleOnAdRewarded, which also saves. A load
    /// failure shows a short message in the saved language.
    /// </summary>
    public void ShowPoster()
    {
        savingGameObject.SetActive(true);
        interstitial = new GoogleMobileAds.Api.InterstitialAd(interId);
        GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
        interstitial.LoadAd(request);
        interstitial.OnAdLoaded += this.PosterHandleOnAdLoaded;
        interstitial.OnAdClosed += this.PosterHandleOnAdRewarded;
        interstitial.OnAdFailedToLoad += this.PosterHandleRewardBasedVideoFailedToLoad;
    }
    /// <summary>
    /// The message lasts 3 s and is shown in Thai when the language is 1.
    /// </summary>
    public void PosterHandleRewardBasedVideoFailedToLoad(object sender, EventArgs args)
    {
        var newGadget = Instantiate(failedToLoadAdsPrefab, mainCanvasTransform);
        newGadget.GetComponent<ObjectController>().texts[0].text = "Currently had no Ads. Please try again.";

        if (GetCurrentLanguage() == 1)
        {
            newGadget.GetComponent<ObjectController>().texts[0].text = "ยังไม่มีโฆษณา โปรดลองใหม่ภายหลัง";
        }

        Destroy(newGadget, 3f);

        savingGameObject.SetActive(false);
    }
    public void PosterHandleOnAdLoaded(object sender, EventArgs args)
    {
        savingGameObject.SetActive(false);
        interstitial.Show();
    }
    /// <summary>
    /// Bound to OnAdClosed, so the crystal is granted whenever a shown interstitial is dismissed.
    /// </summary>
    public void PosterHandleOnAdRewarded(object sender, EventArgs args)
    {
        savingGameObject.SetActive(false);
        DestroyPoster();

        var newGadget = Instantiate(crystalBoughtPopUpPrefab, mainCanvasTransform);
        newGadget.GetComponent<ObjectController>().texts[0].text = "+1 Crystal";
        Destroy(newGadget, 5f);

        playerDataVO.crystal += 1;

        PlaySoundEffect("Buy");
        PlaySoundEffect("GachaponOpen");

        RefreshGoldAndCrystal();

        Save();
    }
    public void DestroyPoster()
    {
        interstitial.Destroy();
    }
    /// <summary>
    /// The rewarded video uses the handlers bound once in Awake. Its reward handler grants 2
    /// crystals and saves.
    /// </summary>
    public void ShowVideo()
    {
        savingGameObject.SetActive(true);
        GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
        this.rewardBasedVideo.LoadAd(request, rewardId);
    }
    public void VideoHandleRewardBasedVideoFailedToLoad(object sender, EventArgs args)
    {
        var newGadget = Instantiate(failedToLoadAdsPrefab, mainCanvasTransform);
        newGadget.GetComponent<ObjectController>().texts[0].text = "Currently had no Ads. Please try again.";

        if (GetCurrentLanguage() == 1)
        {
            newGadget.GetComponent<ObjectController>().texts[0].text = "ยังไม่มีโฆษณา โปรดลองใหม่ภายหลัง";
        }


        Destroy(newGadget, 3f);

        savingGameObject.SetActive(false);
    }
    public void VideoHandleOnAdLoaded(object sender, EventArgs args)
    {
        savingGameObject.SetActive(false);
        rewardBasedVideo.Show();
    }

    public void VideoHandleOnAdRewarded(object sender, EventArgs args)
    {
        savingGameObject.SetActive(false);

        var newGadget = Instantiate(crystalBoughtPopUpPrefab, mainCanvasTransform);
        newGadget.GetComponent<ObjectController>().texts[0].text = "+2 Crystal";
        Destroy(newGadget, 5f);

        playerDataVO.crystal += 2;

        PlaySoundEffect("Buy");
        PlaySoundEffect("GachaponOpen");

        RefreshGoldAndCrystal();

        Save();
    }
    #endregion

    #region Time Utility
    /// <summary>
    /// Only one pending callback exists at a time. A second DoProcess before the first delay ends
    /// replaces it, and both delays then call the newer callback. The battle flow therefore chains
    /// these calls one after another.
    /// </summary>
    System.Action processCallback;

    /// <summary>
    /// Runs callback after the default one-second delay.
    /// </summary>
    public void DoProcess(System.Action callback)
    {
        processCallback = callback;
        StartCoroutine(Process());
    }
    
    /// <summary>
    /// Runs callback after timer seconds.
    /// </summary>
    public void DoProcess(System.Action callback, float timer)
    {
        processCallback = callback;
        StartCoroutine(Process(timer));
    }
    IEnumerator Process()
    {
        yield return new WaitForSeconds(1f);
        processCallback();
    }
    IEnumerator Process(float timer)
    {
        yield return new WaitForSeconds(timer);
        processCallback();
    }
    #endregion
}
