/*
 * Reports whether an item use succeeded: OnExecUsed calls ExecItem and turns its ItemData result
 * into a bool.
 */
using UnityEngine;

namespace FunctionSets
{
	/// <summary>
	/// アイテムデータの作成・取得を行います
	/// </summary>
	public class ItemUseFunction : FunctionSetBase
	{
		/*──────────────────────────────────────────────────────────────────────────────
		　関　数：アイテム使用関数：コンストラクタ
		　引　数：なし
		　戻り値：なし
		────────────────────────────────────────────────────────────────────────────────*/
		public ItemUseFunction()
		{
			return;
		}

		public bool OnExecUsed(string id, int cnt, string ud)
		{
			bool ret = false;
			// The result is true exactly when ExecItem returns a non-null ItemData.
			DataSet.ItemData da = ExecItem(id, cnt, ud);
			if (da != null)
			{
				ret = true;
			}
			return ret;
		}

		public DataSet.ItemData ExecItem(string itemId, int cnt, string unitID)
		{
			// 使用できないアイテム
			return null;
		}
	}
} // FunctionSets
