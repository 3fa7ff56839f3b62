using System.Collections.Generic;

namespace DataSet
{
    /// <summary>
    /// The save's heroines, one per heroine table row and in table order (heroineData[n] is row n).
    /// Mothers are the heroines with a mother number (mother ≥ 0); the forms of one heroine share
    /// that number, and the one that has joined the story stands for it.
    /// </summary>
    public class HeroineDataControl : List<HeroineData>
    {
        /// <summary>Mother buttons of the employ and unit list screens; the index list is at least this long.</summary>
        private const int MOTHER_SLOTS = 14;

        /// <summary>The mothers, in table order.</summary>
        public List<HeroineData> GetHeroine()
        {
            return FindAll(a => a != null && a.mother > DataSetDef.NONINDEX);
        }

        /// <summary>The mothers; with open true only those whose spawning is open.</summary>
        public HeroineData[] GetHeroine(bool open)
        {
            return GetHeroine().FindAll(a => !open || a.spawns.open).ToArray();
        }

        /// <summary>One heroine per mother number that has joined the story, by mother number.</summary>
        public List<HeroineData> GetHeroineEnableTest()
        {
            return GetHeroineEnableIndex().FindAll(a => a != null && a.joinedAdv);
        }

        /// <summary>
        /// The mothers indexed by mother number (list[n].mother == n), null where no heroine has
        /// that number; the form that has joined the story is preferred.
        /// </summary>
        public List<HeroineData> GetHeroineEnableIndex()
        {
            var list = DataSetDef.SetInitialize<HeroineData>(MOTHER_SLOTS, null);
            foreach (HeroineData hd in GetHeroine())
            {
                while (list.Count <= hd.mother)
                    list.Add(null);
                if (list[hd.mother] == null || (hd.joinedAdv && !list[hd.mother].joinedAdv))
                    list[hd.mother] = hd;
            }
            return list;
        }
    }
}
