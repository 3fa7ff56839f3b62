/*
 * Holds the runtime state of every player and enemy unit as two UnitData lists that DataContract
 * serialization saves and restores. CreateUnitData fills the player list from the unit master
 * table, and UpdateSet later re-syncs each unit with the master row that shares its id. RefreshAll
 * recomputes status for units in use. At turn end, released player units are healed and gain
 * experience from force resources, and every enemy is healed by an amount that grows with the turn
 * count and depends on difficulty. Lookups use each unit's index field, except GetEnemy and
 * GetEnabledPlayer, which use list positions.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using UnityEngine;
using CoreSystem;


namespace DataSet
{
    [DataContract]
    public class UnitDataControl : DataSetBase
    {
#region Functions

        /// <summary>
        /// Only the backing fields are serialized. DataContractSerializer does not run
        /// constructors, so a list absent from loaded data stays null until its property creates an
        /// empty one.
        /// </summary>
        [DataMember]
        private List<UnitData> _player;
        [DataMember]
        private List<UnitData> _enemy;
        
        [IgnoreDataMember]
        public List<UnitData> player { get{return _player ?? (_player = new List<UnitData>());} set{_player = value;} }

        [IgnoreDataMember]
        public List<UnitData> enemy { get{return _enemy ?? (_enemy = new List<UnitData>());} set{_enemy = value;} }

        public UnitDataControl()
        {
            _player = new List<UnitData>();
            _enemy = new List<UnitData>();
        }
        
        //--------------------------------------------
        //コンストラクタ
        public UnitDataControl( UnitDataControl dat )
        {
            Set( dat );
        }

        /// <summary>
        /// Replaces both lists with new ones holding a new UnitData built from each source unit, so
        /// adding or removing units here leaves dat's lists alone. dat must not be null, and
        /// reading dat.player also creates dat's list if it was null.
        /// </summary>
        public void Set( UnitDataControl dat )
        {
            _player = new List<UnitData>();
            foreach ( var data in dat.player )
            {
                _player.Add(new UnitData(data));
            }

            _enemy = new List<UnitData>();
            foreach ( var data in dat.enemy )
            {
                _enemy.Add(new UnitData(data));
            }
        }
        
        
        public void UpdateSet()
        {
            // Does nothing when unitDS is null. Units are matched to master rows by id, not by
            // index, and a unit whose id has no row keeps its current values.
            if(unitDS != null)
            {
                foreach ( var ud in player )
                {
                    UnitDataSet b = unitDS.Find( a => a.id == ud.id );
                    if ( b != null )
                    {
                        ud.UpdateSet( b );
                    }
                }
                foreach ( var ud in enemy )
                {
                    UnitDataSet b = unitDS.Find( a => a.id == ud.id );
                    if ( b != null )
                    {
                        ud.UpdateSet( b );
                    }
                }
            }
        }
        
        //--------------------------------------------
        
        public Dictionary<int, UnitData> GetPlayerDic()
        {
            // Builds a fresh dictionary keyed by each unit's index; when two units share an index,
            // the later one in the list wins. The values are the UnitData objects held in the list
            // itself.
            var d = new Dictionary<int, UnitData>();
            foreach ( var dd in player )
            {
                d[dd.index] = dd;
            }
            return d;
        }
        
        public Dictionary<int, UnitData> GetEnemyDic()
        {
            var d = new Dictionary<int, UnitData>();
            foreach ( var dd in enemy )
            {
                d[dd.index] = dd;
            }
            return d;
        }

        public Dictionary<int, UnitData> GetDic(int n)
        {
            // Only n == 1 selects players; any other value, such as 0 or 2, selects enemies.
            if (n == 1)
            {
                return GetPlayerDic();
            }

            return GetEnemyDic();
        }
        
        public void CreateUnitData(LDUnitDataSet u)
        {
            // Rebuilds only the player list: it is cleared, then one UnitData per master entry is
            // added in table order with EnemyDivision false, while enemies stay as they are. The
            // first log prints 0 and the second prints the elapsed real-time seconds.
            float pt2=Time.realtimeSinceStartup;
            float pt3=0;
            CDebug.Logx( CDEnum.DATASET , $"unitデータ生成開始：{pt3}" );
            player.Clear();
            for ( var i=0;i<u.Count;i++ )
            {
                var d = new UnitData( u[i] );
                d.EnemyDivision = false;
                player.Add( d );
            }
            
            pt3=Time.realtimeSinceStartup;
            CDebug.Logx( CDEnum.DATASET , $"unitデータ生成終了：{(pt3-pt2)}" );
        }

        public UnitData GetPlayer( int index )
        {
            // Returns null when no player has this index.
            return player.Find( a => a.index == index );
        }

        public UnitData GetEnemy(int index)
        {
            // Unlike GetPlayer, index here is a list position, and an out-of-range value throws
            // ArgumentOutOfRangeException.
            return _enemy[index];
        }
        
        //最大メンバー数分のユニットを返す
        public List<UnitData> GetEnabledPlayer()
        {
            List<UnitData> up = new List<UnitData>();
            // Takes the first 12 entries by list position regardless of release state, so the
            // player list must hold at least 12 units.
            for ( int i = 0; i < 12; i++ )
            {
                up.Add(_player[i]);
            }
            return up;
        }

        public int HealEnemy
        {
            get
            {
                // The result is AUTOHEAL_BASE_ENEMY[Diff] plus the turn's Sqrt times
                // AUTOHEAL_COEF_ENEMY[Diff], truncated toward zero; with a Sqrt of 4 and a
                // coefficient of 1.5 the added term is 6. Diff must be a valid index into both
                // tables.
                DOUBLE r = gameD.turn;
                return ExtraConstants.AUTOHEAL_BASE_ENEMY[Diff] + (int)((r.Sqrt)* ExtraConstants.AUTOHEAL_COEF_ENEMY[Diff]);
            }
        }

        private int Diff { get { return gameD.difficulty; } }
        #region healall

        /// <summary>
        /// 全員を回復し経験値を加算する
        /// </summary>
        public void HealExp(int hpadd, int expadd)
        {
            // Only units whose release is exactly 1 are healed and given experience; every other
            // release value is skipped.
            for ( var i=0;i<player.Count;i++ )
            {
                if ( player[i].release==1 )
                {
                    player[i].Heal( hpadd );
                    player[i].AddExp(expadd);
                }
            }
        }
        /// <summary>
        /// 全員を回復する
        /// </summary>
        public void HealP( DOUBLE per )
        {
            // Uses the same release == 1 filter as HealExp; the DOUBLE and int overloads differ
            // only in which UnitData.Heal overload they call.
            for ( var i=0;i<player.Count;i++ )
            {
                if ( player[i].release==1 )
                {
                    player[i].Heal( per );
                }
            }
        }
        /// <summary>
        /// 全員を回復する
        /// </summary>
        public void HealP( int per )
        {
            for ( var i=0;i<player.Count;i++ )
            {
                if ( player[i].release==1 )
                {
                    player[i].Heal( per );
                }
            }
        }
        
        public void HealE(int add)
        {
            // Enemies are healed with no release check, so every list entry is included.
            for ( var i=0;i<enemy.Count;i++ )
            {
                enemy[i].Heal(add);
            }
        }
        #endregion
        #region getter
        //回復にかかるコストを計算
        public int GetHealthCost( DOUBLE per )
        {
            // Adds up each released unit's own cost for per, so the total covers exactly the units
            // HealP(DOUBLE) would heal.
            int n = 0;
            for ( var i=0;i<player.Count;i++ )
            {
                if ( player[i].release==1 )
                {
                    n += player[i].GetHealthCost( per );
                }
            }
            return n;
        }
        #endregion
        #region turnend
        /// <summary>
        /// ターンエンド時回復
        /// </summary>
        public void TurnEnd()
        {
            //hp0 + train パイロットの経験値増加
            HealExp(forceD.resource[(int)Force.Force0.hp0].add
                    , forceD.resource[(int)Force.Force0.train].add);
            // Players are handled first, then enemies; HealEnemy is read at this point, so it uses
            // the current turn and difficulty.
            HealE( HealEnemy );

        }
        /// <summary>
        /// 全員のステータスを更新する
        /// </summary>
        public void RefreshAll()
        {
            for ( var i=0;i<player.Count;i++ )
            {
                // Skips null slots, units whose index is not above NONINDEX and units whose
                // release is below 0; each remaining unit is logged and refreshed with its own
                // dominion.
                if( player[i] != null && player[i].index>DataSetDef.NONINDEX && player[i].release > -1 )
                {
                    CDebug.Logx( CDEnum.DATASET , $"<Unit Refresh> P-[{i}] 【{player[i].index} {player[i].unique}】 standby = {player[i].standby}  release = {player[i].release}");
                    player[i].GetStatusRefresh(player[i].dominion);
                }
            }
            for ( var i=0;i<enemy.Count;i++ )
            {
                if( enemy[i] != null && enemy[i].index>DataSetDef.NONINDEX && enemy[i].release > -1 )
                {
                    CDebug.Logx(CDEnum.DATASET, $"<Unit Refresh> E-[{i}] 【{enemy[i].index} {enemy[i].unique}】 standby = {enemy[i].standby}  release = {enemy[i].release}");
                    enemy[i].GetStatusRefresh(enemy[i].dominion);
                }
            }
        }
        
        //----------------------------------------------------------------------------
        
        public void CheckUnitDataOrigin( string st )
        {
            if ( !st.IsNull() )
            {
                // Sets release to 1 on the first player unit whose master id equals st, but only
                // while its standby is 0; when no unit matches or standby differs, nothing
                // changes.
                var ud = player.Find( a => a.unitDatas.id == st );
                if ( ud != null )
                {
                    if ( ud.standby == 0 )
                    {
                        ud.release = 1;
                    }
                }
            }
        }
        
        //-----------------------------------------------------------------------------
        /// <summary>
        /// 対象ユニットのレベル初期化もしくはランクリセットを行う
        ///
        /// udsw = 1 先頭カテゴリ以外のユニット、0 先頭カテゴリのユニット、それ以外は全員
        /// sw = 1 ランクリセット、それ以外はレベル初期化
        /// </summary>
        public void InitLevelDataAll(int udsw = -1, int sw = 0)
        {
            List<UnitData> udl;
            switch (udsw)
            {
                case 1:
                    udl = player.FindAll(a => a.unitDatas.category != DataSetDef.STR_UNITDATASET_CATEGORY[0]);
                    break;
                case 0:
                    udl = player.FindAll(a => a.unitDatas.category == DataSetDef.STR_UNITDATASET_CATEGORY[0]);
                    break;
                default:
                    udl = player;
                    break;
            }

            // FindAll builds new lists, but their entries are the player objects themselves, so
            // the resets below change the real units; the default case works on player directly.
            var wk = udl;
            if (sw == 1)
            {
                foreach (var ud in wk)
                {
                    ud.SetUnitRankReset();
                }
            }
            else
            {
                foreach (var ud in wk)
                {
                    ud.InitLevelData();
                }
            }
        }
        #endregion
#endregion
    }
}
