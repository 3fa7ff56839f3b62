using System.Collections.Generic;
using DataSet;

namespace CoreSystem.AdvSystem
{
    /// <summary>
    /// Base of the [AdvEventUserClass] class. Its public methods are called by name from the scripts; the
    /// int ones return -1 to go on and 0 when their condition holds (the script then jumps). It sees the
    /// save (_userData), the game's flags (_Flg), the system flags (_sFlg), the script's cuts (_cuts) and the
    /// cut being played (_stage).
    /// </summary>
    public abstract class AdvEventUserBase
    {
        protected AdvCutData _cuts;

        protected ViewControlData _stage;

        protected UserDataSet _userData
        {
            get { return UserDataSet.Save; }
        }

        protected DataFlagSet _Flg
        {
            get { return GameDataSaveSet.Instance.userControlDataSet.Flg; }
        }

        protected DataFlagSet _sFlg
        {
            get { return SystemDataSet.Save.Flg; }
        }

        internal void SetCuts(AdvCutData cuts)
        {
            _cuts = cuts;
        }

        internal void SetStage(ViewControlData stage)
        {
            _stage = stage;
        }

        /// <summary>Fills the script's variables when a script starts: every game flag, under its name.</summary>
        public virtual void ParameterSetter(Dictionary<string, object> pam)
        {
            foreach (KeyValuePair<string, object> flag in _Flg)
            {
                if (!pam.ContainsKey(flag.Key))
                {
                    pam.Add(flag.Key, flag.Value);
                }
            }
        }

        /// <summary>Takes a variable the script set: a game flag of that name gets the value.</summary>
        public virtual void ParameterGetter(string name, object value)
        {
            if (_Flg.ContainsKey(name))
            {
                _Flg[name] = value;
            }
        }
    }
}
