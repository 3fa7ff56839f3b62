/*
 * Rolls an item drop after a battle and updates the player's held counts. GetDrop builds a rating
 * from the strongest enemy's level and cost, picks a random item type and a rarity tier from the
 * DROPRATE thresholds, formats the ID with MakeItemID, and looks it up in itemDC.DicId. If that
 * item is already at its limit, the drop becomes an ingot or foodstuff ID instead. Some receipts
 * call OpenRankItems, which moves same-rarity items in the save data from -1 to 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DataSet;

namespace DataSet
{
	public class ItemDrop : DataSetBase
	{
		//##########################################################################################
		private readonly string baseStr = "E{0:00}-{1:00}";
		//##########################################################################################
		public string MakeItemID( int typeNo, int rareCnt ) // アイテムIDを作成
		{
			// Types above 13 map the tier through DROP14 before formatting; otherwise type 3 and
			// tier 2 give "E03-02".
			if( typeNo > 13 )
			{
				return string.Format( baseStr, typeNo, DataSetDef.DROP14[rareCnt] );
			}
			return string.Format( baseStr, typeNo, rareCnt );
		}
		//##########################################################################################
		public string MakeIngotID( int rareCnt )
		{
			// The tier is capped at ITEM_RARE_COUNT and the type is fixed at 14; MakeFoodStuffID
			// does the same with type 15.
			if( rareCnt > DataSetDef.ITEM_RARE_COUNT )
			{
				rareCnt = DataSetDef.ITEM_RARE_COUNT;
			}
			return string.Format( baseStr, 14, rareCnt );
		}
		//##########################################################################################
		public string MakeFoodStuffID( int rareCnt )
		{
			if( rareCnt > DataSetDef.ITEM_RARE_COUNT )
			{
				rareCnt = DataSetDef.ITEM_RARE_COUNT;
			}
			return string.Format( baseStr, 15, rareCnt );
		}
		//##########################################################################################
		public string GetDrop( DivisionData div, DivisionData enemydiv, ref int rating, ref List<int> rate, ref bool equip )
		{
			List<int> worklvl = new List<int>();
			List<int> workcost = new List<int>();
			int enemycount = 0;

			// Only slots passing CheckUnit count, and at least one must pass, because LINQ Max
			// throws on an empty list.
			for( int i = 0; i < enemydiv.divs.Count; i++ )
			{
				if( enemydiv.CheckUnit( i ) )
				{
					CDebug.Logx( CDEnum.DATASET, "[Drops] 敵ユニットデータリスト：" + enemydiv.unit[ i ].unique );
					worklvl.Add( enemydiv.unit[ i ].LEVEL );
					workcost.Add( enemydiv.unit[ i ].cost );
					enemycount++;
				}
			}
			CDebug.Logx( CDEnum.DATASET, string.Format( "[Drops] (最高レベル：{0} ＋ 最高ﾄﾚﾊﾝ値：{1}) × (最高コスト：{2} ＋ 敵数：{3} × ２)",worklvl.Max(),div.work.CalcR003[0],workcost.Max(),enemycount ) );
			// Example: top level 20, CalcR003[0] of 10, top cost 5 and 3 enemies give
			// (20+10)*(5+3*2) = 330 as the upper rate and 165 as the lower.
			rate[ 1 ] =
				( worklvl.Max() + div.work.CalcR003[ 0 ] ) *            // トレハン経験値＋トレハン値の合計
				( workcost.Max() + enemycount * 2 );                    // 制圧ポイント＋敵の数の２倍

			rate[ 0 ] = rate[ 1 ] / 2;										// レートの最小値（最大値の半分とする）
			// Unity's int Range excludes its max, so the 330 example rolls 165..329.
			rating = UnityEngine.Random.Range( rate[ 0 ], rate[ 1 ] );	// レートをランダム

			CDebug.Logx( CDEnum.DATASET, string.Format( "[Drops] 確定トレハンレート値[{0} ~ {1}]： {2}", rate[ 1 ], rate[ 0 ], rating ) );

			// 装備、武器、道具の振り分け
			int type = UnityEngine.Random.Range( 0, DataSetDef.ITEM_DROP_COUNT + 1 );
			// type was drawn from 0..ITEM_DROP_COUNT inclusive because the int Range max is
			// exclusive; the log indexes STR_EQUIPTYPE_NAME with it.
			CDebug.Logx( CDEnum.DATASET, string.Format( "[Drops] ランダムにアイテムIDを取得[{0}]：{1}", type , DataSetDef.STR_EQUIPTYPE_NAME[type] ));

			string retID = DataSetDef.NULL;	// 装備ID
			int cnt;
			// The tier is the first cnt from 1 whose threshold exceeds the rating, so if the
			// thresholds rise, a higher rating gives a higher tier.
			for( cnt = 1 ; cnt < ExtraConstants.DROPRATE.Count ; cnt++ )
			{
				CDebug.Logx( CDEnum.DATASET, string.Format( "[Drops] [{0}] 確定レート[{1}] < レート基準値[{2}]",cnt, rating , ExtraConstants.DROPRATE[ cnt ] ));
				if( rating < ExtraConstants.DROPRATE[ cnt ] )
				{
					retID = MakeItemID( type, cnt );
					CDebug.Logx( CDEnum.DATASET, "[Drops] アイテムID：" + retID );
					break;
				}
			}

			// No threshold was exceeded, so cnt equals DROPRATE.Count and that value is used as
			// the tier.
			if( cnt >= ExtraConstants.DROPRATE.Count )
			{
				retID = MakeItemID( type, cnt );
			}

			// Types 0 to 13 count as equipment; 14 and above do not.
			if( type <= 13 )
			{
				equip = true;
			}
			else
			{
				equip = false;
			}

			CDebug.Logx( CDEnum.DATASET, string.Format( "[Drops] ドロップレートカウンタ(cnt)：{0}  装備フラグ：{1}", cnt ,equip ) );
			// itemIDチェック
			ItemData worklistData;
			// If the lookup gives null, retID is returned as rolled and no count changes.
			worklistData = itemDC.DicId[ retID ];
			if( worklistData != null )
			{
				CDebug.Logx( CDEnum.DATASET, string.Format( "[Drops] 【{0} : {1}】  所持総数: {2} 所持制限: {3}",worklistData.id,worklistData.name,worklistData.max, worklistData.limit ));

				if( worklistData.max >= worklistData.limit )
				{
					// At the limit, type 13 is swapped for a foodstuff (type 15) and every other
					// type for an ingot (type 14), with the tier mapped through DROP14.
					if( type == 13 )
					{
						retID = MakeFoodStuffID( DataSetDef.DROP14[cnt] );
					}
					else
					{
						retID = MakeIngotID( DataSetDef.DROP14[cnt] );
					}
					equip = false;
					worklistData = itemDC.DicId[retID];

					CDebug.Logx( CDEnum.DATASET, string.Format( "[Drops] 所持上限につき素材化　{0}:{1}  所持総数: {2} 所持制限: {3}", worklistData?.id,worklistData?.name,worklistData?.max, worklistData?.limit ));
					if( worklistData != null && worklistData.max < worklistData.limit )
					{
						// -1 marks an item not yet opened; its first receipt opens its rarity rank
						// and sets the count to 1.
						if( worklistData.max == -1 )
						{
							OpenRankItems( worklistData.rare );
							worklistData.max = 1;
						}
						else
						{
							worklistData.max++;
						}
					}
					else
					{
						// The replacement is missing or also full, so nothing drops.
						retID = DataSetDef.NULL;
					}
				}
				else
				{
					// Items of equip type 14 open their rank on every receipt below the limit.
					if( worklistData.equipType.id == 14 )
					{
						OpenRankItems( worklistData.rare );
					}
					worklistData.max = worklistData.max == -1 ? 1 : worklistData.max + 1;
				}
			}
			CDebug.Logx( CDEnum.DATASET, string.Format( "[Drops] 【{0}({1})】 retID：{2}  総数：{3}  装備数：{4}",worklistData?.id,worklistData?.name,retID, worklistData?.max,worklistData?.equips ) );
			return retID;
		}
		//##########################################################################################
		public static void OpenRankItems( int r) // ランク開放アイテムを開放
		{
			int rank = r;
			// Only items still at -1 with this rarity and an equip type other than 13, 14 or 15
			// are set to 0; opened items keep their counts.
			foreach( var tmp in UserDataSet.Save.itemData.FindAll( a => a.rare == rank && a.max == -1  && a.equipType.id != 13 && a.equipType.id != 14 && a.equipType.id != 15) )
			{
				CDebug.Logx( CDEnum.DATASET, string.Format( "[Drops] 解放アイテム [ランク：{0}]：{1}", rank, tmp.name ) );
				tmp.max = 0;
			}
		}
	}
}
