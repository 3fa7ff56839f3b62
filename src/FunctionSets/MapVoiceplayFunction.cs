/*
 * Picks voice names for a map or unit id from MapVoiceplayDataSets. The constructor loads that
 * data set first, because every method reads MapVoiceplayDataSets.Instance. Win and map voices
 * choose between two entries, which shift to a second pair at level 76 or more. GetDivisionLeader
 * picks a division leader that has voice data.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Map音声機能
/// </summary>
namespace FunctionSets
{
	/// <summary>
	/// Scene管理は機能のみで
	/// Mapから音声を取得し機能に返します
	/// </summary>
	public class MapVoiceplayFunction : FunctionSetBase
	{
		/*──────────────────────────────────────────────────────────────────────────────
		　関　数：Mapから音声取得機能
		　引　数：なし
		　戻り値：なし
		────────────────────────────────────────────────────────────────────────────────*/
		public MapVoiceplayFunction()
		{
			// 初期化
			MapVoiceplayDataSets.ReadDataSet();
		}

		/// <summary>
		/// 戦闘勝利時の音声データ再生
		/// </summary>
		public string GetWinVoice(string m, int l)
		{
			string name = "";
			DataSet.MapVoiceplayDataSet t = MapVoiceplayDataSets.Instance.GetData(m);
			if (t != null)
			{
				// Random.Range(0, 2) gives 0 or 1, and an l of 76 or more makes it 2 or 3, so win
				// needs four entries; for example, l = 80 with a draw of 1 reads win[3]. An
				// unknown m returns "".
				int i = Random.Range(0, 2);
				if(l >= 76)
				{
					i += 2;
				}
				name = t.win[i];
			}
			return name;
		}
		/// <summary>
		/// 戦闘敗北時の音声データ再生
		/// </summary>
		public string GetLoseVoice(string m)
		{
			string name = "";
			DataSet.MapVoiceplayDataSet t = MapVoiceplayDataSets.Instance.GetData(m);
			if (t != null)
			{
				// Lose voices ignore level and read only lose[0] or lose[1].
				int i = Random.Range(0, 2);
				name = t.lose[i];
			}
			return name;
		}
		/// <summary>
		/// マップ再生時の音声データ再生
		/// </summary>
		public string GetMapVoice(string m, int l)
		{
			Debug.Log(StringExtensions.Params("GetMapVoice({0},{1})", m, l));
			string name = "";
			DataSet.MapVoiceplayDataSet t = MapVoiceplayDataSets.Instance.GetData(m);
			if (t != null)
			{
				// Same selection as GetWinVoice: for example, l = 75 reads map[0] or map[1], and l
				// = 76 reads map[2] or map[3].
				int i = Random.Range(0, 2);
				if(l >= 76)
				{
					i += 2;
				}
				name = t.map[i];
			}
			return name;
		}

		/// <summary>
		/// 戦闘時にリーダーが参照する声を取得
		/// </summary>
		public DataSet.UnitData GetDivisionLeader(List<DataSet.DivisionData> dl)
		{
			DataSet.UnitData ans = null;
			List<DataSet.UnitData> datat = new List<DataSet.UnitData>();

			for(int i = 0; i < dl.Count; i++)
			{
				DataSet.UnitData t = dl[i].GetLeaderUnit();
				Debug.Log(StringExtensions.Params("GetDivisionLeader[{0}] = {1}", i, t != null ? t.id : "null"));

				if (t != null)
				{
					// Only leaders whose id has voice data become candidates. When none qualify
					// the result is null; when several do, one is chosen uniformly at random.
					if(MapVoiceplayDataSets.Instance.GetData(t.id) != null)
					{
						datat.Add(t);
					}
				}
			}
			if(datat.Count > 0)
			{
				if(datat.Count > 1)
				{
					int j = Random.Range(0, datat.Count);
					ans = datat[j];
				}
				else
				{
					ans = datat[0];
				}
			}
			return ans;
		}
	}
}
