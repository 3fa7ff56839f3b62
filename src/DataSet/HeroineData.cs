using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
    /// <summary>A heroine's spawning meter: count of hires, the spawn points now and their cap.</summary>
    [DataContract]
    public class HeroineSpawnData : DataSetBase
    {
        [DataMember] public bool open;
        [DataMember] public bool chaos;
        [DataMember] public int count;
        [DataMember] public int pointNow;
        [DataMember] public int pointMax;

        /// <summary>The turn's gain (or cost, when negative) of spawn points, kept within 0 and pointMax.</summary>
        public void TurnPointNowAdd(int lp)
        {
            pointNow = Math.Max(0, pointMax > 0 ? Math.Min(pointMax, pointNow + lp) : pointNow + lp);
        }
    }

    /// <summary>
    /// A heroine in the save: her table row (the form exchange[status]) and her story state: joined the
    /// story (joinedAdv), affection (love), route lock (lockMode, lockModeInt), the last scenario she
    /// played, and her spawning meter.
    /// </summary>
    [DataContract]
    public class HeroineData : HeroineDataSet
    {
        [DataMember] public int status;
        [DataMember] public bool joinedAdv;
        [DataMember] public int love;
        [DataMember] public bool lockMode;
        [DataMember] public int lockModeInt;
        [DataMember] public bool gotTitleLow;
        /// <summary>Her own scenarios can be picked once she has joined the story.</summary>
        [IgnoreDataMember] public bool scenarioSelectable => joinedAdv;
        [DataMember] public string lastScenario = DataSetDef.NULL;
        [DataMember] public HeroineSpawnData spawns = new HeroineSpawnData();

        public HeroineData()
        {
        }

        public HeroineData(HeroineDataSet dat)
        {
            index = dat.index;
            exchange = new List<int>(dat.exchange);
            mother = dat.mother;
            SetForm(dat);
            status = Math.Max(0, exchange.IndexOf(dat.index));
        }

        /// <summary>Takes the table data of her current form (exchange[status]) and returns herself.</summary>
        public HeroineData SetStatusData()
        {
            return SetStatusData(status);
        }

        /// <summary>Takes the table data of her form exchange[n] (0 is her first form) and returns herself; status is kept.</summary>
        public HeroineData SetStatusData(int n)
        {
            if (n >= 0 && n < exchange.Count)
            {
                HeroineDataSet form = LDHeroineDataSet.Instance.Find(a => a.index == exchange[n]);
                if (form != null)
                    SetForm(form);
            }
            return this;
        }

        private void SetForm(HeroineDataSet dat)
        {
            advId = dat.advId;
            unitId = dat.unitId;
            origin = dat.origin;
            name = dat.name;
            type = dat.type;
            listImage = dat.listImage;
            iconImage = dat.iconImage;
            titleLists = new HeroineTitleLists(dat.titleLists);
        }
    }
}
