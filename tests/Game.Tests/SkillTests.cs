using System.Collections.Generic;
using System.IO;
using System.Linq;
using CoreSystem;
using DataSet;
using SkillConfig;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Game.Tests
{
    /// <summary>The skill framework: skills made from a unit's master data, status out of battle, save, registry, counts.</summary>
    public class SkillTests
    {
        static string Skills(UnitData u) => string.Join(" ", u.skills.skills.skill.Select(s => $"{s.id}/{s.mode}/{s.power}"));

        [Theory]
        [InlineData(true, 2, 2, 3)]    // title t003 俊足の: S003 +3 speed (title status)
        [InlineData(false, 0, 0, 5)]   // item 鉄の剣: S001 +5 attack (equipment status)
        public void StatusSkillOfTitleOrEquipmentRaisesTheStat(bool title, int index, int stat, int raise)
        {
            UnitData u = DataTests.NewGame().unitData.GetPlayer(0);
            int before = u.GetStatusRefresh(u.dominion)[stat];

            if (title) u.SetSkillTitleSkill(0, index, null);
            else u.SetEquip(0, LDItemDataSet.Instance[index]);

            Assert.Equal(before + raise, u.GetStatusRefresh(u.dominion)[stat]);
            var mode = title ? SkillBase.SkillMode.Normal : SkillBase.SkillMode.Item;
            Assert.Contains($"S00{stat + 1}/{mode}/{raise}", Skills(u));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void UnitSkillsComeFromItsRowsByIdAndByName()
        {
            UnitData u = DataTests.NewGame().unitData.GetPlayer(0);
            u.SetLeaderSkill(u.dominion);
            u.SetSkillTitleSkill(0, 0, null);             // t001: S001 +2 .. S004, attach R006
            u.SetEquip(0, LDItemDataSet.Instance[1]);     // 鋼の剣: S001 +9, S003 +1, attach M200
            // a row giving a skill by name only
            SkillBase byName = u.SetSkillData(new SkillData { name = "防御増減", power = 4 }, -1, 0, -1);

            UnitDataSet row = u.unitDatas;
            string Of(List<SkillData> list, string mode) => string.Concat(list.Where(s => s.id != "").Select(s => $"{s.id}/{mode}/{s.power} "));
            // the normal attack (SetAttackSkill) comes first
            Assert.Equal("Y001/Skill/0 " + Of(row.skillBase, "Skill") + Of(row.assist, "Assist") + Of(row.leader, "Skill")
                + "S001/Normal/2 S002/Normal/0 S003/Normal/0 S004/Normal/0 R006/Title/5"
                + " S001/Item/9 S003/Item/1 M200/ItemSkill/5 S002/Normal/4", Skills(u));
            Assert.Equal("S002", byName.id);
            Assert.Equal("M200", u.skillItem[0].id);
            // the status without rebuilding the skills: attack +2 +9, defence +4, speed +1
            AbilityBase b = row.basic;
            Assert.Equal(new[] { b.pow + 11, b.def + 4, b.spd + 1, b.wis }, u.GetStatus().Take(4));
        }

        [Fact]
        public void SkillListSurvivesSaveAndLoad()
        {
            UnitData u = DataTests.NewGame().unitData.GetPlayer(0);
            u.SetSkillTitleSkill(0, 0, null);
            u.SetEquip(0, LDItemDataSet.Instance[1]);
            List<int> status = u.GetStatusRefresh(u.dominion);
            string Full(UnitData x) => string.Join(" ", x.skills.skills.skill.Select(s =>
                $"{s.id}/{s.name}/{s.type}/{s.mode}/{s.timing}/{s.power}/{s.value}/{s.count}/{s.dominion}/{s.index}/{s.execActive}"));
            string before = Full(u);

            GameDatas.Instance.SaveUserDatas(90);
            UserDataSet.Save = new UserDataSet();
            try { Assert.True(GameDatas.Instance.LoadUserDatas(90)); }
            finally { File.Delete(Path.Combine(Application.dataPath, "SaveData", "userdata90.xml")); }

            UnitData loaded = UserDataSet.Save.unitData.GetPlayer(0);
            Assert.NotSame(u, loaded);
            Assert.Equal(before, Full(loaded));
            // the loaded skills compute the status as they are, without being rebuilt from the master data
            Assert.Equal(status, loaded.CalcStatus());
            Assert.Empty(Engine.Errors);
        }

        [Theory]
        [InlineData("S003", null, "Skill_S003")]
        [InlineData(null, "速度増減", "Skill_S003")]
        [InlineData("X999", null, null)]
        [InlineData(null, "無い技", null)]
        public void RegistryFindsSkillsByIdAndByName(string id, string name, string type)
        {
            var owner = new SkillDataControl();
            SkillBase sb = id != null ? owner.AddSkillsId(id) : owner.AddSkillsName(name);
            SkillBase again = id != null ? owner.AddSkillsId(id) : owner.AddSkillsName(name);

            Assert.Equal(type, sb?.GetType().Name);
            // each lookup makes a new skill for the owner
            Assert.Equal(type == null ? 0 : 2, owner.skills.SkillCount);
            Assert.True(sb == null || !ReferenceEquals(sb, again));
        }

        [Theory]
        [InlineData(SkillBase.CHECKCOUNT + 1, SkillBase.MAXCOUNT)]    // still at CHECKCOUNT after the count down: reset (lasts the battle)
        [InlineData(SkillBase.CHECKCOUNT, SkillBase.CHECKCOUNT - 1)]  // below it: runs down
        [InlineData(1, -1)]                                            // reaches MINCOUNT: removed
        public void RoundEndCountsSkillsDown(int count, int after)
        {
            UnitData u = DataTests.NewGame().unitData.GetPlayer(0);
            int others = u.skills.skills.SkillCount;
            SkillBase sb = u.skills.AddSkillsId("Q001", -1, -1, u.index, -1, count);

            u.skills.skills.RoundEnd(u);

            Assert.Equal(after < 0 ? others : others + 1, u.skills.skills.SkillCount);
            if (after >= 0) Assert.Equal(after, sb.count);
        }
    }
}
