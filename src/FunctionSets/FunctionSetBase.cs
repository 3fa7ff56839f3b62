/*
 * Gives function sets shortcuts to the current user save, the FunctionSet singleton and the flag
 * sets. Each property reads its source again on every access instead of caching it.
 */
using DataSet;

namespace FunctionSets
{
	public class FunctionSetBase
	{
		protected UserDataSet _user
		{
			get
			{
				return UserDataSet.Save;
			}
		}

		protected FunctionSet _func
		{
			get
			{
				return FunctionSet.Instance;
			}
		}

		[System.Obsolete]
		protected DataFlagSet _Flg
		{
			get
			{
				return CoreSystem.GameDataSaveSet.Instance.userControlDataSet.Flg;
			}
		}

		protected DataFlagSet _sFlg
		{
			get
			{
				return CoreSystem.SystemDataSet.Save.Flg;
			}
		}
	}
}
