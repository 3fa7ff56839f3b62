/*
 * Drives the equip scene with scripted pointer calls and checks item stock (max), equipped counts
 * (equips), gold and unit stats in the save data. Open resets the static list filters and sets the
 * shared equip function's parIndex to 0, so every test starts buying one at a time; the par button
 * then changes the step. Item actions go through Act, a double click on a list tile whose effect
 * depends on the mode chosen with Mode (0 buys, 1 sells, 2 uses in these tests). Before slot
 * actions, Stack puts a unit into the info panel. The last two theories call EquipFunction's error
 * checks directly instead of going through the screen.
 */
using System.Linq;
using CoreSystem.Expander;
using DataSet;
using EquipScene;
using FunctionSets;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Game.Tests
{
    /// <summary>The equip screen: buy, sell and use items, equip units, and the errors it shows.</summary>
    public class EquipTests
    {
        /// <summary>
        /// Prefix of the equip canvas used by Mode, Click and the tree queries.
        /// </summary>
        const string Canvas = "EquipControl/EquipCanvas/";

        /// <summary>The screen of the test game (every item 10 in stock) after its opening curtain, buying one at a time.</summary>
        static Play Open()
        {
            UnitListHandler.switchs.Reset();
            // parIndex lives on the shared FunctionSet instance and would keep the step chosen by
            // an earlier test.
            FunctionSet.Instance.equip.parIndex = 0;
            return Play.Start("EquipScene", 20);
        }

        static ItemData Item(string id) => UserDataSet.Save.itemData.Find(a => a.id == id);

        static UnitData Unit(string id) => UserDataSet.Save.unitData.player.Find(u => u.id == id);

        /// <summary>
        /// Gold is resource slot 3; buying pays from it and selling refunds into it.
        /// </summary>
        static int Gold => UserDataSet.Save.forceData.resource[3].now;

        static void Mode(Play play, int mode) => play.Run($"call {Canvas}mode/mode{mode}:ButtonExpander.OnPointerClick button=Left");

        static void Click(Play play, string id)
        {
            // _data?.id skips blocks without data; First throws if the item is not listed in the
            // current mode, so Mode must be chosen before Click.
            EquipListBlockHandler block = Object.FindObjectsOfType<EquipListBlockHandler>().First(b => b._data?.id == id);
            // The left click goes to the tile's Button child through EquipInfoReceiver.
            play.Run($"call {Canvas}list/{block.name}/Button:EquipInfoReceiver.OnPointerClick button=Left");
        }

        /// <summary>Clicks the item's tile twice: the first click picks it, the second acts in the current mode.</summary>
        static void Act(Play play, string id)
        {
            Click(play, id);
            Click(play, id);
        }

        /// <summary>Clicks the unit's tile in the list: it is stacked in the info panel.</summary>
        static UnitData Stack(Play play, string id)
        {
            UnitBlockHandler tile = Object.FindObjectsOfType<UnitBlockHandler>()
                .First(b => b.GetComponent<ExpanderData>().Get<DivUnitData>()?.unit?.id == id);
            // A single click through InfoReceiverBase, unlike the employ screen's double click.
            play.Run($"call EquipControl/UnitListCanvas/unitlist/list/{tile.name}:InfoReceiverBase.OnPointerClick button=Left");
            return Unit(id);
        }

        /// <summary>
        /// Maps the slot's item index to the item; the index != -1 guard makes an empty slot (-1)
        /// return null.
        /// </summary>
        static ItemData Equipped(UnitData unit, int slot) => UserDataSet.Save.itemData.Find(a => a.index == unit.equips[slot].index && a.index != -1);

        [Fact]
        public void BuyAndSellChangeStockAndGoldByTheStep()
        {
            Play play = Open();
            ItemData sword = Item("E00-01");
            int gold = Gold, max = sword.max;
            // One press moves the step from one to x4, so the buy and the sale below each move 4
            // items.
            play.Run($"call {Canvas}mode/par:ButtonExpander.OnPointerClick button=Left");    // x4
            Assert.Contains("text=\"x4\"", play.Run($"tree {Canvas}mode/par"));

            Mode(play, 0);
            Act(play, "E00-01");
            // Worked: 4 swords at 100 each cost 400 gold.
            Assert.Equal((max + 4, gold - 4 * 100), (sword.max, Gold));
            // The bottom bar's gold label shows the new amount right after the purchase.
            Assert.Contains($"text=\"{gold - 400}\"", play.Run("tree EquipControl/BottomCanvas/menu/resource3"));

            Mode(play, 1);
            Act(play, "E00-01");
            // Worked: 4 × 25 = 100 gold back, and the stock returns to its starting max.
            Assert.Equal((max, gold - 400 + 4 * 25), (sword.max, Gold));   // sold at a quarter of the price
            Assert.Empty(Engine.Errors);
        }

        [Theory]
        [InlineData("E16-01", "food", 5000, "糧食を5000獲得しました。")]
        [InlineData("E16-10", "hp", 100, "全師団の兵力が100回復しました。")]
        [InlineData("E16-11", "exp", 1000, "全ユニットが経験値を1000獲得しました。")]
        [InlineData("E16-15", "loyalty", 10, "全師団の忠誠度が10上がりました。")]
        [InlineData("E16-17", "medal", 1, "メダルを1枚獲得しました。")]
        public void UsingAnItemAppliesItsEffectAndTellsIt(string id, string what, int gain, string told)
        {
            Play play = Open();
            UnitData leader = Unit("U001");                // in the first division
            // Reads the quantity named by what; any other value falls back to the E17-01 medal
            // stock.
            int Measure() => what switch
            {
                "food" => UserDataSet.Save.forceData.resource[0].now,
                "hp" => leader.hp.now,
                "exp" => leader.levelData.exp,
                "loyalty" => leader.loyalty,
                _ => Item("E17-01").max,
            };
            if (what == "exp") leader.levelData.exp = 1000; // the test game's units are at the level cap
            leader.hp.now = 10;                             // and unhurt
            // Both values are read after the setup, so the assert checks exactly the item's
            // amount, e.g. exp 1000 + 1000 = 2000 for E16-11.
            int before = Measure(), stock = Item(id).max;

            Mode(play, 2);
            Act(play, id);

            // Besides its effect, a use takes one item from stock.
            Assert.Equal((before + gain, stock - 1), (Measure(), Item(id).max));
            Assert.Contains($"text=\"{told}\"", play.Run("tree InformationCutinCanvas"));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void AfterUsingAnItemBuyModeListsTheItemsOnSaleAgain()
        {
            Play play = Open();
            Mode(play, 0);
            // Buy mode's page list is captured first; after a use, switching back must rebuild the
            // same pages.
            string pages = play.Run($"tree {Canvas}list/page");

            Mode(play, 2);
            Act(play, "E16-01");
            Mode(play, 0);
            Assert.Equal(pages, play.Run($"tree {Canvas}list/page"));
            Assert.Contains(Object.FindObjectsOfType<EquipListBlockHandler>(), b => b._data?.id == "E00-01");
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void EquipIntoAFittingSlotRefreshesTheUnitAndTakesItOff()
        {
            Play play = Open();
            UnitData unit = Stack(play, "U001");
            ItemData steel = Item("E00-02"), iron = Item("E00-01");
            // POW, SPD and the steel sword's equip count are captured so both equipping and
            // unequipping can be checked against them.
            int pow = unit.POW, spd = unit.SPD, equips = steel.equips;
            play.Run($"call {Canvas}unit/slot0:ButtonExpander.OnPointerClick button=Left");  // the weapon slot: swords listed

            // a sword dragged onto the armour slot is refused
            string drag = $"{Canvas}list/" + Object.FindObjectsOfType<EquipListBlockHandler>().First(b => b._data == iron).name;
            // A full drag: begin on the iron sword's tile, drop on slot 1 with that tile as
            // pointerDrag, end the drag.
            play.Run($"call {drag}:DrugExpander.OnBeginDrag", $"call {Canvas}unit/slot1:DropReciever.OnDrop pointerDrag={drag}", $"call {drag}:DrugExpander.OnEndDrag");
            // Slot 1 staying empty means the drop was refused.
            Assert.Null(Equipped(unit, 1));

            // With the weapon slot selected, the double click puts the steel sword into slot 0.
            Act(play, "E00-02");
            Assert.Same(steel, Equipped(unit, 0));
            // The steel sword adds 9 POW and 1 SPD, and its equip count rises by one.
            Assert.Equal((pow + 9, spd + 1, equips + 1), (unit.POW, unit.SPD, steel.equips));
            Assert.Contains("text=\"鋼の剣\"", play.Run("tree EquipControl/UnitInfoCanvas/panel/equip0"));

            // All three values return to those captured before the sword was equipped.
            Click(play, "E00-02");                          // the item in the slot clicked again: taken off
            Assert.Null(Equipped(unit, 0));
            Assert.Equal((pow, spd, equips), (unit.POW, unit.SPD, steel.equips));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void AutoEquipPicksTheRarestFreeFittingItem()
        {
            Play play = Open();
            UnitData unit = Stack(play, "U001");
            play.Run("call EquipControl.OnSetEquipUnit");
            // Checks the ids in slots 0 to 2; a slot left empty would show as null.
            Assert.Equal(new[] { "E00-02", "E06-02", "E09-02" }, Enumerable.Range(0, 3).Select(n => Equipped(unit, n)?.id));

            // OnDropEquipUnit empties all three slots.
            play.Run("call EquipControl.OnDropEquipUnit");
            Assert.All(Enumerable.Range(0, 3), n => Assert.Null(Equipped(unit, n)));

            ItemData steel = Item("E00-02");
            // With max equal to equips no steel sword is free, so the next auto equip must fall
            // back to the iron sword E00-01.
            steel.max = steel.equips;                       // no steel sword left free
            play.Run("call EquipControl.OnSetEquipUnit");
            Assert.Equal("E00-01", Equipped(unit, 0).id);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void DivisionsAreEquippedAndStrippedWhole()
        {
            Play play = Open();
            DivisionData first = UserDataSet.Save.divisions.player[0], second = UserDataSet.Save.divisions.player[1];
            // Free count per item before any change; after all divisions are stripped it must
            // match exactly, which shows that every equipped item was returned.
            int[] free = UserDataSet.Save.itemData.Select(a => a.max - a.equips).ToArray();

            play.Run("call EquipControl.OnDivisionSetEquip buttonIndex=0", "call EquipControl.OnDivisionSetEquip buttonIndex=1");
            // Null entries are skipped because a division may have empty unit slots.
            Assert.All(first.unit.Concat(second.unit).Where(u => u != null), u => Assert.NotNull(Equipped(u, 0)));

            play.Run("call EquipControl.OnDivisionEjectEquip buttonIndex=0");
            Assert.All(first.unit.Where(u => u != null), u => Assert.Null(Equipped(u, 0)));
            // Ejecting by index touches only that division; the second keeps its leader's weapon.
            Assert.NotNull(Equipped(second.LEADER, 0));

            play.Run("call EquipControl.OnDivisionAllEjectEquip buttonIndex=0");    // asks first
            Assert.Contains("text=\"すべての師団の装備を\n解除しますか？\"", play.Run("tree DialogCanvas"));
            play.Run("call DialogControl.OnYes");
            Assert.Equal(free, UserDataSet.Save.itemData.Select(a => a.max - a.equips));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void AnErrorIsShownAndNothingChanges()
        {
            Play play = Open();
            UserDataSet.Save.forceData.resource[3].now = 50;
            ItemData sword = Item("E00-01");
            int max = sword.max;

            Mode(play, 0);
            Act(play, "E00-01");

            Assert.Equal((max, 50), (sword.max, Gold));
            Assert.Contains("text=\"資金が足りません。\"", play.Run("tree DialogCanvas"));
            Assert.Empty(Engine.Errors);
        }

        [Theory]
        [InlineData("E16-01", 1000, -1, -1, "購入できません。")]      // nothing to pay (price 0)
        [InlineData("E00-01", 1000, 99, -1, "購入できません。")]      // at the limit: no room, nothing to pay either
        [InlineData("E13-02", 1000, -1, 1, "素材が足りません。")]     // two E15-01 a piece
        [InlineData("E13-02", 1000, -1, 2, "")]
        public void BuyingIsCheckedInOrder(string id, int gold, int stock, int material, string error)
        {
            // Only Open's setup is needed; the checks below use no clicks.
            Open();
            EquipFunction equip = FunctionSet.Instance.equip;
            UserDataSet.Save.forceData.resource[3].now = gold;
            if (stock >= 0) Item(id).max = stock;
            if (material >= 0) Item("E15-01").max = material;

            // Returns the message of the failing check, or "" when buying is allowed; at one item
            // per buy, two E15-01 are needed, so 1 fails and 2 passes.
            Assert.Equal(error, equip.ErrorCheckBuy(Item(id)));
        }

        [Theory]
        [InlineData("sale", "E16-01", 5, "このアイテムは売却できません。")]
        [InlineData("sale", "E00-01", 0, "売却できる在庫がありません。")]   // every one equipped
        [InlineData("use", "E16-01", 0, "使用できる在庫がありません。")]
        public void SellingAndUsingNeedAFreeOne(string check, string id, int free, string error)
        {
            Open();
            EquipFunction equip = FunctionSet.Instance.equip;
            ItemData item = Item(id);
            // Setting max to equips + free leaves exactly free copies unequipped.
            item.max = item.equips + free;

            Assert.Equal(error, check == "sale" ? equip.ErrorCheckSale(item) : equip.ErrorCheckUse(item));
        }
    }
}
