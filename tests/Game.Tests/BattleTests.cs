using System;
using System.Collections.Generic;
using System.Linq;
using BattleSystem;
using DataSet;
using TMPro;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>
    /// The battle: set up in the selecter and played in the battle scene to its result (commands, tactics, the
    /// skill and unit windows), the test panels of a battle started on its own, the result rule and the damage
    /// branches.
    /// </summary>
    public class BattleTests
    {
        static GameData Data => UserDataSet.Save.gameData;

        static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

        static string Text(string path) => GameObject.Find(path).GetComponent<TextMeshProUGUI>().text;

        /// <summary>Runs frames until the condition holds.</summary>
        static void Until(Func<bool> done, int max = 20000)
        {
            for (int i = 0; i < max && !done(); i++) Engine.Frame();
            Assert.True(done(), $"not reached in {max} frames: {Engine.ActiveScene} {Find<BattleControl>()?.battleProc} {string.Join("|", Engine.Errors)}");
        }

        /// <summary>Plays on, reading the talk (a click per line), until the battle waits for a command.</summary>
        static void UntilCommand(Play play)
        {
            BattleControl control = null;
            ScriptControl talk = null;
            Until(() =>
            {
                control = control ?? Find<BattleControl>();
                talk = talk ?? Find<ScriptControl>();
                if (talk != null && talk.IsShow) play.Run("mouse left");
                return control != null && control.procWaitSwitch == 1 && control.battleProc == BattleControl.BattleProc.コマンド入力;
            });
        }

        /// <summary>The selecter's setup (typed commands), the first division of each side, then start.</summary>
        static Play Battle(params string[] setup) => Battle(Play.Start("BattleSelecter", 60), setup);

        static Play Battle(Play play, params string[] setup)
        {
            play.Run(setup);
            play.Run("call BattleSelecter/player:Dropdown.set_value 1", "call BattleSelecter/enemy:Dropdown.set_value 1",
                "call BattleSelecter/StartButton:Button.OnPointerClick");
            UntilCommand(play);
            return play;
        }

        /// <summary>Clicks the result away; the battle goes back to the selecter.</summary>
        static void Close(Play play)
        {
            ResultControl result = Find<ResultControl>();
            Until(() => result.IsShow);
            play.Run("mouse left");
            Until(() => Engine.ActiveScene == "BattleSelecter");
        }

        [Fact]
        public void SelecterSetsUpTheBattleWhichRunsToItsResult()
        {
            Play play = Battle("call BattleSelecter/difficulty:Slider.set_value 2", "call BattleSelecter/time:Slider.set_value 1",
                "call BattleSelecter/field:Dropdown.set_value 4");
            // the setup: difficulty 2 (its division table), night, field 4, one division a side
            Assert.Equal((2, 20), (Data.difficulty, UserDataSet.enemyDivisions[0].force));
            Assert.Equal((1, 4, "城塞", true), (Data.weekTime.time, Data.battleData.battleField, Data.battleData.baseName, Data.battleData.mode));
            Assert.Equal(new[] { 0, -1, -1 }, Data.battleData.player);
            BattleCalc calc = Find<BattleCalc>();
            Assert.Equal(("王国軍第一師団", "蛮族ゴブリン隊"), (calc.BTL_Player[0].unique, calc.BTL_Enemy[0].unique));
            int playerMax = calc.BTL_Player[0].MAXHPBATTLE;

            play.Run("call BattleUiHandler.OnAuto");
            Until(() => Find<ResultControl>().IsShow);

            // the units' normal attacks (Y001) wear both sides down until the rounds run out with the enemy behind:
            // the win counted in the save, the result panel showing what the divisions kept
            Assert.Equal(-2, Data.battleData.result);
            Assert.InRange(calc.BTL_Enemy[0].HP, 1, calc.BTL_Enemy[0].MAXHPBATTLE - 1);
            int playerHp = calc.BTL_Player[0].HP;
            Assert.InRange(playerHp, 1, playerMax - 1);
            Assert.Equal(1, Data.forceData.resultNow[0]);
            Assert.Single(Data.finalViewList);
            Assert.Equal("優勢", Text("ResultControl/Window/Result"));
            Assert.StartsWith($"自軍1 HP {playerHp}/{playerMax} ", Text("ResultControl/Window/Divisions"));
            Close(play);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void NightChosenAfterTheFieldKeepsTheField()
        {
            Battle("call BattleSelecter/field:Dropdown.set_value 4", "call BattleSelecter/time:Slider.set_value 1");
            Assert.Equal((1, 4, "城塞"), (Data.weekTime.time, Data.battleData.battleField, Data.battleData.baseName));
        }

        [Fact]
        public void RetreatAsksThenEndsTheBattleWithResult3()
        {
            Play play = Battle();
            play.Run("call BattleUiHandler.OnRetreat", "frames 5");
            Assert.Equal("戦闘から撤退しますか？", Text("DialogCanvas/panel/title"));
            play.Run("call DialogControl.OnYes");
            Close(play);
            Assert.Equal(3, Data.battleData.result);
            Assert.Equal(1, Data.forceData.resultNow[1]);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void NextSelecterBattleWithFewerDivisionsKeepsNoSlotOfTheLast()
        {
            Play play = Battle("call BattleSelecter/player:Dropdown.set_value 2");
            Assert.Equal(new[] { 0, 1, -1 }, Data.battleData.player);
            play.Run("call BattleUiHandler.OnRetreat", "frames 5", "call DialogControl.OnYes");
            Close(play);

            Battle(play, "frames 60");
            Assert.Equal(new[] { 0, -1, -1 }, Data.battleData.player);
            Assert.Single(Find<BattleCalc>().BTL_Player, d => d.ENABLE);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void TacticChosenForADivisionRunsInTheNextRound()
        {
            Play play = Battle();
            BattleCalc calc = Find<BattleCalc>();
            DivisionData division = calc.BTL_Player[0];
            // opened again after a look at the enemy side, the panel is back on the player's side
            play.Run("call BattleUiHandler.OnTactics", "frames 30", "call TacticalInterfaceControl.OnSwitchPush 1",
                "call TacticalInterfaceControl.Close", "frames 60", "call BattleUiHandler.OnTactics", "frames 30");
            Assert.Equal("[1] 火炎陣", Text("TacticalInterfaceControl/Window/Skill00/levelName"));
            play.Run("call TacticalInterfaceControl/Window/Skill00:Button.OnPointerClick",
                "call TacticalInterfaceControl/submit:Button.OnPointerClick", "frames 60");
            Assert.Equal("[1]火炎陣", Text("MainPanelControl/unitStatusParent0/DP0/skillname"));
            Assert.Equal("TAC001", division.tactics.id);
            int enemyHp = calc.BTL_Enemy[0].HP;

            play.Run("call BattleUiHandler.OnBattleStart");
            Until(() => division.tactics.id == "");
            // used once by its user (the leader) in the round: the choice cleared, the enemy burnt
            Assert.Equal("火炎陣", division.unit[0].work.useTactics);
            Assert.True(calc.BTL_Enemy[0].HP < enemyHp);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void SkillComparisonAndUnitCardShowTheDivisions()
        {
            Play play = Battle();
            play.Run("call BattleUiHandler.OnSkillInformation", "frames 60");
            Assert.Contains("背水の陣", Text("SkillInformationControl/textAreaPlayers0"));
            Assert.Contains("トレハン", Text("SkillInformationControl/textAreaEnemys0"));
            play.Run("call SkillInformationControl.Close", "frames 60",
                "call MainPanelControl/unitStatusParent0/STP00:UnitStatusControl.OnPointerClick button=Right", "frames 60");
            Assert.Equal(("リーンフォルテ", "王国軍第一師団"), (Text("UnitInformationCardControl/unique"), Text("UnitInformationCardControl/division")));
            Assert.Empty(Engine.Errors);
        }

        /// <summary>A battle started on its own, waiting for the first command.</summary>
        static BattleCalc Started()
        {
            UntilCommand(Play.Start("BattleScene"));
            return Find<BattleCalc>();
        }

        /// <summary>The first unit of the side, the only one left with HP.</summary>
        static UnitData Only(List<DivisionData> side)
        {
            List<UnitData> units = side.SelectMany(d => d.GetUnitData()).ToList();
            units.ForEach(u => u.hp.now = 0);
            return units[0];
        }

        [Theory]
        [InlineData("戦闘中", 1, 0, -1)]     // the enemy wiped out
        [InlineData("戦闘中", 1, 1, -2)]     // half the remaining HP (weighted by cost) or more
        [InlineData("戦闘中", 2, 3, 2)]      // less than half
        [InlineData("戦闘中", 0, 1, 1)]      // the player wiped out
        [InlineData("skip勝利", 1, 1, -3)]
        public void ResultCodeFollowsTheShareOfRemainingHp(string command, int player, int enemy, int code)
        {
            BattleCalc calc = Started();
            UnitData p = Only(calc.BTL_Player), e = Only(calc.BTL_Enemy);
            // HP x cost per side in the ratio player : enemy
            p.hp.now = player * e.cost;
            e.hp.now = enemy * p.cost;
            Assert.Equal(code, calc.CheckResult(Enum.Parse<DataSetDef.ENUM_RESULT>(command)));
            Assert.Equal(code, Data.battleData.result);
            // only a skip win (-3) drives the enemy's remaining units to defeat
            Assert.Equal(enemy == 0 || code == -3, calc.BTL_Enemy.All(d => d.HP == 0));
        }

        [Theory]
        [InlineData("", "Hit")]
        [InlineData("block", "Block")]
        [InlineData("parry", "Parry")]
        [InlineData("critical", "Hit")]
        public void AttackTakesTheDefenceOrCriticalBranchItsChanceGives(string branch, string mode)
        {
            BattleCalc calc = Started();
            calc.GetInitiative();
            BattleCalc.InitiativeData first = calc.initiativeList.First(a => a.side == 0);
            calc.currentInitiative = calc.initiativeList.IndexOf(first) + 1;
            DivisionData to = calc.BTL_Enemy[0];
            UnitData att = first.unit, def = to.GetAliveUnitData()[0];
            // a sure block or parry of the defender, a critical chance up to the cap (95) for the attacker
            if (branch == "block") def.work.CalcJ012 = new List<int> { 100, 100 };
            if (branch == "parry") def.work.CalcJ011 = new List<int> { 100, 100 };
            if (branch == "critical") att.work.CalcI014 = new List<int> { 100, 100 };
            int hp = def.HP;
            UnityEngine.Random.InitState(3);

            List<string> tags = Find<BattleExec>().SkillExecAttack(first.div, to, att, new List<UnitData> { def }, false);
            ActionCode hit = tags.Where(t => t.StartsWith("action ")).Select(t => { var a = new ActionCode(); a.Decode(t.Split(' ')); return a; })
                .First(a => a.type == 1 && a.num == 18 + def.location);
            Assert.Equal(mode, hit.mode);
            int damage = int.Parse(hit.value);
            Assert.Equal((branch == "parry", branch == "critical"), (damage == 0, hit.panels.def.Contains("V001")));
            Assert.Equal(hp - damage, def.HP);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void BattleStartedOnItsOwnRunsTheEffectAndTagTestPanels()
        {
            Play play = Play.Start("BattleScene");
            UntilCommand(play);
            Assert.Equal("行動序列：コマンド入力", Text("TagTestController/isProc"));
            BattleControl control = Find<BattleControl>();
            play.Run("call TagTestController.OnEffectTestButton", "frames 30",
                "call EffectTestController/effectSelecter:Dropdown.set_value 1", "call EffectTestController.OnPlayEffect");
            // the particle prefabs on disk are listed; the one chosen is shown
            UnityEngine.UI.Dropdown effects = GameObject.Find("EffectTestController/effectSelecter").GetComponent<UnityEngine.UI.Dropdown>();
            Assert.Equal(5, effects.options.Count);
            Assert.Equal("エフェクト選択　（" + effects.options[1].text + "）", GameObject.Find("EffectTestController/effectText").GetComponent<UnityEngine.UI.Text>().text);
            Until(() => control.battleProc == BattleControl.BattleProc.エフェクトテスト);
            Until(() => control.battleProc == BattleControl.BattleProc.テスト入力);
            play.Run("call TagTestController.OnEffectTestReturn");
            UntilCommand(play);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void FifthDivisionWithItsAssistDarkElfPlaysToItsResult()
        {
            Play play = Play.Start("BattleSelecter", 60);
            play.Run("call BattleSelecter/player:Dropdown.set_value 5", "call BattleSelecter/player/assistSelect0:Dropdown.set_value 4",
                "call BattleSelecter/enemy:Dropdown.set_value 1", "call BattleSelecter/StartButton:Button.OnPointerClick");
            UntilCommand(play);
            // the assist ダークエルフ (Z067) grants 乾坤一擲 (I030) to every unit of 第五師団 at the battle's start
            DivisionData fifth = Find<BattleCalc>().BTL_Player[0];
            Assert.Equal("王国軍第五師団", fifth.unique);
            Assert.All(fifth.GetAliveUnitData(), u => Assert.Equal(1, u.skills.skills.GetSkillIdActiveCount("I030")));

            play.Run("call BattleUiHandler.OnAuto");
            Until(() => Find<ResultControl>().IsShow);
            Assert.Empty(Engine.Errors);
        }

        /// <summary>The next action of the first player unit (holding the skill granted, none for ""): its action code and the
        /// defender's.</summary>
        static (ActionCode att, ActionCode def) FirstPlayerAction(string id, int power)
        {
            BattleCalc calc = Started();
            calc.GetInitiative();
            BattleCalc.InitiativeData first = calc.initiativeList.First(a => a.side == 0);
            calc.currentInitiative = calc.initiativeList.IndexOf(first);
            if (id != "") first.unit.skills.AddSkillsId(id, power, 0, first.unit.index, -1, SkillBase.MAXCOUNT);
            UnityEngine.Random.InitState(3);
            List<ActionCode> actions = calc.SkillBattleUnit().Where(t => t.StartsWith("action "))
                .Select(t => { var a = new ActionCode(); a.Decode(t.Split(' ')); return a; }).ToList();
            Assert.Empty(Engine.Errors);
            return (actions.First(a => a.type == 0), actions.First(a => a.type == 1));
        }

        [Theory]
        [InlineData("I030", 50, "I030", true, true)]    // 乾坤一擲 (the assist ダークエルフ's grant): damage +50%
        [InlineData("I018", 50, "I018", true, true)]    // カブト割: a round skill, run before the attack (Y001): defence -50%
        [InlineData("I020", 50, "I020", true, true)]    // 全力攻撃: the same, damage +50%
        [InlineData("I014", 90, "I014", true, true)]    // 必殺増加 (calc timing): a critical
        [InlineData("I016", 50, null, true, false)]     // 次元斬撃: defence -50%, no counter
        [InlineData("I011", 10, null, false, false)]    // 遠隔攻撃: no counter
        public void GrantedSkillChangesTheUnitsAttack(string id, int power, string panel, bool raised, bool countered)
        {
            (ActionCode _, ActionCode plain) = FirstPlayerAction("", 0);
            (ActionCode att, ActionCode def) = FirstPlayerAction(id, power);
            Assert.Equal(raised, int.Parse(def.value) > int.Parse(plain.value));
            Assert.Equal(countered, !string.IsNullOrEmpty(att.mode));
            if (panel != null) Assert.Contains(panel, att.panels.att);
        }

        [Fact]
        public void ProbableExtraAttackAddsAnActionUnlessAllOrNothing()
        {
            BattleCalc calc = Started();
            UnitData u = calc.BTL_Player[0].GetAliveUnitData()[0];
            int Actions() { calc.GetInitiative(); return calc.initiativeList.Count(a => a.unit == u); }
            int once = Actions();
            // 確率追撃 100: a sure extra action (one per 100); with 乾坤一擲 none
            u.skills.AddSkillsId("I013", 100, 0, u.index, -1, SkillBase.MAXCOUNT);
            Assert.Equal(once + 1, Actions());
            u.skills.AddSkillsId("I030", 10, 0, u.index, -1, SkillBase.MAXCOUNT);
            Assert.Equal(once, Actions());
        }

        [Theory]
        [InlineData("CalcH003", "H103", 30)]    // 毒化攻撃: poison at the attacker's power (the round's poison damage reads it)
        [InlineData("CalcH007", "H107", 1)]     // 封印攻撃 passes no power: the seal is on at 1
        public void AttackGivesItsAilmentWhichFillsItsSlot(string attack, string ailment, int slot)
        {
            BattleCalc calc = Started();
            calc.GetInitiative();
            BattleCalc.InitiativeData first = calc.initiativeList.First(a => a.side == 0);
            calc.currentInitiative = calc.initiativeList.IndexOf(first) + 1;
            DivisionData to = calc.BTL_Enemy[0];
            UnitData def = to.GetAliveUnitData()[0];
            typeof(BattleSkillWork).GetProperty(attack).SetValue(first.unit.work, new List<int> { 30, 30 });

            Find<BattleExec>().SkillExecAttack(first.div, to, first.unit, new List<UnitData> { def }, false);
            calc.AllBattleCalcTimingSkillExecCalc(to);
            Assert.Equal(1, def.skills.skills.GetSkillIdActiveCount(ailment));
            Assert.Equal(slot, ((List<int>)typeof(BattleSkillWork).GetProperty("Calc" + ailment).GetValue(def.work))[0]);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void SelectionWithNoUnitLeftToTargetIsEmpty()
        {
            BattleCalc calc = Started();
            DivisionData from = calc.BTL_Player[0];
            int myno = from.unit.FindIndex(u => u != null && !u.DEATH);
            calc.BTL_Enemy.SelectMany(d => d.GetUnitData()).ToList().ForEach(u => u.hp.now = 0);
            Assert.Empty(from.SetSelectTarget(myno, calc.BTL_Player, calc.BTL_Enemy, -1, -1));
            Assert.Empty(from.SetSelectTarget(calc.BTL_Player, calc.BTL_Enemy, DataSetDef.STR_EFFECT_TARGET[1], 0, myno, -1, -1,
                SkillBase.SkillTiming.オール));
        }

        [Fact]
        public void RegressionHealingHealsUnderASkillNameWithNoPassiveRow()
        {
            UnitData u = Started().BTL_Player[0].GetAliveUnitData()[0];
            u.hp.now = u.MAXHPBATTLE / 10;
            int damages = u.work.BattleDamages;
            // 夜間再生 (F009) passes its own name, which LDPassiveDataSet has no row for
            Find<BattleCalc>().RegressionHealing(u, u, 50, "夜間再生");
            Assert.Equal(damages - (int)(u.MAXHPBATTLE * 50 / 100d - u.HP), u.work.BattleDamages);
        }

        [Fact]
        public void DropsSoldInTwoCallsAreEachPaidOnce()
        {
            BattleCalc calc = Started();
            int money = UserDataSet.Save.forceData.resource[3].now;
            // 薬草 (price 100) sells at a quarter, halved: 12 a call
            calc.AutoSale(new List<string> { "E13-01" });
            calc.AutoSale(new List<string> { "E13-01" });
            Assert.Equal((money + 24, 24), (UserDataSet.Save.forceData.resource[3].now, calc.saleIngot));
        }

        [Fact]
        public void DamageCheckStartsEachSideAtItsHpPercentage()
        {
            Play.Start("BattleSelecter", 60);
            new GameObject("check").AddComponent<BattleCheckDamage>().CreateDivisionData(0, 1, 50, 0, 1, 40);
            UnitData player = UserDataSet.Save.unitData.player[0];
            UnitData enemy = UserDataSet.Save.unitData.enemy[UserDataSet.Save.divisions.enemy[0].divs[0]];
            Assert.Equal((player.MAXHP / 2, enemy.MAXHP * 40 / 100), (player.HP, enemy.HP));
        }

        [Fact]
        public void GuardSkillsCountInTheDivisionsGuardsWhenRecounted()
        {
            DivisionData div = Started().BTL_Enemy[0];
            UnitData holder = div.GetAliveUnitData()[0];
            holder.skills.AddSkillsId("G001");
            holder.skills.AddSkillsId("G005");
            // recounted when an ailment lands (SetAilmentAfter) or a holder falls (DelG001005): each guard skill counts
            // by its class's name (解毒治療 .. 凍結治療)
            div.SetG001005();
            Assert.Equal(new[] { 1, 0, 0, 0, 1 },
                new[] { div.work.CalcG001[0], div.work.CalcG002[0], div.work.CalcG003[0], div.work.CalcG004[0], div.work.CalcG005[0] });
        }
    }
}
