/*
 * Exercises the employ screen's unit list and option widgets end to end. Most tests reset the
 * shared filter state, start the scene through Play, and drive handlers with textual "call"
 * commands. They then read back the tiles that show a unit through Shown, comparing ids, counts or
 * POW order, and end by requiring Engine.Errors to be empty. The IsSetEnabled theory instead
 * builds a bare filter component and checks its flag helpers directly. The option theory taps each
 * widget's private change event by reflection.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using CoreSystem.Expander;
using DataSet;
using FunctionSets;
using TMPro;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Game.Tests
{
    /// <summary>The unit list of the employ screen (filters, sorting, favourites) and the option widgets.</summary>
    public class UnitListTests
    {
        /// <summary>
        /// Resets UnitListHandler.switchs before the scene starts, so filter choices left by an
        /// earlier test do not carry into this one.
        /// </summary>
        static Play Open()
        {
            UnitListHandler.switchs.Reset();
            return Play.Start("EmployScene", 20);
        }

        /// <summary>The units on the tiles that show one, in tile order.</summary>
        static List<UnitData> Shown() => Object.FindObjectsOfType<UnitBlockHandler>()
            .Where(b => b.transform.Find("panel").gameObject.activeSelf)
            .OrderBy(b => int.Parse(b.name.Substring("unitblock".Length)))
            .Select(b => b.GetComponent<ExpanderData>().Get<DivUnitData>().unit).ToList();

        [Fact]
        public void JobFilterLeavesOnlyUnitsOfThatJob()
        {
            Play play = Open();
            // Right after opening, every test expects all 16 units on the list. Shown orders tiles
            // by the number after "unitblock" parsed as an int, so unitblock10 comes after
            // unitblock9.
            Assert.Equal(16, Shown().Count);

            // Job option index 2 leaves exactly the three units U004, U009 and U015. The reset
            // button's label is read back through a tree query and must then read "一括".
            play.Run("call UnitListFilterHandler.OnSetJobOpt buttonIndex=2");
            Assert.Equal(new[] { "U004", "U009", "U015" }, Shown().Select(u => u.id));
            Assert.Contains("text=\"一括\"", play.Run("tree EmpolyControl/UnitListCanvas/filterset/panel/jobs/reset"));

            play.Run("call UnitListFilterHandler.OnSetJobReset");
            Assert.Equal(16, Shown().Count);
            Assert.Empty(Engine.Errors);
        }

        [Theory]
        [InlineData("OnSetDivsSet buttonIndex=2", "OnSetDivsSet buttonIndex=0", 0)]       // not in a division
        [InlineData("OnSetSearch 傭兵", "OnSetSearchReset", 6)]                             // name
        [InlineData("OnSetSearchSet buttonIndex=2|OnSetSearch 獣", "OnSetSearchReset", 2)]  // tribe
        [InlineData("OnSetType buttonIndex=0", "OnSeTypeReset", 13)]                       // 剣士 off
        [InlineData("OnSetDivine buttonIndex=0", "OnSeDivineReset", 13)]                   // 日 off
        [InlineData("OnSetMotherOpt buttonIndex=1", "OnSetMotherReset", 0)]                // only the second mother's
        [InlineData("OnSetEquip buttonIndex=1|OnSetEquip buttonIndex=6|OnSetEquip buttonIndex=7", "OnSeEquipReset", 14)] // 槍 鎧 兜 off
        [InlineData("OnSetEmploy buttonIndex=1", "OnSetEmployReset", 0)]                   // hired units off
        public void EachFilterChangesTheListAndItsResetRestoresIt(string set, string reset, int shown)
        {
            Play play = Open();
            // A set string may hold several commands separated by '|', each prefixed with the
            // handler name and run in order in one Run. For example, the tribe case switches the
            // search to index 2 and then searches "獣", leaving 2 units.
            play.Run(set.Split('|').Select(c => "call UnitListFilterHandler." + c).ToArray());
            Assert.Equal(shown, Shown().Count);

            play.Run("call UnitListFilterHandler." + reset);
            // Whatever the filter, its reset must bring the list back to the full 16.
            Assert.Equal(16, Shown().Count);
            Assert.Empty(Engine.Errors);
        }

        [Theory]
        [InlineData(false, "↑")]
        [InlineData(true, "↓")]
        public void SortByPowerUpOrDown(bool down, string arrow)
        {
            Play play = Open();
            // Sort option index 3 orders by POW, ascending by default with the "↑" arrow;
            // OnSetSortUpDownSet flips it to descending with "↓".
            play.Run("call UnitListFilterHandler.OnSetSortSet buttonIndex=3");
            if (down) play.Run("call UnitListFilterHandler.OnSetSortUpDownSet");

            List<int> pow = Shown().Select(u => u.POW).ToList();
            Assert.Equal(down ? pow.OrderByDescending(p => p) : pow.OrderBy(p => p), pow);
            // Guards against all POW values being equal, which would let the order check pass
            // trivially.
            Assert.NotEqual(pow.OrderBy(p => p), pow.OrderByDescending(p => p));
            Assert.Contains($"text=\"{arrow}\"", play.Run("tree EmpolyControl/UnitListCanvas/filterset/panel/sorts/updown"));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void FavouriteIsMarkedKeptAndUnmarked()
        {
            Play play = Open();
            UnitData first = Shown()[0];
            GameObject tick = Object.FindObjectsOfType<FavSetHandler>().First(f => f.transform.parent.parent.name == "unitblock0").transform.Find("_Check").gameObject;

            // After the click, menu mode 0 must show only favourites: exactly the first unit while
            // it is marked, and nothing once the second click unmarks it.
            play.Run("call FavSetHandler.OnPointerClick", "call UnitListHandler.OnMenuMode buttonIndex=0");
            Assert.True(first.favorite && tick.activeSelf);
            Assert.Equal(new[] { first }, Shown());

            play.Run("call FavSetHandler.OnPointerClick", "call UnitListHandler.OnMenuMode buttonIndex=0");
            Assert.False(first.favorite || tick.activeSelf);
            Assert.Empty(Shown());
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void FavouriteMarksFollowTheUnitsDrawnIntoTheTiles()
        {
            Play play = Open();
            // Reads ids through each handler's ExData rather than tile names, so marks are
            // reported per unit whichever tile draws it.
            IEnumerable<string> Marked() => Object.FindObjectsOfType<FavSetHandler>()
                .Where(f => f.transform.Find("_Check").gameObject.activeInHierarchy).Select(f => ((DivUnitData)f.ExData).unit.id);
            Assert.Empty(Marked());                                     // no favourites in the test game

            int tile = Shown().FindIndex(u => u.id == "U008");
            // Marks U008 by the full path of its current tile, then sorts by POW. This checks that
            // the tick follows the unit to its new tile instead of staying on the old one.
            play.Run($"call EmpolyControl/UnitListCanvas/unitlist/list/unitblock{tile}/panel/fav:FavSetHandler.OnPointerClick",
                "call UnitListFilterHandler.OnSetSortSet buttonIndex=3");
            Assert.NotEqual(tile, Shown().FindIndex(u => u.id == "U008"));  // the sort moved it to another tile
            Assert.Equal(new[] { "U008" }, Marked());

            // Switching to menu mode 0 redraws the tiles, and U008 must still be the only marked
            // unit.
            play.Run("call UnitListHandler.OnMenuMode buttonIndex=0");
            Assert.Equal(new[] { "U008" }, Marked());
            Assert.Empty(Engine.Errors);
        }

        [Theory]
        [InlineData("111", true, -1, "解除")]   // all on: nothing filtered
        [InlineData("010", false, 1, "一括")]   // only one on: that one
        [InlineData("110", false, -1, "一括")]
        public void IsSetEnabledTellsAllOnFromASingleChoice(string flags, bool all, int single, string label)
        {
            // Each '1' in the flags becomes true, so "111" gives three choices all on.
            bool[] bs = flags.Select(c => c == '1').ToArray();
            var filter = new GameObject("f").AddComponent<UnitListFilterHandler>();

            Assert.Equal(all, filter.IsSetEnabled(bs));
            Assert.Equal(all, filter.IsSetEnabled3(bs));
            // In these cases, IsSetEnabled2 returns the index of the one choice that is on, or -1.
            // With two on ("110") it is -1, as with all on, yet IsSetEnabled is false.
            Assert.Equal(single, filter.IsSetEnabled2(bs));
            Assert.Equal(single >= 0, filter.IsSetEnabled(bs, 1));
            // The label reads "解除" only when all choices are on and "一括" otherwise.
            Assert.Equal(label, filter.IsSetEnabledName(bs));
        }

        [Theory]
        [InlineData("SidesSelector", "OnSelecter buttonIndex=1", "Effect=1", "雇用演出を表示するかどうか")]
        [InlineData("SliderSelector", "OnChanged 0.5", "Wait=0.5", "待ち時間")]
        [InlineData("TextToggleSelector", "OnChanged buttonIndex=2", "Dialogs_2=1", "確認ダイアログを表示するかどうかを選びます。")]
        public void OptionWidgetsRaiseTheirChangeAndShowTheirHelp(string widget, string change, string changed, string help)
        {
            Play play = Open();
            // Finds the widget by type name among the children of Options. First throws if no such
            // widget exists.
            Component selector = GameObject.Find("Options").GetComponentsInChildren<MonoBehaviour>().First(c => c.GetType().Name == widget);
            // Collects "name=value" strings from the private _OnChanged event. Invariant culture
            // keeps 0.5 printed as "0.5" in any locale.
            var got = new List<string>();
            ((ButtonSelectorEvent)selector.GetType().GetField("_OnChanged", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(selector))
                .AddListener((name, value) => got.Add(name + "=" + value.ToString(CultureInfo.InvariantCulture)));

            // The change comes first; the pointer entering must then write the widget's help into
            // the help text of Options.
            play.Run($"call {widget}.{change}", $"call {widget}.OnPointerEnter");

            // One change must raise exactly one event, carrying the option's name and new value.
            Assert.Equal(new[] { changed }, got);
            Assert.Equal(help, GameObject.Find("Options").transform.Find("help").GetComponent<TextMeshProUGUI>().text);
            Assert.Empty(Engine.Errors);
        }
    }
}
