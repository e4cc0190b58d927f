// The game's Unity scene and prefabs as the editor held them: the splash screen, the game prefab it enters,
// and every prefab the scripts instantiate. Art and sound are blank placeholders named as the scripts look them up.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the whole scene and prefab tree in code through small static builders; the only shared
/// state is the prefabs list, which Pre fills while building and Load empties after handing each
/// root to the host.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Both StatusPage and the two battle status panels take their texts from this one list in
    /// order, so the same index names the same stat in each: 22 names, of which the first six (Str
    /// to Luk) become upgrade rows and the other 16 plain texts.
    /// </summary>
    const string Stats = "Str Agi Vit Int Dex Luk HP SP PAtk MAtk PDef MDef Flee PerfectFlee Hit Critical CriticalDef CriticalDmg AttackSpeed StatusPoint HPRegen SPRegen";
    /// <summary>
    /// Each name becomes an AudioClip in gc.audioClips, and these 35 come first, ahead of the
    /// numbered and per-map names that Game appends.
    /// </summary>
    const string Effects = "Rare GachaponOpen Buy RewardShow PerfectDodge ButtonPressed CloseButtonPressed StatusUpgrade GearEquip MainMenu normalDead bossDead"
        + " ZeroDamage WorldMapUnlock Stun SkillStart SkillReady SkillMassLoop SkillMassEnd SkillCheckStart SkillCheckPress MouseUp ManaUsing Lose LevelUp01"
        + " Heal DrawWin DrawSpeed Dodge Debuff Critical Buff BossAlert BladeFastSwing01 AttackCheckStart";

    /// <summary>
    /// Roots marked as prefabs while the tree is built; because the field is static, Load clears it
    /// after use so a second Load starts with none left over.
    /// </summary>
    static readonly List<GameObject> prefabs = new List<GameObject>();

    // What each dropdown's onValueChanged calls.
    public static readonly Dictionary<string, Action> DropdownChanged = new Dictionary<string, Action>
    {
        ["StarFilter"] = () => GearController.Instance.DoRefreshFilter(),
        ["TypeFilter"] = () => GearController.Instance.DoRefreshFilter(),
        ["UnitStarFilter"] = () => UnitController.Instance.DoRefreshFilter(),
        ["LanguageDropdown"] = () => GameController.Instance.DoSetLanguageFromDropdown(),
    };

    // A fresh start, as a new process has it: the scene loaded, Awake and OnEnable done, no frame run yet.
    public static void Load(string dataDir, int seed, bool noAds)
    {
        // The host is reset before any of its settings are assigned and before any object is
        // built.
        EngineHost.Reset();
        EngineHost.DataPath = dataDir;
        // Program passes either --seed or the tick count, so a run with the same seed and script
        // repeats whatever the game draws from UnityEngine.Random.
        UnityEngine.Random.InitState(seed);
        // With --no-ads the ads stub is told to fail its loads.
        GoogleMobileAds.Api.MobileAds.FailLoads = noAds;
        // These GameController fields are static and so outlive a previous load in the same
        // process; setting them here gives each load the same starting values.
        GameController.isBattleStarted = GameController.isCanSkillCheckTap = false;
        GameController.skillCheckTapCount = 0;
        // Every object below is created between BeginLoad and EndLoad, and the prefabs are handed
        // over before EndLoad.
        EngineHost.BeginLoad();
        // At start the scene's roots are only this camera and the splash screen; Audio and
        // GameController are marked as prefabs.
        Obj("Main Camera", null, typeof(Camera));
        // One Audio prefab serves as audioPrefab for both the splash screen and GameController.
        GameObject audio = Pre("Audio", typeof(AudioSource), typeof(AudioController));
        // Game is built first because the splash screen needs its root as enterGamePrefab.
        Splash(Game(audio), audio);
        // Runs only after every tree is complete, so each prefab is made with all of its children,
        // in the order Pre marked them.
        prefabs.ForEach(EngineHost.MakePrefab);
        // Emptied so the next Load does not register these roots again.
        prefabs.Clear();
        EngineHost.EndLoad();
    }

    static void Splash(GameObject game, GameObject audio)
    {
        // A root of the scene, with the AudioSource and Animator the controller's fields point
        // back to.
        SplashScreenController s = Add<SplashScreenController>("SplashScreen", null, typeof(AudioSource), typeof(Animator));
        Transform t = s.transform;
        // Indexes 0 Logo, 1 Intro, 2 Title, 3 TapToStart, 4 Background, 5 Loading; Title,
        // TapToStart and Loading start inactive.
        s.gameObjects = new[] { Obj("Logo", t, typeof(Image)), Obj("Intro", t, typeof(Image)), Off(Obj("Title", t, typeof(Image))),
            Off(Txt("TapToStart", t, "Tap to start").gameObject), Obj("Background", t, typeof(Image)), Off(Txt("Loading", t, "Loading...").gameObject) };
        // The only animator is the one on the splash object itself.
        s.animators = new[] { s.GetComponent<Animator>() };
        s.audioPrefab = audio;
        // Three clips, named in this order.
        s.audioClips = Clips("RalneVo PressStartGame SplashScreen".Split(' '));
        s.enterGamePrefab = game;
    }

    static GameObject Game(GameObject audio)
    {
        // The game root is a prefab carrying AudioSource and IAPController beside GameController;
        // EditorInit runs here, and the data objects read further down (worldMapDataVO,
        // gearDataVO, skillDataVO, unitDataVO) are used only after this call.
        GameController gc = Pre(Add<GameController>("GameController", null, typeof(AudioSource), typeof(IAPController)));
        gc.EditorInit();
        Transform t = gc.transform;
        // Player and enemy are the same component type; the Hud calls below give each its own
        // texts and fills.
        gc.player = Add<PlayerController>("Player", t);
        gc.enemy = Add<PlayerController>("Enemy", t);
        // SkillController, TestController and SoundEffectController are created under the root but
        // are kept in no field here.
        Obj("SkillController", t, typeof(SkillController));
        GearController gears = Add<GearController>("GearController", t);
        UnitController units = Add<UnitController>("UnitController", t);
        gc.worldMapController = Add<WorldMapController>("WorldMapController", t);
        UnitCrystalController unitCrystals = Add<UnitCrystalController>("UnitCrystalController", t);
        GearCrystalController gearCrystals = Add<GearCrystalController>("GearCrystalController", t);
        gc.buyCrystalController = Add<BuyCrystalController>("BuyCrystalController", t);
        Obj("TestController", t, typeof(TestController));
        Obj("SoundEffectController", t, typeof(SoundEffectController));
        // The IAPController added on the root above, not a new object.
        gc.iapController = gc.GetComponent<IAPController>();
        gc.playerPopUpPoint3D = Obj("PlayerPopUpPoint3D", t).transform;
        gc.enemyPopUpPoint3D = Obj("EnemyPopUpPoint3D", t).transform;
        gc.audioPrefab = audio;
        // Order: the 35 Effects names, then ProjectileMoving01 to 07, TakeDamage01 to 05,
        // SkillDamage01 to 09, Loading01 to 04, BladeSwing01 to 04 and BattleStart01 to 02 (31
        // more), then for each map its ConvertStringN0(id) and that name plus Boss; with 10 maps
        // that is 66 + 20 = 86 clips.
        gc.audioClips = Clips(Effects.Split(' ').Concat(Numbered("ProjectileMoving0", 7)).Concat(Numbered("TakeDamage0", 5)).Concat(Numbered("SkillDamage0", 9))
            .Concat(Numbered("Loading0", 4)).Concat(Numbered("BladeSwing0", 4)).Concat(Numbered("BattleStart0", 2))
            .Concat(gc.worldMapDataVO.data.SelectMany(m => new[] { gc.ConvertStringN0(m.id), gc.ConvertStringN0(m.id) + "Boss" })));
        gc.sprites = Many("Sprite1 Sprite2 Sprite3", Blank);
        Prefabs(gc);

        Transform canvas = Obj("MainCanvas", t, typeof(Canvas)).transform;
        gc.mainCanvasTransform = canvas;
        gc.backgroundAnim = Add<Animator>("Background", canvas);
        gc.mapImage = Add<Image>("MapImage", canvas);
        // Ten Gold/Crystal pairs' texts filled across the sections below: 0-1 main menu, 2-3 shop,
        // 4-5 unit crystal page, 6-7 gear crystal page, 8-9 crystal pack page; it is only
        // complete, and given to shop.texts, after the shop section.
        Text[] wallet = new Text[10];
        Transform menu = Obj("MainMenu", canvas).transform;
        gc.groupMainMenuGameObject = menu.gameObject;
        (wallet[0], wallet[1]) = (Txt("Gold", menu), Txt("Crystal", menu));
        gc.alertStatusPointHadGameObject = Txt("StatusPointAlert", menu, "!").gameObject;
        Transform character = Obj("Character", canvas).transform;
        gc.characterGameObject = character.gameObject;
        // These two are paired with the battle sprites in allPlayerUnitsImage and
        // allEnemyUnitsImage further down.
        UIController playerUnit = UnitImage("PlayerUnit", character), enemyUnit = UnitImage("EnemyUnit", character);
        // StartBattle carries a Button, and the map name and boss rate texts sit under it.
        Transform start = Obj("StartBattle", canvas, typeof(Button)).transform;
        gc.startBattleGameObject = start.gameObject;
        gc.currentMapText = Txt("CurrentMap", start);
        gc.bossFoundRateText = Txt("BossFoundRate", start);
        gc.bossFoundRateGameObject = gc.bossFoundRateText.gameObject;
        Hud(gc.player, "PlayerHUD", canvas);
        Hud(gc.enemy, "EnemyHUD", canvas);
        // The HP text's parent is the EnemyHUD object, so the enemy's name text is added into its
        // HUD.
        gc.enemy.myNameText = Txt("Name", gc.enemy.myHPText.transform.parent);
        // Local positions: x -2 for the player side and +2 for the enemy, y 1 for pop-ups and 0
        // for the character point.
        gc.playerHealthPointPopUpPoint = Point("PlayerPopUpPoint", canvas, -2f, 1f);
        gc.enemyHealthPointPopUpPoint = Point("EnemyPopUpPoint", canvas, 2f, 1f);
        gc.playerCharacterPoint = Point("PlayerCharacterPoint", canvas, -2f, 0f);
        gc.rewardParentTransform = Obj("Rewards", canvas).transform;

        // The battle: turn and speed bar, both fighters, the defend group with skip and the four skill buttons, the attack timing, the status panel
        Transform battle = Off(Obj("Battle", canvas)).transform;
        // Battle was just made inactive, so everything under it starts hidden with it.
        gc.battleStatusGameObject = battle.gameObject;
        gc.turnText = Txt("Turn", battle);
        gc.playerBuffText = Txt("PlayerBuff", battle);
        gc.enemyBuffText = Txt("EnemyBuff", battle);
        gc.attackSpeedText = Txt("AttackSpeed", battle);
        gc.playerAttackSpeedPlusText = Txt("PlayerAttackSpeedPlus", battle);
        gc.enemyAttackSpeedPlusText = Txt("EnemyAttackSpeedPlus", battle);
        gc.attackSpeedImage = Add<Image>("AttackSpeedBar", battle);
        // UnitImage appends Image after the extra types, so each sprite holds UIController,
        // Animator and Image, in that order.
        UIController playerSprite = UnitImage("PlayerSprite", battle, typeof(Animator)), enemySprite = UnitImage("EnemySprite", battle, typeof(Animator));
        (gc.playerSpriteAnim, gc.enemySpriteAnim) = (playerSprite.GetComponent<Animator>(), enemySprite.GetComponent<Animator>());
        gc.allPlayerUnitsImage = new[] { playerUnit, playerSprite };
        gc.allEnemyUnitsImage = new[] { enemyUnit, enemySprite };
        gc.groupButtonAnim = Add<Animator>("GroupButton", battle);
        gc.groupDefendAnim = Add<Animator>("GroupDefend", battle);
        // The defend group is the animator's own object, turned off; besides the skip button it
        // later receives the four battle skill buttons.
        Transform defend = Off(gc.groupDefendAnim.gameObject).transform;
        gc.groupDefendGameObject = defend.gameObject;
        gc.player.skipTurnButton = Add<Button>("SkipTurnButton", defend);
        gc.skillCheckAnim = Add<Animator>("AttackCheck", battle);
        Transform check = gc.skillCheckAnim.transform;
        gc.attackHoldAnim = Add<Animator>("AttackHold", check);
        // The three skill-check objects under AttackCheck start inactive, while AttackHold stays
        // active.
        gc.backgroundSkillCheckGameObject = Off(Obj("BackgroundSkillCheck", check));
        gc.playerSkillCheckGameObject = Off(Obj("PlayerSkillCheck", check));
        gc.targetSkillCheckGameObject = Off(Obj("TargetSkillCheck", check));
        Transform panel = Obj("BattleStatusPanel", battle).transform;
        // Each status panel gets one text per stat, 22 in all, in Stats order.
        gc.playerBattleStatusUIController = StatTexts(Add<UIController>("PlayerStatus", panel));
        gc.enemyBattleStatusUIController = StatTexts(Add<UIController>("EnemyStatus", panel));

        // The character page: tabs, level, status with the upgrade buttons
        gc.groupStatusAnim = Add<Animator>("CharacterPage", canvas);
        Transform page = gc.groupStatusAnim.transform;
        gc.groupcharacterGameObject = page.gameObject;
        // Six tabs made in this order and assigned by index, so the name list and the tuple below
        // must stay aligned.
        Button[] tabs = Many("StatusTab SkillTab GearTab WorldMapTab UnitTab ShopTab", n => Add<Button>(n, page));
        (gc.statusButton, gc.skillButton, gc.gearButton, gc.worldMapButton, gc.unitButton, gc.shopButton) = (tabs[0], tabs[1], tabs[2], tabs[3], tabs[4], tabs[5]);
        gc.player.myLevelText = Txt("Level", page);
        gc.player.myLevelPercentText = Txt("LevelPercent", page);
        gc.player.myLevelFill = Add<Image>("LevelFill", page);
        // The same UIController is both the player's status controller and the local used for the
        // rows.
        UIController status = gc.player.getStatusUpgradeUIController = Add<UIController>("StatusPage", page);
        status.statusUpgradeMothers = Many("Upgrade1 Upgrade2", n => Obj(n, status.transform).transform);
        // For i below 6 the row goes under mother i / 3: Str, Agi and Vit (0-2) under Upgrade1,
        // Int, Dex and Luk (3-5) under Upgrade2; the other 16 sit directly on StatusPage, and
        // texts keeps Stats order.
        status.texts = Stats.Split(' ').Select((s, i) => i < 6 ? UpgradeRow(s, status.statusUpgradeMothers[i / 3]) : Txt(s, status.transform)).ToArray();

        // Skill page (slots 0-3) and the battle's skill buttons (4-7); gear page with its slots and the gear list
        UIController skill = gc.player.getSkillUIController = Add<UIController>("SkillPage", canvas);
        gc.skillSelectGameObject = skill.gameObject;
        skill.texts = new[] { Txt("SkillDescription", skill.transform) };
        // Eight slots with index i: 0-3 are Skill1 to Skill4 on the skill page, 4-7 are
        // BattleSkill1 to BattleSkill4 in the defend group; for example i = 5 gives BattleSkill2
        // with index 5.
        skill.gameObjects = Enumerable.Range(0, 8).Select(i => Slot(i < 4 ? "Skill" + (i + 1) : "BattleSkill" + (i - 3), i < 4 ? skill.transform : defend, "Sp Name", i)).ToArray();
        UIController gear = gc.player.getGearUIController = Add<UIController>("GearPage", canvas);
        gear.texts = new[] { Txt("GearDescription", gear.transform) };
        // GearSlot1 to GearSlot6 carry indexes 0 to 5.
        gear.gameObjects = Enumerable.Range(0, 6).Select(i => Slot("GearSlot" + (i + 1), gear.transform, "Name", i)).ToArray();
        Transform gearSelect = Obj("GearSelect", gear.transform).transform;
        gc.gearSelectGameObject = gearSelect.gameObject;
        // StarFilter has seven options, All then Star 1 to Star 6; TypeFilter runs up to the
        // largest gear type, so value v above 0 selects Type v.
        gears.dropdowns = new[] { Drop("StarFilter", gearSelect, 6, "Star "), Drop("TypeFilter", gearSelect, gc.gearDataVO.data.Max(g => g.type), "Type ") };
        gears.transforms = new[] { Obj("GearList", gearSelect).transform };
        // GearItem is a prefab root with Name and Count texts and an Icon image.
        gears.gearSelectPrefab = Pre(Item("GearItem", null, "Name Count", "Icon", typeof(Button))).gameObject;

        // World map page: a button per map
        Transform maps = Obj("WorldMapPage", canvas).transform;
        gc.worldMapSelectGameObject = maps.gameObject;
        // One button per map entry, all named WorldMapButton, so commands reach the Nth map as
        // WorldMapButton#N in creation order.
        gc.worldMapController.gameObjects = gc.worldMapDataVO.data.Select(m => MapButton(maps)).ToArray();

        // Unit page: the filter and the list
        Transform unitPage = Obj("UnitPage", canvas).transform;
        gc.unitSelectGameObject = unitPage.gameObject;
        Transform change = Obj("ChangeUnit", unitPage).transform;
        gc.changeUnitGameObject = change.gameObject;
        // Same seven star options as the gear filter.
        units.dropdowns = new[] { Drop("UnitStarFilter", change, 6, "Star ") };
        units.transforms = new[] { Obj("UnitList", change).transform };
        // UnitItem prefab: Name and Level texts, Picture and Frame images.
        units.unitSelectPrefab = Pre(Item("UnitItem", null, "Name Level", "Picture Frame", typeof(Button))).gameObject;

        // Shop: gold and crystals on every page, unit and gear crystals, crystal packs for money
        UIController shop = gc.getShopUIController = Add<UIController>("ShopPage", canvas);
        (wallet[2], wallet[3]) = (Txt("Gold", shop.transform), Txt("Crystal", shop.transform));
        Transform unitShop = Obj("UnitCrystalPage", shop.transform).transform, gearShop = Obj("GearCrystalPage", shop.transform).transform;
        Transform packs = Obj("CrystalPackPage", shop.transform).transform;
        (wallet[4], wallet[5], wallet[6], wallet[7], wallet[8], wallet[9]) = (Txt("Gold", unitShop), Txt("Crystal", unitShop), Txt("Gold", gearShop),
            Txt("Crystal", gearShop), Txt("Gold", packs), Txt("Crystal", packs));
        // Assigned here, after all ten wallet texts exist.
        shop.texts = wallet;
        unitCrystals.transforms = new[] { Obj("UnitCrystalList", unitShop).transform };
        unitCrystals.unitCrystalPrefab = Pre(Item("UnitCrystal", null, "Info", "Picture", typeof(Button))).gameObject;
        gearCrystals.transforms = new[] { Obj("GearCrystalList", gearShop).transform };
        gearCrystals.gearCrystalPrefab = Pre(Item("GearCrystal", null, "Info", "Picture", typeof(Button))).gameObject;
        // Eight packs with crystalId 1 to 8, all named CrystalPack, so CrystalPack#3 is the pack
        // with id 3.
        gc.buyCrystalController.gameObjects = Enumerable.Range(1, 8).Select(i => Pack(i, packs)).ToArray();

        // Settings, the saving indicator, the blocker and the three pop-ups
        Transform setting = Obj("SettingPage", canvas).transform;
        // The sound buttons switch, their Disable child greys out when off
        gc.sfxDisableGameObject = Obj("SfxDisable", Obj("SfxButton", setting, typeof(Button)).transform, typeof(Button));
        // The Disable children carry a Button of their own.
        gc.bgmDisableGameObject = Obj("BgmDisable", Obj("BgmButton", setting, typeof(Button)).transform, typeof(Button));
        // Added without options, unlike the filters built by Drop; its choice goes through
        // DropdownChanged under this name.
        gc.languageDropdown = Add<Dropdown>("LanguageDropdown", setting);
        Add<ObjectController>("LinkButton", setting, typeof(Button)).url = "https://example.com/";
        // Saving starts inactive, and its text and spinner (power 5) sit under it.
        SavingController saving = Add<SavingController>("Saving", canvas);
        gc.savingGameObject = Off(saving.gameObject);
        saving.savingText = Txt("SavingText", saving.transform);
        Add<RotateController>("Spinner", saving.transform).power = 5f;
        // The blocker image starts inactive.
        gc.blockerGameObject = Off(Obj("Blocker", canvas, typeof(Image)));
        // Card's own Image is created first, then Picture under it; confirm.images puts Picture at
        // 0 and the card's image at 1.
        ConfirmController confirm = gc.confirmController = Popup("ConfirmPopUp", canvas, "ConfirmButton CancelButton");
        GameObject card = Obj("Card", confirm.transform, typeof(Image));
        confirm.images = new[] { Add<Image>("Picture", card.transform), card.GetComponent<Image>() };
        // gameObjects: 0 the card, 1 SellButton, 2 ResetButton.
        confirm.gameObjects = new[] { card, Btn("SellButton", confirm.transform, "Sell").gameObject, Btn("ResetButton", confirm.transform, "Reset Status").gameObject };
        gc.okayController = Popup("OkayPopUp", canvas, "ConfirmButton");
        // Buttons 0 Gold, 1 Crystal, 2 Cancel; gameObjects hold only the Gold and Crystal buttons.
        ConfirmController pay = gc.goldOrCrystalController = Popup("GoldOrCrystalPopUp", canvas, "GoldButton CrystalButton CancelButton");
        pay.gameObjects = new[] { pay.buttons[0].gameObject, pay.buttons[1].gameObject };
        // Keeps Title at 0 and puts the Gold and Crystal labels at 1 and 2; the Description text
        // still exists but is left out of texts.
        pay.texts = new[] { pay.texts[0], Label(pay.buttons[0]), Label(pay.buttons[1]) };
        // The game root the splash screen enters.
        return gc.gameObject;
    }

    // Every prefab GameController instantiates.
    static void Prefabs(GameController gc)
    {
        // Root prefab holding Text, Animator and AnimationController on one object.
        gc.battlePopUpPrefab = Pre("BattlePopUp", typeof(Text), typeof(Animator), typeof(AnimationController));
        ExpPopUpController exp = Pre(Add<ExpPopUpController>("ExpPopUp", null));
        (exp.expFill, exp.expText, exp.expPlusText) = (Add<Image>("ExpFill", exp.transform), Txt("Exp", exp.transform), Txt("ExpPlus", exp.transform));
        gc.expPopUpPrefab = exp.gameObject;
        RewardPopUpController reward = Pre(Add<RewardPopUpController>("RewardPopUp", null));
        (reward.texts, reward.images) = (new[] { Txt("Name", reward.transform) }, new[] { Add<Image>("Icon", reward.transform) });
        gc.rewardPopUpPrefab = reward.gameObject;
        gc.physicalAttackParticlePrefab = Pre("PhysicalAttackParticle", typeof(ParticleSystem), typeof(ParticleController));
        // One particle prefab per skill entry, named ConvertStringN0(id), in data order.
        gc.skillParticlePrefab = gc.skillDataVO.data.Select(s => Pre(gc.ConvertStringN0(s.id), typeof(ParticleSystem), typeof(ParticleController))).ToArray();
        // Fourteen roots assigned by index below in this name order, for example particles[5] is
        // CurrentWorldMapParticle.
        GameObject[] particles = Many("TakeDamageParticle LevelUpParticle CriticalFlashParticle PerfectDodgeParticle ManaUseParticle CurrentWorldMapParticle"
            + " CrystalPopUpParticle CrystalPopUpStarParticle UnitCutInParticle WorldMapUnlockParticle StatusUpgradeParticle NormalDeadParticle BossDeadParticle"
            + " BossFoundParticle", n => Pre(n, typeof(ParticleSystem)));
        (gc.takeDamageParticlePrefab, gc.levelUpParticlePrefab, gc.criticalFlashParticlePrefab, gc.perfectDodgeParticlePrefab, gc.manaUseParticlePrefab) =
            (particles[0], particles[1], particles[2], particles[3], particles[4]);
        (gc.currentWorldMapParticlePrefab, gc.crystalPopUpParticlePrefab, gc.crystalPopUpStarParticlePrefab, gc.unitCutInParticlePrefab) =
            (particles[5], particles[6], particles[7], particles[8]);
        (gc.worldMapUnlockParticlePrefab, gc.statusUpgradeParticlePrefab, gc.normalDeadParticlePrefab, gc.bossDeadParticlePrefab, gc.bossFoundParticlePrefab) =
            (particles[9], particles[10], particles[11], particles[12], particles[13]);
        // Text prefabs whose root is the Text's own object, with fixed text.
        gc.levelUpPopUpPrefab = Pre(Txt("LevelUpPopUp", null, "Level Up!")).gameObject;
        gc.bossAlertPopUpPrefab = Pre(Txt("BossAlertPopUp", null, "Boss Alert!")).gameObject;
        CrystalPopUpController crystal = Pre(Add<CrystalPopUpController>("CrystalPopUp", null));
        (crystal.texts, crystal.images) = (Many("CrystalName PrizeName", n => Txt(n, crystal.transform)), new[] { Add<Image>("Picture", crystal.transform) });
        gc.crystalPopUpPrefab = crystal.gameObject;
        gc.skillCheckPrefab = SkillCheck();
        // One cut-in prefab per distinct photoName, in first-seen order; an empty images string
        // gives no images because Many drops empty entries.
        gc.unitCutInPrefab = gc.unitDataVO.data.Select(u => u.photoName).Distinct().Select(n => Pre(Item(n, null, "SkillName", "", typeof(Animator))).gameObject).ToArray();
        gc.worldMapUnlockPopUpPrefab = Pre(Item("WorldMapUnlockPopUp", null, "MapName", "MapImage")).gameObject;
        gc.crystalBoughtPopUpPrefab = Pre(Item("CrystalBoughtPopUp", null, "Text", "")).gameObject;
        gc.attackCheckPopUpPrefab = Pre(Item("AttackCheckPopUp", null, "Text", "", typeof(Animator))).gameObject;
        gc.failedToLoadAdsPrefab = Pre(Item("FailedToLoadAdsPopUp", null, "Text", "")).gameObject;
        RandomTextController random = Pre(Add<RandomTextController>("RandomTextPopUp", null));
        (random.image, random.text, random.saveTimer, random.power) = (Add<Image>("Picture", random.transform), Txt("Text", random.transform), 5f, 4f);
        gc.randomTextPopUpPrefab = random.gameObject;
    }

    // The skill-check tap game, at the indexes ObjectController uses: 0 canvas, 1 circle, 2 tap button, 3 result, 4 countdown, 5 tap effect, 6 tap particle.
    static GameObject SkillCheck()
    {
        // Root prefab with a ParticleSystem on the ObjectController's object.
        ObjectController o = Pre(Add<ObjectController>("SkillCheck", null, typeof(ParticleSystem)));
        Transform canvas = Obj("Canvas", o.transform, typeof(Canvas)).transform;
        Text countdown = Txt("Countdown", canvas);
        Animator effect = Add<Animator>("TapEffect", canvas);
        // The tap button starts inactive; the other six entries start active.
        o.gameObjects = new[] { canvas.gameObject, Obj("Circle", canvas), Off(Obj("TapButton", canvas, typeof(Button))), Obj("Result", canvas, typeof(Animator)),
            countdown.gameObject, effect.gameObject, Obj("TapParticle", canvas, typeof(ParticleSystem)) };
        // Texts: 0 the countdown, 1 TapCount under the tap effect.
        o.texts = new[] { countdown, Txt("TapCount", effect.transform) };
        return o.gameObject;
    }

    static ConfirmController Popup(string name, Transform parent, string buttons)
    {
        ConfirmController c = Add<ConfirmController>(name, parent);
        // Every pop-up starts inactive.
        Off(c.gameObject);
        (c.texts, c.buttons) = (Many("Title Description", n => Txt(n, c.transform)), Many(buttons, n => Btn(n, c.transform, "")));
        return c;
    }

    // A button with its label; the confirm and cancel labels follow the language (TextAutoController).
    static Button Btn(string name, Transform parent, string label)
    {
        // The label is created before anything else under the button, so it is child 0, which
        // Label relies on.
        Button b = Add<Button>(name, parent);
        Text t = Txt("Label", b.transform, label);
        if (name == "ConfirmButton" || name == "CancelButton")
        {
            // textId 1 for ConfirmButton, 2 for CancelButton.
            t.gameObject.AddComponent<TextAutoController>().textId = name == "ConfirmButton" ? 1 : 2;
        }
        return b;
    }

    static Text Label(Button b)
    {
        // Works only for buttons made by Btn, whose first child is the label.
        return b.transform.GetChild(0).GetComponent<Text>();
    }

    static GameObject Slot(string name, Transform parent, string texts, int index)
    {
        // Children in order: the texts, then Icon, then Selected; the slot root carries Button and
        // Image.
        ObjectController o = Item(name, parent, texts, "Icon", typeof(Button), typeof(Image));
        o.index = index;
        // Selected starts inactive.
        o.gameObjects = new[] { Off(Obj("Selected", o.transform)) };
        return o.gameObject;
    }

    static GameObject MapButton(Transform parent)
    {
        // The button and image are the root's own components; the three sprites are Locked, Open,
        // Won at 0-2.
        ObjectController o = Item("WorldMapButton", parent, "Name", "", typeof(Button), typeof(Image));
        (o.buttons, o.images, o.sprites) = (new[] { o.GetComponent<Button>() }, new[] { o.GetComponent<Image>() }, Many("Locked Open Won", Blank));
        return o.gameObject;
    }

    static GameObject Pack(int crystalId, Transform parent)
    {
        ObjectController o = Item("CrystalPack", parent, "Info", "", typeof(Button));
        // Ties the button to one pack; Game passes 1 to 8.
        o.crystalId = crystalId;
        return o.gameObject;
    }

    // HP and SP; only the enemy has a name text (PlayerController.Init checks for none).
    static void Hud(PlayerController p, string name, Transform canvas)
    {
        // HP and SP texts and fills all sit directly under the HUD object.
        Transform hud = Obj(name, canvas).transform;
        (p.myHPText, p.mySPText) = (Txt("HP", hud), Txt("SP", hud));
        (p.myHealthPointFill, p.mySpiritPointFill) = (Add<Image>("HPFill", hud), Add<Image>("SPFill", hud));
    }

    static Text UpgradeRow(string stat, Transform mother)
    {
        Text row = Txt(stat, mother);
        // The + button, named after the stat plus Up (StrUp for Str), starts inactive.
        Off(Btn(stat + "Up", row.transform, "+").gameObject);
        return row;
    }

    static UIController StatTexts(UIController u)
    {
        // 22 texts under the given controller, in Stats order.
        u.texts = Stats.Split(' ').Select(s => Txt(s, u.transform)).ToArray();
        return u;
    }

    static UIController UnitImage(string name, Transform parent, params Type[] more)
    {
        // Image is added last, after the controller and any extra types.
        UIController u = Add<UIController>(name, parent, more.Append(typeof(Image)).ToArray());
        u.images = new[] { u.GetComponent<Image>() };
        return u;
    }

    static RectTransform Point(string name, Transform parent, float x, float y)
    {
        Transform p = Obj(name, parent).transform;
        p.localPosition = new Vector3(x, y, 0f);
        // The cast holds because Obj added a RectTransform, which Unity uses as the object's
        // transform.
        return (RectTransform)p;
    }

    static Dropdown Drop(string name, Transform parent, int count, string option)
    {
        Dropdown d = Add<Dropdown>(name, parent);
        // count + 1 options: 0 is All, i above 0 is the option text plus i, so count 6 gives All
        // and Star 1 to Star 6.
        d.options = Enumerable.Range(0, count + 1).Select(i => new Dropdown.OptionData { text = i == 0 ? "All" : option + i }).ToList();
        return d;
    }

    // Every object is a UI object here (RectTransform); names are plain so commands can reach them.
    static GameObject Obj(string name, Transform parent, params Type[] comps)
    {
        GameObject go = new GameObject(name);
        // Added before parenting, so the object is already a UI object when it joins the canvas.
        go.AddComponent<RectTransform>();
        // With worldPositionStays false the local position stays as set; a null parent leaves it a
        // root.
        go.transform.SetParent(parent, false);
        foreach (Type c in comps)
        {
            // Components are added in the order given.
            go.AddComponent(c);
        }
        return go;
    }

    static T Add<T>(string name, Transform parent, params Type[] more) where T : Component
    {
        // T is added first, so GetComponent(typeof(T)) returns that instance.
        return (T)Obj(name, parent, more.Prepend(typeof(T)).ToArray()).GetComponent(typeof(T));
    }

    static Text Txt(string name, Transform parent, string text = "")
    {
        Text t = Add<Text>(name, parent);
        // The default empty text is left out by show.
        t.text = text;
        return t;
    }

    static ObjectController Item(string name, Transform parent, string texts, string images, params Type[] more)
    {
        // Texts are created first, then images, each in name order.
        ObjectController o = Add<ObjectController>(name, parent, more);
        (o.texts, o.images) = (Many(texts, n => Txt(n, o.transform)), Many(images, n => Add<Image>(n, o.transform)));
        return o;
    }

    static GameObject Off(GameObject go)
    {
        // Returns the same object so it can wrap a creation inline.
        go.SetActive(false);
        return go;
    }

    static GameObject Pre(string name, params Type[] comps)
    {
        // Builds a parentless root and marks it as a prefab.
        return Pre(Obj(name, null, comps).transform).gameObject;
    }

    // Marks a root as an asset, made one when the scene is built.
    static T Pre<T>(T c) where T : Component
    {
        // Marks the component's GameObject, so Pre(Txt(...)) marks the text's own object.
        prefabs.Add(c.gameObject);
        return c;
    }

    static T[] Many<T>(string names, Func<string, T> make)
    {
        // Splits on spaces and drops empty entries, so an empty string yields an empty array.
        return names.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(make).ToArray();
    }

    static IEnumerable<string> Numbered(string prefix, int count)
    {
        // Numbered("Loading0", 4) gives Loading01, Loading02, Loading03, Loading04.
        return Enumerable.Range(1, count).Select(i => prefix + i);
    }

    static AudioClip[] Clips(IEnumerable<string> names)
    {
        // Each clip has only a name and a length of 1 second.
        return names.Select(n => new AudioClip { name = n, length = 1f }).ToArray();
    }

    static Sprite Blank(string name)
    {
        // A sprite with only a name.
        return new Sprite { name = name };
    }
}
