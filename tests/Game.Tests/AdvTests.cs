/*
 * Drives the scenario player end to end: each played fact starts a scene through Play.Start, steps
 * it with text commands passed to play.Run ("call Type.Method args" or "frames n"), then reads
 * what the scene shows by object path and checks the game, flag and log data it changed. Shared
 * helpers look up the AdvScene object, click on until a given line shows, and decode a one-cut
 * scenario string, so the last three facts can check how cut markup expands without playing it.
 * Five of the facts end by asserting that Engine.Errors stayed empty, so an error reported while
 * playing fails them.
 */
using CoreSystem;
using CoreSystem.AdvSystem;
using DataSet;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The scenario player: scripts load, expand, play their cuts and change the save.</summary>
    public class AdvTests
    {
        /// <summary>
        /// Looked up by name on each use rather than cached, so it follows the AdvScene of
        /// whichever Play.Start the current fact made.
        /// </summary>
        static Transform Scene => GameObject.Find("AdvScene").transform;

        /// <summary>
        /// The path is relative to the scene object; "Window/Text" reads the Text component under
        /// AdvScene/Window.
        /// </summary>
        static string Shown(string path) => Scene.Find(path).GetComponent<Text>().text;

        /// <summary>Clicks on (picking the first choice where one waits) until the window shows text.</summary>
        static void Until(Play play, string text)
        {
            // The text is checked before each step, so nothing runs if it already shows; otherwise
            // at most 30 steps are taken, each picking choice 0 while the model waits on a
            // selection and advancing otherwise, and the Assert below then reports the last line
            // shown.
            for (int i = 0; i < 30 && Shown("Window/Text") != text; i++)
                play.Run(Scene.GetComponent<AdvScene>().model.IsSelect ? "call AdvScene.Select 0" : "call AdvScene.Next");
            Assert.Equal(text, Shown("Window/Text"));
        }

        /// <summary>
        /// Cut("&lt;voice .../&gt;", "!face") decodes &lt;scenario&gt;&lt;cut
        /// option="!face"&gt;&lt;voice .../&gt;&lt;/cut&gt;&lt;/scenario&gt; under the name "t.xml"
        /// and returns its only cut; the default option gives option="".
        /// </summary>
        static ViewControlData Cut(string body, string option = "")
            => AdvXmlLoader.Decode("t.xml", $"<scenario><cut option=\"{option}\">{body}</cut></scenario>").cuts[0];

        [Fact]
        public void PlayingTheScriptChangesTheSave()
        {
            Play play = Play.Start("AdvScene", 3);
            Assert.Equal("格納庫に朝の光が差し込んでいる。", Shown("Window/Text"));
            Until(play, "指揮官、この国をどう導くの？");
            Assert.Equal("混沌を受け入れる", Shown("Choices/choice_1/Text"));
            // Index 1 picks the button named choice_1, whose text is checked just above; the chaos
            // value and selectRoute flag asserted below follow from this pick.
            play.Run("call AdvScene.Select 1");
            Assert.Equal("混沌……面白くなりそうね。", Shown("Window/Text"));
            Until(play, "こうして、最初の任務が始まった。");
            // The save is checked only after this final Next, which moves past the last line.
            play.Run("call AdvScene.Next");

            GameData game = UserDataSet.Save.gameData;
            // Comparing tuples checks law and chaos in one assertion and shows both values on
            // failure.
            Assert.Equal((0, 1), (game.law, game.chaos));
            DataFlagSet flags = GameDataSaveSet.Instance.userControlDataSet.Flg;
            Assert.Equal(("chaos", "s0000"), (flags["selectRoute"], flags["lastMainScenario"]));
            Assert.Contains("s0000", GameDataSaveSet.Instance.userControlDataSet.activeLogControl);
            Assert.Equal(1, UserDataSet.Save.unitData.player.Find(u => u.unitDatas.id == "U003").release);
            // Whole-array equality means exactly one image and one bgm were logged, nothing else.
            Assert.Equal(new[] { "mainimage/cx_a0" }, SystemDataSet.Save.advDataControl.imageLog);
            Assert.Equal(new[] { "bgm_prologue" }, SystemDataSet.Save.advDataControl.bgmLog);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void TitleChoiceOffersTheHeroinesTitlesAndGivesThePick()
        {
            Play play = Play.Start("AdvScene", 3);
            Until(play, "私の称号を選んで。");
            Assert.Equal("２．勇敢な剣士", Shown("Choices/choice_1/Text"));
            // Index 1 again maps to choice_1, here the entry holding a two-part title.
            play.Run("call AdvScene.Select 1");

            UnitData unit = UserDataSet.Save.unitData.player.Find(u => u.unitDatas.id == "U001");
            // The one choice gives two title entries, checked by name at indexes 0 and 1.
            Assert.Equal(("勇敢な", "剣士"), (unit.titles[0].name, unit.titles[1].name));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void AwakenedHeroineIsShownByHerAwakenedNameAndPicture()
        {
            Play play = Play.Start("AdvScene", 0);
            // Set after the scene starts but before sSLG16 plays; the awakened name and picture
            // expected below depend on it.
            UserDataSet.Save.heroineData[26].joinedAdv = true;
            play.Run("call AdvScene.Play sSLG16", "call AdvScene.Next");

            Assert.Equal("覚醒リーンフォルテ", Shown("Window/Name"));
            Assert.Equal("ここを越えれば王都は目の前よ。覚醒リーンフォルテ、出撃します！", Shown("Window/Text"));
            // Only the background entry with id 5 is checked for the awakened picture.
            Assert.Equal("mainimage/cx_a1", Scene.GetComponent<AdvScene>().model.current.bgimage.Find(b => b.id == 5).image);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void EndedScenarioLeavesItsStoryOnTheMissionScreenAndTheFlagItSets()
        {
            Play play = Play.Start("AdvScene", 0);
            // The twenty frames come before the MissionControl call, which needs that object to
            // exist.
            play.Run("call AdvScene.Play sSLG16", "call AdvScene.Next", "call AdvScene.Next", "call AdvScene.Next", "frames 20",
                "call MissionControl.OnLoverSwicth buttonIndex=0");

            Assert.Equal("覚醒した姫たちが集う。", GameObject.Find("MissionControl/LoveCanvas/lovers/storyText").GetComponentInChildren<TMPro.TextMeshProUGUI>().text);
            Assert.Equal(true, GameDataSaveSet.Instance.userControlDataSet.Flg["openIndeviScenario"]);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void MissionStartedFromTheMissionScreenPlaysItsScenarioThenOpensTheMap()
        {
            Play play = Play.Start("MissionScene", 0);
            GameDataSaveSet.Instance.userControlDataSet.Flg["lastMainScenario"] = "s0000";
            play.Run("frames 20", "call MissionControl.OnSelectSet selectTarget=MissionControl/EventCanvas/eventlist/plate_list/List/row0",
                "call MissionControl.OnDone", "frames 20");
            // Difficulty choices start at choice_0, so VERY HARD sits at choice_3.
            Until(play, "現在の難易度はNORMALです。");
            Assert.Equal("VERY HARD", Shown("Choices/choice_3/Text"));

            // Index 2 is picked and the saved difficulty checked below is that same 2; forty
            // frames pass before the map scene is looked for.
            play.Run("call AdvScene.Select 2", "call AdvScene.Next", "frames 40");
            Assert.Equal(2, UserDataSet.Save.gameData.difficulty);
            Assert.NotNull(Object.FindObjectOfType<MapScene.MapSceneControl>());
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void ClearingTheLawRouteLeavesTheTrueRouteUncleared()
        {
            Play.Start("AdvScene", 0);
            // The route is set before SetClearData, which is called directly without playing any
            // script.
            UserDataSet.Save.gameData.route = 1;
            new AdvEventUser().SetClearData("");

            DataFlagSet flags = GameDataSaveSet.Instance.userControlDataSet.Flg;
            // Both the user flags and the system flags (next line) are expected to mark the law
            // clear and leave the true clear unset.
            Assert.Equal((true, false), (flags.GetValue("clearLaw", false), flags.GetValue("clearTrue", false)));
            Assert.Equal((true, false), (SystemDataSet.Save.Flg.GetValue("sysClearLaw", false), SystemDataSet.Save.Flg.GetValue("sysClearTrue", false)));
        }

        [Fact]
        public void CharShorthandBecomesASpriteWhoseSpeakerGetsItsFaceAndVoiceChannel()
        {
            // The shorthand gives name, side L, image and face; the checks below expect it to
            // become a sprite at (-400, 0, 50), a window face at (-20, 140, 0), a 0.3 transition,
            // and the speaker's tag on the voice with channel 1.
            ViewControlData cut = Cut("<Char リーンフォルテ L cx_a0 f01/><voice file=\"v_a0001\"/><window name=\"リーンフォルテ\">…</window>");

            ViewImageData sprite = Assert.Single(cut.mainimage);
            Assert.Equal(("リーンフォルテ", "cx_a0", "f01", new Vector3(-400, 0, 50)), (sprite.tag, sprite.image, sprite.addimage[0], sprite.transform.position));
            Assert.Equal(0.3f, cut.trans);
            Assert.Equal(("cx_a0", "f01", new Vector3(-20, 140, 0)), (cut.window.face.image, cut.window.face.addimage[0], cut.window.face.transform.position));
            Assert.Equal(("リーンフォルテ", 1), (cut.audio.voice.tag, cut.audio.voice.channel));
        }

        [Fact]
        public void BareSoundNamesGetTheirFolderAndNamedFoldersStay()
        {
            // A bare name gets its folder (v_a0001 becomes voiceaudio/v_a0001, se_join
            // effectaudio/se_join, bgm_x musicaudio/bgm_x), while extra/v_b already names one and
            // stays as given.
            ViewControlData cut = Cut("<voice file=\"v_a0001\"/><voiceback file=\"extra/v_b\"/><sound file=\"se_join\"/><bgm file=\"bgm_x\"/>");

            Assert.Equal(("voiceaudio/v_a0001", "extra/v_b"), (cut.audio.voice.file, cut.audio.voiceback.file));
            Assert.Equal(("effectaudio/se_join", "musicaudio/bgm_x"), (cut.audio.sound[0].file, cut.audio.bgm.file));
        }

        [Theory]
        [InlineData("disabled", 0, "")]
        [InlineData("!face", 1, "")]
        [InlineData("!voicechannel", 0, "cx_a0")]
        public void CutOptionsSwitchOffTheSpeakerSteps(string option, int channel, string face)
        {
            // Each row switches off part of the speaker setup: "disabled" gives channel 0 and no
            // face, "!face" keeps channel 1 but no face, "!voicechannel" keeps face cx_a0 with
            // channel 0; the voice tag is set in every row.
            ViewControlData cut = Cut("<Char リーンフォルテ L cx_a0 f01/><voice file=\"v_a0001\"/><window name=\"リーンフォルテ\">…</window>", option);

            Assert.Equal("リーンフォルテ", cut.audio.voice.tag);
            Assert.Equal((channel, face), (cut.audio.voice.channel, cut.window.face.image));
        }
    }
}
