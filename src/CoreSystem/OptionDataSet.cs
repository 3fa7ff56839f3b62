using System.Runtime.Serialization;

namespace CoreSystem
{
    /// <summary>The option settings in use (kept by the save; a fresh one holds the defaults).</summary>
    public static class OptionSaveSet
    {
        private static OptionDataSet _save;

        public static OptionDataSet Save
        {
            get { return _save ?? (_save = new OptionDataSet()); }
            set { _save = value; }
        }
    }

    [DataContract]
    public class OptionDataSet
    {
        [DataMember] public DefaultOption defaultOption;
        [DataMember] public BattleOption battleOption;

        public OptionDataSet()
        {
            defaultOption = new DefaultOption();
            battleOption = new BattleOption();
        }

        [DataContract]
        public class DefaultOption
        {
            /// <summary>Ask before skipping or leaving a battle.</summary>
            [DataMember] public bool optionDialog;

            /// <summary>Scene toggles kept between sessions ([1] hire effect shown, [2] selection reset after a hire).</summary>
            [DataMember] public bool[] Dialogs;

            public DefaultOption()
            {
                optionDialog = true;
                Dialogs = new bool[] { true, true, false, false };
            }
        }

        [DataContract]
        public class BattleOption
        {
            /// <summary>Battle plates and round ends wait for a click instead of clickWait seconds.</summary>
            [DataMember] public bool click;
            [DataMember] public float clickWait;
            [DataMember] public bool auto;
            /// <summary>Scale of the battle's waits.</summary>
            [DataMember] public float waitTime;
            [DataMember] public bool hoarseness;
            [DataMember] public bool particle;
            [DataMember] public bool viewCutin;
            [DataMember] public bool viewPlate;
            [DataMember] public bool viewVersus;
            /// <summary>Every division takes the same target.</summary>
            [DataMember] public bool collective;
            /// <summary>Battle talk: a ScriptEventSetting value.</summary>
            [DataMember] public int script;
            /// <summary>0 unit status, 1 division status.</summary>
            [DataMember] public int statusMode;
            /// <summary>Who speaks in battle: an OptionValues.SPEAKER value, 3 nobody.</summary>
            [DataMember] public int speaker;
            /// <summary>Seconds before a tooltip shows.</summary>
            [DataMember] public float tooltip;

            public BattleOption()
            {
                click = false;
                clickWait = 1.0f;
                auto = false;
                waitTime = 1.0f;
                hoarseness = true;
                particle = true;
                viewCutin = true;
                viewPlate = true;
                viewVersus = true;
                collective = false;
                script = 2;
                statusMode = 0;
                speaker = (int)OptionValues.SPEAKER.ALL;
                tooltip = 0.5f;
            }
        }
    }

    public static class OptionValues
    {
        /// <summary>Battle lines: every unit, the player's units, the enemy's units (3 = none).</summary>
        public enum SPEAKER
        {
            ALL,
            MY,
            ENEMY,
        }
    }
}
