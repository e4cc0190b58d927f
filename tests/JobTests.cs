// One short test a job of JOBS.md, each played through the host's scene with the host's commands.
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class JobTests
{
    [Fact]
    public void StartAndLoad_NewPlayerThenSavedGameComesBack()
    {
        Play play = new Play().Enter();
        string menu = play.Show("MainMenu") + play.Show("StartBattle");
        Assert.Contains("Gold: 100", menu);
        Assert.Contains("Crystal: 10", menu);
        Assert.Contains("PLAY NOW\\n'Green Meadow'", menu);

        Play.Game.playerDataVO.gold = 345;
        play.Run("call GameController Save");
        Play again = new Play(data: play.Data).Enter();
        Assert.Contains("Gold: 345", again.Show("MainMenu"));
    }

    [Fact]
    public void Splash_TapSkipsIntroNextTapEntersGame()
    {
        Play play = new Play();
        Assert.Contains("[audio] Play SplashScreen", play.Run("mouse down"));
        Assert.Contains("TapToStart: Tap to start", play.Show("SplashScreen"));
        Assert.Contains("no active object GameController", play.Show("GameController"));
        Assert.Contains("[audio] Play PressStartGame", play.Run("mouse down", "wait 3"));
        Assert.Contains("MainMenu/Gold: 100", play.Show("GameController"));
    }

    [Fact]
    public void Battle_PerfectAttacksWinExpGoldThenANewMonster()
    {
        Play play = new Play().Enter();
        Assert.Contains("AttackCheckPopUp(Clone)/Text: PERFECT", WinBattle(play));
        string after = play.Run("wait 2", "show ExpPopUp", "wait 4", "show Rewards", "wait 4", "show StartBattle", "show MainMenu");
        Assert.Contains("ExpPlus: +10", after);
        Assert.Contains("RewardPopUp(Clone)/Name: 10 Gold", after);
        Assert.Contains("Refresh enemy unit image.", after);
        Assert.Contains("PLAY NOW", after);
        Assert.Contains("MainMenu/Gold: 110", after);

        // Held past a full turn: released by itself at 353 degrees, near the target at 338, and still BAD
        play = new Play(seed: 17).Enter();
        play.Run("call StartBattle StartBattle");
        MyTurn(play);
        Assert.Contains("AttackCheckPopUp(Clone)/Text: BAD", play.Run("mouse down", "call GameController PlayerStartAttack", "wait 3.5", "show AttackCheckPopUp"));
    }

    [Fact]
    public void Skills_ConfirmShowsSkillThenMassStrikeSpendsSpAndCountsTaps()
    {
        Play play = new Play().Enter();
        play.Run("call StartBattle StartBattle");
        Assert.Contains("! no active object StartBattle", play.Run("call StartBattle StartBattle"));
        MyTurn(play);
        Assert.Contains("! ConfirmButton is not interactable", play.Run("call BattleSkill3 DoSkill3Button", "call ConfirmButton DoConfirmButton", "call CancelButton DoCancelButton"));
        string cast = play.Run("call BattleSkill4 DoSkill4Button", "show ConfirmPopUp", "call ConfirmButton DoConfirmButton", "wait 7");
        Assert.Contains("Title: Mass Strike", cast);
        Assert.Contains("Description: Tap fast! Damage grows with your taps.", cast);
        for (int i = 0; i < 30; i++)
        {
            play.Run("call TapButton DoTapSkillCheck");
        }
        Assert.Contains("TapCount: 30", play.Show("SkillCheck"));
        play.Run("wait 7");
        Assert.Contains("SP: 0.1/1.1", play.Show("PlayerHUD"));
        Assert.Contains("HP: 9/50", play.Show("EnemyHUD")); // 30 taps: 41 damage; 4 taps or fewer: 9

        // 8 taps: two steps of 0.1 above the lowest 0.5, x2: 21 x 1.4 - 1 = 28 damage
        play = new Play(seed: 3).Enter();
        play.Run("call StartBattle StartBattle");
        MyTurn(play);
        play.Run("call BattleSkill4 DoSkill4Button", "call ConfirmButton DoConfirmButton", "wait 7");
        for (int i = 0; i < 8; i++)
        {
            play.Run("call TapButton DoTapSkillCheck");
        }
        play.Run("wait 7");
        Assert.Contains("HP: 22/50", play.Show("EnemyHUD"));
    }

    [Fact]
    public void Status_UpgradeSpendsAPointStopsAt100AndButtonsHideWithoutPoints()
    {
        Play play = new Play().Enter();
        CharacterDataVO hero = Play.Game.player.saveCharacterDataVO;
        hero.statusPoint = 2;
        hero.sStr = 99;
        Assert.Contains("StrUp/Label: +", play.Run("call Player DoCharacterButton", "call StatusTab DoStatusUpgradeButton", "show StatusPage"));
        string page = play.Run("call StrUp DoStrUpgrade", "call StrUp DoStrUpgrade", "show StatusPage");
        Assert.Contains("! no active object StrUp", page);
        Assert.Contains("Strength: 100", page);
        Assert.Contains("Status Point: 1", page);
        Assert.DoesNotContain("StrUp/Label", page);
        Assert.Contains("AgiUp/Label: +", page);
        page = play.Run("call AgiUp DoAgiUpgrade", "call LukUp DoLukUpgrade", "show StatusPage");
        Assert.Contains("! no active object LukUp", page);
        Assert.Contains("Agility: 2", page);
        Assert.Contains("Lucky: 1", page);
        Assert.Contains("Status Point: 0", page);
        Assert.DoesNotContain("Up/Label", page);
    }

    [Fact]
    public void SkillPage_ShowsSkillsAndDescriptionWithSpOrPassive()
    {
        string page = new Play().Enter().Run("call SkillTab DoSkillUpgradeButton", "show SkillPage", "call Skill1 DoShowSkillDescription", "show SkillDescription",
            "call Skill3 DoShowSkillDescription", "show SkillDescription");
        Assert.Contains("Skill4/Name: Mass Strike", page);
        Assert.Contains("SkillDescription: Power Shot\\nMagical damage of twice your physical attack.\\nUse: 1 SP", page);
        Assert.Contains("SkillDescription: Rest\\nEvery 3 turns heals 10 HP and 10 SP.\\nPassive Skill", page);
    }

    [Fact]
    public void Gear_EquipAddsStatsReturnsOldPieceAndHoldShowsText()
    {
        Play play = new Play().Enter();
        Play.Game.playerDataVO.myGears.AddRange(new[] { 1, 7 });
        string page = play.Run("call GearTab DoGearUpgradeButton", "call GearSlot1 DoAvailableGear 1", "show GearList", "call GearItem#2 DoSelectAvailableGear",
            "show GearSlot1", "call Player DoCharacterButton", "call StatusTab DoStatusUpgradeButton", "show PAtk");
        Assert.Contains("Name: Wooden Sword\\nA plain sword.", page);
        Assert.Contains("GearSlot1/Name: Wooden Sword", page);
        Assert.Contains("Physical Attack: 15", page);
        page = play.Run("call GearSelect SetActive true", "call GearSlot1 DoAvailableGear 1", "call GearItem#2 DoSelectAvailableGear", "show GearSlot1",
            "call GearSelect SetActive true", "call GearSlot1 DoAvailableGear 1", "show GearList",
            "call GearSlot1 DoShowGearDescription", "wait 1", "show GearDescription", "mouse up");
        Assert.Contains("GearSlot1/Name: Iron Dagger", page);
        Assert.Contains("GearItem(Clone)/Name: Wooden Sword", page);
        Assert.Contains("GearDescription: Iron Dagger\\nA short blade.\\nPhysical Attack +3", page);
    }

    [Fact]
    public void WorldMap_ConfirmSwitchesOpenMapAndSaves()
    {
        Play play = new Play().Enter();
        string maps = play.Run("call WorldMapTab DoWorldMapButton", "call WorldMapButton#2 DoSelectAvailableWorldMap", "call WorldMapButton#3 DoSelectAvailableWorldMap",
            "show ConfirmPopUp", "call ConfirmButton DoConfirmButton", "show StartBattle");
        Assert.Contains("! WorldMapButton is not interactable", maps);
        Assert.Contains("Description: Travel to Frozen Lake?", maps);
        Assert.Contains("PLAY NOW\\n'Frozen Lake'", maps);
        Assert.Contains("\"currentWorldMap\":20", Saved(play));
    }

    [Fact]
    public void Units_SelectSellAndResetStatus()
    {
        Play play = new Play().Enter();
        GameController game = Play.Game;
        game.playerDataVO.data.Add(game.AddNewUnitToSave(22));
        game.playerDataVO.data.Add(game.AddNewUnitToSave(23));
        game.playerDataVO.data[2].characterDataVO.level = 3;
        string units = play.Run("call UnitTab DoAvailableUnit", "show UnitList", "call UnitItem#2 DoSelectAvailableUnit", "call ConfirmButton DoConfirmButton",
            "show CharacterPage", "call UnitPage SetActive true", "call ChangeUnit SetActive true", "call UnitTab DoAvailableUnit",
            "call UnitItem#3 DoSelectAvailableUnit", "call ResetButton DoResetButton", "call ConfirmButton DoConfirmButton", "show OkayPopUp",
            "call UnitItem#3 DoSelectAvailableUnit", "call SellButton DoSellButton", "call ConfirmButton DoConfirmButton", "show OkayPopUp", "show MainMenu");
        Assert.Contains("UnitItem(Clone)/Name: Bat", units);
        Assert.Contains("UnitItem(Clone)/Level: 3", units);
        Assert.Contains("CharacterPage/Level: Slime\\nLevel: 1", units);
        Assert.Contains("Description: Bat has been reset status.", units);
        Assert.Contains("Description: Sold Bat for 30 Gold.", units);
        Assert.Contains("MainMenu/Gold: 130", units);
        Assert.Contains("MainMenu/Crystal: 0", units);
    }

    [Fact]
    public void Gacha_BuyWithGoldGivesAUnitWithItsPopUpAndSaves()
    {
        Play play = new Play().Enter();
        string shop = play.Run("call ShopTab DoShopButton", "call Player DoUnitCrystalButton", "show UnitCrystalList", "call UnitCrystal#1 DoBuyCrystal",
            "call GoldButton DoGoldButton", "show ConfirmPopUp", "call ConfirmButton DoConfirmButton", "wait 1", "show CrystalPopUp");
        Assert.Contains("3-Star Unit Crystal\\n300 Gold or 10 Crystal", shop);
        Assert.Contains("Title: Buy 1-Star Unit Crystal", shop);
        Assert.Contains("PrizeName: Slime", shop); // seed 1 draws Slime of the 1-star units
        Assert.Contains("\"gold\":50", Saved(play));
        Assert.Contains("\"name\":\"Slime\"", Saved(play));
    }

    [Fact]
    public void CrystalPack_UnpaidAddsNothingAndTellsThePlayer()
    {
        string shop = new Play().Enter().Run("call ShopTab DoShopButton", "show CrystalPackPage", "call CrystalPack#1 DoBuyCrystalWithMoney", "wait 1",
            "show OkayPopUp", "show MainMenu");
        Assert.Contains("CrystalPack/Info: 100 Crystal", shop);
        Assert.Contains("No Crystal was added.", shop);
        Assert.Contains("MainMenu/Crystal: 10", shop);
    }

    [Fact]
    public void Ads_PosterAndVideoGiveCrystalsBannerGoesInBattleFailedLoadTells()
    {
        Play play = new Play().Enter();
        Assert.Contains("MainMenu/Crystal: 11", play.Run("call GameController ShowPoster", "wait 1", "show MainMenu"));
        Assert.Contains("MainMenu/Crystal: 13", play.Run("call GameController ShowVideo", "wait 1", "show MainMenu"));
        string map = play.Run("call WorldMapTab DoWorldMapButton", "call WorldMapButton#3 DoSelectAvailableWorldMap", "call ConfirmButton DoConfirmButton", "wait 1");
        Assert.Matches("banner removed[\\s\\S]*banner shown", map);
        Assert.Contains("[ads] banner removed", play.Run("call StartBattle StartBattle"));
        Play none = new Play(noAds: true).Enter();
        string failed = none.Run("call GameController ShowVideo", "wait 1", "show FailedToLoadAdsPopUp", "show MainMenu");
        Assert.Contains("Currently had no Ads. Please try again.", failed);
        Assert.Contains("MainMenu/Crystal: 10", failed);
    }

    [Fact]
    public void Settings_SfxOffSilencesEffectsAndThaiSwitchesTexts()
    {
        Play play = new Play().Enter();
        Assert.Contains("[audio] Play ButtonPressed", play.Run("call Player DoSettingButton", "call SoundEffectController SFXButtonPressed"));
        Assert.DoesNotContain("[audio]", play.Run("call SfxButton DoSfxButton", "call SoundEffectController SFXButtonPressed"));
        Assert.Contains("[audio] Play ButtonPressed", play.Run("call SfxButton DoSfxButton", "call SoundEffectController SFXButtonPressed"));
        string thai = play.Run("call GameController DoShowLanguageDropdown", "select LanguageDropdown 1", "call WorldMapTab DoWorldMapButton",
            "call WorldMapButton#3 DoSelectAvailableWorldMap", "show ConfirmPopUp");
        Assert.Contains("Description: เดินทางไป ทะเลสาบน้ำแข็ง?", thai);
        Assert.Contains("ConfirmButton/Label: ยืนยัน", thai);
    }

    [Fact]
    public void Saving_NotDuringAFightIfAskedSoSaveAndPauseWrite()
    {
        Play play = new Play().Enter();
        play.Run("call StartBattle StartBattle", "call GameController SaveIfNotFight");
        Assert.False(File.Exists(Path.Combine(play.Data, "playerData.json")));
        Assert.Contains("Player data saved.", play.Run("call GameController Save"));
        Play.Game.playerDataVO.crystal = 77;
        play.Run("pause");
        Assert.Contains("\"crystal\":77", Saved(play));
    }

    [Fact]
    public void TestKey_AAdds100CrystalsAndSaves()
    {
        Play play = new Play().Enter();
        Assert.Contains("MainMenu/Crystal: 110", play.Run("key A", "show MainMenu"));
        Assert.Contains("\"crystal\":110", Saved(play));
    }

    [Fact]
    public void RandomText_ACollectedTextPopsUpAndGoesAway()
    {
        Play play = new Play().Enter();
        string shown = play.Show("RandomTextPopUp");
        Assert.Contains(Play.Game.playerDataVO.randomText, t => shown.Contains("Text: " + t.rtDescription));
        Assert.Contains("no active object RandomTextPopUp", play.Run("wait 8", "show RandomTextPopUp"));
    }

    [Fact]
    public void Link_OpensTheButtonsUrl()
    {
        Assert.Contains("[url] https://example.com/", new Play().Enter().Run("call LinkButton GoToURL"));
    }

    [Fact]
    public void BattleStatus_ShowsBothFightersStats()
    {
        Play play = new Play().Enter();
        Play.Game.player.saveCharacterDataVO.sStr = 7;
        Play.Game.player.saveCharacterDataVO.gearSlot1Id = 1; // Wooden Sword: STR +1, Physical Attack +5
        string panel = play.Run("call StartBattle StartBattle", "wait 1", "call GameController RefreshBattleStatus", "show BattleStatusPanel");
        Assert.Contains("PlayerStatus/Str: STR: 8", panel);
        Assert.Contains("PlayerStatus/PAtk: P.ATK: 85", panel);
        Assert.Equal(7, Play.Game.playerDataVO.data[0].characterDataVO.sStr);
        Assert.Contains("EnemyStatus/Str: STR: 1", panel);
        Assert.Contains("EnemyStatus/HP: HP: 50", panel);
    }

    [Fact]
    public void EditorInit_GearTextsGetStatLinesAndListsGoByStar()
    {
        Play play = new Play().Enter();
        GameController game = Play.Game;
        Assert.Equal("A plain sword.\nSTR +1\nPhysical Attack +5\n", game.GetGearDataVO(1).gearDescription);
        Assert.Equal(new[] { 0, 22 }, game.unit1Star);
        Assert.Equal(new[] { 3 }, game.unit6Star);
        Assert.Equal(new[] { 1, 7 }, game.gear1Star);
        Assert.Equal(new[] { 6 }, game.gear6Star);

        play.Run("call GameController EditorInit");
        Assert.Equal(new[] { 0, 22 }, game.unit1Star);
        Assert.Equal(new[] { 1, 7 }, game.gear1Star);
    }

    static string Saved(Play play) => File.ReadAllText(Path.Combine(play.Data, "playerData.json"));

    // Waits for the player's turn while the battle lasts.
    static void MyTurn(Play play)
    {
        for (int i = 0; i < 300 && GameController.isBattleStarted && !Play.Game.player.isMyTurn; i++)
        {
            play.Run("wait 0.1");
        }
    }

    // Attacks on every turn until the battle ends: holds, and releases when the needle shown has turned to the target's angle.
    static string WinBattle(Play play)
    {
        string seen = play.Run("call StartBattle StartBattle");
        for (int turn = 0; turn < 30 && GameController.isBattleStarted; turn++)
        {
            MyTurn(play);
            play.Run("mouse down", "call GameController PlayerStartAttack");
            for (int f = 0; f < 90 && GameController.isBattleStarted && !OnTarget(play.Show("AttackCheck")); f++)
            {
                play.Run("wait 0.03");
            }
            seen += play.Run("mouse up", "wait 1.2", "show AttackCheckPopUp");
        }
        return seen;
    }

    // The needle has turned down to within 8 degrees of the target, by the angles show prints.
    static bool OnTarget(string shown)
    {
        Match m = Regex.Match(shown, @"PlayerSkillCheck: angle (\d+)\s+\S*TargetSkillCheck: angle (\d+)");
        return m.Success && int.Parse(m.Groups[1].Value) <= int.Parse(m.Groups[2].Value) + 8;
    }
}
