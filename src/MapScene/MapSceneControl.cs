/*
 * Runs the strategy map: it loads the map scene and music, draws towns and links, and plays the
 * player's and the enemy's turns. It hands off to BattleScene or FinalResultView through
 * CoreModalControl. Almost all state lives in the save data. mapData.mapstate records where the
 * flow stopped, so OnOpen picks its branch (first entry, turn end, return from a player or enemy
 * battle, or plain standby) each time the map is shown again. The selection held in _udat tells
 * each action which towns and units it works on. Animated steps share one pattern: clear _cue,
 * queue MAPMOTIONS entries, then yield CueStartWait. After each move or capture, a game-loop end
 * check leaves mapData.result, and that value decides whether the scene ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Common;
using CoreSystem;
using CoreSystem.Expander;
using CoreSystem.SoundManager;
using DataSet;
using DG.Tweening;
using FunctionSets;
using MergeText;
using OEBIF;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Color = UnityEngine.Color;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;
using TooltipPopup = MessageSystem.TooltipPopup;

namespace MapScene
{
    /// <summary>
    /// Opened and closed as a modal through CoreModalControl, with OnOpen and OnClose as the
    /// coroutine hooks for those transitions. IsShow, _FrontView, PlaySound and the input lock
    /// calls are inherited members used throughout.
    /// </summary>
    public class MapSceneControl : ControlBase, IModalStartDelay
    {
        /// <summary>
        /// Creates and looks up the per-town map targets. Targets are addressed both by list index
        /// (DropShow) and by town id (GetTarget).
        /// </summary>
        [SerializeField, SetComponent("this")]
        private TargetDrawer _TargetDrawer;

        /// <summary>
        /// Draws the link lines between towns. Their colour is reset whenever the selection is
        /// cleared.
        /// </summary>
        [SerializeField, SetComponent("this")] private LineDrawer _LineDrawer;

        /// <summary>
        /// Shared animation queue. Every sequence here starts with Clear, queues steps in play
        /// order and then yields CueStartWait. Starting a second sequence before the first has been
        /// awaited would therefore discard the first one's steps.
        /// </summary>
        [SerializeField, SetComponent("this")] private MapMotionCueControl _cue;

        /// <summary>
        /// Towns enabled for this map, filled by StartMap from mapData.GetEnable and replaced on
        /// each call. BattleClose looks up source towns here, so it needs StartMap to have run
        /// first.
        /// </summary>
        List<MapData> mapdata = null;

        /// <summary>
        /// Holds a division set and a unit list; nothing in this class creates or reads it.
        /// </summary>
        public class MapCache
        {
            public DivisionData divs;
            public List<UnitData> units;

            public MapCache()
            {
            }
        }

        public void GetMapCache()
        {
        }

        /// <summary>
        /// Camera and scroll handler. It is locked during event battles, bounded by
        /// headData.limitpos, and provides the camera target that SetPositionBackup saves.
        /// </summary>
        [SerializeField] MapMove2Handler _MapMoveHandler = null;

        /// <summary>
        /// Top unit bar, redrawn after steps that change town corps.
        /// </summary>
        [SerializeField, SetComponent("TopUnitCanvas")]
        TopUnitHandler _topUnit = null;

        /// <summary>
        /// Town, division, unit and side-list panels; the OnShow and OnHide helpers below decide
        /// which of them are visible.
        /// </summary>
        [SerializeField, SetComponent("this")] private DivStatusFunction _divStatusFunction = null;

        /// <summary>
        /// TurnFunction checks this so that an open status modal is closed before the enemy turn
        /// starts.
        /// </summary>
        [SerializeField] private DivStatusControl _DivStatusControl = null;

        /// <summary>
        /// Resolved from the FunctionSet singleton on every access. It supplies the game-loop
        /// callbacks and the end checks, whose outcome this class reads from mapData.result.
        /// </summary>
        FunctionSets.GameLoopEvents _gameloop => FunctionSet.Instance.gameloop;

        /// <summary>
        /// Bottom menu. StartMap sets its win and turn locks, and most sequences call UpdateData
        /// after the save data changes.
        /// </summary>
        [SerializeField, SetComponent("BottomCanvas")]
        private BottomMenuHandler _BottomCanvas = null;

        /// <summary>
        /// Turned off while sequences play or a town modal opens, so physics pointer events on the
        /// map are ignored. A player move or capture turns it back on when it finishes.
        /// </summary>
        [SerializeField] private PhysicsRaycaster _PhysicsRaycaster = null;

        /// <summary>
        /// Clips queued by the sequences. _MoveAudio is used for moves between towns, _Move2Audio
        /// for marches toward a target, and _HeldAudio as the capture sound when no leader voice
        /// loads.
        /// </summary>
        [SerializeField] private AudioClip _MoveAudio = null;

        [SerializeField] private AudioClip _Move2Audio = null;

        [SerializeField] private AudioClip _EnemyReinAudio = null;

        [SerializeField] private AudioClip _BattleAudio = null;

        [SerializeField] private AudioClip _DeadAudio = null;

        [SerializeField] private AudioClip _HeldAudio = null;

        [SerializeField] private AudioClip _UnitSelectAudio = null;

        [SerializeField] private AudioClip _TownSelectAudio = null;

        /// <summary>
        /// Toggle button that reflects ZoomSwitch; it may be unassigned, so updates check for null.
        /// </summary>
        [SerializeField] private ButtonExpander _ZoomSwitchButton = null;

        /// <summary>
        /// Persisted under the system flag MapScene_ZoomSwitch, with a default of true. Start loads
        /// it, and OnZoomSwitch toggles and saves it.
        /// </summary>
        public bool ZoomSwitch = true;

        /// <summary>
        /// Persisted under MapScene_DivHidenSwitch, with a default of false, through the same load
        /// and toggle pattern as ZoomSwitch.
        /// </summary>
        public bool DivHidenSwitch = false;

        [SerializeField] private ButtonExpander _DivHidenSwitchButton = null;

        /// <summary>
        /// Every read goes back to UserDataSet.Save, so the selection lives in the save data rather
        /// than in this component and is still there after a scene change.
        /// </summary>
        UIMapData _udat => UserDataSet.Save.mapData.UIDatas;

        /// <summary>
        /// True when headData.mode is 1. An event battle locks the camera, skips the zoom start and
        /// routes each turn through EventTurnFunction instead of free selection.
        /// </summary>
        public bool IsEventBattle;

        /// <summary>
        /// Copied from _udat every frame by Update. selectTown is -1 when no town is selected, and
        /// the unit ids are empty strings for empty slots.
        /// </summary>
        public int IsSelect;

        public int selectTown;

        public string selectUnit0;

        public string selectUnit1;

        public string selectUnit2;

        void Awake()
        {
        }

        /// <summary>
        /// Reads both persisted switches with their defaults and refreshes their buttons, derives
        /// IsEventBattle from headData.mode, then activates this object's modal.
        /// </summary>
        void Start()
        {
            ZoomSwitch = SystemDataSet.Save.Flg.GetValue("MapScene_ZoomSwitch", true);
            ZoomSwitchButtonUpdate();
            DivHidenSwitch = SystemDataSet.Save.Flg.GetValue("MapScene_DivHidenSwitch", false);
            DivHidenButtonUpdate();
            IsEventBattle = UserDataSet.Save.mapData.headData.mode == 1;
            CoreModalControl.Instance.ActiveModal(this.gameObject);
        }

        /// <summary>
        /// Name of the BGM last started. It is static, so it keeps its value when the map scene is
        /// reloaded, which lets StartMap tell a repeat of the same track from a new one.
        /// </summary>
        static string musictemp = "";

        /// <summary>
        /// Loads the BGM, the map objects and the scene for the current time slot, then rebuilds
        /// targets, lines and the bottom menu locks. OnOpen calls it on every path that rebuilds
        /// the map.
        /// </summary>
        IEnumerator StartMap()
        {
            var miss = UserDataSet.Save.gameData.missionData;
            var hd = UserDataSet.Save.mapData.headData;
            // Time slot index used to pick the per-slot BGM and scene; for example, time 1 selects
            // bgm[1] and scene[1].
            int mx = UserDataSet.Save.gameData.weekTime.time;
            CDebug.Logx(CDEnum.MAP, "weekTime.time = {0}", mx);

            // A new mission clears the remembered track, so its BGM starts with PlayBgm mode 0
            // even if the name matches the previous mission's.
            if (UserDataSet.Save.mapData.mapstate == UIMapState.first)
            {
                musictemp = "";
            }

            // Returning from an enemy-started battle skips the map BGM here; EnemyTurnFunction
            // chooses the enemy-turn track when the turn resumes.
            if (UserDataSet.Save.mapData.mapstate != UIMapState.enemybattle)
            {
                if (!string.IsNullOrEmpty(hd.bgm[mx]))
                {
                    var path = "musicaudio/" + hd.bgm[mx];
                    yield return AssetLoad.AssetBundleMount(path);
                    var ac = AssetLoad.LoadToUnMount<AudioClip>(path);
                    if (ac != null)
                    {
                        // The third PlayBgm argument is 0 for a changed track and 2 when the same
                        // track is requested again, as when the map reloads after a battle.
                        if (musictemp != hd.bgm[mx])
                        {
                            musictemp = hd.bgm[mx];
                            SoundManager5.Instance.PlayBgm(ac,
                                musictemp,
                                0);
                        }
                        else
                        {
                            SoundManager5.Instance.PlayBgm(ac,
                                musictemp, 2);
                        }
                    }
                }
            }

            // Times only the map-object bundle and scene loading, for the log line below.
            var sw = new Stopwatch();
            sw.Start();
            yield return AssetLoad.AssetBundleMount("mapobjects");
            CDebug.Logx(CDEnum.MAP, "hd.scene = {0}", hd.scene[mx]);

            if (!string.IsNullOrEmpty(hd.scene[mx]))
            {
                yield return SceneManager.LoadSceneAsync(hd.scene[mx],
                    LoadSceneMode.Additive);
            }

            // Scenes from index 2 upward are loaded additively on every call regardless of the
            // time slot; the slot-specific scene comes from index mx.
            for (var i = 2; i < hd.scene.Count; i++)
            {
                if (!string.IsNullOrEmpty(hd.scene[i]))
                {
                    yield return SceneManager.LoadSceneAsync(hd.scene[i],
                        LoadSceneMode.Additive);
                }
            }

            // Waits until the scene reports isLoaded before making it active. An invalid scene,
            // such as an empty name, skips activation and the handler search.
            var scene = SceneManager.GetSceneByName(hd.scene[mx]);
            while (scene.IsValid() && !scene.isLoaded)
            {
                yield return null;
            }

            if (scene.IsValid())
            {
                SceneManager.SetActiveScene(scene);
            }
            sw.Stop();
            CDebug.Sys("Map Loding {0}ms".Red(), sw.ElapsedMilliseconds);
            // Only the first root object that has a MapDayniteHandler is configured. It gets the
            // padded rectangle from GetLimitRect and the current time slot.
            var root = scene.IsValid() ? scene.GetRootGameObjects() : new GameObject[0];
            foreach (var obj in root)
            {
                var mdh = obj.GetComponent<MapDayniteHandler>();
                if (mdh != null)
                {
                    mdh.OptimaizeMap4(GetLimitRect(hd.limitpos));
                    mdh.SetDaynite(mx);
                    break;
                }
            }

            _MapMoveHandler.SetLimitRect(hd.limitpos);

            mapdata = UserDataSet.Save.mapData.GetEnable();
            CDebug.Logx(CDEnum.MAP, "MapScene.mapdata = {0}", mapdata.Count);

            _TargetDrawer.DrawTargets(mapdata);
            _TargetDrawer.OnFlagUpdate();

            _PhysicsRaycaster.enabled = false;
            _LineDrawer.DrawLines(mapdata);

            // Difficulty above 1 locks the win control, unless debug switch 2 is on. Event battles
            // lock the turn control.
            _BottomCanvas.WinLock = UserDataSet.Save.gameData.difficulty > 1;
            if (GameDatas.debugSwitch[2])
            {
                _BottomCanvas.WinLock = false;
            }

            _BottomCanvas.TurnLock = hd.mode == 1;
            _BottomCanvas.UpdateData();
            _gameloop.OnOpenCheck();
            yield return new WaitForEndOfFrame();

            CDebug.Logx(CDEnum.MAP, "MapScene.StartMap end");
        }

        /// <summary>
        /// Reads _udat.selectUnit at indexes 0 to 2, so the array must hold at least three slots.
        /// </summary>
        public void Update()
        {
            IsSelect = _udat.IsSelect;
            selectTown = _udat.selectTown != null ? _udat.selectTown.id : -1;
            selectUnit0 = _udat.selectUnit[0] != null ? _udat.selectUnit[0].id : "";
            selectUnit1 = _udat.selectUnit[1] != null ? _udat.selectUnit[1].id : "";
            selectUnit2 = _udat.selectUnit[2] != null ? _udat.selectUnit[2].id : "";
        }

        /// <summary>
        /// Runs each time the map modal opens. A map that is still shown only gets its input back.
        /// Otherwise the saved mapstate picks which sequence rebuilds and resumes the map. The
        /// frame rate is raised while this runs.
        /// </summary>
        public override IEnumerator OnOpen()
        {
            FullScreenSet.MaxFramerate();
            if (IsEventBattle)
            {
                _MapMoveHandler.Camera.IsLock = true;
            }
            else
            {
                _MapMoveHandler.Camera.IsLock = false;
            }

            // When IsShow is still true, OnClose has not run since the last open, so the map is
            // left as it is and only input and zoom are restored.
            if (IsShow)
            {
                OnUnlockInput();
                if (!IsEventBattle)
                {
                    _MapMoveHandler.zoomStart = true;
                }
            }
            else
            {
                IsShow = true;
                // First entry into a mission. The state moves to firsted, then OnMapSceneStart
                // runs and the enemy cue is cleared, and the state moves to standby before the
                // opening animation.
                if (UserDataSet.Save.mapData.mapstate == UIMapState.first)
                {
                    yield return StartMap();
                    UserDataSet.Save.mapData.SetDiv2TownPosion();
                    _topUnit.DrawUpdate();
                    _BottomCanvas.UpdateData();
                    UserDataSet.Save.mapData.mapstate = UIMapState.firsted;
                    _gameloop.OnMapSceneStart();
                    UserDataSet.Save.mapData.ClearEnemyCue();
                    _udat.Reset();
                    _BottomCanvas.UpdateData();
                    UserDataSet.Save.mapData.mapstate = UIMapState.standby;
                    if (IsEventBattle)
                    {
                        yield return OnBatttleMissionFirst();
                    }
                    else
                    {
                        yield return OnMissionFirst(false);
                    }

                    _topUnit.DrawUpdate();
                    _BottomCanvas.UpdateData();


                    // After the opening, an event battle goes straight to its start town's status
                    // screen. Otherwise a pending start cut-in dialog is shown if there is one, or
                    // input is unlocked.
                    if (IsEventBattle)
                    {
                        var tar = _TargetDrawer.GetTarget(UserDataSet.Save.mapData.headData.start);
                        EventTurnFunction(tar.mapData);
                    }
                    else if (InformationCutinControl.Instance.IsDialogingCount(InformationCutinControl.MODE.開始) > 0)
                    {
                        InformationCutinControl.Instance.SetDialogId(InformationCutinControl.MODE.開始);
                    }
                    else
                    {
                        UnlockProcess();
                    }
                }
                else
                {
                    CDebug.Logx(CDEnum.MAP, "MapScene ReStart".Yellow());

                    // Coming back after the enemy turn ended. The game loop closes the turn and
                    // the TrunEnd check runs. The scene then either ends with 2, or a new player
                    // turn begins with a full StartMap rebuild.
                    if (UserDataSet.Save.mapData.mapstate == UIMapState.turnend)
                    {
                        _gameloop.OnTurnEnd();
                        UserDataSet.Save.mapData.mapstate = UIMapState.turnended;

                        CDebug.Logx(CDEnum.MAP, "ターン終了");

                        CDebug.Logx(CDEnum.MAP, "ミッション終了判定 TrunEnd");
                        _gameloop.OnEndCheck(GameLoopEvents.EndState.TrunEnd);
                        if (UserDataSet.Save.mapData.result != 0)
                        {
                            UserDataSet.Save.mapData.mapstate = UIMapState.sceneend;
                            yield return OnMapSceneEnd(2);
                        }
                        else
                        {
                            UserDataSet.Save.mapData.mapstate = UIMapState.standby;
                            _gameloop.OnTurnStart();
                            yield return StartMap();
                            UserDataSet.Save.mapData.SetDiv2TownPosion();
                            _topUnit.DrawUpdate();
                            _BottomCanvas.UpdateData();
                            _BottomCanvas.UpdateData();
                            yield return OnMissionStandby();
                            _udat.Reset();
                            UnlockProcess();
                        }

                        // The turn-end branch finishes here; the shared rebuild below is for
                        // battle returns and plain reopening.
                        yield break;
                    }

                    yield return StartMap();
                    UserDataSet.Save.mapData.SetDiv2TownPosion();
                    _topUnit.DrawUpdate();
                    _BottomCanvas.UpdateData();
                    // The state saved before leaving decides how to resume. battle means a player
                    // attack just finished, enemybattle means an enemy attack did, and any other
                    // state reopens in standby.
                    switch (UserDataSet.Save.mapData.mapstate)
                    {
                        case UIMapState.battle:
                            yield return StateBattleEnd();
                            break;

                        case UIMapState.enemybattle:
                            yield return StateEnemyBattleEnd();
                            break;

                        default:
                            CDebug.Logx(CDEnum.MAP, "OnMissionStandby");
                            yield return OnMissionStandby();
                            if (IsEventBattle)
                            {
                                UserDataSet.Save.mapData.mapstate = UIMapState.standby;
                                var tar = _TargetDrawer.GetTarget(UserDataSet.Save.mapData.headData.start);
                                EventTurnFunction(tar.mapData);
                            }
                            else
                            {
                                UserDataSet.Save.mapData.mapstate = UIMapState.standby;
                                _udat.Reset();
                                _TargetDrawer.SelectReset();
                                UnlockProcess();
                            }

                            break;
                    }
                }

                // Saves the camera target so that SetPositionRecall can restore it on the next
                // rebuild.
                SetPositionBackup();
            }

            FullScreenSet.ResetFramerate();
        }

        /// <summary>
        /// Restores input and, outside event battles, sets zoomStart on the move handler. It is
        /// called wherever a sequence hands control back to the player.
        /// </summary>
        void UnlockProcess()
        {
            OnUnlockInput();
            if (!IsEventBattle)
            {
                _MapMoveHandler.zoomStart = true;
            }
        }

        private void SetPositionBackup()
        {
            UserDataSet.Save.mapData.position = _MapMoveHandler.TargetPosision;
        }

        /// <summary>
        /// Orders the two x limits and the two y limits, then pads the rectangle by 64 on every
        /// side except the lower y edge. For example, [100, 20, 50, 10] gives x from -44 to 164 and
        /// y from 10 to 114. The list needs at least four entries.
        /// </summary>
        public Rect GetLimitRect(List<float> lmt)
        {
            return new Rect
            {
                xMin = Mathf.Min(lmt[0], lmt[1]) - 64,
                xMax = Mathf.Max(lmt[0], lmt[1]) + 64,
                yMin = Mathf.Min(lmt[2], lmt[3]) - 0,
                yMax = Mathf.Max(lmt[2], lmt[3]) + 64,
            };
        }

        /// <summary>
        /// Same ordering as GetLimitRect but with zero padding, packed as (xMin, xMax, yMin, yMax).
        /// For example, [100, 20, 50, 10] gives (20, 100, 10, 50).
        /// </summary>
        public Vector4 GetLimitVector4(List<float> lmt)
        {
            const int m = 0;
            return new Vector4
            {
                x = Mathf.Min(lmt[0], lmt[1]) - m,
                y = Mathf.Max(lmt[0], lmt[1]) + m,
                z = Mathf.Min(lmt[2], lmt[3]) - m,
                w = Mathf.Max(lmt[2], lmt[3]) + m,
            };
        }

        /// <summary>
        /// Moves the camera back to the last position saved by SetPositionBackup. That save happens
        /// in OnOpen, OnClose, OnSelectTown or EnemyTurnFunction, whichever ran last.
        /// </summary>
        private void SetPositionRecall()
        {
            _MapMoveHandler.SetTargetPosision(UserDataSet.Save.mapData.position, true);
        }


        /// <summary>
        /// Plays the mission opening. With b true it runs the event-battle opening, selects the
        /// start town and opens DivStatusCanvas. Otherwise it runs the normal opening and unlocks
        /// input.
        /// </summary>
        public IEnumerator FirstTurnFunction(bool b)
        {
            if (b)
            {
                yield return OnBatttleMissionFirst();
                var tar = _TargetDrawer.GetTarget(UserDataSet.Save.mapData.headData.start);
                EventTurnFunction(tar.mapData);
                CoreModalControl.Instance.ActiveModal("DivStatusCanvas");
            }
            else
            {
                yield return OnMissionFirst(false);
                UnlockProcess();
            }
        }

        /// <summary>
        /// Makes the town both the selected and the target town, then shows the division status
        /// modal. Event battles use it with their headData.start town instead of letting the player
        /// pick.
        /// </summary>
        public void EventTurnFunction(MapData mp)
        {
            CDebug.Logx(CDEnum.MAP, StringExtensions.Field("_TargetDrawer.targets[0].mapData", mp));
            CDebug.Logx(CDEnum.MAP, StringExtensions.Field("_udat.targetTown", mp));

            _udat.SetSelectTown(mp);
            _udat.SetTargetTown(mp);
            CoreModalControl.Instance.ActiveModal("DivStatusCanvas");
        }

        /// <summary>
        /// Resumes after a player-started battle. Event battles replay standby and end the scene on
        /// any non-zero result. Normal missions animate a capture or a loss, and end the scene only
        /// on result 1.
        /// </summary>
        public IEnumerator StateBattleEnd()
        {
            UserDataSet.Save.mapData.mapstate = UIMapState.standby;
            CDebug.Logx(CDEnum.MAP, "戦闘復帰");

            _gameloop.OnBattleEnd();
            if (IsEventBattle)
            {
                yield return OnBatttleMissionStandby();
                CDebug.Logx(CDEnum.MAP, "ミッション終了判定 PlayerBattle");
                _gameloop.OnEndCheck(GameLoopEvents.EndState.PlayerBattle);
                if (UserDataSet.Save.mapData.result != 0)
                {
                    yield return OnMapSceneEnd(UserDataSet.Save.mapData.result);
                }
                else
                {
                    var tar = _TargetDrawer.GetTarget(UserDataSet.Save.mapData.headData.start);
                    EventTurnFunction(tar.mapData);
                }
            }
            else
            {
                // Battle results -1 and -3 run the capture sequence, and any other result runs the
                // loss sequence; for example, -3 captures the town and 0 does not.
                var b = UserDataSet.Save.gameData.battleData.result == -1 ||
                        UserDataSet.Save.gameData.battleData.result == -3;
                yield return (b ? BattleTurnFunction() : BattleTurnLoseFunction());

                CDebug.Logx(CDEnum.MAP, "ミッション終了判定 PlayerBattle");
                _gameloop.OnEndCheck(GameLoopEvents.EndState.PlayerBattle);
                if (UserDataSet.Save.mapData.result == 1)
                {
                    yield return OnMapSceneEnd(1);
                }
                else
                {
                    _udat.Reset();
                    _TargetDrawer.SelectReset();
                    UnlockProcess();
                }
            }
        }

        /// <summary>
        /// Closes a turn from standby. A non-zero end result ends the scene with 2; otherwise
        /// standby is replayed and input is unlocked.
        /// </summary>
        public IEnumerator StateTurnEnd()
        {
            UserDataSet.Save.mapData.mapstate = UIMapState.standby;
            CDebug.Logx(CDEnum.MAP, "ターン終了");

            CDebug.Logx(CDEnum.MAP, "ミッション終了判定 TrunEnd");
            _gameloop.OnEndCheck(GameLoopEvents.EndState.TrunEnd);
            if (UserDataSet.Save.mapData.result != 0)
            {
                yield return OnMapSceneEnd(2);
            }
            else
            {
                _BottomCanvas.UpdateData();
                yield return OnMissionStandby();
                _udat.Reset();
                UnlockProcess();
            }
        }

        /// <summary>
        /// Applies a won attack. The attacking divisions leave their home towns and replace the
        /// target town's corps, and TownShift(0) is applied. The map then refreshes with the
        /// leader's win voice or the capture sound.
        /// </summary>
        public IEnumerator BattleTurnFunction()
        {
            var ms = _udat.selectTown;
            var ds = UserDataSet.Save.divisions.player;
            var dvTmp = new MapDivisions(_udat);

            // Capture sound used when the leader has no win voice; it is replaced by the voice
            // clip when a voice path exists.
            var audioClip = _HeldAudio;

            var leader = FunctionSet.Instance.mapvoice.GetDivisionLeader(dvTmp.dest);
            if (leader != null)
            {
                var voice = FunctionSet.Instance.mapvoice.GetWinVoice(leader.id, leader.loyalty);
                if (!voice.IsEmpty())
                {
                    var path = "voiceaudio/" + voice;
                    yield return AssetLoad.AssetBundleMount(path);
                    audioClip = AssetLoad.LoadToUnMount<AudioClip>(path);
                }
            }

            CDebug.Logx(CDEnum.MAP, "占領");
            // Removes each moving division from the town it was stationed in. Entries whose
            // position is NONINDEX are not on the map and are skipped.
            for (int i = 0; i < dvTmp.Count; i++)
            {
                if (dvTmp[i] != null && dvTmp[i].position != DataSetDef.NONINDEX)
                {
                    UserDataSet.Save.mapData.GetID(dvTmp[i].position).CorpsRemove(dvTmp[i]);
                }
            }

            // The captured town loses all of its corps before the attackers are added, so no
            // defenders remain alongside them.
            ms.CorpsRemove();
            ms.CorpsAdd(dvTmp.dest);
            ms.TownShift(0);
            SetPositionRecall();
            // Refresh order: every position, then lines, flags and the captured town, then the
            // fade-in, the voice and the standby poses.
            _cue.Clear();
            _cue.Add(MAPMOTIONS.PosUpdateStandbyAll, -1, -1);
            _cue.Add(MAPMOTIONS.LineUpdate);
            _cue.Add(MAPMOTIONS.FlagUpdate);
            _cue.Add(MAPMOTIONS.TownUpdate, ms.id);
            _cue.Add(MAPMOTIONS.FrontOpen, 0.3f, 0.3f);

            if (audioClip != null)
            {
                _cue.Add(MAPMOTIONS.Audio, audioClip);
            }

            _cue.Add(MAPMOTIONS.StandbyAll, -1, -1);
            yield return _cue.CueStartWait();
        }

        /// <summary>
        /// After a lost attack, only unit positions, flags and the leader's lose voice are
        /// refreshed; no town data changes here.
        /// </summary>
        public IEnumerator BattleTurnLoseFunction()
        {
            var p = UserDataSet.Save.mapData.position;
            SetPositionRecall();
            AudioClip audioClip = null;
            var leader = FunctionSet.Instance.mapvoice.GetDivisionLeader(_udat.GetDivisions());
            if (leader != null)
            {
                var voice = FunctionSet.Instance.mapvoice.GetLoseVoice(leader.id);
                if (!voice.IsEmpty())
                {
                    var path = "voiceaudio/" + voice;
                    yield return AssetLoad.AssetBundleMount(path);
                    audioClip = AssetLoad.LoadToUnMount<AudioClip>(path);
                }
            }

            _TargetDrawer.OnFlagUpdate();

            _cue.Clear();
            _cue.Add(MAPMOTIONS.PosUpdateStandbyAll, -1, -1);
            _cue.Add(MAPMOTIONS.FrontOpen, 0.3f, 0.3f);
            if (audioClip != null)
            {
                _cue.Add(MAPMOTIONS.Audio, audioClip);
            }

            _cue.Add(MAPMOTIONS.StandbyAll, -1, -1);
            yield return _cue.CueStartWait();
        }

        /// <summary>
        /// Animates the selected units leaving for the target town before the battle. Each source
        /// town is listed once in cmap, even when several selected units share it.
        /// </summary>
        public IEnumerator BattleClose()
        {
            SoundManager5.Instance.StopBgm(0.2f);


            var cmap = new List<int>();

            for (int j = 0; j < 3; j++)
            {
                if (_udat.selectUnit[j] != null)
                {
                    var i = _udat.selectUnit[j].position;
                    if (!cmap.Contains(i))
                    {
                        cmap.Add(i);
                    }
                }
            }

            _cue.Clear();
            _cue.Add(MAPMOTIONS.Audio, _BattleAudio);
            for (int i = 0; i < cmap.Count; i++)
            {
                var mapdata = this.mapdata.Find(a => a.id == cmap[i]);

                // Marks which corps slots of this source town move: slot n gets -(n+1). If the
                // selected units sit in slots 0 and 2, unitPos is [-1, 0, -3].
                var unitPos = new int[3];
                for (int j = 0; j < 3; j++)
                {
                    if (_udat.selectUnit[j] != null)
                    {
                        // A unit that is not in this town's corps gives -1, so no slot is marked
                        // for it and the slot keeps 0.
                        var n = mapdata.corps.FindIndex(a => a == _udat.selectUnit[j].id);
                        if (n != -1)
                        {
                            unitPos[n] = -(n + 1);
                        }
                    }
                }

                _cue.Add(MAPMOTIONS.UnitMove2, cmap[i], _udat.selectTown.id, unitPos);
            }

            _cue.Add(MAPMOTIONS.FrontCloseWaitAdd, 0, 1f, 0f);

            yield return _cue.CueStartWait();
        }

        /// <summary>
        /// Locks input and saves the camera before the transition. The close effect depends on
        /// mapstate: battle runs the leave animation (or a plain close for event battles),
        /// enemybattle plays the battle sound, and sceneend gets no motion here.
        /// </summary>
        public override IEnumerator OnClose()
        {
            IsShow = false;
            OnlockInput();
            SetPositionBackup();

            if (UserDataSet.Save.mapData.mapstate == UIMapState.battle)
            {
                if (IsEventBattle)
                {
                    SoundManager5.Instance.StopBgm(0.2f);
                    PlaySound(_BattleAudio);
                    yield return _FrontView.CloseMotionAdd(0, 1f, 0);
                }
                else
                {
                    yield return BattleClose();
                }
            }
            else if (UserDataSet.Save.mapData.mapstate == UIMapState.enemybattle)
            {
                PlaySound(_BattleAudio);
                if (_FrontView != null)
                {
                    yield return _FrontView.CloseMotionAdd(0, 0.5f, 0);
                }
            }
            else if (UserDataSet.Save.mapData.mapstate != UIMapState.sceneend)
            {
                if (UserDataSet.Save.mapData.mapstate == UIMapState.turnend)
                {
                    yield return _FrontView.CloseMotion(0.5f, 0);
                }
                else if (_FrontView != null)
                {
                    yield return _FrontView.CloseMotion(0.5f, 0);
                }
            }
        }

        public override void OnKeyUpdate()
        {
        }

        /// <summary>
        /// A right click cancels: it hides the status panels, clears the highlights and empties the
        /// selection.
        /// </summary>
        public override void OnRightClick()
        {
            OnHideStatusReset();
            _udat.Reset();
        }

        /// <summary>
        /// Opening animation. Player towns with corps drop in first, and the camera snaps to height
        /// 60 above the start area. Towns of other owners that have corps drop in next, then the
        /// view fades in and the camera moves to the start. Towns with negative dominion or no
        /// corps are skipped.
        /// </summary>
        public IEnumerator OnMissionFirst(bool b)
        {
            var pos = _TargetDrawer.GetStartTargetsPos(UserDataSet.Save.mapData.headData.start);
            pos = _MapMoveHandler.Camera.TopViewScroll(pos);

            _cue.Clear();
            for (var i = 0; i < _TargetDrawer.targets.Count; i++)
            {
                var a = _TargetDrawer.targets[i];

                if (a.mapData.dominion > -1 && a.mapData.IsCorps() &&
                    a.mapData.dominion == DataSetDef.PLYER_DOMINION)
                {
                    _cue.Add(MAPMOTIONS.DropShow, i);
                }
            }

            // CameraRaw and CameraRawPos receive the same point, lifted to height 60; pos itself
            // is the scroll-adjusted start position.
            _cue.Add(MAPMOTIONS.CameraRaw, new Vector3(pos.x, 60, pos.z));
            _cue.Add(MAPMOTIONS.CameraRawPos, new Vector3(pos.x, 60, pos.z));
            for (var i = 0; i < _TargetDrawer.targets.Count; i++)
            {
                var a = _TargetDrawer.targets[i];
                if (a.mapData.dominion > -1 && a.mapData.IsCorps() &&
                    a.mapData.dominion != DataSetDef.PLYER_DOMINION)
                {
                    var positions = _TargetDrawer.targets[i].transform.position;
                    _cue.Add(MAPMOTIONS.DropShow, i);
                }
            }

            _cue.Add(MAPMOTIONS.FrontOpen, 1f, 0f);
            _cue.Add(MAPMOTIONS.StandbyAll, -1, -1);
            _cue.Add(MAPMOTIONS.Camera, pos);

            yield return _cue.CueStartWait();
        }

        /// <summary>
        /// Restores the saved camera position, sets every unit to standby and fades the view in.
        /// </summary>
        public IEnumerator OnMissionStandby()
        {
            var p = UserDataSet.Save.mapData.position;
            SetPositionRecall();
            _cue.Clear();
            _cue.Add(MAPMOTIONS.PosUpdateStandbyAll, -1, -1);
            _cue.Add(MAPMOTIONS.FrontOpen, 0.3f, 0.3f);
            yield return _cue.CueStartWait();
        }

        /// <summary>
        /// Clears the remaining enemy cue and switches to FinalResultView. Every caller reaches it
        /// after mapData.result has become non-zero.
        /// </summary>
        public IEnumerator OnMapSceneEnd(int win)
        {
            UserDataSet.Save.mapData.ClearEnemyCue();
            var p = UserDataSet.Save.mapData.position;
            CoreModalControl.Instance.RestorModalGoScene("FinalResultView");
            yield break;
        }

        /// <summary>
        /// Event-battle opening. It matches OnMissionFirst but uses camera height 40 and sets every
        /// unit to standby at once instead of dropping them in.
        /// </summary>
        public IEnumerator OnBatttleMissionFirst()
        {
            var pos = _TargetDrawer.GetStartTargetsPos(UserDataSet.Save.mapData.headData.start);
            pos = _MapMoveHandler.Camera.TopViewScroll(pos);

            _cue.Clear();
            _cue.Add(MAPMOTIONS.CameraRaw, new Vector3(pos.x, 40, pos.z));
            _cue.Add(MAPMOTIONS.CameraRawPos, new Vector3(pos.x, 40, pos.z));
            _cue.Add(MAPMOTIONS.PosUpdateStandbyAll, -1, -1);
            _cue.Add(MAPMOTIONS.FrontOpen, 1f, 0f);
            _cue.Add(MAPMOTIONS.Camera, pos);

            yield return _cue.CueStartWait();
        }

        /// <summary>
        /// Event-battle counterpart of OnMissionStandby, with the same recall, standby and fade
        /// steps.
        /// </summary>
        public IEnumerator OnBatttleMissionStandby()
        {
            SetPositionRecall();
            _cue.Clear();
            _cue.Add(MAPMOTIONS.PosUpdateStandbyAll, -1, -1);
            _cue.Add(MAPMOTIONS.FrontOpen, 0.3f, 0.3f);
            yield return _cue.CueStartWait();
        }

        public void OnHideStatusDivision()
        {
            _divStatusFunction.OnHide();
        }

        public void OnHideStatusReset()
        {
            _divStatusFunction.OnHide();
            _TargetDrawer.SelectReset();
            _LineDrawer.SetLineColorReseet();
        }

        /// <summary>
        /// Hides the status panels only when the unit info panel is not stacked.
        /// </summary>
        public void OnHideStatusEnter()
        {
            OnHideStatus(!_divStatusFunction.UnitInfo.IsStack);
        }

        public void OnHideStatusTrigger(BaseEventData ev)
        {
            OnHideStatus(!_divStatusFunction.UnitInfo.IsStack);
        }

        /// <summary>
        /// Trims the status panels to match the selection. IsSelect 1 keeps the town view and hides
        /// the player list for a town the player does not own, or the enemy list for one they do.
        /// IsSelect 2 redraws the division view for index 0, and any other value hides everything.
        /// With lc false nothing changes.
        /// </summary>
        public void OnHideStatus(bool lc = true)
        {
            if (lc)
            {
                if (_udat.IsSelect == 1)
                {
                    _divStatusFunction.UnitInfo.OnHide();
                    _divStatusFunction.DivisionInfo.OnHide();
                    if (_udat.selectTown.dominion != DataSetDef.PLYER_DOMINION)
                    {
                        _divStatusFunction.PlayerList.OnHide();
                    }
                    else
                    {
                        _divStatusFunction.EnemyList.OnHide();
                    }

                    OnShowTown(_udat.selectTown);
                }
                else if (_udat.IsSelect == 2)
                {
                    _divStatusFunction.PlayerList.OnHide();
                    _divStatusFunction.EnemyList.OnHide();
                    _divStatusFunction.UnitInfo.OnHide();
                    _divStatusFunction.DivisionInfo.OnHide();
                    OnShowUnit(_udat.selectTown, 0);
                }
                else
                {
                    _divStatusFunction.OnHide();
                }
            }
        }

        /// <summary>
        /// Shows the town and its division info at index n; a null town only hides the unit panel.
        /// </summary>
        public void OnShowUnit(MapData m, int n)
        {
            _divStatusFunction.UnitInfo.OnHide();
            if (m != null)
            {
                _divStatusFunction.TownInfo.OnShow(m);
                MapDivisions sel;
                if (m.dominion == DataSetDef.PLYER_DOMINION)
                {
                    sel = m.GetCorps2Div();
                    _divStatusFunction.DivisionInfo.OnShow(sel.dest, n);
                }
                else
                {
                    var dv = m.GetCorps2Div();
                    _divStatusFunction.DivisionInfo.OnShow(dv.dest, n);
                }
            }
        }

        public void OnHideUnit()
        {
            OnHideStatusReset();
        }

        /// <summary>
        /// Selecting a unit in a different town clears the previous selection first, so units from
        /// two towns are never combined. The select sound plays in every case.
        /// </summary>
        public void OnSelectUnit(MapData m, int n)
        {
            if (_udat.selectTown != m)
            {
                _udat.Reset();
            }

            _udat.SetUnit(m, n, m.GetDivisions());

            // SetUnit can leave nothing selected (IsSelect 0); in that case every highlight and
            // panel is cleared.
            if (_udat.IsSelect == 0)
            {
                _udat.Reset();
                OnHideStatusReset();
                _TargetDrawer.SelectReset();
                _LineDrawer.SetLineColorReseet();
            }
            else
            {
                _TargetDrawer.SelectDraw(_udat);
                // Only player-owned towns get their movement lines highlighted, using the towns
                // returned by GetEnablePlayerMove.
                if (m.dominion == (int)DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE.自軍)
                {
                    var list = UserDataSet.Save.mapData.GetEnablePlayerMove(m, _udat, true);
                    _LineDrawer.SetLineColor(list);
                }

                OnSelectUnitShow();
            }

            PlaySound(_UnitSelectAudio);
        }

        public void OnSelectUnitShow()
        {
            var sel = _udat.selectTown.GetCorps2Div();
            // 0 for a player-owned town, 1 for any other owner.
            var type = _udat.selectTown.dominion == DataSetDef.PLYER_DOMINION ? 0 : 1;

            _divStatusFunction.DivisionInfo.OnShow(sel.dest, type);
        }

        /// <summary>
        /// Collects the ids of towns linked to m (sd is passed on to the link query) and shows
        /// those lines from m; ids is forwarded to the line drawer unchanged.
        /// </summary>
        public void DrawLinesSelect(MapData m, bool sd, int ids)
        {
            var selects = UserDataSet.Save.mapData.GetEnablePlayerEnemyLinks(m, sd);
            var l = new List<int>();
            for (int i = 0; i < selects.Count; i++)
            {
                l.Add(selects[i].id);
            }

            _LineDrawer.SetLineActive(m.id, l, ids);
        }

        /// <summary>
        /// Loads the owning side's division list into the status function before showing the corps,
        /// using 0 for the player and 1 for any other owner.
        /// </summary>
        public void OnShowTown(MapData m)
        {
            _divStatusFunction.UnitInfo.OnHide();
            CDebug.Logx(CDEnum.MAP, "mapdata = " + m.id.ToString());
            if (m != null)
            {
                _divStatusFunction.TownInfo.OnShow(m);
                var side = m.dominion == DataSetDef.PLYER_DOMINION;
                var ds = side ? UserDataSet.Save.divisions.player : UserDataSet.Save.divisions.enemy;
                var sel = m.GetCorps2Div();
                _divStatusFunction.GetDivs(ds);
                _divStatusFunction.DivisionInfo.OnShow(sel.dest, side ? 0 : 1);
            }
        }

        public void OnHideTown(PointerEventData ev)
        {
            _divStatusFunction.OnHide();
        }

        public void OnHideTown2(PointerEventData ev)
        {
            _divStatusFunction.OnHide2();
        }

        /// <summary>
        /// Clicking the already selected town clears the selection. Any other click selects the
        /// town, locks map input, centres the camera and opens DivStatusCanvas; this method does
        /// not unlock input again.
        /// </summary>
        public void OnSelectTown(MapData m)
        {
            if (_udat.IsSelect != 0 && _udat.selectTown == m)
            {
                _udat.Reset();
                _TargetDrawer.SelectReset();
            }
            else
            {
                _udat.SetTown(m);
                _TargetDrawer.SelectDraw(_udat);

                OnlockInput();
                _PhysicsRaycaster.enabled = false;
                SetPositionBackup();

                var pos = _TargetDrawer.GetTarget(_udat.selectTown.id).transform.position;
                pos = _MapMoveHandler.Camera.TopViewScroll(pos);

                PlaySound(_TownSelectAudio);

                _MapMoveHandler.SetCamera(pos, false);
                _LineDrawer.SetLineColorReseet();

                CoreModalControl.Instance.ActiveModal("DivStatusCanvas");
            }
        }

        /// <summary>
        /// Refreshes unit positions in every player-held town except m, then redraws the top unit
        /// bar.
        /// </summary>
        public void OnPlayerTownUpdate(MapData m)
        {
            var list = UserDataSet.Save.mapData.GetEnableDminion(DataSetDef.PLYER_DOMINION);

            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].id != m.id)
                {
                    _TargetDrawer.GetTarget(list[i].id).OnPosUpdate();
                }
            }

            _topUnit.DrawUpdate();
        }

        /// <summary>
        /// Moves the selected divisions from the selected town into m. The save data changes first,
        /// then the cue shows them leaving, arriving and settling. Only after that are the
        /// selection, raycaster and input restored.
        /// </summary>
        public IEnumerator OnPlayerMove(MapData m)
        {
            OnHideStatusReset();

            var ds = UserDataSet.Save.divisions.player;
            OnlockInput();
            _PhysicsRaycaster.enabled = false;
            _TargetDrawer.SelectReset();
            CDebug.Logx(CDEnum.MAP, StringExtensions.Params("id = {0} -> {1}", _udat.selectTown.id, m.id));

            var sel = new MapDivisions(_udat);
            // The move list is taken from the source town before CorpsShift is applied.
            var list = _udat.selectTown.GetCorpsMove(sel.from);
            m.CorpsShift(_udat.selectTown, sel);

            _udat.SetLockDivision();
            _cue.Clear();
            _cue.Add(MAPMOTIONS.Audio, _MoveAudio);
            _cue.Add(MAPMOTIONS.Outside, _udat.selectTown.id, list);
            _cue.Add(MAPMOTIONS.Inside, m.id);
            _cue.Add(MAPMOTIONS.PosUpdate, _udat.selectTown.id);
            _cue.Add(MAPMOTIONS.PosUpdate, m.id);
            _cue.Add(MAPMOTIONS.Standby, _udat.selectTown.id);
            _cue.Add(MAPMOTIONS.Standby, m.id);
            yield return _cue.CueStartWait();
            _udat.Reset();
            _PhysicsRaycaster.enabled = true;
            OnUnlockInput();
        }

        /// <summary>
        /// Starts a player attack, and only the march animation runs here. mapstate battle is saved
        /// before OnBattleStart switches to BattleScene, so the next OnOpen resumes with
        /// StateBattleEnd. Corps are moved later, in BattleTurnFunction.
        /// </summary>
        public IEnumerator OnPlayerAttack(MapData m)
        {
            OnHideStatusReset();
            _TargetDrawer.SelectReset();
            _udat.targetTown = m;

            var ds = UserDataSet.Save.divisions.player;
            var sel = new MapDivisions(_udat);

            var list = _udat.selectTown.GetCorpsMove(sel.from);
            _cue.Clear();
            _cue.Add(MAPMOTIONS.Audio, _Move2Audio);
            _cue.Add(MAPMOTIONS.UnitMove, _udat.selectTown.id, _udat.targetTown.id, list);
            yield return _cue.CueStartWait();

            _udat.SetLockDivision();

            UserDataSet.Save.mapData.mapstate = UIMapState.battle;

            OnBattleStart(_udat);
        }

        /// <summary>
        /// Moves the selected divisions into m and applies TownShift(0) without a battle. It then
        /// plays the march and capture animation, calls OnPleyerMove and runs the PlayerHeld end
        /// check before giving input back.
        /// </summary>
        public IEnumerator OnPlayerHeld(MapData m)
        {
            _TargetDrawer.SelectReset();
            _PhysicsRaycaster.enabled = false;
            _udat.targetTown = m;
            var dvTmp = new MapDivisions(_udat);

            // Unlike OnPlayerMove, the target town is passed, so the move list is built toward it.
            var list = _udat.selectTown.GetCorpsMove(dvTmp.from, _udat.targetTown);

            var audioClip = _HeldAudio;

            var leader = FunctionSet.Instance.mapvoice.GetDivisionLeader(dvTmp.dest);
            if (leader != null)
            {
                var voice = FunctionSet.Instance.mapvoice.GetWinVoice(leader.id, leader.loyalty);
                if (!voice.IsEmpty())
                {
                    var path = "voiceaudio/" + voice;
                    yield return AssetLoad.AssetBundleMount(path);
                    audioClip = AssetLoad.LoadToUnMount<AudioClip>(path);
                }
            }

            _udat.targetTown.CorpsShift(_udat.selectTown, dvTmp);
            _udat.targetTown.TownShift(0);
            _udat.SetLockDivision();

            _cue.Clear();
            _cue.Add(MAPMOTIONS.Audio, _Move2Audio);
            _cue.Add(MAPMOTIONS.UnitMove, _udat.selectTown.id, _udat.targetTown.id, list);
            _cue.Add(MAPMOTIONS.PosUpdate, _udat.targetTown.id);
            _cue.Add(MAPMOTIONS.PosUpdate, _udat.selectTown.id);
            _cue.Add(MAPMOTIONS.Audio, audioClip);
            _cue.Add(MAPMOTIONS.TownUpdate, _udat.targetTown.id);
            _cue.Add(MAPMOTIONS.LineUpdate);
            _cue.Add(MAPMOTIONS.FlagUpdate);
            _cue.Add(MAPMOTIONS.DropIDAll, _udat.targetTown.id);

            _cue.Add(MAPMOTIONS.Standby, _udat.targetTown.id);
            _cue.Add(MAPMOTIONS.Standby, _udat.selectTown.id);

            yield return _cue.CueStartWait();

            _gameloop.OnPleyerMove();

            _udat.Reset();
            _BottomCanvas.UpdateData();
            // Waits one frame after the bottom menu update before the end check.
            yield return null;

            CDebug.Logx(CDEnum.MAP, "ミッション終了判定 PlayerHeld");
            _gameloop.OnEndCheck(GameLoopEvents.EndState.PlayerHeld);
            if (UserDataSet.Save.mapData.result != 0)
            {
                yield return OnMapSceneEnd(UserDataSet.Save.mapData.result);
            }
            else
            {
                _PhysicsRaycaster.enabled = true;
                OnUnlockInput();
            }
        }

        /// <summary>
        /// Runs only the PlayerHeld end check, then either ends the scene or restores input; the
        /// raycaster is not touched.
        /// </summary>
        public IEnumerator OnPlayerHeld()
        {
            CDebug.Logx(CDEnum.MAP, "ミッション終了判定 PlayerHeld");

            _gameloop.OnEndCheck(GameLoopEvents.EndState.PlayerHeld);

            if (UserDataSet.Save.mapData.result != 0)
            {
                yield return OnMapSceneEnd(UserDataSet.Save.mapData.result);
            }
            else
            {
                OnUnlockInput();
            }
        }

        public void DrawLinesUpdates(bool b)
        {
            _LineDrawer.SetLineActiveAll(b);
        }

        public void OnSelectTownShow()
        {
            _divStatusFunction.TownInfo.OnShow(_udat.selectTown);
            var sel = _udat.selectTown.GetCorps2Div();
            var enemy = _divStatusFunction.GetDivs(UserDataSet.Save.divisions.enemy);
            // Wraps the selected town, with 0 as its second value, as the single entry of the
            // enemy list.
            var tmp = new DivStatusFunction.TempMapHeadData(_udat.selectTown.id, 0, _udat.selectTown.name,
                _udat.selectTown.corps);
            _divStatusFunction.EnemyList.OnShow(sel.dest, enemy.dest, new List<DivStatusFunction.TempMapHeadData>
            {
                tmp
            });
        }

        /// <summary>
        /// Fills battleData for the battle scene and switches to it, with sd as the attacking side.
        /// For 自軍, the player list holds the selectUnit indexes and the enemy list holds the target
        /// town's corps. For any other side, the target town's corps become the player list and the
        /// selected units become the enemy list.
        /// </summary>
        public void OnBattleStart(UIMapData cu, DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE sd = DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE.自軍)
        {
            var bat = UserDataSet.Save.gameData.battleData;
            // Day picks geograph[0]; otherwise geograph[1] is used.
            var time = UserDataSet.Save.gameData.Day ? 0 : 1;
            bat.battleField = cu.targetTown.geograph[time];
            bat.baseName = cu.targetTown.name;

            bat.attacker = (int)sd;

            // mode is true exactly when the attacker is 自軍.
            bat.mode = (bat.attacker == (int)DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE.自軍);
            if (bat.attacker == (int)DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE.自軍)
            {
                var list = new List<int>();
                for (int i = 0; i < cu.selectUnit.Length; i++)
                {
                    if (cu.selectUnit[i] != null)
                    {
                        list.Add(cu.selectUnit[i].index);
                    }
                }

                bat.player = list;

                var enm = new List<int>();
                for (int i = 0; i < 3; i++)
                {
                    // Empty corps slots are skipped, and ids missing from the division list give
                    // -1 and are dropped. For example, corps [a, empty, c] with only c in the list
                    // gives one entry.
                    if (!cu.targetTown.corps[i].IsEmpty())
                    {
                        var n = UserDataSet.Save.divisions.enemy.FindIndex(a => a.id == cu.targetTown.corps[i]);
                        if (n != -1) enm.Add(n);
                    }
                }

                bat.enemy = enm;
            }
            else
            {
                var pla = new List<int>();
                for (int i = 0; i < 3; i++)
                {
                    if (!cu.targetTown.corps[i].IsEmpty())
                    {
                        var n = UserDataSet.Save.divisions.player.FindIndex(a => a.id == cu.targetTown.corps[i]);
                        if (n != -1) pla.Add(n);
                    }
                }

                bat.player = pla;

                var list = new List<int>();
                for (int i = 0; i < cu.selectUnit.Length; i++)
                {
                    if (cu.selectUnit[i] != null)
                    {
                        CDebug.Logx(CDEnum.MAP, "cu.selectUnit[i]=", cu.selectUnit[i]);
                        var n = UserDataSet.Save.divisions.enemy.FindIndex(a => a.id == cu.selectUnit[i].id);
                        if (n != -1) list.Add(n);
                    }
                }

                bat.enemy = list;
            }

            CDebug.Logx(CDEnum.MAP, "gamedata.battleData.player({0}) = {1}", bat.player.Count,
                string.Join("/", bat.player.ConvertAll(a => a.ToString()).ToArray()));
            CDebug.Logx(CDEnum.MAP, "gamedata.battleData.enemy({0}) = {1}", bat.enemy.Count,
                string.Join("/", bat.enemy.ConvertAll(a => a.ToString()).ToArray()));


            CoreModalControl.Instance.RestorModalGoScene("BattleScene");
        }

        /// <summary>
        /// Keeps leaders whose IsPositionEnable is false. For [placed leader, unplaced leader,
        /// non-leader], only the second remains.
        /// </summary>
        public MapDivisions GetDivsEnable(List<DivisionData> dl)
        {
            var list = new List<DivisionData>();
            for (var i = 0; i < dl.Count; i++)
            {
                if (dl[i].IsLeader && !dl[i].IsPositionEnable)
                {
                    list.Add(dl[i]);
                }
            }

            return new MapDivisions(list);
        }

        /// <summary>
        /// Toggles the zoom switch and saves it under the same flag key that Start reads.
        /// </summary>
        public void OnZoomSwitch(ButtonEventData e)
        {
            ZoomSwitch = !ZoomSwitch;
            SystemDataSet.Save.Flg.SetValue("MapScene_ZoomSwitch", ZoomSwitch);
            ZoomSwitchButtonUpdate();
        }

        public void ZoomSwitchButtonUpdate()
        {
            if (_ZoomSwitchButton != null)
            {
                _ZoomSwitchButton.SetActiveCheck(ZoomSwitch);
            }
        }

        /// <summary>
        /// Toggles division hiding and saves it under the same flag key that Start reads.
        /// </summary>
        public void OnDivHiden(ButtonEventData e)
        {
            DivHidenSwitch = !DivHidenSwitch;
            SystemDataSet.Save.Flg.SetValue("MapScene_DivHidenSwitch", DivHidenSwitch);
            DivHidenButtonUpdate();
        }

        public void DivHidenButtonUpdate()
        {
            if (_DivHidenSwitchButton != null)
            {
                _DivHidenSwitchButton.SetActiveCheck(DivHidenSwitch);
            }
        }

        /// <summary>
        /// Forces result 3 through StateWinEnd. mapstate is set to standby first, and map input
        /// stays locked.
        /// </summary>
        public void OnWin()
        {
            _PhysicsRaycaster.enabled = false;
            OnlockInput();
            UserDataSet.Save.mapData.mapstate = UIMapState.standby;
            StartCoroutine(StateWinEnd(3));
        }

        /// <summary>
        /// Asks for confirmation; only a yes answer gives up the mission, with result 2.
        /// </summary>
        public void OnLose(ButtonEventData e)
        {
            DialogControl.QueueDialog("", "戦線放棄しますか？",
                b =>
                {
                    if (b)
                    {
                        OnLoseFunction();
                    }
                },
                DialogControl.Mode.YesNo);
        }

        public void OnLoseFunction()
        {
            _PhysicsRaycaster.enabled = false;
            OnlockInput();
            UserDataSet.Save.mapData.mapstate = UIMapState.standby;
            StartCoroutine(StateWinEnd(2));
        }

        /// <summary>
        /// Writes n into mapData.result first, so the result is non-zero when OnMapSceneEnd runs.
        /// </summary>
        public IEnumerator StateWinEnd(int n)
        {
            CDebug.Logx(CDEnum.MAP, "ミッション強制終了");
            UserDataSet.Save.mapData.result = n;
            yield return OnMapSceneEnd(n);
        }

        /// <summary>
        /// Ends the player's turn. Input is locked, panels are hidden and mapstate is set to enemy
        /// before TurnFunction starts as a coroutine.
        /// </summary>
        public void OnTurn()
        {
            _PhysicsRaycaster.enabled = false;
            OnlockInput();
            OnHideStatusReset();

            _divStatusFunction.OnHide();
            UserDataSet.Save.mapData.mapstate = UIMapState.enemy;
            StartCoroutine(TurnFunction());
        }

        public IEnumerator TurnFunction()
        {
            // Closes an open division status modal first, then waits 0.3 seconds of real time,
            // which is unaffected by time scale.
            if (_DivStatusControl.IsShow)
            {
                CoreModalControl.Instance.RestorModal(_DivStatusControl.gameObject, false);
                yield return new WaitForSecondsRealtime(0.3f);
            }

            // The player's camera target and height are stored in their own fields, apart from the
            // position that SetPositionRecall uses.
            UserDataSet.Save.mapData.plyerposition = _MapMoveHandler.TargetPosision;
            UserDataSet.Save.mapData.plyerpositionh = _MapMoveHandler.TargetHightMove;
            // A result of 1 from this check ends the mission before the enemy moves; any other
            // result starts the enemy turn.
            _gameloop.OnEndCheck(GameLoopEvents.EndState.PlayerHeld);
            if (UserDataSet.Save.mapData.result == 1)
            {
                yield return OnMapSceneEnd(1);
            }
            else
            {
                _gameloop.OnEnemyTurnStart();
                yield return EnemyTurnFunction();
            }
        }

        /// <summary>
        /// Resumes the enemy turn after an enemy-started battle. battleData.result 1 moves the
        /// attackers into the defended town and gives it their dominion, with the defending
        /// leader's lose voice. Other results just restore standby. The cue then continues unless
        /// the EnemyBattle check returns 2.
        /// </summary>
        public IEnumerator StateEnemyBattleEnd()
        {
            UserDataSet.Save.mapData.mapstate = UIMapState.enemy;
            CDebug.Logx(CDEnum.MAP, "敵戦闘復帰 = {0}", UserDataSet.Save.gameData.battleData.result);
            _gameloop.OnEnemyTurnBattleEnd();
            if (UserDataSet.Save.gameData.battleData.result == 1)
            {
                AudioClip audioClip = null;
                var leader = FunctionSet.Instance.mapvoice.GetDivisionLeader(_udat.targetTown.GetDivisionsList());

                if (leader != null)
                {
                    var voice = FunctionSet.Instance.mapvoice.GetLoseVoice(leader.id);
                    if (!voice.IsEmpty())
                    {
                        var path = "voiceaudio/" + voice;
                        yield return AssetLoad.AssetBundleMount(path);
                        audioClip = AssetLoad.LoadToUnMount<AudioClip>(path);
                    }
                }

                var eds = UserDataSet.Save.divisions.enemy;

                // Rebuilt from the selection that GetEnemyCue stored in _udat before the battle;
                // that selection is kept in the save data.
                var div = new MapDivisions(_udat);
                _udat.targetTown.CorpsShift(_udat.selectTown, div);
                // The town takes the attacking town's dominion, where the player capture paths
                // pass 0.
                _udat.targetTown.TownShift(_udat.selectTown.dominion);
                SetPositionRecall();
                _TargetDrawer.OnFlagUpdate();

                _cue.Clear();
                _cue.Add(MAPMOTIONS.PosUpdateStandbyAll, -1, -1);
                _cue.Add(MAPMOTIONS.FrontOpen, 0.3f, 0.3f);
                if (audioClip != null)
                {
                    _cue.Add(MAPMOTIONS.Audio, audioClip);
                }

                yield return _cue.CueStartWait();
            }
            else
            {
                yield return OnMissionStandby();
            }

            CDebug.Logx(CDEnum.MAP, "ミッション終了判定 EnemyBattle");
            _gameloop.OnEndCheck(GameLoopEvents.EndState.EnemyBattle);
            if (UserDataSet.Save.mapData.result == 2)
            {
                yield return OnMapSceneEnd(2);
            }
            else
            {
                yield return EnemyTurnFunction();
            }
        }

        /// <summary>
        /// Plays the enemy turn from mapData's enemy cue. Each entry is a reinforcement, a capture
        /// or an attack. An attack leaves for BattleScene, and the turn continues through
        /// StateEnemyBattleEnd afterwards. When the cue is empty, the turn end is saved and
        /// FinalResultView is opened.
        /// </summary>
        public IEnumerator EnemyTurnFunction()
        {
            CDebug.Logx(CDEnum.MAP,
                $"EnemyTurnFunction mx = {UserDataSet.Save.gameData.weekTime.time}:{UserDataSet.Save.mapData.headData.bgm.Count}");
            if (UserDataSet.Save.mapData.IsEnemyCue)
            {
                SetPositionBackup();
                var hd = UserDataSet.Save.mapData.headData;
                var mx = UserDataSet.Save.gameData.weekTime.time;
                // The enemy-turn track sits two entries after the time slot: slot 0 uses bgm[2]
                // and slot 1 uses bgm[3].
                var path = "musicaudio/{0}".Params(hd.bgm[mx + 2]);
                yield return AssetLoad.AssetBundleMount(path);
                var ac = AssetLoad.LoadToUnMount<AudioClip>(path);


                // At most 99 cue entries are processed per call; the loop stops earlier once the
                // cue is empty.
                for (int i = 0; i < 99; i++)
                {
                    if (!UserDataSet.Save.mapData.IsEnemyCue) break;

                    if (ac != null)
                    {
                        // There is no restart branch here, so the same track keeps playing across
                        // entries and across returns from enemy battles.
                        if (musictemp != hd.bgm[mx + 2])
                        {
                            musictemp = hd.bgm[mx + 2];
                            SoundManager5.Instance.PlayBgm(ac,
                                musictemp,
                                0);
                        }
                    }

                    // GetEnemyCue writes the next entry into _udat; a null selectTown marks a
                    // reinforcement entry.
                    UserDataSet.Save.mapData.GetEnemyCue(_udat);
                    if (_udat.selectTown != null)
                    {
                        // Only targets with dominion 0 or below are acted on. Occupied ones start
                        // a battle and ones without corps are taken. Entries whose target has a
                        // positive dominion produce no action.
                        if (_udat.targetTown.dominion <= 0)
                        {
                            if (_udat.targetTown.IsCorps())
                            {
                                CDebug.Logx(CDEnum.MAP, "敵戦闘");

                                UserDataSet.Save.mapData.mapstate = UIMapState.enemybattle;
                                yield return OnEnemyAttack(_udat);
                                // Leaves the loop because OnEnemyAttack switched to BattleScene;
                                // StateEnemyBattleEnd calls this method again to continue the cue.
                                yield break;
                            }
                            else
                            {
                                CDebug.Logx(CDEnum.MAP, "敵占領");
                                yield return OnEnemyHoed(_udat);
                            }
                        }
                    }
                    else
                    {
                        CDebug.Logx(CDEnum.MAP, "敵再配置");
                        yield return EnemyTurnRein(_udat);
                    }
                }

                // When the cue is drained with no end result, mapstate turnend is saved, so the
                // next OnOpen runs its turn-end branch.
                if (!UserDataSet.Save.mapData.IsEnemyCue && UserDataSet.Save.mapData.result == 0)
                {
                    UserDataSet.Save.mapData.mapstate = UIMapState.turnend;
                    _gameloop.OnEnemyTurnEnd();
                    CoreModalControl.Instance.RestorModalGoScene("FinalResultView");
                }
            }
            else
            {
                UserDataSet.Save.mapData.mapstate = UIMapState.turnend;
                _gameloop.OnEnemyTurnEnd();

                CoreModalControl.Instance.RestorModalGoScene("FinalResultView");
                yield break;
            }
        }

        /// <summary>
        /// Places the enemy reinforcements that the game loop chooses from cu.reinDivision. Each
        /// placement queues a camera move, a sound, a drop and a position update, and the whole
        /// batch plays in one CueStartWait.
        /// </summary>
        public IEnumerator EnemyTurnRein(UIMapData cu)
        {
            _cue.Clear();
            var setList = _gameloop.EnemyReinforcements(cu.reinDivision);


            for (int i = 0; i < setList.Count; i++)
            {
                var data = setList[i];
                var dv = _TargetDrawer.GetTarget(data.selectTown.id);
                var pos = dv.transform.position;
                _cue.Add(MAPMOTIONS.CameraTown, pos);
                _cue.Add(MAPMOTIONS.Audio, _EnemyReinAudio);
                _cue.Add(MAPMOTIONS.DropID, data.selectTown.id, data.selectIndex);
                _cue.Add(MAPMOTIONS.PosUpdate, data.selectTown.id);
            }

            yield return _cue.CueStartWait();
            _topUnit.DrawUpdate();
        }

        /// <summary>
        /// Only the march is animated here; town data changes later in StateEnemyBattleEnd if the
        /// enemy wins. The battle starts with side 敵軍, so OnBattleStart swaps the player and enemy
        /// lists.
        /// </summary>
        public IEnumerator OnEnemyAttack(UIMapData cu)
        {
            var sel = new MapDivisions(cu);
            var list = cu.selectTown.GetCorpsMove(sel.from, cu.targetTown, true);
            _cue.Clear();
            var dg = _TargetDrawer.GetTarget(cu.selectTown.id);
            var tg = _TargetDrawer.GetTarget(cu.targetTown.id);
            var spos = dg.transform.position;
            var tpos = tg.transform.position;
            _cue.Add(MAPMOTIONS.CameraTown, tpos);
            _cue.Add(MAPMOTIONS.Audio, _Move2Audio);
            _cue.Add(MAPMOTIONS.UnitMove2, cu.selectTown.id, cu.targetTown.id, list);
            yield return _cue.CueStartWait();

            UserDataSet.Save.mapData.mapstate = UIMapState.enemybattle;
            OnBattleStart(cu, DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE.敵軍);
        }

        /// <summary>
        /// The enemy takes a town without a battle. Corps move and the town gets the attacking
        /// town's dominion first, then the same animation chain as the player's capture plays.
        /// Afterwards the EnemyHeld check ends the scene on result 2.
        /// </summary>
        public IEnumerator OnEnemyHoed(UIMapData cu)
        {
            var sel = new MapDivisions(cu);
            var list = cu.selectTown.GetCorpsMove(sel.from, cu.targetTown);
            cu.targetTown.CorpsShift(cu.selectTown, sel);
            cu.targetTown.TownShift(cu.selectTown.dominion);

            _cue.Clear();
            var dg = _TargetDrawer.GetTarget(cu.selectTown.id);
            var tg = _TargetDrawer.GetTarget(cu.targetTown.id);
            var spos = dg.transform.position;
            var tpos = tg.transform.position;
            _cue.Add(MAPMOTIONS.CameraTown, tpos);

            _cue.Add(MAPMOTIONS.Audio, _Move2Audio);
            _cue.Add(MAPMOTIONS.UnitMove, cu.selectTown.id, cu.targetTown.id, list);
            _cue.Add(MAPMOTIONS.PosUpdate, cu.targetTown.id);
            _cue.Add(MAPMOTIONS.PosUpdate, cu.selectTown.id);
            _cue.Add(MAPMOTIONS.Audio, _HeldAudio);
            _cue.Add(MAPMOTIONS.TownUpdate, cu.targetTown.id);
            _cue.Add(MAPMOTIONS.LineUpdate);
            _cue.Add(MAPMOTIONS.FlagUpdate);
            _cue.Add(MAPMOTIONS.DropIDAll, cu.targetTown.id);

            _cue.Add(MAPMOTIONS.Standby, cu.targetTown.id);
            _cue.Add(MAPMOTIONS.Standby, cu.selectTown.id);

            yield return _cue.CueStartWait();

            CDebug.Logx(CDEnum.MAP, "ミッション終了判定 EnemyHeld");
            _gameloop.OnEndCheck(GameLoopEvents.EndState.EnemyHeld);
            if (UserDataSet.Save.mapData.result == 2)
            {
                yield return OnMapSceneEnd(2);
            }
        }

        /// <summary>
        /// Clears the town's corps and sets them again from div.from. It then animates the listed
        /// units leaving with the death sound and redraws the top unit bar.
        /// </summary>
        public IEnumerator OnEnemyDead(UIMapData cu)
        {
            var eds = UserDataSet.Save.divisions.enemy;
            var div = new MapDivisions(cu);
            var list = cu.selectTown.GetCorpsMove(div.from);
            cu.selectTown.CorpsRemove();
            cu.selectTown.CorpsSet(div.from);

            _cue.Clear();
            _cue.Add(MAPMOTIONS.Audio, _DeadAudio);
            _cue.Add(MAPMOTIONS.Outside, cu.selectTown.id, list);
            _cue.Add(MAPMOTIONS.PosUpdate, cu.selectTown.id);
            _cue.Add(MAPMOTIONS.Standby, cu.selectTown.id);
            yield return _cue.CueStartWait();
            _topUnit.DrawUpdate();
        }
    }
}
