namespace CoreSystem.Conditions
{
    /// <summary>
    /// Base of the unlock rules: GetConditions(id) tells whether the entry id is open, reading the
    /// save's flags (_Flg) and data (_userData).
    /// </summary>
    public abstract class ConditionsBase
    {
        protected DataFlagSet _Flg
        {
            get { return GameDataSaveSet.Instance.userControlDataSet.Flg; }
        }

        protected UserDataSet _userData
        {
            get { return UserDataSet.Save; }
        }

        public abstract bool GetConditions(object id);
    }
}
