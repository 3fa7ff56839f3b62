/*
 * Tracks a unit's rank and experience, and derives level from experience on a square-root curve.
 * growth is the experience cap: it comes from the rank's entry in LIST_UNITDATASET_GROWTHLEVEL,
 * and the exp getter clamps to 0..growth and writes the result back. The Set overloads store raw
 * values, so clamping happens on the next read of rank or exp. The percentage helpers measure
 * progress toward the next level in RATE1000 units.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using UnityEngine;

namespace DataSet
{
	[DataContract]
	public class LevelData : DataSetBase
	{
		[DataMember]
		private int _rank = DataSetDef.MIN_LEVELDATA_RANK;	// cs: MIN_LEVELDATA_RANK
		[IgnoreDataMember]
		public int rank { get => _rank = Math.Min( DataSetDef.MAX_LEVELDATA_RANK, Math.Max( DataSetDef.MIN_LEVELDATA_RANK, _rank )); set => _rank = value; }
		[IgnoreDataMember]
		public int level => GetLevel( exp );
    [DataMember]
		private int _exp = 0;	// cs: MIN 0
    /// <summary>
    /// Stored exp is cut to growth on every read, so raising growth afterward does not restore
    /// experience that was already cut.
    /// </summary>
    [IgnoreDataMember]
		public int exp { get => _exp = Math.Min( growth, Math.Max( 0, _exp )); set => _exp = value; }
    [DataMember]
    private int _growth;
    [IgnoreDataMember]
    public int growth { get => _growth; set => _growth = value; }
		[IgnoreDataMember]
		public int MaxLevel => GetLevel( growth );


		public LevelData()
		{
			_rank = DataSetDef.MIN_LEVELDATA_RANK;
			_exp = 0;
			SetGrowth();
		}
		public LevelData( LevelData dat ) { Set( dat ); }
		/// <summary>
		/// Arguments are rank, exp and growth, in that order.
		/// </summary>
		public LevelData( params int[] args ) { Set( new List<int>( args )); }
		public LevelData( List<int> dat ) { Set( dat ); }
		public LevelData(int r, int e, string g) { Set(r, e, g); }
		public void Set(int r, int e, string g)
		{
			// A rank name missing from STR_UNITDATASET_RANK gives index -1, so growth becomes 0
			// and exp then reads as 0.
			Set( r, e, SetGrowth( DataSetDef.STR_UNITDATASET_RANK.FindIndex( a => a == g )));
		}
		/// <summary>
		/// Reading dat.exp also clamps dat's own stored exp.
		/// </summary>
		public void Set( LevelData dat ) { Set( dat.rank, _exp = dat.exp, dat.growth ); }
		public void Set( List<int> dat )
		{
			List<int> work = DataSetDef.SetList( dat, 3, 0 );
			Set( work[ 0 ], work[ 1 ], work[ 2 ] );
		}
		public void Set( int r, int e, int g )
		{
			_rank = r;
			_exp = e;
			_growth = g;
		}

		/// <summary>
		/// ランクから成長限界値を設定
		/// </summary>
		public int SetGrowth()
		{
			return SetGrowth( GetRankIndex() );
		}

		/// <summary>
		/// ランクから成長限界値を設定
		/// </summary>
		public int SetGrowth( int rankIndex )
		{
			return growth = -1 < rankIndex && rankIndex < DataSetDef.LIST_UNITDATASET_GROWTHLEVEL.Count ? GetExp( DataSetDef.LIST_UNITDATASET_GROWTHLEVEL[ rankIndex ] ) : 0;
		}

		/// <summary>
		/// ランクからリスト番号を取得
		/// </summary>
		public int GetRankIndex()
		{
			int index;
			// Scans from the highest threshold down and stops at the first one rank reaches;
			// returns 0 when none from index 1 up is reached.
			for( index = DataSetDef.LIST_UNITDATASET_RANK.Count - 1; index > 0; index-- )
			{
				if( rank >= DataSetDef.LIST_UNITDATASET_RANK[ index ] )
				{
					break;
				}
			}
			return index;
		}

		/// <summary>
		/// 経験値から現在レベルを取得。
		/// レベル = (経験値/LEVELUP_COEFFICIENT)の平方根 + 1 で計算。
		/// 範囲外の数値になった場合は丸める
		/// </summary>
		public int GetLevel( int ex )
		{
			// ex / LEVELUP_COEFFICIENT is integer division done before the root: with a
			// coefficient of 100, exp 1300 gives 13, root 3.6, level 4.
			int level = ( int )( ( ( DOUBLE )( float )( ex / ExtraConstants.LEVELUP_COEFFICIENT ) ).Sqrt + 1 );
			level = Math.Min( DataSetDef.MAX_LEVELDATA_LEVEL, Math.Max( DataSetDef.MIN_LEVELDATA_LEVEL, level ) );
			return level;
		}

		/// <summary>
		/// 指定レベルの最低経験値を取得。
		/// 経験値 = (レベル-1) * (レベル-1) * LEVELUP_COEFFICIENT で計算。
		/// 1以下の数値になった場合は0を返す
		/// </summary>
		public int GetExp( int lv )
		{
			if( lv <= 1 ) return 0;
			// The inverse of GetLevel: with a coefficient of 100, level 4 starts at 3*3*100 = 900.
			return ( lv - 1 ) * ( lv - 1 ) * ExtraConstants.LEVELUP_COEFFICIENT;
		}

		/// <summary>
		/// 指定レベルの最低経験値を自身の経験値をに設定
		/// GetExp( lv )の経験値を設定する
		/// </summary>
		public int SetExp( int lv )
		{
			return exp = GetExp( lv );
		}

		/// <summary>
		/// 指定レベルの最低経験値を成長限界値と経験値に設定
		/// </summary>
		public int SetGrowthExp( int lv )
		{
			growth = GetExp( lv );
			return exp = growth;
		}

		/// <summary>
		/// 現在のレベルの数値 / 次のレベルの数値 の割合を戻す
		/// </summary>
		public int NowExpPer()
		{
			return NowExpPer( exp, level, level + 1 );
		}

		private int NowExpPer( int checkExp, int nowLevel, int NextLevel )
		{
			int checkNowExp = GetExp( nowLevel );
			int checkNextExp = GetExp( NextLevel ) - checkNowExp;
			checkExp = checkExp - checkNowExp;
			// With a coefficient of 100, exp 1300 at level 4 falls in the 900..1600 span, giving
			// 400*RATE1000/700.
			return checkNextExp <= 0 ? 0 : checkExp * DataSetDef.RATE1000 / checkNextExp;
		}

		/// <summary>
		/// 現在の経験値に指定経験値を足して、レベル値をいくつか得るのか、次のレベルに行くのに必要な割合がどれぐらいか試算します
		/// </summary>
		/// <param name="addExp">足したい経験値</param>
		/// <returns>次のレベルの値はRate1000。余りはRate1000基準で何パーセントか</returns>
		public int CalcExpPer( int addExp )
		{
			int retex = 0;
			int nextlevelindex;
			int nowindex = 1;
			// Each threshold the sum reaches adds a full RATE1000. With a coefficient of 100, exp
			// 900 plus 800 passes 1600 once, then (1700-1600)*RATE1000/900 is added for the level
			// 5 to 6 span.
			while( exp + addExp >= ( nextlevelindex = GetExp( level + nowindex )) )
			{
				retex += DataSetDef.RATE1000;
				nowindex++;
			}

			retex +=  NowExpPer( exp + addExp, level + nowindex - 1, level + nowindex );

			return retex;
		}
	}
}
