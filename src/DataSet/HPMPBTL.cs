using System;
using System.Runtime.Serialization;

namespace DataSet
{
    /// <summary>
    /// A unit's HP: now, the normal maximum max (kept up to date from the level by UnitData.hp), and the
    /// battle maximum battleMax, set for the length of a battle (0 outside one). now stays within 0 and the
    /// current top, which is battleMax in a battle and max otherwise.
    /// </summary>
    [DataContract]
    public class HPMPBTL : DataSetBase
    {
        [DataMember] private int _now;
        [DataMember] private int _max;
        [DataMember] private int _battleMax;

        [IgnoreDataMember]
        public int now
        {
            get { return _now; }
            set { _now = Math.Max(0, TOP > 0 ? Math.Min(TOP, value) : value); }
        }

        [IgnoreDataMember]
        public int max
        {
            get { return _max; }
        }

        [IgnoreDataMember]
        public int battleMax
        {
            get { return _battleMax; }
        }

        /// <summary>The maximum now is bounded by: battleMax during a battle, else max.</summary>
        [IgnoreDataMember]
        private int TOP
        {
            get { return _battleMax > 0 ? _battleMax : _max; }
        }

        [IgnoreDataMember]
        public bool Death
        {
            get { return _now <= 0; }
        }

        /// <summary>HP missing to the normal maximum.</summary>
        [IgnoreDataMember]
        public int DiffMaxNow
        {
            get { return Math.Max(0, _max - _now); }
        }

        /// <summary>now as a fraction of the current top (0..1), as a gauge shows it.</summary>
        [IgnoreDataMember]
        public float Per
        {
            get { return TOP > 0 ? (float)_now / TOP : 0f; }
        }

        /// <summary>now in percent of the current top.</summary>
        [IgnoreDataMember]
        public int PER
        {
            get { return TOP > 0 ? _now * DataSetDef.RATE100 / TOP : 0; }
        }

        /// <summary>now as a fraction of the normal maximum.</summary>
        [IgnoreDataMember]
        public float PerBaseMax
        {
            get { return _max > 0 ? (float)_now / _max : 0f; }
        }

        public HPMPBTL()
        {
        }

        public HPMPBTL(HPMPBTL dat)
        {
            _now = dat._now;
            _max = dat._max;
            _battleMax = dat._battleMax;
        }

        public HPMPBTL(int now, int max, int battleMax)
        {
            _now = now;
            _max = max;
            _battleMax = battleMax;
        }

        /// <summary>Sets the normal maximum; outside a battle now is cut down to it.</summary>
        public void SetMax(int val)
        {
            _max = Math.Max(0, val);
            if (_battleMax <= 0 && _now > _max)
                _now = _max;
        }

        /// <summary>Sets now to per percent of the normal maximum.</summary>
        public void SetMaxPer(float per)
        {
            now = (int)(_max * per / DataSetDef.RATE100);
        }

        /// <summary>Fills now up to the normal maximum.</summary>
        public void SetMaxNow()
        {
            now = _max;
        }

        public void SetNow0()
        {
            _now = 0;
        }

        public void SetNow1()
        {
            _now = 1;
        }

        /// <summary>Fills now up to the current top.</summary>
        public void Full()
        {
            _now = TOP;
        }

        /// <summary>Heals per (a fraction) of the HP missing to the normal maximum, as GetHealthCost charges it.</summary>
        public void Heal(DOUBLE per)
        {
            Heal((int)(DiffMaxNow * (double)per));
        }

        public void Heal(int add)
        {
            now = _now + add;
        }

        /// <summary>Damage that leaves at least 1 HP.</summary>
        public void Sub1(int val)
        {
            _now = Math.Max(Math.Min(_now, 1), _now - val);
        }

        /// <summary>Starts a battle: the battle maximum is the normal maximum.</summary>
        public void SetBattleMax()
        {
            _battleMax = _max;
        }

        /// <summary>Ends a battle: now falls back within the normal maximum.</summary>
        public void ClearBattleMax()
        {
            _battleMax = 0;
            if (_now > _max)
                _now = _max;
        }
    }
}
