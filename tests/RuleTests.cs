// The rules the jobs rest on: levels and status points, gear and buffs, selling, gacha, attack timing, turns, the boss, exp, purchases, the save, criticals.
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class RuleTests
{
    /// <summary>
    /// Builds a unit at the given level with every stat at 1 and no exp or status points, so the
    /// rule tests start from a known base without loading a scene.
    /// </summary>
    static CharacterDataVO Unit(int level)
    {
        return new CharacterDataVO { level = level, sStr = 1, sAgi = 1, sVit = 1, sInt = 1, sDex = 1, sLuk = 1 };
    }

    // The value of the first shown text at PATH (as `show` prints it).
    static string Shown(Play play, string obj, string path)
    {
        // Each line of `show` output reads "path: value"; requiring the exact path followed by ":
        // " keeps a longer path with the same beginning from matching, and FirstOrDefault yields
        // null when nothing matches.
        string line = play.Show(obj).Split('\n').FirstOrDefault(l => l.StartsWith(path + ": "));
        // Skips the path and the two characters ": ", then trims a trailing carriage return; a
        // null line stays null.
        return line?.Substring(path.Length + 2).TrimEnd('\r');
    }

    static int Count(string text, string part)
    {
        // Escaping makes the brackets in parts such as "[audio] Play LevelUp01" match literally
        // instead of as a character class; matches are counted without overlap.
        return Regex.Matches(text, Regex.Escape(part)).Count;
    }

    [Fact]
    public void IncreaseExpAndLevel_GiveStatusPointsByLevelBand_AndStopAt99()
    {
        CharacterDataVO u = Unit(10);
        // 215 exp at level 10: 100 (10 × 10) reaches 11, 110 reaches 12, and 5 are left over; the
        // step from 10 gives 2 points and the step from 11 gives 3.
        u.IncreaseEXP(100 + 110 + 5);
        Assert.Equal((12, 5, 2 + 3), (u.level, u.exp, u.statusPoint));

        u = Unit(50);
        // Crosses the 50 boundary: the step from 50 gives 3 and the step from 51 gives 4, and exp
        // is expected to stay 0.
        u.IncreaseLevel(2);
        Assert.Equal((52, 0, 3 + 4), (u.level, u.exp, u.statusPoint));

        u = Unit(90);
        // Crosses the 90 boundary: 4 for the step from 90, 5 for the step from 91.
        u.IncreaseLevel(2);
        Assert.Equal((92, 4 + 5), (u.level, u.statusPoint));

        u = Unit(98);
        // From 98, 980 exp buys the last level (5 points); at 99 exp is expected to sit at 990 (99
        // × 10) and the rest of the 5000 is dropped.
        u.IncreaseEXP(5000);
        Assert.Equal((99, 990, 5), (u.level, u.exp, u.statusPoint));

        u = Unit(97);
        // Asking for 5 levels from 97 stops at 99, so only two steps count (5 + 5), and exp is
        // again expected at 990.
        u.IncreaseLevel(5);
        Assert.Equal((99, 990, 10), (u.level, u.exp, u.statusPoint));
        // At the cap, more exp changes neither level, exp nor points.
        u.IncreaseEXP(50);
        Assert.Equal((99, 990, 10), (u.level, u.exp, u.statusPoint));
    }

    [Fact]
    public void DoResetStatus_RefundsWhatTheLevelsGave_AndSetsEveryStatTo1()
    {
        foreach (int level in new[] { 60, 99 })
        {
            // Levelling a fresh unit from 1 gives the reference total, so the refund is checked
            // against what levelling really pays and not only against the formula below.
            CharacterDataVO leveled = Unit(1);
            leveled.IncreaseLevel(level - 1);
            CharacterDataVO spent = Unit(level);
            (spent.sStr, spent.sAgi, spent.sVit, spent.sInt, spent.sDex, spent.sLuk, spent.statusPoint) = (40, 30, 20, 10, 5, 3, 7);
            // The 7 unspent points are expected to vanish into the refund rather than add to it.
            // Level 60 gives 10 × 2 + 40 × 3 + 9 × 4 = 176.
            spent.DoResetStatus();
            // 2 a level up to 10, 3 up to 50, 4 up to 90, 5 above
            Assert.Equal(level == 60 ? 20 + 120 + 36 : 20 + 120 + 160 + 40, spent.statusPoint);
            Assert.Equal(leveled.statusPoint, spent.statusPoint);
            Assert.Equal((level, 1, 1, 1, 1, 1, 1), (spent.level, spent.sStr, spent.sAgi, spent.sVit, spent.sInt, spent.sDex, spent.sLuk));
        }
    }

    [Fact]
    public void DoSetGearToSlot_ReturnsTheOldPiece_AndTakesOffASecondWeaponOfTheSameType()
    {
        new Play().Enter();
        PlayerDataVO p = Play.Game.playerDataVO;
        // Ids 1 and 7 are the two type-1 weapons named below and 3 is the armor; equipping a piece
        // removes one copy from myGears.
        p.myGears.AddRange(new[] { 1, 7, 3, 3, 2 });
        CharacterDataVO u = p.data[0].characterDataVO;

        u.DoSetGearToSlot(1, 1);
        u.DoSetGearToSlot(3, 1);
        Assert.Equal(3, u.gearSlot1Id);
        // Equipping 1 leaves 7,3,3,2; putting 3 into the same slot removes the first 3 and appends
        // the returned 1 at the end.
        Assert.Equal(new[] { 7, 3, 2, 1 }, p.myGears);

        // sword (type 1) in slot 2, then the dagger (type 1) in slot 4: the sword goes back to the bag
        u.DoSetGearToSlot(1, 2);
        u.DoSetGearToSlot(7, 4);
        Assert.Equal((3, 0, 7), (u.gearSlot1Id, u.gearSlot2Id, u.gearSlot4Id));
        // The bag 7,3,2 loses the 1 to slot 2, then the 7 to slot 4, and gets the 1 back from slot
        // 2, leaving 3,2,1.
        Assert.Equal(new[] { 3, 2, 1 }, p.myGears);

        // only types 1 and 2 are exclusive: a second armor stays
        u.DoSetGearToSlot(3, 5);
        // This takes the second 3 out of the bag, leaving 2,1.
        Assert.Equal((3, 3), (u.gearSlot1Id, u.gearSlot5Id));

        // unequipping gives the piece back
        u.DoSetGearToSlot(0, 4);
        Assert.Equal(0, u.gearSlot4Id);
        // The 7 from slot 4 is appended: 2,1 becomes 2,1,7.
        Assert.Equal(new[] { 2, 1, 7 }, p.myGears);
    }

    [Fact]
    public void DoCalculateCurrentStatus_AddsGearAndBuffs_WithRatesCapsAndFloors()
    {
        new Play().Enter();
        // The unit is built by hand and never added to the player; the scene is loaded before the
        // gear ids below are read.
        CharacterDataVO u = Unit(1);
        (u.sStr, u.sAgi, u.sVit, u.sInt, u.sDex, u.sLuk) = (5, 4, 3, 10, 2, 6);
        // sword: Str+1 PAtk+5; armor: HP+50 HPRegen+2; boots: Agi+2 flee+5 perfectFlee+1 speed+2; ring: Dex+2 Luk+3 hit+5 crit+5 critDef+0.5 critDmg+0.5
        (u.gearSlot1Id, u.gearSlot3Id, u.gearSlot5Id, u.gearSlot6Id) = (1, 3, 5, 6);
        // Str 5 base + 1 sword + 4 buff = 10, × 1.5 = 15, so the rate applies to the sum of base,
        // gear and flat buff.
        u.DoAddBuff(new BuffDataVO { id = 1, turn = 2, sStr = 4, sStrRate = 0.5f, physicalAttackRate = 0.5f, healthPoint = 100, healthPointRate = 0.5f });
        // Vit 3 − 10 would be −7; the test expects it floored at 1. A flee rate of 200 is expected
        // to be capped at 100.
        u.DoAddBuff(new BuffDataVO { id = 2, turn = 2, isDebuff = true, sVit = -10, fleeRate = 200, attackSpeed = 3 });

        u.DoCalculateCurrentStatus();

        // Agi 4 + 2 boots, Dex 2 + 2 ring, Luk 6 + 3 ring; Int has no bonus.
        Assert.Equal((15, 6, 1, 10, 4, 9), (u.sStr, u.sAgi, u.sVit, u.sInt, u.sDex, u.sLuk));
        // 50 per level at level 1, 50 from the armor and 100 from the buff make 200, × 1.5 = 300.
        Assert.Equal((1 * 50 + 50 + 100) * 1.5f, u.maxHealthPoint);
        Assert.Equal(2f, u.DoHealthPointRegenerationCalculate());
        // Str 15 × 10 + 5 from the sword = 155, × 1.5 from the buff's physicalAttackRate.
        Assert.Equal((15 * 10 + 5) * 1.5f, u.physicalAttack);
        Assert.Equal(100f, u.fleeRate);
        // Luk 9 × 0.1 + 1 from the boots = 1.9.
        Assert.Equal(9 * 0.1f + 1, u.perfectFleeRate);
        Assert.Equal(4 + 5f, u.hitRate);
        // Luk 9 × 0.5 + 5 from the ring = 9.5.
        Assert.Equal(9 * 0.5f + 5, u.criticalRate);
        Assert.Equal(0.5f, u.criticalDefenseRate);
        // The ring's 0.5 on top of a base of 2.
        Assert.Equal(2.5f, u.criticalDamageRate);
        // Agi 6, the boots' speed 2 and the debuff's 3 give 11.
        Assert.Equal(6 + 2 + 3, u.attackSpeed);
    }

    [Fact]
    public void Buffs_StackOnlyWhenStackable_CountTurnsDown_AndStun()
    {
        CharacterDataVO u = Unit(1);
        u.DoAddBuff(new BuffDataVO { id = 2, turn = 5, isStun = true });
        // The same non-stackable id is expected to stay a single entry, and the later buff's turn
        // (1) replaces the earlier 5.
        u.DoAddBuff(new BuffDataVO { id = 2, turn = 1, isStun = true });
        u.DoAddBuff(new BuffDataVO { id = 98, turn = 2, isStackable = true, sStr = 10 });
        // A stackable id keeps both copies, so Str is 1 + 10 + 10.
        u.DoAddBuff(new BuffDataVO { id = 98, turn = 2, isStackable = true, sStr = 10 });
        // A turn of −1 is never counted down to removal; only its xTurn cycles between xTurnMax
        // and 0.
        u.DoAddBuff(new BuffDataVO { id = 10, turn = -1, xTurnMax = 2, xTurn = 2 });
        Assert.Equal((1f, 2f), (u.GetBuffCount(2, false), u.GetBuffCount(98, false)));
        Assert.Equal(1, u.buffDataVO.First(b => b.id == 2).turn);
        Assert.Equal(1 + 20, u.DoSTRCalculate());
        Assert.True(u.IsStun());

        // The stun with 1 turn left is removed, the stackable pair drops to 1 turn, and the xTurn
        // buff drops from 2 to 1.
        u.BuffTurnDecrease();
        Assert.False(u.IsStun());
        Assert.Equal(new[] { 98, 98, 10 }, u.buffDataVO.Select(b => b.id));
        Assert.Equal((1, 1), (u.buffDataVO[0].turn, u.buffDataVO[2].xTurn));

        // The stackable pair reaches 0 and is removed; the xTurn buff is expected back at xTurnMax
        // 2, with CheckBuffXTurn then returning its id.
        u.BuffTurnDecrease();
        Assert.Equal(new[] { 10 }, u.buffDataVO.Select(b => b.id));
        Assert.Equal((-1, 2), (u.buffDataVO[0].turn, u.buffDataVO[0].xTurn));
        Assert.Equal(10, u.CheckBuffXTurn());
        Assert.Equal(1, u.DoSTRCalculate());
    }

    [Fact]
    public void SellUnit_PaysLevelTimes10_ReturnsItsGear_AndRenumbersTheUnitsAfterIt()
    {
        Play play = new Play().Enter();
        PlayerDataVO p = Play.Game.playerDataVO;
        // Added out of id order, so the list is Hero, Bat, Slime, Wolf and data[1] is the Bat,
        // while the sell screen sorts them by id.
        foreach (int id in new[] { 23, 22, 24 })
        {
            p.data.Add(Play.Game.AddNewUnitToSave(id));
        }
        CharacterDataVO bat = p.data[1].characterDataVO;
        (bat.level, bat.gearSlot1Id, bat.gearSlot3Id) = (7, 1, 3);

        // the list is by unit id: Hero, Slime, Bat, Wolf
        play.Run("call UnitTab DoUnitButton", "call UnitTab DoAvailableUnit", "call UnitItem#3 DoSelectAvailableUnit", "call SellButton DoSellButton");
        // The price is level 7 × 10 = 70; the \\n is a literal backslash-n in the shown text.
        Assert.Equal("Do you want to sell Bat for 70 Gold?\\n*Equipped gear on this units will automatic unequip.", Shown(play, "ConfirmPopUp", "ConfirmPopUp/Description"));
        play.Run("call ConfirmButton DoConfirmButton");

        Assert.Equal("Sold Bat for 70 Gold.", Shown(play, "OkayPopUp", "OkayPopUp/Description"));
        // The 100 gold the fresh save is expected to hold, plus 70.
        Assert.Equal(170, p.gold);
        Assert.Equal(new[] { 1, 3 }, p.myGears);
        // The Hero keeps uniqueId 1 and the units after the Bat are expected to be renumbered to 2
        // and 3.
        Assert.Equal(new[] { "0:1", "22:2", "24:3" }, p.data.Select(d => d.characterDataVO.id + ":" + d.characterDataVO.uniqueId));
    }

    [Fact]
    public void Gacha_CrystalOfStarNGivesStarN_AndADuplicateUnitLevelsUpUnlessAt99()
    {
        Play play = new Play().Enter();
        GameController g = Play.Game;
        (g.playerDataVO.gold, g.playerDataVO.crystal) = (10000, 1000);
        // Odd ids are unit crystals and even ids gear crystals; (id + 1) / 2 maps ids 1,2 to #1,
        // 3,4 to #2 and so on up to 11,12 to #6.
        for (int id = 1; id <= 12; id++)
        {
            CrystalDataVO.Data c = g.GetCrystalDataVO(id);
            string item = (id % 2 == 1 ? "UnitCrystal#" : "GearCrystal#") + (id + 1) / 2;
            // Pays with crystal when the crystal has a crystal price, otherwise with gold.
            play.Run(id % 2 == 1 ? "call Player DoUnitCrystalButton" : "call Player DoGearCrystalButton", "call " + item + " DoBuyCrystal",
                c.crystalPrice > 0 ? "call CrystalButton DoCrystalButton" : "call GoldButton DoGoldButton", "call ConfirmButton DoConfirmButton");
            // The prize text may carry a note after a literal backslash-n, so only the part before
            // it is the name.
            string prize = Shown(play, "CrystalPopUp", "CrystalPopUp(Clone)/PrizeName").Split("\\n")[0];
            // Looks the name up in the unit or gear table to read its star.
            int star = id % 2 == 1 ? g.unitDataVO.data.Single(u => u.name == prize).star : g.gearDataVO.data.Single(x => x.gearName == prize).star;
            Assert.Equal((id + 1) / 2, star);
            play.Run("wait 7");
        }

        // the 2-star unit crystal holds only the Bat
        PlayerDataVO.Data bat = g.playerDataVO.data.Single(d => d.characterDataVO.id == 23);
        play.Run("call Player DoUnitCrystalButton", "call UnitCrystal#2 DoBuyCrystal", "call CrystalButton DoCrystalButton", "call ConfirmButton DoConfirmButton");
        Assert.Equal("Bat\\n*Owned +1 Lv.", Shown(play, "CrystalPopUp", "CrystalPopUp(Clone)/PrizeName"));
        // The duplicate is not added; the owned Bat goes from 1 to 2.
        Assert.Equal(2, bat.characterDataVO.level);

        bat.characterDataVO.level = 99;
        play.Run("wait 7", "call Player DoUnitCrystalButton", "call UnitCrystal#2 DoBuyCrystal", "call CrystalButton DoCrystalButton", "call ConfirmButton DoConfirmButton");
        Assert.Equal("Bat", Shown(play, "CrystalPopUp", "CrystalPopUp(Clone)/PrizeName"));
        // At 99 the duplicate is added as a new unit at level 1, and the prize text has no note.
        Assert.Equal(new[] { 99, 1 }, g.playerDataVO.data.Where(d => d.characterDataVO.id == 23).Select(d => d.characterDataVO.level));
    }

    [Fact]
    public void AttackTiming_RatesTheNeedleAgainstTheTarget_AndScalesTheDamage()
    {
        Play play = new Play().Enter();
        // Agi 100 makes the player's speed 100 against the enemy's 1, so the player gets the first
        // turn.
        Play.Game.playerDataVO.data[0].characterDataVO.sAgi = 100;
        play.Run("call StartBattle StartBattle", "wait 2");
        // Offsets in degrees between the needle and the target; the signs alternate so both
        // directions are rated alike: 5 is PERFECT, 15 GREAT, 25 COOL, 35 GOOD and 45 BAD.
        var bands = new (float off, string text, float multiplier)[] { (5, "PERFECT", 1f), (-15, "GREAT", 0.8f), (25, "COOL", 0.6f), (-35, "GOOD", 0.4f), (45, "BAD", 0.2f) };
        foreach (var band in bands)
        {
            Assert.Equal("Your turn", Shown(play, "Turn", "Turn"));
            play.Run("call GameController PlayerStartAttack", "wait 0.5");
            Assert.True(Play.Game.isAttackCoroutineStart);
            // both turned down from zero, as the game turns them (a needle past a full turn is BAD): the target to 200 degrees
            Play.Game.targetSkillCheckGameObject.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, -160f));
            Play.Game.playerSkillCheckGameObject.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, -160f + band.off));
            // Releasing stops the needle, and the rating is read from the set angles.
            play.Run("mouse up", "wait 1.2");
            Assert.Equal(band.text, Shown(play, "AttackCheckPopUp", "AttackCheckPopUp(Clone)/Text"));
            Assert.Equal(band.multiplier, Play.Game.player.damageMultiplier);
            play.Run("wait 1.5");
        }
    }

    [Fact]
    public void TurnCalculator_HigherTurnActsAndSubtracts_AndADrawGivesOneSidePlus1()
    {
        // seed 2: both sides start at speed 1 and the player wins the draw
        Play play = new Play(seed: 2).Enter();
        string start = play.Run("call StartBattle StartBattle", "wait 1.1", "show Turn", "show BattlePopUp");
        Assert.Contains("Turn: Draw speed", start);
        Assert.Contains("BattlePopUp(Clone): Draw speed", start);
        Assert.Equal("1 | 1", Shown(play, "AttackSpeed", "AttackSpeed"));

        // After the draw's popup, the winner gets +1 speed: 2 | 1.
        Assert.Contains("BattlePopUp(Clone): Player win", play.Run("wait 2", "show BattlePopUp"));
        play.Run("wait 2");
        Assert.Equal(("Your turn", "2 | 1"), (Shown(play, "Turn", "Turn"), Shown(play, "AttackSpeed", "AttackSpeed")));

        // the player's 2 less the enemy's 1 leaves 1; the enemy gains its speed: 2
        play.Run("call SkipTurnButton DoSkipFromAnyProcess", "wait 1.1");
        Assert.Equal(("Enemy turn", "1 | 2"), (Shown(play, "Turn", "Turn"), Shown(play, "AttackSpeed", "AttackSpeed")));
    }

    [Fact]
    public void DamageOverTime_PerfectlyDodgedAtTurnStart_StartsNoOtherTurn()
    {
        Play play = new Play().Enter();
        Play.Game.playerDataVO.data[0].characterDataVO.sAgi = 100;
        play.Run("call StartBattle StartBattle", "wait 2");
        Assert.Equal(("Your turn", "100 | 1"), (Shown(play, "Turn", "Turn"), Shown(play, "AttackSpeed", "AttackSpeed")));
        // A perfect-flee rate of 1000 makes every roll a perfect dodge.
        Play.Game.player.characterDataVO.perfectFleeRate = 1000f;

        Play.Game.player.DoTakeMagicalDamage(Play.Game.enemy.characterDataVO, 5f, 1f, true);

        Assert.Equal("Perfect dodge!!", Shown(play, "PlayerPopUpPoint", "PlayerPopUpPoint/BattlePopUp(Clone)"));
        play.Run("wait 1");
        // The dodge left the speeds and the turn as they were.
        Assert.Equal(("Your turn", "100 | 1"), (Shown(play, "Turn", "Turn"), Shown(play, "AttackSpeed", "AttackSpeed")));
    }

    [Fact]
    public void BossFoundRate_Rises25PercentAfterMaxMonsterMinus1Wins_UntilTheBossAppears()
    {
        Play play = new Play().Enter();
        // Agi 100 lets the player act first in each battle.
        Play.Game.playerDataVO.data[0].characterDataVO.sAgi = 100;
        string alert = "";
        for (int win = 1; win <= 8 && alert == ""; win++)
        {
            play.Run("call StartBattle StartBattle", "wait 2");
            // Zero health makes the skip end the battle as a win.
            Play.Game.enemy.characterDataVO.healthPoint = 0;
            // The BossAlert sound is what marks the boss; only then is the popup captured.
            alert = Count(play.Run("call SkipTurnButton DoSkipFromAnyProcess", "wait 12"), "[audio] Play BossAlert") > 0 ? play.Show("BossAlertPopUp") : "";
            if (alert == "")
            {
                // map 0 has 4 monsters: the rate shows from the 3rd win, +25% for each win without the boss
                Assert.Equal("Boss found rate: " + (win < 3 ? 0 : 25 * (win - 2)) + "%", Shown(play, "StartBattle", "StartBattle/BossFoundRate"));
                // After the 6th win the rate reads 100%, so a 7th iteration still without the
                // alert fails.
                Assert.True(win < 7);
            }
        }
        Assert.Contains("BossAlertPopUp(Clone): Boss Alert!", alert);
        Assert.False(Play.Game.bossFoundRateGameObject.activeInHierarchy);
        // Id 1 is expected for the boss in the enemy's save data.
        Assert.Equal(1, Play.Game.enemy.saveCharacterDataVO.id);
        string fight = play.Run("wait 8");
        Assert.Contains("[audio] Play 0Boss", fight);
        Assert.Equal("Golem King", Play.Game.enemy.myNameText.text);
    }

    [Fact]
    public void ExpPopUp_MultiLevelUp_PopsEachLevelUp_AndEndsAtTheFinalExp()
    {
        Play play = new Play().Enter();
        // level 1 with 0 exp + 66: 10, 20 and 30 make three levels, 6 of 40 are left at level 4
        Play.Game.ShowExpPopUp(Play.Game.player, 66);
        // The exp popup's animation runs on game time, so it needs the wait to finish.
        string shown = play.Run("wait 4.5", "show LevelUpPopUp");
        Assert.Equal(3, Count(shown, "[audio] Play LevelUp01"));
        Assert.Contains("LevelUpPopUp(Clone): Level Up!", shown);
        // 6 / 40 = 15%.
        Assert.Equal("6/40 (15%)", Shown(play, "ExpPopUp", "ExpPopUp(Clone)/Exp"));
        Assert.Equal("+66", Shown(play, "ExpPopUp", "ExpPopUp(Clone)/ExpPlus"));

        // level 10 + 215: the bar can't fill 100 in the 4 seconds, so the two level-ups left come when the time is up, then 5 of 120
        play.Run("wait 1");
        Play.Game.player.saveCharacterDataVO.level = 10;
        Play.Game.ShowExpPopUp(Play.Game.player, 215);
        shown = play.Run("wait 4.5", "show LevelUpPopUp");
        Assert.Equal(2, Count(shown, "[audio] Play LevelUp01"));
        // 215 − 100 − 110 = 5 at level 12, and 5 / 120 is shown as 4%.
        Assert.Equal("5/120 (4%)", Shown(play, "ExpPopUp", "ExpPopUp(Clone)/Exp"));
    }

    [Fact]
    public void CrystalPack_PaidByTheStore_AddsThePacksCrystals_ShowsAndSavesThem()
    {
        Play play = new Play().Enter();
        // Makes the store answer a purchase as paid; the finally block resets it so later tests
        // see unpaid answers.
        UnityEngine.Purchasing.StandardPurchasingModule.AnswerPaid = true;
        try
        {
            string shown = play.Run("call ShopTab DoShopButton", "call CrystalPack#3 DoBuyCrystalWithMoney", "wait 1", "show CrystalBoughtPopUp");
            Assert.Contains("CrystalBoughtPopUp(Clone)/Text: +900 Crystal", shown);
            // 10 starting crystals plus the pack's 900.
            Assert.Equal(910, Play.Game.playerDataVO.crystal);
            Assert.Equal("910", Shown(play, "CrystalPackPage", "CrystalPackPage/Crystal"));
            // The file in the test's data folder already holds the new total, with no Save command
            // run.
            Assert.Equal(910, JsonUtility.FromJson<PlayerDataVO>(File.ReadAllText(Path.Combine(play.Data, "playerData.json"))).crystal);
        }
        finally
        {
            UnityEngine.Purchasing.StandardPurchasingModule.AnswerPaid = false;
        }
    }

    [Fact]
    public void Save_AChangedPlayerLoadsBackEqual()
    {
        Play play = new Play().Enter();
        PlayerDataVO p = Play.Game.playerDataVO;
        (p.gold, p.crystal, p.language, p.isSFXOff, p.isBGMOff) = (1234, 56, 1, true, true);
        p.myWorldMaps.Add(1);
        p.myWonWorldMaps.Add(0);
        p.myGears.AddRange(new[] { 2, 7, 7 });
        // Leaves 10 random texts, as checked after the reload.
        p.randomText.RemoveAt(4);
        PlayerDataVO.Data wolf = Play.Game.AddNewUnitToSave(24);
        CharacterDataVO w = wolf.characterDataVO;
        (w.level, w.exp, w.statusPoint, w.sStr, w.sLuk, w.gearSlot1Id, w.gearSlot6Id) = (12, 40, 3, 7, 9, 1, 6);
        p.data.Add(wolf);
        (p.data[0].characterDataVO.sVit, p.data[0].characterDataVO.gearSlot3Id) = (9, 3);
        // A snapshot of the changed player, to compare the reloaded one against in full.
        string saved = JsonUtility.ToJson(p);

        play.Run("call GameController Save");
        // A second Play on the same folder loads what the first saved.
        new Play(data: play.Data).Enter();

        PlayerDataVO q = Play.Game.playerDataVO;
        // A different object, so the equality checks below compare loaded values and not one
        // reference.
        Assert.NotSame(p, q);
        Assert.Equal((1234, 56, 1, true, true), (q.gold, q.crystal, q.language, q.isSFXOff, q.isBGMOff));
        // World map 1 is appended after the 0, 20, 21 and 22 the save already held.
        Assert.Equal(("0,20,21,22,1", "0", "2,7,7", 10), (string.Join(",", q.myWorldMaps), string.Join(",", q.myWonWorldMaps), string.Join(",", q.myGears), q.randomText.Count));
        Assert.Equal((2, 24, 12, 7, 6, 3), (q.data.Count, q.data[1].characterDataVO.id, q.data[1].characterDataVO.level, q.data[1].characterDataVO.sStr, q.data[1].characterDataVO.gearSlot6Id, q.data[0].characterDataVO.gearSlot3Id));
        Assert.Equal(saved, JsonUtility.ToJson(q));
    }

    [Fact]
    public void CriticalHit_MultipliesByDamageRateLessTheDefendersCriticalDefense()
    {
        Play play = new Play().Enter();
        play.Run("call StartBattle StartBattle", "wait 1.1");
        CharacterDataVO attacker = Play.Game.player.characterDataVO, defender = Play.Game.enemy.characterDataVO;
        // no perfect flee (rate below every roll), no flee (hit covers it), a sure critical
        (defender.perfectFleeRate, defender.fleeRate, attacker.hitRate, attacker.criticalRate) = (-1f, 0f, 100f, 100f);
        (attacker.criticalDamageRate, defender.criticalDefenseRate, defender.physicalDefense, defender.healthPoint) = (2.5f, 0.75f, 10f, 1000f);

        // 40 × 0.8 = 32; × (2.5 − 0.75) = 56; less 10 defense = 46.
        Play.Game.enemy.DoTakePhysicalDamage(attacker, 40f, 0.8f, true);

        // 40 x 0.8 x (2.5 - 0.75) - 10 defense
        Assert.Equal(1000 - 46, defender.healthPoint);
        Assert.Contains("EnemyPopUpPoint/BattlePopUp(Clone): -46", play.Show("EnemyPopUpPoint"));
    }
}
