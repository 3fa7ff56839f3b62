/*
 * Reads a unit's cut-in offsets and moves the vertical value down by 150.
 */
using CoreSystem.SoundManager;
using DataSet;
using System.Collections.Generic;

//カットインオフセット情報取得クラス
namespace BattleSystem
{
	public static class CutinOffset
	{
		public static List<int> GetOffset(string fn)
		{
			List<int> ret = DataSetDef.SetInitialize<int>(2);

			// A unit with this id must exist; e.g. offset (10, 200) returns (10, 50).
			UnitDataSet ds = UserDataSet.unitDataSet.Find(a => a.id == fn);
			ret[0] = ds.offset[0];
			ret[1] = ds.offset[1] - 150;

			return ret;
		}
	}
}
