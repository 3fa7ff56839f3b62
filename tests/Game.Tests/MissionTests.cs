/*
 * Checks the mission screen. Each test starts MissionScene with no frames, edits the save's flags,
 * scene log or heroine data, then runs 20 frames so the screen is built from the edited state.
 * Open does that set-up in that order, and tests that need other data repeat the steps inline.
 * Listed returns the names of the active rows among the first six, so an empty list joins to an
 * empty string. Selection and start go through MissionControl handlers, and the results are read
 * from the save, the active scene and the text components.
 */
using System.Collections.Generic;
using System.Linq;
using CoreSystem;
using DataSet;
using MissionScene;
using TMPro;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Game.Tests
{
    /// <summary>The mission screen: the list of open missions, the info of the picked one, and its start.</summary>
    public class MissionTests
    {
        /// <summary>
        /// The list's path under MissionControl. Row paths build on it, and handler calls prefix
        /// MissionControl.
        /// </summary>
        const string List = "EventCanvas/eventlist/plate_list/List";

        /// <summary>
        /// Looked up on each use, since every test starts a fresh scene.
        /// </summary>
        static Transform Screen => GameObject.Find("MissionControl").transform;

        /// <summary>
        /// Takes the first text component found at or under the path, so labels with nested text
        /// still read.
        /// </summary>
        static string Text(string path) => Screen.Find(path).GetComponentInChildren<TextMeshProUGUI>().text;

        /// <summary>The mission screen of a save whose last main scenario is last (none when null) and whose scene log holds log.</summary>
        static Play Open(string last, params string[] log)
        {
            Play play = Play.Start("MissionScene", 0);
            // lastMainScenario stays unset when last is null, the row that lists nothing.
            if (last != null) GameDataSaveSet.Instance.userControlDataSet.Flg["lastMainScenario"] = last;
            // Log entries are added before the frames run, so the list is built with them.
            GameDataSaveSet.Instance.userControlDataSet.activeLogControl.AddRange(log);
            play.Run("frames 20");     // the screen opens behind its curtain (0.5 s)
            return play;
        }

        /// <summary>
        /// Only rows 0 to 5 are read. A row counts when its Panel is active, and names come back
        /// top to bottom.
        /// </summary>
        static List<string> Listed() => Enumerable.Range(0, 6)
            .Where(i => Screen.Find($"{List}/row{i}/Panel").gameObject.activeSelf)
            .Select(i => Text($"{List}/row{i}/Panel/name")).ToList();

        /// <summary>
        /// Example: with s503_1 alone, three missions are listed. Adding sSLG16 to the log drops
        /// 竜の谷, while sendroot leaves only 竜の谷.
        /// </summary>
        [Theory]
        [InlineData(null, "", "")]
        [InlineData("s0000", "", "テスト任務,森の防衛")]
        [InlineData("s503_1", "", "テスト任務,森の防衛,竜の谷")]
        [InlineData("s503_1", "sSLG16", "テスト任務,森の防衛")]
        [InlineData("s503_1", "sendroot", "竜の谷")]
        public void ListShowsTheMissionsWhoseConditionsHold(string last, string log, string listed)
        {
            // RemoveEmptyEntries turns the empty log into no entries rather than one empty string.
            Open(last, log.Split(',', System.StringSplitOptions.RemoveEmptyEntries));

            Assert.Equal(listed, string.Join(",", Listed()));
            Assert.Empty(Engine.Errors);
        }

        [Theory]
        [InlineData(false, "テスト任務,森の防衛")]
        [InlineData(true, "テスト任務,森の防衛,グンヒルドの巡回")]
        public void HeroineMissionIsListedOnceHerScenariosAreOpenAndSheHasJoined(bool joined, string listed)
        {
            Play play = Play.Start("MissionScene", 0);
            GameDataSaveSet.Instance.userControlDataSet.Flg["lastMainScenario"] = "s0000";
            // The open flag and joinedAdv are both set before the frames run. Only the joined row
            // adds her mission.
            GameDataSaveSet.Instance.userControlDataSet.Flg["openIndeviScenario"] = true;
            UserDataSet.Save.heroineData[2].joinedAdv = joined;
            play.Run("frames 20");

            Assert.Equal(listed, string.Join(",", Listed()));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void SwitchShowsTheStoryLogOrTheJoinedHeroines()
        {
            Play play = Play.Start("MissionScene", 0);
            UserDataSet.Save.gameData.storyLog = "s0000";
            UserDataSet.Save.heroineData[2].joinedAdv = true;
            // buttonIndex 0 shows the story text for storyLog and hides the heroine list. Button 1
            // hides the story and fills one block per joined heroine, so block1 stays inactive
            // here.
            play.Run("frames 20", "call MissionControl.OnLoverSwicth buttonIndex=0");
            Assert.Equal("王国の姫騎士が旅立った。", Text("LoveCanvas/lovers/storyText"));
            Assert.False(Screen.Find("LoveCanvas/lovers/List").gameObject.activeSelf);

            play.Run("call MissionControl.OnLoverSwicth buttonIndex=1");
            Assert.False(Screen.Find("LoveCanvas/lovers/storyPanel").gameObject.activeSelf);
            Assert.Equal("グンヒルド", Text("LoveCanvas/lovers/List/block0/panel/name"));
            Assert.False(Screen.Find("LoveCanvas/lovers/List/block1/panel").gameObject.activeSelf);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void PickedMissionShowsItsInfoAndStarts()
        {
            Play play = Open("s0000");
            // Selecting row0 fills the info panel with that mission's name, comment and limit.
            play.Run($"call MissionControl.OnSelectSet selectTarget=MissionControl/{List}/row0");
            Assert.Equal(("テスト任務", "動作確認用の任務。", "期限無し"), (Text("EventCanvas/infomission/platetop/nameback/name"),
                Text("EventCanvas/infomission/platetop/back/comments"), Text("EventCanvas/infomission/plate/limit")));

            // OnDone records the mission id in the save, and after 20 frames the mission's
            // scenario is running in AdvScene.
            play.Run("call MissionControl.OnDone", "frames 20");
            Assert.Equal("Test001", UserDataSet.Save.gameData.mission);
            // its node: the mission's scenario plays first
            Assert.Equal("AdvScene", Engine.ActiveScene);
            Assert.Equal("システム起動。任務の準備を始めます。", GameObject.Find("AdvScene").transform.Find("Window/Text").GetComponent<UnityEngine.UI.Text>().text);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void TooFewActionPointsShowTheDialogAndLeaveTheMissionUnset()
        {
            Play play = Open("s0000");
            // This selects the second listed mission and presses start without waiting. The dialog
            // appears and the save's mission stays empty.
            play.Run($"call MissionControl.OnSelectSet selectTarget=MissionControl/{List}/row1", "call MissionControl.OnDone");

            Assert.Equal("行動力が足りません。", GameObject.Find("DialogCanvas").transform.Find("panel/message").GetComponent<TextMeshProUGUI>().text);
            Assert.Equal("", UserDataSet.Save.gameData.mission);
            Assert.Empty(Engine.Errors);
        }
    }
}
