using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CoreSystem;
using CoreSystem.Loader;
using DataSet;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Game.Tests
{
    /// <summary>The master data: the loaders with their processors, the roster, a unit's level and status.</summary>
    public class DataTests
    {
        /// <summary>A fresh engine and the game's start (GameStarter: master data, then a new save).</summary>
        internal static UserDataSet NewGame()
        {
            Engine.Reset();
            CoreSystem.RootManager.RootManager.isStart = false;
            new GameObject("GameStarter").AddComponent<GameStarter>();
            Engine.Frame();
            return UserDataSet.Save;
        }

        /// <summary>What the action printed through Debug.Log.</summary>
        internal static string Logged(Action action)
        {
            TextWriter old = Console.Out;
            var sw = new StringWriter();
            Console.SetOut(sw);
            try { action(); }
            finally { Console.SetOut(old); }
            return sw.ToString();
        }

        [Fact]
        public void GameStartLoadsTheTablesAndBuildsTheRoster()
        {
            string log = Logged(() => NewGame());
            UserDataSet save = UserDataSet.Save;

            Assert.DoesNotContain("Error", log);
            Assert.Equal(LDUnitDataSet.Instance.Count, save.unitData.player.Count);
            UnitData u = save.unitData.GetPlayer(0);
            AbilityBase b = u.unitDatas.basic;
            Assert.Equal(("U001", "リーンフォルテ", 1), (u.id, u.unique, u.LEVEL));
            // a new unit shows its master stats: (base + valor bonus 0) x magnitude 100% at exp 0
            Assert.Equal(new List<int> { b.pow, b.def, b.spd, b.wis, b.hp, b.hp }, u.GetStatusRefresh(u.dominion));
            // the heroine table fits the scenario code: rows 0..58, heroine 0 named as the scripts name her
            Assert.True(save.heroineData.Count >= 59);
            Assert.Equal("リーンフォルテ", save.heroineData[0].name);
            Assert.Equal("覚醒リーンフォルテ", save.heroineData[26].SetStatusData().name);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void UnitStatusFollowsLevelAndValorFormulas()
        {
            UnitData u = NewGame().unitData.GetPlayer(0);
            u.levelData.exp = 40000;
            u.SetValor(100);
            List<int> st = u.GetStatusRefresh(u.dominion);

            // Level = floor(sqrt(exp / 100)) + 1; max HP = (1 + (level - 1) * 0.25) * base HP
            AbilityBase b = u.unitDatas.basic;
            Assert.Equal(21, u.LEVEL);
            Assert.Equal((int)((1 + 20 * 0.25) * b.hp), st[4]);
            // valor bonus (valor - 25) / 2 / sqrt(cost) on attack and defence; then
            // (ad + ad * sqrt(exp) / 1000 + sqrt(exp) / 50) * magnitude / 100
            int valor = (int)((100 - 25) / 2d / Math.Sqrt(u.cost));
            int Grown(int ad) => ad + (int)(ad * 200 / 1000d) + 200 / 50;
            Assert.Equal(new[] { Grown(b.pow + valor), Grown(b.def + valor), Grown(b.spd), Grown(b.wis) }, st.Take(4));
            // the growth label caps exp at its level (growth B: level 50)
            int cap = DataSetDef.LIST_UNITDATASET_GROWTHLEVEL[DataSetDef.STR_UNITDATASET_GROWTHLEVEL.IndexOf(u.unitDatas.growth)];
            u.levelData.exp = 999999;
            Assert.Equal((cap, cap), (u.LEVEL, u.levelData.MaxLevel));
        }

        // the first data row of a shipped table with cells changed ("5=" blanks cell 5), decoded by the loader's processors
        static (List<T> rows, string log) Decode<T>(string loader, params string[] changes) where T : new()
        {
            string[] lines = Resources.Load<TextAsset>("dataset/" + loader).text.Split('\n');
            string[] cells = lines.First(l => l.StartsWith(",0,")).TrimEnd('\r').Split(',');
            foreach (string[] c in changes.Select(c => c.Split('=')))
                cells[int.Parse(c[0])] = c[1];
            var rows = new List<T>();
            string log = Logged(() => CsvDecoder.Decode(rows, typeof(T), lines[0] + "\n" + string.Join(",", cells), loader));
            return (rows, log);
        }

        [Theory]
        [InlineData("5=", "mother", -1)]      // blank mother -> -1
        [InlineData("8=", "rank", 0)]         // blank rank -> the first rank
        [InlineData("26=", "power", 1)]       // a skill id without power -> power 1
        [InlineData("14=", "divine", -1)]     // blank divine -> -1
        public void UnitPreProcessFixesBlankOrBadCells(string change, string field, int expected)
        {
            (List<UnitDataSet> rows, string log) = Decode<UnitDataSet>("LDUnitDataSet", change);

            UnitDataSet r = Assert.Single(rows);
            int got = field == "mother" ? r.mother : field == "rank" ? r.rank : field == "power" ? r.skillBase[0].power : r.divine[1];
            Assert.Equal(expected, got);
            Assert.DoesNotContain("エラー", log);
        }

        [Theory]
        [InlineData("2=", "_idが空白です", 1)]             // blank id: logged, and the row is kept as read (mother not fixed)
        [InlineData("3=", "_nameが空白です", 1)]           // blank name: the same
        [InlineData("1=x", "LDUnitDataSet line 2", 0)]    // index not a number: the line is logged and skipped
        public void UnitPreProcessLogsBadRowsAndLeavesThemUnfixed(string change, string logged, int kept)
        {
            (List<UnitDataSet> rows, string log) = Decode<UnitDataSet>("LDUnitDataSet", change, "5=");

            Assert.Contains(logged, log);
            Assert.Equal(kept, rows.Count);
            Assert.All(rows, r => Assert.Equal(DataSetDef.MIN_UNITDATASET_MOTHER, r.mother));
        }

        [Fact]
        public void ItemPreProcessLogsABlankIdAndKeepsTheRow()
        {
            (List<ItemDataSet> rows, string log) = Decode<ItemDataSet>("LDItemDataSet", "2=");

            Assert.Contains("_idが空白です", log);
            Assert.Equal(("", "鉄の剣"), (Assert.Single(rows).id, rows[0].name));
        }
    }
}
