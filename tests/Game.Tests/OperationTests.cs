using DataSet;
using FunctionSets;
using UnityEngine.StandIn;
using Xunit;

namespace Game.Tests
{
    /// <summary>The tactics screen of a division, opened from the map's town panel: its tactic, when it fires, the leader and the assist.</summary>
    public class OperationTests
    {
        const string Panel = "OperationTacSkillControl/panel/";

        /// <summary>The map of the test game with the tactics screen of the division open from the town panel of 王都アルス.</summary>
        static Play Open(int division)
        {
            Play play = Play.Start("MapScene", 90);
            play.Run("call MapSceneControl/town_1:MapTargetHandler.OnSelectTown", "frames 3", Reopen(division), "frames 2");
            return play;
        }

        static string Reopen(int division) => $"call DivStatusControl.OnSetSkill buttonIndex={division}";

        static string Press(string path) => $"call {Panel}{path}:ButtonExpander.OnPointerClick button=Left";

        static DivisionData Division(int n) => UserDataSet.Save.divisions.player[n];

        [Fact]
        public void PagesThroughTheDivisionsWithTheirUnitsTacticsAndLeaderSkills()
        {
            Play play = Open(0);
            Assert.Contains("text=\"Lv1 火炎陣\"", play.Run($"tree {Panel}SkillSelecter/UnitList0/panel/skill0"));
            play.Run($"call {Panel}SkillSelecter/UnitList0/leader:ButtonExpander.OnPointerEnter");
            Assert.Contains("軍団指揮 5", play.Run($"tree {Panel}Menu/Comment"));

            play.Run(Press("Menu/PageAdd"));
            Assert.Contains("text=\"王国軍第二師団\"", play.Run($"tree {Panel}Menu/frame/InputField"));
            Assert.Contains("text=\"Lv10 氷結陣\"", play.Run($"tree {Panel}SkillSelecter/UnitList0/panel/skill0"));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void ApplyStoresTheTacticWithItsPermanencyAndTiming()
        {
            Play play = Open(0);
            play.Run(Press("SkillSelecter/UnitList0/panel/skill0"), Press("Menu/Permanency1"), Press("Menu/frame/Timing1"));
            Assert.True(string.IsNullOrEmpty(Division(0).tactics.id));                     // nothing stored before Apply

            play.Run(Press("Menu/Apply"), "frames 2");

            TacticalData t = Division(0).tactics;
            Assert.Equal(("TAC001", 0, true, 1), (t.id, t.user, t.permanency, t.timing));
            Assert.Equal("", play.Run("tree OperationTacSkillControl/panel"));                // closed
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void CancelLeavesTheTacticAsItWas()
        {
            Play play = Open(0);
            play.Run(Press("SkillSelecter/UnitList0/panel/skill1"), Press("Menu/frame/Timing2"), Press("Menu/Apply"), "frames 2");
            play.Run(Reopen(0), "frames 2");

            play.Run(Press("SkillSelecter/UnitList0/panel/skill1"), Press("Menu/Permanency1"), Press("Menu/frame/Timing0"), Press("Menu/Cancel"), "frames 2");

            TacticalData t = Division(0).tactics;
            Assert.Equal(("TAC002", false, 2), (t.id, t.permanency, t.timing));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void AnotherLeaderAndAssistAreApplied()
        {
            Play play = Open(4);                                                // not on the map: a placed division keeps its leader
            play.Run(Press("SkillSelecter/UnitList2/leader"));                  // an empty slot cannot lead
            play.Run(Press("SkillSelecter/UnitList3/leader"), Press("SkillSelecter/UnitList3/assist"), Press("Menu/Apply"), "frames 2");

            DivisionData d = Division(4);
            Assert.Equal((3, 3, "U015"), (d.leader, d.assistUnitPosition[0], d.LEADER.id));
            Assert.Empty(Engine.Errors);
        }

        [Theory]
        [InlineData(new[] { 5, -1, -1, 7, -1, -1 }, 0, 0)]     // the leader's slot holds a unit: kept
        [InlineData(new[] { -1, -1, -1, 7, 8, -1 }, 0, 3)]     // the leader's slot is empty: the first unit leads
        [InlineData(new[] { -1, 6, -1, 7, -1, -1 }, -1, 1)]    // no leader yet: the first unit leads
        [InlineData(new[] { -1, -1, -1, -1, -1, -1 }, 0, -1)]  // no unit: no leader
        public void TheLeaderIsKeptOnAUnit(int[] divs, int leader, int expected)
        {
            Play.Start("OperationScene", 1);
            DivisionData d = Division(0);
            for (int i = 0; i < 6; i++) d.divs[i] = divs[i];
            d.leader = leader;

            FunctionSet.Instance.division.SetLeaderIntegrity(d);

            Assert.Equal(expected, d.leader);
        }
    }
}
