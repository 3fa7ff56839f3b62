/*
 * Holds a unit's stats in two forms: AbilityBase keeps five base values including hp, and
 * AbilityData keeps four working values, with no hp, that the stat steps change in place.
 * AbilityData.Add(AbilityBase) folds base stats into the working stats and leaves hp behind. The
 * multiply, divide and halve steps all truncate toward zero. Limit1All clamps only at the moment
 * it is called, so a later Mul, MulPer or HalfAll can take a stat below 1 again.
 */
using System;
using System.Runtime.Serialization;

namespace DataSet
{
    /// <summary>Base stats of a unit row (POW, DEF, SPD, WIS, HP); in CSV the five columns basic.pow .. basic.hp.</summary>
    [DataContract]
    public class AbilityBase : DataSetBase
    {
        [DataMember] public int pow;
        [DataMember] public int def;
        [DataMember] public int spd;
        [DataMember] public int wis;
        [DataMember] public int hp;

        public AbilityBase()
        {
            Init();
        }

        public AbilityBase(AbilityBase dat)
        {
            // Set reads dat's fields at once, so a null dat throws NullReferenceException. The
            // copy's int fields do not depend on dat afterwards.
            Set(dat);
        }

        public AbilityBase(int pow, int def, int spd, int wis, int hp)
        {
            this.pow = pow;
            this.def = def;
            this.spd = spd;
            this.wis = wis;
            this.hp = hp;
        }

        public void Init()
        {
            pow = 0;
            def = 0;
            spd = 0;
            wis = 0;
            hp = 0;
        }

        public void Set(AbilityBase dat)
        {
            pow = dat.pow;
            def = dat.def;
            spd = dat.spd;
            wis = dat.wis;
            hp = dat.hp;
        }
    }

    /// <summary>A unit's computed stats (POW, DEF, SPD, WIS) and the arithmetic the stat steps apply to them.</summary>
    [DataContract]
    public class AbilityData : DataSetBase
    {
        [DataMember] public int pow;
        [DataMember] public int def;
        [DataMember] public int spd;
        [DataMember] public int wis;

        /// <summary>
        /// No Init is needed here, because the four int fields already start at 0.
        /// </summary>
        public AbilityData()
        {
        }

        public AbilityData(AbilityData dat)
        {
            Set(dat);
        }

        public AbilityData(int pow, int def, int spd, int wis)
        {
            Set(pow, def, spd, wis);
        }

        public void Set(AbilityData dat)
        {
            Set(dat.pow, dat.def, dat.spd, dat.wis);
        }

        public void Set(int pow, int def, int spd, int wis)
        {
            this.pow = pow;
            this.def = def;
            this.spd = spd;
            this.wis = wis;
        }

        public void AddPow(int val) { pow += val; }
        public void AddDef(int val) { def += val; }
        public void AddSpd(int val) { spd += val; }
        public void AddWis(int val) { wis += val; }

        /// <summary>Adds the same value to all four stats.</summary>
        public void Add(int val)
        {
            Add(val, val, val, val);
        }

        public void Add(int pow, int def, int spd, int wis)
        {
            this.pow += pow;
            this.def += def;
            this.spd += spd;
            this.wis += wis;
        }

        public void Add(AbilityData dat)
        {
            Add(dat.pow, dat.def, dat.spd, dat.wis);
        }

        public void Add(AbilityBase dat)
        {
            // Only four stats are added, and dat.hp is ignored. For example, base (10,5,3,2,hp 50)
            // added to (1,1,1,1) gives (11,6,4,3).
            Add(dat.pow, dat.def, dat.spd, dat.wis);
        }

        /// <summary>Multiplies all four stats; each result is truncated to an int.</summary>
        public void Mul(DOUBLE rate)
        {
            double r = (double)rate;
            // Casting to int truncates toward zero: pow 15 at rate 1.5 gives 22.5, stored as 22;
            // pow -3 gives -4.5, stored as -4.
            pow = (int)(pow * r);
            def = (int)(def * r);
            spd = (int)(spd * r);
            wis = (int)(wis * r);
        }

        /// <summary>Multiplies all four stats by per percent.</summary>
        public void MulPer(int per)
        {
            // The product comes before the division, so the remainder is lost only once, at the
            // end. Because of that, stat * per must fit in an int.
            pow = pow * per / DataSetDef.RATE100;
            def = def * per / DataSetDef.RATE100;
            spd = spd * per / DataSetDef.RATE100;
            wis = wis * per / DataSetDef.RATE100;
        }

        public void DivDef(DOUBLE div)
        {
            // Only def changes. Def 9 divided by 2.0 gives 4.5, stored as 4.
            def = (int)(def / (double)div);
        }

        public void HalfAll()
        {
            // Integer division rounds toward zero: 7 becomes 3 and -7 becomes -3.
            pow /= 2;
            def /= 2;
            spd /= 2;
            wis /= 2;
        }

        /// <summary>The encounter multiplier, applied to all four stats.</summary>
        public void EncMag(DOUBLE mag)
        {
            Mul(mag);
        }

        /// <summary>Raises every stat below 1 to 1.</summary>
        public void Limit1All()
        {
            // Only values below 1 change: 0 and -5 become 1, and 12 stays 12.
            pow = Math.Max(1, pow);
            def = Math.Max(1, def);
            spd = Math.Max(1, spd);
            wis = Math.Max(1, wis);
        }
    }
}
