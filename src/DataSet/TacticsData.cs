using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
    /// <summary>A tactics slot of a unit row: five CSV columns (id, name, image, voice, script).</summary>
    [DataContract]
    public class TacticsData : DataSetBase
    {
        [DataMember] public string id;
        [DataMember] public string name;
        [DataMember] public string image;
        [DataMember] public string voice;
        [DataMember] public string script;

        public TacticsData()
        {
            id = DataSetDef.NULL;
            name = DataSetDef.NULL;
            image = DataSetDef.NULL;
            voice = DataSetDef.NULL;
            script = DataSetDef.NULL;
        }

        public TacticsData(TacticsData dat)
        {
            id = dat.id;
            name = dat.name;
            image = dat.image;
            voice = dat.voice;
            script = dat.script;
        }
    }

    /// <summary>
    /// One effect of a tactic: the skill id it adds (TCS...), its target (an STR_EFFECT_TARGET name), its
    /// power, and its attribute (an STR_EFFECT_ATTRIBUTE name, empty for none).
    /// </summary>
    [DataContract]
    public class TacticsEffectData : DataSetBase
    {
        [DataMember] public string id = DataSetDef.NULL;
        [DataMember] public string target = DataSetDef.NULL;
        [DataMember] public int power;
        [DataMember] public string attribute = DataSetDef.NULL;
    }

    /// <summary>
    /// A tactic of the tactics table. level is the unit level needed to use it; type true plays the cut-in
    /// as a special one; icon indexes the battle screen's symbol images; display and sound are the effect
    /// and sound names played when it fires; comment uses ';' for line breaks.
    /// </summary>
    [DataContract]
    public class TacticsDataSet : DataSetBase
    {
        [DataMember] public int index;
        [DataMember] public string id;
        [DataMember] public string name;
        [DataMember] public int level;
        [DataMember] public int cost;
        [DataMember] public int icon;
        [DataMember] public bool type;
        [DataMember] public string image;
        [DataMember] public string voice;
        [DataMember] public string text;
        [DataMember] public List<string> display;
        [DataMember] public List<string> sound;
        [DataMember] public string comment;
        [DataMember] public List<TacticsEffectData> effect;

        /// <summary>The level shown with the tactic's name ("Lv{0}").</summary>
        [IgnoreDataMember]
        public int USELEVEL
        {
            get { return level; }
        }

        public TacticsDataSet()
        {
            index = DataSetDef.NONINDEX;
            id = DataSetDef.NULL;
            name = DataSetDef.NULL;
            level = DataSetDef.MIN_LEVELDATA_LEVEL;
            image = DataSetDef.NULL;
            voice = DataSetDef.NULL;
            text = DataSetDef.NULL;
            display = DataSetDef.SetInitialize(2, DataSetDef.NULL);
            sound = DataSetDef.SetInitialize(2, DataSetDef.NULL);
            comment = DataSetDef.NULL;
            effect = new List<TacticsEffectData>();
        }
    }

    public class LDTacticsDataSet : LDDataSetBase<LDTacticsDataSet, TacticsDataSet>
    {
    }

    /// <summary>Drops the effect slots a tactics row leaves blank, so every effect left names a skill.</summary>
    [CsvPostDecoderEvent("LDTacticsDataSet")]
    public class TacticsDataSetPostProcess : CsvPrePostProcessBass
    {
        public override object OnProcess(object obj, char spliter)
        {
            var dat = obj as TacticsDataSet;
            if (dat != null)
                dat.effect.RemoveAll(a => a == null || string.IsNullOrEmpty(a.id));
            return dat;
        }
    }

    /// <summary>
    /// The tactic a division has chosen: the tactics row (index, id, name), the slot of the unit that uses
    /// it (user), when it fires (timing, ENUM_TACTICALDATA_TIMING) and whether it stays for the whole
    /// battle (permanency).
    /// </summary>
    [DataContract]
    public class TacticalData : DataSetBase
    {
        [DataMember] public int index;
        [DataMember] public string id;
        [DataMember] public string name;
        [DataMember] public int user;
        [DataMember] public int timing;
        [DataMember] public bool permanency;

        public TacticalData()
        {
            Init();
        }

        /// <summary>No tactic: the choice and its timing settings are cleared.</summary>
        public void Init()
        {
            Init2();
            timing = (int)DataSetDef.ENUM_TACTICALDATA_TIMING.チャージ後即発動;
            permanency = false;
        }

        /// <summary>No tactic, keeping the timing and permanency settings.</summary>
        public void Init2()
        {
            index = DataSetDef.NONINDEX;
            id = DataSetDef.NULL;
            name = DataSetDef.NULL;
            user = DataSetDef.NONINDEX;
        }
    }
}
