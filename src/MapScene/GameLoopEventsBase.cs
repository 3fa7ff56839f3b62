/*
 * Defines the map-scene hooks a game loop can call, covering scene load, missions, turns, battles,
 * the enemy phase, traps and end checks. In this class every hook only writes a debug log line
 * naming itself and any argument it got. A subclass overrides just the hooks it needs, and the
 * rest keep just logging. The class holds no state of its own; the two protected properties give
 * subclasses the current user save and the system flag set.
 */
using UnityEngine;
using CoreSystem;
using CDebug = CCSharp.CDebug;

namespace MapScene
{
    /// <summary>
    /// ゲーム内ループに伴うイベントを処理するクラス
    /// </summary>
    public class GameLoopEventsBase
    {
        /// <summary>
        /// クリア時の状態
        /// </summary>
        public enum EndState
        {
            /// <summary>
            /// Value handed to OnEndCheck; the base hook only logs it, so what each member leads to
            /// is decided by overriding code.
            /// </summary>
            PlayerBattle,
            EnemyBattle,
            PlayerHeld,
            EnemyHeld,
            TrunEnd
        }

        /// <summary>
        /// Both properties are expression-bodied, so each access reads UserDataSet.Save and
        /// SystemDataSet.Save.Flg again; a subclass that caches the result will not see a save
        /// object replaced later.
        /// </summary>
        protected UserDataSet _user => UserDataSet.Save;
        protected DataFlagSet _sFlg => SystemDataSet.Save.Flg;

        /// <summary>
        /// シーン読み込み完了時のイベント
        /// </summary>
        public virtual void OnSceneLoaded()
        {
            // An override that does not call base loses only this log line, since nothing else
            // happens here.
            CDebug.Logx("Call OnSceneLoaded");
        }

        /// <summary>
        /// ミッションの指令イベント
        /// </summary>
        public virtual void OnMissionOrder()
        {
            CDebug.Logx("Call OnMissionOrder");
        }

        /// <summary>
        /// ミッション開始時のイベント
        /// </summary>
        public virtual void OnMissionStart()
        {
            CDebug.Logx("Call OnMissionStart");
           
        }

        /// <summary>
        /// ミッション終了時のイベント
        /// </summary>
        /// <param name="win">1:勝利 0:敗北</param>
        public virtual void OnMissionEnd(int win)
        {
            CDebug.Logx("Call OnMissionEnd = {0}", win);
        }

        /// <summary>
        /// マップ開始時のイベント
        /// </summary>
        /// <param name="ev">イベントからの出撃フラグ</param>
        public virtual void OnMapSceneStart(bool ev)
        {
            CDebug.Logx("Call OnMapSceneStart = {0}", ev);
        }

        /// <summary>
        /// マップ終了時のイベント
        /// </summary>
        public virtual void OnMapSceneEnd()
        {
            CDebug.Logx("Call OnMapSceneEnd");
        }

        /// <summary>
        /// プレイヤーターン開始イベント
        /// </summary>
        public virtual void OnTurnStart()
        {
            CDebug.Logx("Call OnTurnStart");
        }

        /// <summary>
        /// プレイヤーターン終了イベント
        /// </summary>
        public virtual void OnTurnEnd()
        {
            CDebug.Logx("Call OnTurnEnd");
        }

        /// <summary>
        /// 戦闘時イベント
        /// </summary>
        public virtual void OnBattle()
        {
            CDebug.Logx("Call OnBattle");
        }

        /// <summary>
        /// 戦闘終了時イベント
        /// </summary>
        public virtual void OnBattleEnd()
        {
            CDebug.Logx("Call OnBattleEnd");
        }

        /// <summary>
        /// プレイヤー移動終了時イベント
        /// </summary>
        public virtual void OnPlayerMove(int id)
        {
            // The id is only written to the log here.
            CDebug.Logx("Call OnPlayerMove = {0}", id);
        }

        /// <summary>
        /// 敵ターン開始イベント
        /// </summary>
        public virtual void OnEnemyTurnStart()
        {
            CDebug.Logx("Call OnEnemyTurnStart");
        }

        /// <summary>
        /// 敵が行動し終わったときイベント
        /// </summary>
        public virtual void OnEnemyTurnBattleEnd()
        {
            CDebug.Logx("Call OnEnemyTurnBattleEnd");
        }

        /// <summary>
        /// 敵ターンが終了時のイベント
        /// </summary>
        public virtual void OnEnemyTurnEnd()
        {
            CDebug.Logx("Call OnEnemyTurnEnd");
        }

        /// <summary>
        /// マップ確認イベント
        /// </summary>
        public virtual void OnMapCheck()
        {
            CDebug.Logx("Call OnMapCheck");
        }

        /// <summary>
        /// マップキャンプイベント
        /// </summary>
        public virtual void OnMapSceneCamp()
        {
            CDebug.Logx("Call OnMapSceneCamp");
        }
        /// <summary>
        /// マップステートチェックイベント
        /// </summary>
        public virtual void OnEndCheck(EndState st)
        {
            // Only logs which EndState was passed; no end handling happens in the base class.
            CDebug.Logx("Call OnEndCheck = {0}", st);
        }

        /// <summary>
        /// エリアオープンメッセージ表示後イベント
        /// </summary>
        public virtual void OnOpenCheck()
        {
            CDebug.Logx("Call OnOpenCheck");
        }

        public virtual void OnPlayerTrap(string op)
        {
            // The string argument is written to the log as it is, with no other effect.
            CDebug.Logx("Call OnPlayerTrap = {0}", op);
        }
    }
}
