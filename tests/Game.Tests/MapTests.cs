/*
 * Drives the strategic map through a Play shell. Most tests start a fresh engine on MapScene with
 * Open, then type commands that call handlers on named scene objects, and check UserDataSet.Save
 * and the printed object tree. Pick opens a town's panel and adds divisions, so it comes before
 * any ApplyDivision, OnSetSkill or CancelDivision call on that town. Some tests skip the UI and
 * call the game loop, recovery or voice functions directly, using only the save that Open seeded.
 * Tests that drive the UI end by checking that Engine.Errors is empty.
 */
using System.Linq;
using CoreSystem;
using CoreSystem.AdvSystem;
using DataSet;
using FunctionSets;
using MapScene;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static FunctionSets.GameLoopEvents;

namespace Game.Tests
{
    /// <summary>
    /// The game's start and the strategic map: the test game the starter seeds, stationing and capturing,
    /// attacks (with a tactic set on the tactics screen) and the return from battle, the turn end, healing and the map's voices.
    /// </summary>
    public class MapTests
    {
        /// <summary>
        /// An expression-bodied property, so each use reads the current UserDataSet.Save rather
        /// than one captured before a test's Open.
        /// </summary>
        static UserDataSet Save => UserDataSet.Save;

        /// <summary>
        /// Looks a town up by its map id. The ids match the town_N objects used in Pick's paths:
        /// Pick(play, 3, 0) acts on the same town that Town(3) later reads.
        /// </summary>
        static MapData Town(int id) => Save.mapData.GetID(id);

        /// <summary>The map of the test game, after its opening.</summary>
        static Play Open() => Play.Start("MapScene", 90);

        /// <summary>Clicks the town and picks the divisions of the panel's pool (by their row, in turn).</summary>
        static void Pick(Play play, int town, params int[] rows)
        {
            // Three frames pass after the click before any AddDivision call, so the panel is open
            // when its rows are clicked.
            play.Run($"call MapSceneControl/town_{town}:MapTargetHandler.OnSelectTown", "frames 3");
            // Rows are added one call each, in the given order. With no rows the panel stays open
            // with nothing picked, which the attack and heal tests rely on.
            foreach (int row in rows) play.Run($"call DivStatusControl.AddDivision buttonIndex={row}");
        }

