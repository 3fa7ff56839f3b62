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

            // the units' normal attacks (Y001) wear both sides down until the enemy is wiped out: the win counted in
            // the save, the result panel showing what the divisions kept
            Assert.Equal(-1, Data.battleData.result);
            Assert.Equal(0, calc.BTL_Enemy[0].HP);
            int playerHp = calc.BTL_Player[0].HP;
            Assert.InRange(playerHp, 1, playerMax - 1);
            Assert.Equal(1, Data.forceData.resultNow[0]);
            Assert.Single(Data.finalViewList);
            Assert.Equal("完勝", Text("ResultControl/Window/Result"));
            Assert.StartsWith($"自軍1 HP {playerHp}/{playerMax} ", Text("ResultControl/Window/Divisions"));
            Close(play);
            Assert.Empty(Engine.Errors);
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
            play.Run("call BattleUiHandler.OnTactics", "frames 30");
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
    }
}
