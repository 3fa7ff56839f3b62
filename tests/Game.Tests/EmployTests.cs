/*
 * Drives the employ scene through Play.Start and scripted Play.Run commands ("call", "tree",
 * "frames"), then checks the save data in UserDataSet.Save and the text drawn under Screen. Each
 * test opens the scene through Open, which resets the unit-list filters first. It then picks a
 * unit's tile by double-click, may choose a mother and a title, and creates or retires the unit.
 * The asserts compare release, employ, titles, food and medal stock with values captured before
 * the action. Every test ends by asserting that Engine.Errors is empty, so any engine error logged
 * during the run fails it.
 */
using System.Linq;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using FunctionSets;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Game.Tests
{
    /// <summary>The employ screen: hire, re-hire and retire units, and the errors it shows.</summary>
    public class EmployTests
    {
        /// <summary>
        /// Path prefix of the employ canvas for "tree" queries; it must match the scene's object
        /// names exactly as spelled.
        /// </summary>
        const string Screen = "EmpolyControl/EmpolyCanvas/";

        /// <summary>The screen after its opening curtain, with the list filters as a new game has them.</summary>
        static Play Open()
        {
            // The filter switches are static and reached through the type, so they would carry
            // over from an earlier test unless they are reset before the scene starts.
            UnitListHandler.switchs.Reset();
            return Play.Start("EmployScene", 20);
        }

        static UnitData Unit(string id) => UserDataSet.Save.unitData.player.Find(u => u.id == id);

        static ItemData Item(string id) => UserDataSet.Save.itemData.Find(a => a.id == id);

        /// <summary>Double-clicks the unit's tile in the list (picks it for hiring).</summary>
        static void Pick(Play play, string id)
        {
            // Finds the tile through the DivUnitData that ExpanderData holds; the null-conditional
            // chain skips tiles without data or unit, and First throws if no tile shows the id, so
            // the unit must be listed under the reset filters.
            UnitBlockHandler tile = Object.FindObjectsOfType<UnitBlockHandler>()
                .First(b => b.GetComponent<ExpanderData>().Get<DivUnitData>()?.unit?.id == id);
            // selectTarget names the tile's own object under the list, which tells the handler
            // which tile was double-clicked.
            play.Run("call UnitListHandler.OnDoubleClick selectTarget=EmpolyControl/UnitListCanvas/unitlist/list/" + tile.name);
        }

        /// <summary>Picks the mother, then the title (by index) for the slot in the medal panel.</summary>
        static void MotherAndTitle(Play play, int mother, int slot, int title)
        {
            // The order is needed: the mother panel is shown before a mother is set, and the medal
            // panel for the slot before a title is chosen; each "frames 2" advances two frames so
            // the panel opened by the previous call is in place before the next call, and OnCancel
            // closes the medal panel.
            play.Run("call EmpolyControl.OnShowMother",
                "call EmpolyControl.OnSetMother selectTarget=EmpolyControl/MotherCanvas/panel/mother" + mother,
                $"call EmpolyControl.OnShowMedalSingle buttonIndex={slot}", "frames 2",
                $"call MedalCanvasControl.OnSetTitle buttonIndex={title}", "call MedalCanvasControl.OnCancel", "frames 2");
        }

        /// <summary>
        /// Retiring asks for confirmation, so the dialog's Yes is sent right after the reject call.
        /// </summary>
        static void Retire(Play play) => play.Run("call EmpolyControl.OnRejectUnit", "call DialogControl.OnYes");

        [Fact]
        public void HirePaysTheCostAndReleasesTheUnit()
        {
            Play play = Open();
            UnitData unit = Unit("U007");
            Pick(play, "U007");
            Retire(play);                                   // the test game has hired every unit
            // A release of 0 after retiring is the state from which the unit can be hired again.
            Assert.Equal(0, unit.release);
            MotherAndTitle(play, 1, 0, 0);                  // オルトリーファ, "勇敢な" (medal E17-01)
            Assert.Contains("text=\"勇敢な\"", play.Run("tree " + Screen + "unit/panel/unitstatus/titles"));
            HeroineData mother = UserDataSet.Save.heroineData[1];
            // Food and both medal stocks are captured before the hire, so the asserts below check
            // differences rather than absolute amounts.
            int food = UserDataSet.Save.forceData.resource[0].now, e01 = Item("E17-01").max, e07 = Item("E17-07").max;

            play.Run("call EmpolyControl.OnCreateUnit");

            Assert.Equal((1, 1), (unit.release, unit.employ));
            Assert.Equal("勇敢な", unit.titles[0].name);
            Assert.Equal(ExtraConstants.INIT_VALOR, unit.loyalty);
            // (10 + rank 1 + 5) * (cost 1 + 2)^2 food; E17-01 for the title, E17-07 by the recipe; the unit's cost in spawn points
            Assert.Equal(food - 144, UserDataSet.Save.forceData.resource[0].now);
            Assert.Equal((e01 - 1, e07 - 1), (Item("E17-01").max, Item("E17-07").max));
            // These values are absolute, so they depend on the mother's spawn state in the test
            // game as it starts.
            Assert.Equal((19, 1), (mother.spawns.pointNow, mother.spawns.count));
            Assert.Contains("text=\"傭兵剣士\"", play.Run("tree EmpolyControl/EmployUnitEventCanvas/unique"));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void RehireKeepsEquipmentDivisionSlotAndLeadership()
        {
            Play play = Open();
            UnitData goblin = Unit("U013");                 // leader of the sixth division, in slot 1
            DivisionData division = UserDataSet.Save.divisions.player[5];
            // An item is equipped before the re-hire so the test can check that the equipment
            // survives it.
            FunctionSet.Instance.equip.OnDropEquip(0, goblin, Item("E05-01"));
            Pick(play, "U013");
            // For this unit the Done button carries the re-hire label, asserted before
            // OnCreateUnit is called.
            Assert.Contains("再雇用する", play.Run("tree " + Screen + "unit/panel/Done"));
            MotherAndTitle(play, 2, 1, 3);                  // グンヒルド, "剣士"

            play.Run("call EmpolyControl.OnCreateUnit");

            Assert.Equal("剣士", goblin.titles[1].name);
            Assert.Equal(Item("E05-01").index, goblin.equips[0].index);
            // divs[1] holds the unit's index and leader is 1, so the unit keeps both its slot and
            // the leadership.
            Assert.Equal((goblin.index, 1), (division.divs[1], division.leader));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void RetireStripsTitlesAndEquipmentAndLeavesTheDivision()
        {
            Play play = Open();
            UnitData archer = Unit("U009");
            ItemData bow = Item("E02-01");
            FunctionSet.Instance.equip.OnDropEquip(0, archer, bow);
            archer.SetSkillTitleSkill(0, 0, null);          // "勇敢な"
            // Free copies of the bow while the archer wears it; the retirement must hand back
            // exactly one.
            int spare = bow.max - bow.equips;
            Pick(play, "U009");

            play.Run("call EmpolyControl.OnRejectUnit");
            // The confirmation text is checked between the reject call and Yes, while the dialog
            // is open.
            Assert.Contains("退役させますか？", play.Run("tree DialogCanvas/panel/message"));
            play.Run("call DialogControl.OnYes");

            Assert.Equal(0, archer.release);
            Assert.All(archer.equips, e => Assert.Equal(-1, e.index));
            Assert.All(archer.titles, t => Assert.Equal(-1, t.index));
            Assert.Equal(spare + 1, bow.max - bow.equips);
            // Assumes the archer is in the first division of the test game.
            Assert.DoesNotContain(archer.index, UserDataSet.Save.divisions.player[0].divs);
            Assert.Empty(Engine.Errors);
        }

        [Theory]
        [InlineData("", "error001")]        // no unit picked
        [InlineData("medals", "error003")]  // no E17-01 medal left for the archer's recipe
        [InlineData("food", "error005")]    // no food to pay the archer
        public void EachErrorIsShownAndNothingIsPaid(string lack, string error)
        {
            Play play = Open();
            // Stock and food are broken before the pick, so the screen already reflects the
            // shortage once the unit is chosen.
            if (lack == "medals") Item("E17-01").max = 0;
            if (lack == "food") UserDataSet.Save.forceData.resource[0].now = 0;
            if (lack != "") Pick(play, "U009");
            // The expected text is read from the scene's text resource, so the test follows any
            // change to the wording.
            string text = TextResource.Get("scene_employ", error);

            Assert.Contains($"text=\"{text}\"", play.Run("tree " + Screen + "Error"));
            ButtonExpander done = GameObject.Find("EmpolyControl").transform.Find("EmpolyCanvas/unit/panel/Done").GetComponent<ButtonExpander>();
            // Passes both when Done is hidden (no unit) and when it is shown but not interactable.
            Assert.False(done.gameObject.activeInHierarchy && done.interactable);   // hidden without a unit, else disabled
            if (lack != "")
            {
                int employ = Unit("U009").employ;
                // Even when OnCreateUnit is called directly, the error appears in a dialog and
                // employ stays unchanged.
                play.Run("call EmpolyControl.OnCreateUnit");
                Assert.Contains(text, play.Run("tree DialogCanvas/panel/message"));
                play.Run("call DialogControl.OnYes");
                Assert.Equal(employ, Unit("U009").employ);
            }
            Assert.Empty(Engine.Errors);
        }
    }
}