        [Fact]
        public void StartSeedsTheTestGameAndShowsTheMap()
        {
            Play play = Open();

            // The first four resources each hold their own seeded amount, checked in order. Later
            // tests read resource 0 as food.
            Assert.Equal(new[] { 999990, 999991, 999992, 999993 }, Save.forceData.resource.Take(4).Select(r => r.now));
            Assert.Equal(1, Save.gameData.difficulty);
            Assert.Equal("als001c", Save.gameData.missionData.mapdata[0]);
            Assert.Equal(UIMapState.standby, Save.mapData.mapstate);
            // GetEnable counts only the enabled towns of the loaded map.
            Assert.Equal(6, Save.mapData.GetEnable().Count);
            Assert.All(Save.divisions.player.Take(6), d => Assert.True(d.enable && d.HP > 0));
            Assert.Equal(new[] { "e0001", "e0002", "e0003" }, Save.divisions.enemy.Select(d => d.id));
            Assert.True(Save.itemData.Find(i => i.id == "E00-02").open);    // opened by E00-01 (OnOpenCheck)
            // The tree command prints the scene subtree as text, so the town object and both
            // division labels are checked as substrings of it.
            string tree = play.Run("tree MapSceneControl");
            Assert.Contains("town_6", tree);
            Assert.Contains("text=\"王国軍第一師団\"", tree);
            Assert.Contains("text=\"竜族竜騎士団\"", tree);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void MapStartsWhenTheTimeSlotHasNoScene()
        {
            Play play = Open();
            // The current time slot indexes headData.scene. Blanking that entry makes the reload
            // of MapScene go straight to the map, and the label check shows the map was drawn.
            Save.mapData.headData.scene[Save.gameData.weekTime.time] = "";
            play.Run("scene MapScene", "frames 90");
            Assert.Contains("text=\"王国軍第一師団\"", play.Run("tree MapSceneControl"));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void StationAndCaptureChangeTheTownsInTheSave()
        {
            Play play = Open();
            Pick(play, 1, 0);                           // 王都アルス + the first unstationed division
            // Row 0 stations the picked division in the selected town. The 30 frames let the panel
            // settle before the hover check.
            play.Run("call DivStatusControl.ApplyDivision buttonIndex=0", "frames 30");
            // the pointer passing over 東の村 shows it in the hover panel; the open town's panel keeps 王都アルス
            play.Run("call MapSceneControl/town_3:MapTargetHandler.OnShowTown", "call MapSceneControl/town_3:MapTargetHandler.OnHideTown");
            Assert.Contains("text=\"王都アルス\"", play.Run("tree Townstatus2Canvas"));
            play.Run("call DivStatusControl.CancelDivision", "frames 30");
            // The newly stationed p0003 follows the two divisions already there, and player[3]'s
            // position records town 1.
            Assert.Equal(new[] { "p0000", "p0001", "p0003" }, Town(1).corps);
            Assert.Equal(1, Save.divisions.player[3].position);
            Assert.Contains("text=\"4/6\"", play.Run("tree TopUnitCanvas/divisions"));   // on the map, acted or not, of all

            Pick(play, 3, 0);                           // the empty 東の村, taken by the first division of 王都アルス
            // ApplyDivisionHeld moves a division into an empty town. The town becomes player-held
            // with that division first in its corps, and the source town no longer lists it.
            play.Run("call DivStatusControl.ApplyDivisionHeld buttonIndex=0", "frames 60");
            Assert.Equal(DataSetDef.PLYER_DOMINION, Town(3).dominion);
            Assert.Equal("p0000", Town(3).corps[0]);
            Assert.DoesNotContain("p0000", Town(1).corps);
            Assert.Contains("text=\"王国軍第一師団\"", play.Run("tree MapSceneControl/town_3"));
            Assert.Empty(Engine.Errors);
        }

        /// <summary>
        /// battleData.result decides the outcome on return. With -1, p0002 takes 森の砦 and 西の砦 is
        /// left empty. With 1, e0001 keeps the fort at dominion 3 and p0002 stays home.
        /// </summary>
        [Theory]
        [InlineData(-1, true)]
        [InlineData(1, false)]
        public void AttackGoesToBattleAndItsResultIsAppliedOnReturn(int result, bool captured)
        {
            Play play = Open();
            Pick(play, 2);                              // 西の砦: 王国軍第三師団's tactic, set on the tactics screen
            // This opens the tactics screen for pool button 2, clicks the first skill of the first
            // unit list, applies it and cancels the panel. The frames between steps let the screen
            // react.
            play.Run("call DivStatusControl.OnSetSkill buttonIndex=2", "frames 2",
                "call OperationTacSkillControl/panel/SkillSelecter/UnitList0/panel/skill0:ButtonExpander.OnPointerClick button=Left",
                "call OperationTacSkillControl/panel/Menu/Apply:ButtonExpander.OnPointerClick button=Left", "frames 2",
                "call DivStatusControl.CancelDivision", "frames 30");
            Assert.Equal("TAC004", Save.divisions.player[2].tactics.id);    // 男殺し
            Pick(play, 4, 0);                           // 森の砦 (蛮族ゴブリン隊), attacked from 西の砦
            // ApplyDivisionBattle puts the map into the battle state. It fills battleData with
            // indexes into the player and enemy division lists, plus the target town's name.
            play.Run("call DivStatusControl.ApplyDivisionBattle buttonIndex=0");
            BattleData bd = Save.gameData.battleData;
            Assert.Equal(UIMapState.battle, Save.mapData.mapstate);
            Assert.Equal(new[] { 2 }, bd.player);       // 王国軍第三師団
            Assert.Equal(new[] { 0 }, bd.enemy);        // 蛮族ゴブリン隊
            Assert.Equal("森の砦", bd.baseName);
            // The scene change is not immediate, so frames run one at a time, up to 200, until
            // BattleScene is active. The next assertion catches the case where it never loads.
            for (int i = 0; i < 200 && Engine.ActiveScene != "BattleScene"; i++) play.Run("frames 1");
            Assert.Equal("BattleScene", Engine.ActiveScene);
            play.Run("frames 300");
            // After 300 frames the battle panel shows the tactic chosen on the map, which proves
            // it carried over.
            Assert.Contains("text=\"[3]男殺し\"", play.Run("tree MainPanelControl/unitStatusParent0/DP0/skillname"));

            bd.result = result;                         // as the battle ends
            // Reloading MapScene applies battleData.result to the towns and returns the map to
            // standby.
            play.Run("scene MapScene", "frames 90");
            Assert.Equal(captured ? DataSetDef.PLYER_DOMINION : 3, Town(4).dominion);
            Assert.Equal(captured ? "p0002" : "e0001", Town(4).corps[0]);
            Assert.Equal(captured ? "" : "p0002", Town(2).corps[0]);
            Assert.Equal(UIMapState.standby, Save.mapData.mapstate);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void TurnEndAddsTheProductionOfTheHeldTownsHealsAndStartsTheNextTurn()
        {
            Play play = Open();
            Pick(play, 3, 0);                           // capture 東の村 (food 200)
            play.Run("call DivStatusControl.ApplyDivisionHeld buttonIndex=0", "frames 60", "call DivStatusControl.CancelDivision", "frames 30");
            // Food is read after the capture and before the turn, so only the turn end's gain
            // separates it from the later value.
            int food = Save.forceData.resource[0].now;
            UnitData hurt = Save.divisions.player[1].unit[0];
            // One unit is dropped to 1 HP so that any healing shows as a rise.
            hurt.hp.now = 1;

            play.Run("call MapSceneControl.OnTurn", "frames 60");
            Assert.True(hurt.hp.now > 1);               // the turn end's healing
            // food: base gain of the difficulty + 15% of the held towns' food (300 + 100 + 200), times the day's rate
            int d = Save.gameData.difficulty;
            // The cast truncates only the sum of ADD_BASE[d][0] and 600 times COEFF_CITY[d][0].
            // The whole result is then multiplied by WEEK_RATE[0][0].
            int gain = (int)(ExtraConstants.ADD_BASE[d][0] + 600 * ExtraConstants.COEFF_CITY[d][0]) * ExtraConstants.WEEK_RATE[0][0];
            Assert.Equal(food + gain, Save.forceData.resource[0].now);
            // The turn end opens the result view, whose text shows the new food total and the
            // gain.
            Assert.Equal("FinalResultView", Engine.ActiveScene);
            Assert.Contains($"食料 {food + gain} (+{gain})", play.Run("tree FinalResultControl"));

            // Next returns to the map. Result 0 means play goes on, the mission counter reaches 2,
            // and time moves to slot 1.
            play.Run("call FinalResultControl.Next", "frames 90");
            Assert.Equal(UIMapState.standby, Save.mapData.mapstate);
            Assert.Equal(0, Save.mapData.result);
            Assert.Equal(2, Save.gameData.missions);
            Assert.Equal(1, Save.gameData.weekTime.time);   // night
            Assert.Empty(Engine.Errors);
        }

        [Theory]
        [InlineData(0, false)]
        [InlineData(38, true)]                                  // the roll itself still attacks
        [InlineData(37, false)]
        public void EnemyAttacksWhenItsRollIsWithinItsProgress(int progress, bool attacks)
        {
            Open();
            // Only e0001 stays enabled, so the cue holds one attack at most.
            Save.divisions.enemy.ForEach(d => d.enable = d.id == "e0001");    // only 森の砦 rolls
            Save.divisions.enemy[0].enemyDivision.progress = progress;
            // Seeding Unity's Random pins the enemy's roll at the 38 shown below. The rows with
            // progress 37 and 38 test either side of that roll.
            Random.InitState(7);
            Assert.Equal(38, new System.Random(7).Next(0, 100));  // the roll; the enemy holds more towns (upper): progress counts once

            // EnemyAttack returns a list of planned attacks. Each entry holds the attacking town,
            // the target town and the attacking units.
            var cue = FunctionSet.Instance.gameloop.EnemyAttack();

            Assert.Equal(attacks ? 1 : 0, cue.Count);
            if (attacks)
            {
                Assert.Equal(4, cue[0].selectTown.id);
                Assert.Equal(2, cue[0].targetTown.id);  // its only player neighbour
                Assert.Equal("e0001", cue[0].selectUnit[0].id);
            }
        }

        [Theory]
        [InlineData(EndState.PlayerHeld, 0, 0, 0, 0, 0)]        // both head towns stand: go on
        [InlineData(EndState.PlayerHeld, 0, 0, 6, 0, 1)]        // the enemy's head town taken: win
        [InlineData(EndState.EnemyHeld, 0, 0, 1, 5, 2)]         // the player's head town lost: lose
        [InlineData(EndState.PlayerBattle, 0, -1, 6, 0, 1)]
        [InlineData(EndState.PlayerBattle, 0, 1, 6, 0, 0)]      // a lost battle wins nothing
        [InlineData(EndState.TrunEnd, 1000, 0, 0, 0, 2)]        // past the mission's provision (999)
        public void EndCheckDecidesWinAndLose(EndState state, int missions, int battle, int town, int dominion, int expected)
        {
            Open();
            // A town of 0 leaves every town as seeded. Otherwise that town's dominion is
            // overwritten: town 6 set to 0 is a win row, and town 1 set to 5 is a loss row.
            if (town != 0) Town(town).dominion = dominion;
            // The battle result only changes the outcome in the PlayerBattle rows. With town 6
            // taken, -1 wins and 1 gives 0.
            Save.gameData.battleData.result = battle;
            // missions of 1000 passes the provision of 999, so the TrunEnd row loses.
            Save.gameData.missions = missions;

            FunctionSet.Instance.gameloop.OnEndCheck(state);

            Assert.Equal(expected, Save.mapData.result);
        }

        [Fact]
        public void DivisionPanelHealsAndShowsWhyItCannot()
        {
            Play play = Open();
            DivisionData div = Save.divisions.player[0];
            UnitData unit = div.unit[0];
            // The lambda checks each slot for null before halving, since unit slots can be empty.
            div.unit.ForEach(u => { if (u != null) u.hp.now = u.hp.max / 2; });
            Pick(play, 1);
            play.Run("frames 30", "call MapSceneControl/town_1:MapTargetHandler.OnShowTown");  // the pointer on the town, the camera still

            int food = Save.forceData.resource[0].now;

            // Healing one unit costs food and fills that unit to max. Its unit panel and the
            // division's HP line both redraw.
            play.Run("call DivStatusControl.OnUnitRecovery StatusCanvas/divisionstatus/paneldiv/divmapblock00/unit_0");
            Assert.Equal(unit.hp.max, unit.hp.now);
            Assert.True(Save.forceData.resource[0].now < food);
            Assert.Contains($"HP {unit.hp.max}/{unit.hp.max}\"", play.Run("tree StatusCanvas/divisionstatus/paneldiv/divmapblock00/unit_0"));
            Assert.Contains($"HP {div.HP}/{div.MAXHP}", play.Run("tree DivStatusCanvas/playerstatus/panel/select_0"));

            // Division recovery heals every unit at once, here including unit 1, which the
            // single-unit heal left at half.
            play.Run("call DivStatusControl.OnDivisionRecovery DivStatusCanvas/playerstatus/panel/select_0");
            Assert.Equal(div.MAXHP, div.HP);
            Assert.Contains($"HP {div.MAXHP}/{div.MAXHP}", play.Run("tree DivStatusCanvas/playerstatus/panel/select_0"));
            Assert.Contains($"HP {div.unit[1].hp.max}/{div.unit[1].hp.max}\"", play.Run("tree StatusCanvas/divisionstatus/paneldiv/divmapblock00/unit_1"));

            div.unit[1].hp.now = 1;
            // With food at 0 the division heal changes nothing and shows the shortage dialog
            // instead.
            Save.forceData.resource[0].now = 0;
            play.Run("call DivStatusControl.OnDivisionRecovery DivStatusCanvas/playerstatus/panel/select_0");
            Assert.True(div.HP < div.MAXHP);
            Assert.Contains("糧食が足りません。", play.Run("tree DialogCanvas"));
            Assert.Empty(Engine.Errors);
        }

        /// <summary>
        /// mode selects the check ErrorCheck runs. With a null unit and a null division, mode 2
        /// names a missing unit and mode 3 a missing division. An empty expected string matches any
        /// result under StartsWith.
        /// </summary>
        [Theory]
        [InlineData(2, true, "回復するユニットがありません。")]
        [InlineData(3, true, "回復する師団がありません。")]
        [InlineData(1, true, "")]                               // another check passes
        public void RecoveryErrorCheckNamesTheReason(int mode, bool none, string error)
        {
            Open();
            DivisionData div = Save.divisions.player[0];
            div.unit[0].hp.now = 1;
            Save.forceData.resource[0].now = 0;

            string text = FunctionSet.Instance.recovery.ErrorCheck(mode, none ? null : div.unit[0], none ? null : div);

            Assert.StartsWith(error, text);
        }

        [Theory]
        [InlineData("win", "U001", 50, new[] { "U001_win0", "U001_win1" })]
        [InlineData("win", "U001", 80, new[] { "U001_win2", "U001_win3" })]
        [InlineData("lose", "U002", 80, new[] { "U002_lose0", "U002_lose1" })]
        [InlineData("map", "U003", 10, new[] { "U003_map0", "U003_map1" })]
        [InlineData("win", "U099", 10, new[] { "" })]           // a unit with no voices
        public void MapVoicesComeFromTheVoiceTable(string kind, string unit, int loyalty, string[] voices)
        {
            // The voice function is built directly, without Play.Start.
            MapVoiceplayFunction voice = new MapVoiceplayFunction();

            // kind picks the getter, and the lose getter takes no loyalty. Loyalty chooses the
            // pair: 50 gives win0 or win1, 80 gives win2 or win3. Either entry of the pair is
            // accepted.
            string name = kind == "win" ? voice.GetWinVoice(unit, loyalty) : kind == "lose" ? voice.GetLoseVoice(unit) : voice.GetMapVoice(unit, loyalty);

            Assert.Contains(name, voices);
        }

        [Fact]
        public void MissionNodePlaysItsScenarioThenOpensItsMap()
        {
            Play play = Open();
            // isStart is cleared so that the later check shows the node call set it.
            CoreSystem.RootManager.RootManager.isStart = false;
            // SetMission and then OnMissionStart prepare M002 before its node runs.
            FunctionSet.Instance.gameloop.SetMission(LDMissionDataSet.Instance.Find(m => m.ident == "M002"));
            FunctionSet.Instance.gameloop.OnMissionStart();

            CoreModalControl.Instance.RestorModalGoNode("M002");     // as the mission screen's start button
            play.Run("frames 30");

            Assert.True(CoreSystem.RootManager.RootManager.isStart);
            Assert.Equal("AdvScene", Engine.ActiveScene);
            AdvScene adv = Object.FindObjectOfType<AdvScene>();
            // The node plays the osystem scenario in AdvScene and names MapScene as the next
            // scene. The mission's map and enemies are already loaded into the save by then.
            Assert.Equal("osystem", adv.scenario);
            Assert.Equal("MapScene", adv.nextScene);
            Assert.Equal(6, Save.mapData.GetEnable().Count);    // its map (als001c) with its enemies
            Assert.Equal(3, Save.divisions.enemy.Count);
            Assert.Empty(Engine.Errors);
        }
    }
}
