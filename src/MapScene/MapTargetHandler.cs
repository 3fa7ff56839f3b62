/*
 * Controls one location on the map and the up to three unit figures stationed there. SetMap stores
 * the location data, builds the town, places it and sets the head flag. SetUnits resolves the
 * location's corps ids into divisions. The drop, inside, outside and move coroutines then animate
 * the figures, each first calling MoveUnitStart so active figures restart at their anchor before a
 * new tween. The drawer, map move handler and scene control are set from outside through their
 * setters and must be assigned before any method that uses them runs. Flag and marker objects show
 * head ownership and list membership.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CoreSystem;
using DataSet;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using FunUI;

namespace MapScene
{

	public class MapTargetHandler : CoreMonoBehaviour
	{
	    public MapData mapData;
	    public List<DivisionData> divisionData = new List<DivisionData>();

		[SetComponent("town")]
		public TargetTownHandler towns;
		[SetComponent("units_{0}",3)]
		public TargetMotionHandler [] targets;

		public bool IsSelected;
        public Camera maincamera;
	    MapMove2Handler _mapMoveHandler;
	    MapSceneControl _mapSceneControl;
	    TargetDrawer _targetDrawer;

        /// <summary>
        /// Per-slot flag set by SetUnits: true for a found division whose corps id has no "p" in
        /// it; GetNum and SetUnitFlip read it.
        /// </summary>
        bool [] _mirrors = new bool[3];
	    /// <summary>
	    /// Single flag refreshed from save data before each unit rebuild, with the previous value
	    /// passed back in on every refresh.
	    /// </summary>
	    bool _mirror;

	    /// <summary>
	    /// Maps the first movement id of a division's leader unit to a figure standby mode; callers
	    /// fall back to mode 0 for ids not listed.
	    /// </summary>
	    Dictionary<string, int> Movements = new Dictionary<string, int>() {
            {"T001",0},{"T002",1},{"T003",2},{"T004",3}
        };

        [SerializeField, SetAsset("FlagImageObject")] FlagImageObject _flags;
        [SerializeField, SetComponent("flag")] GameObject _flag;

        [SerializeField] Shader _shader;
        [SerializeField] Material _material;

        [SerializeField] GameObject [] _flagss;
        [SerializeField] GameObject [] _parti;


        void Awake()
		{
		}

		void Start()
		{
		}

		void Update()
		{
		}

		void OnBecameInvisible()
		{
			this.enabled = false;
		}

		void OnBecameVisible()
		{
			this.enabled = true;
		}

	    public void SetMap(MapData m)
	    {
	        mapData = m;
		    towns.SetTown(mapData.structure, mapData.dominion, mapData.head);
		
		    SetPsission(mapData.posX, mapData.posY, mapData.posZ);

            FlagUpdateHead(mapData);
	    }

		public void SetInputEbabled(bool b) {
			towns.Collider.enabled = b;
			for (int ij=0;ij<3;ij++) {
				targets[ij].Collider.enabled = b;
			}
		}

	    public void SetFlag(int d) {
            // Any value other than 1 or 2 hides both flags.
            _flagss[0].SetActive(d == 1);//自軍
            _flagss[1].SetActive(d == 2);//敵軍
        }

        public void SetParti(int d) {
            _parti[0].SetActive(d == 1); //_はてな
            _parti[1].SetActive(d == 2); //！
        }

        public TargetMotionHandler GetTarget(int n)
        {
            return targets[GetNum(n)];
        }

        public int GetNum(int n)
        {
            int o = n;
            // A mirrored slot maps to the opposite end: 0 and 2 swap, and 1 stays 1 because 2 - 1
            // = 1.
            if (_mirrors[n]) {
                o = 2 - n;
            }
            return o;
        }

        public void SetTargetDrawer(TargetDrawer tar)
        {
            _targetDrawer = tar;
        }

        public void SetMapMoveHandler(MapMove2Handler tar)
        {
            _mapMoveHandler = tar;
        }

        public void SetMapSceneControl(MapSceneControl tar)
        {
            _mapSceneControl = tar;
        }

        public void SetUnit(int n, string fn)
	    {
	        ReadSprite(n, fn);
	    }

	    public IEnumerator SetUnitDropsShow()
	    {
	        return SetUnitDrops(3, true, false);
	    }

	    public IEnumerator SetUnitDrops(bool bu = true)
	    {
	        return SetUnitDrops(0, bu);
	    }

	    public IEnumerator SetUnitDrops(int act, bool bu = false, bool wt = true)
	    {
            // Mirror state and the division list are refreshed before the loop because SetUnitFlip
            // reads both _mirrors and _mirror.
            _mirror = UserDataSet.Save.mapData.GetEnablePlayerEnemyLinksSide2(mapData, _mirror);
            var changed = SetUnits();
            for (var n = 0; n < 3; n++) {
                // bu forces each slot to refresh even when SetUnits reports no change for it.
                if (changed[n] || bu) {
					targets[n].OnIdol();
	                // divisionData closes up over empty or unknown corps, so slots at or past its
	                // count are only set idle.
	                if (n < divisionData.Count) {
		                targets[n].targetinfo.SetData(divisionData[n]);

	                    var lu = divisionData[n].GetLeaderUnit();

	                    if (lu != null) {
		                    targets[n].SetUnitFlip(_mirrors[n], _mirror);
	                        int id = 0;
	                        if (Movements.ContainsKey(lu.unitDatas.movement[0].id)) {
	                            id = Movements[lu.unitDatas.movement[0].id];
	                        }
                            targets[n].standbymode = id;
                            
                            targets[n].locks = !divisionData[n].enable;
						    targets[n].OnUnitTownSetup(lu.unitDatas.image1[0]);

						    // Only slots from act - 1 upward play the drop-in: act 3 drops slot 2
						    // alone, while act 0 gives -1 and drops all three.
						    if (n >= (act - 1)) {
	                            targets[n].OnDroptown();
	                        }
	                    }
					}
	            }
	        }
	        // The half-second wait runs only when something changed or bu forced a refresh, and wt
	        // false skips it; SetUnitDropsShow passes act 3, bu true and wt false, so it refreshes
	        // every slot, drops only slot 2 and does not wait.
	        if ((changed[3] || bu) && wt) {
	            yield return new WaitForSeconds(0.5f);
	        }
	    }

	    public IEnumerator UnitUnDrops(int[] b)
	    {
	        MoveUnitStart();
	        // All three -1 means no figure moves, so the coroutine ends without the half-second
	        // wait; MoveUnitStart has still run.
	        if (b[0] == -1 && b[1] == -1 && b[2] == -1) {
	            yield break;
	        }
	        for (int n = 0; n < 3; n++) {
	            // A positive entry slides the figure to position b[n] - 1, zero drops it out of
	            // the town, and other negatives leave it alone.
	            if (b[n] > 0) {
	                targets[n].OnPosisionSlide(b[n] - 1);
	            } else if (b[n] == 0) {
	                targets[n].OnUnDroptown();
	            }
	        }
	        yield return new WaitForSeconds(0.5f);
	    }
	    public IEnumerator UnitUnDrops()
	    {
	        MoveUnitStart();
	        for (int n = 0; n < 3; n++) {
	            // Slots are dropped out by their corps id alone, whether or not a division was
	            // found for it.
	            if (mapData.corps[n] != "") {
	                targets[n].OnUnDroptown();
	            }
	        }
	        yield return new WaitForSeconds(0.5f);
	    }

		public void UnitUpdateStandby() {
	        for (int n = 0; n < 3; n++) {
				targets[n].PositionReset();
	        }

	        // Lock and standby go by division index and only to leader divisions.
	        for (int n = 0; n < divisionData.Count; n++) {
	            if (divisionData[n].IsLeader) {
		            targets[n].locks = !divisionData[n].enable;
				    targets[n].OnStanby();
				}
	        }
		}

		public void UnitUpdateStandbyLockUpdate() {
	        for (int n = 0; n < divisionData.Count; n++) {
	            if (divisionData[n].IsLeader) {
		            targets[n].locks = !divisionData[n].enable;
				}
	        }
		}

		public IEnumerator SetUnitInside()
	    {
	        _mirror = UserDataSet.Save.mapData.GetEnablePlayerEnemyLinksSide2(mapData, _mirror);
	        var changed = SetUnits();
	        for (var n = 0; n < 3; n++) {
	            if (changed[n]) {
					targets[n].OnIdol();
	                if (n < divisionData.Count) {
			            UnityEngine.Debug.Log($"divisionData({n}) = {divisionData[n].dominion}/{divisionData[n].index}");
		                targets[n].targetinfo.SetData(divisionData[n]);

	                    var lu = divisionData[n].GetLeaderUnit();
	                    UnityEngine.Debug.Log($"UnitData({n}) = {UserDataSet.Save.unitData.enemy.Count}/{lu}");

	                    if (lu != null) {
		                    targets[n].SetUnitFlip(_mirrors[n], _mirror);
	                        int id = 0;
	                        if (Movements.ContainsKey(lu.unitDatas.movement[0].id)) {
	                            id = Movements[lu.unitDatas.movement[0].id];
	                        }
                            targets[n].standbymode = id;

                            targets[n].locks = !divisionData[n].enable;
						    // Unlike SetUnitDrops, this sets the sprite directly and plays the
						    // inside animation over 0.5 seconds instead of the town drop.
						    targets[n].SetSprite(lu.unitDatas.image1[0]);
	                        targets[n].OnInside(0.5f);
	                    }
					}
	            }
	        }
	        if (changed[3]) {
	            yield return new WaitForSeconds(0.5f);
	        }
	    }

	    public bool[] SetUnits()
	    {
            CDebug.Logx(CDEnum.MAP, "SetUnits {0}:{1}:{2}", mapData.corps[0], mapData.corps[1], mapData.corps[2]);
	        // One entry per slot plus index 3, which ends up true when any slot changed.
	        bool [] changed = new bool [4];
	        List<DivisionData> divs = new List<DivisionData>();
	        for (int n = 0; n < 3; n++) {
                _mirrors[n] = false;
                if (mapData.corps[n] != "") {
	                var da = UserDataSet.Save.divisions.FindDivision(mapData.corps[n]);
                    CDebug.Logx(CDEnum.MAP, "mapData.corps[{0}:{1}]= {2}", n, mapData.corps[n], (da != null ? da.ToString() : "null"));
	                if (da != null) {
	                    // Found divisions are appended in slot order, so an empty slot 0 moves
	                    // slot 1's division to index 0, while _mirrors stays keyed by slot.
	                    divs.Add(da);
	                    if (!mapData.corps[n].Contains("p")) {
                            _mirrors[n] = true;
                        }
	                }
	            }
	        }

	        changed[3] = false;
	        for (int n = 0; n < 3; n++) {
	            // A slot counts as unchanged only when both the old and new lists reach it and !=
	            // reports the entries equal. With fewer than three divisions, slot 2 is always
	            // changed, so changed[3] is true as well.
	            if (n < divisionData.Count && n < divs.Count) {
	                changed[n] = (divs[n] != divisionData[n]);
	            } else {
	                changed[n] = true;
	            }
	            changed[3] |= changed[n];
	        }
	        divisionData = divs;
	        return changed;
	    }

	    /// <summary>
	    /// The two-argument form keeps the location at height 0 and uses y as the world z.
	    /// </summary>
	    public void SetPsission(float x, float y)
	    {
	        this.transform.position = new Vector3(x, 0, y);
	    }

		public void SetPsission(float x, float y, float z)
	    {
	        this.transform.position = new Vector3(x, y, z);
	    }

	    void ReadSprite(int n, string fn)
	    {
	        Debug.Log("ReadSprite(" + n + ")= " + fn );

	        targets[n].SetSprite(fn);
	    }

        public void OnTownFocus(PointerEventData ev) {
            maincamera.transform.DOKill();
            var po = maincamera.transform.position;
            po.x = this.transform.position.x;
            po.z = this.transform.position.z;
            maincamera.transform.DOMove(po, 1.0f).SetEase(Ease.OutQuart);
        }

	    public IEnumerator OnMoveUnit(int b, float tm, float x, float y)
	    {
	        MoveUnitStart();
	        var tpos = new Vector3(x, 0, y);
	        // The coroutine waits only for the 2-second move, so when tm is above 0 it returns
	        // while the delayed move is still running; on completion MoveUnitStart puts active
	        // figures back at their anchor.
	        targets[b].transform.DOMove(tpos, 2).SetEase(Ease.InOutQuart).SetDelay(tm).OnComplete(MoveUnitStart);
	        yield return new WaitForSeconds(2.0f);
	    }

	    public IEnumerator OnMoveUnit(int[] b, Vector3 de)
	    {
	        MoveUnitStart();
	        for (int n = 0; n < 3; n++) {
	            if (b[n] > 0) {
	                targets[n].OnPosisionSlide(b[n] - 1);
	            } else {
	                // Non-positive entries move toward de with a code: -1 gives 0, -3 gives 2, and
	                // 0 gives -1.
	                int act = (b[n] < 0 ? (b[n] * -1) - 1 : -1);
	                targets[n].OnPosisionMove(de, act);
	            }
	        }
	        yield return new WaitForSeconds(1.0f);
	    }

	    public IEnumerator OnMoveUnit2(int[] b, Vector3 de)
	    {
	        MoveUnitStart();
	        for (int n = 0; n < 3; n++) {
	            if (b[n] > 0) {
	                targets[n].OnPosisionSlide(b[n] - 1);
	            } else if (b[n] < 0) {
	                // Uses the same code as OnMoveUnit, but zero entries stay in place, and the
	                // coroutine resumes after one frame instead of waiting for the move.
	                int act = -(b[n] + 1);
	                targets[n].OnPosisionMoveOut(de, act);
	            }
	        }
	        yield return null ;
	    }

	    public IEnumerator OnMoveUnit3(int[] b, Vector3 de)
	    {
	        MoveUnitStart();
	        for (int n = 0; n < 3; n++) {
	            // Only negative entries move out here; positive and zero entries are left alone.
	            if (b[n] <= 0) {
					if (b[n] < 0) {
		                int act = -(b[n]) - 1;
		                targets[n].OnPosisionMoveOut2(de, act);
		            }
	            }
	        }
	        yield return null ;
	    }

	    public IEnumerator OnTownUpdate() {
            towns.SetTown(mapData.structure, mapData.dominion, mapData.head);
            yield break;
		}
		
	    public void OnFlagUpdate(List<MapData> ml)
	    {
	        // Matched by id, so a different MapData object for the same location still counts.
	        if (ml.FindIndex( a => {return a.id == mapData.id;} ) != -1) {
	            SetParti(1);
	        } else {
	            SetParti(0);
	        }
	    }

	    /// <summary>
	    /// 0 hides the markers when the location is not in the list; otherwise 2 marks a listed
	    /// location that is not the player's and 1 one that is.
	    /// </summary>
	    public void OnFlagUpdate2(List<MapData> ml)
	    {
	        var notOwn = false;
	        var num = ml.FindIndex( a => {return a.id == mapData.id;} );
	        if (num != -1) {
                ml.Contains(mapData);
	                notOwn |= (mapData.dominion != DataSetDef.PLYER_DOMINION);
	        }
	        if (num != -1) {
	            if (notOwn) {
	                SetParti(2);
	            } else {
	                SetParti(1);
	            }
	        } else {
	            SetParti(0);
	        }
	    }

	    public void FlagUpdateHead(MapData mp)
	    {
	        // Flags appear only on head locations: 1 for the player's dominion, 2 for any other,
	        // and 0 hides both on non-head ones.
	        if (mp.head) {
	            if (mp.dominion == DataSetDef.PLYER_DOMINION) {
	                SetFlag(1);
	            } else {
	                SetFlag(2);
	            }
	        } else {
	            SetFlag(0);
	        }
	    }

	    public void OnPosUpdate()
	    {
	        // The change flags are ignored here: every slot is refreshed, and slots without a
	        // division are set idle.
	        SetUnits();
	        _mirror = UserDataSet.Save.mapData.GetEnablePlayerEnemyLinksSide2(mapData, _mirror);
	        for (int n = 0; n < 3; n++) {
	            targets[n].PositionReset();
	            if (n < divisionData.Count) {
	                targets[n].targetinfo.SetData(divisionData[n]);

                    var lu = divisionData[n].GetLeaderUnit();
	                if (lu != null) {
                        targets[n].SetUnitFlip(_mirrors[n], _mirror);

	                    targets[n].SetSprite(lu.unitDatas.image1[0]);

                        int id = 0;
                        if (Movements.ContainsKey(lu.unitDatas.movement[0].id)) {
                            id = Movements[lu.unitDatas.movement[0].id];
                        }
                        targets[n].standbymode = id;
                        targets[n].OnStart();
	                }
	            } else {
					targets[n].OnIdol();
				}
	        }
	        FlagUpdateHead(mapData);
	    }
	    public void InfoUpdate()
	    {
	        // Only the info panels are refreshed; figures, sprites and flags stay as they are.
	        for (int n = 0; n < 3; n++) {
                if (n < divisionData.Count) {
	                targets[n].targetinfo.SetData(divisionData[n]);
				}
	        }
	    }

	    public IEnumerator OnOutside(int[] b)
	    {
	        MoveUnitStart();
	        UnityEngine.Debug.LogFormat("OnOutside = {0},{1},{2}", b[0], b[1], b[2]);
	        for (int n = 0; n < 3; n++) {
	        	// Inactive figures are skipped; active ones with a positive entry slide to b[n] -
	        	// 1, and all others move outside.
	        	if (targets[n].IsActive) {
		            if (b[n] > 0) {
		                targets[n].OnPosisionSlide(b[n] - 1);
		            } else {
	        			targets[n].OnOutside(0);
		            }
		        }
	        }
	        yield return new WaitForSeconds(0.3f);
	    }
	    public IEnumerator OnInside(bool [] b)
	    {
	        MoveUnitStart();
	        for (int n = 0; n < 3; n++) {
	        	if (targets[n].IsActive && b[n]) {
	                targets[n].OnInside(0);
		        }
	        }
	        yield return new WaitForSeconds(1.0f);
	    }

	    public void MoveUnitStart()
	    {
	        for (int n = 0; n < 3; n++) {
	        	if (targets[n].IsActive) {
			        targets[n].OnStart();

	                // Killing tweens before zeroing localPosition stops an unfinished move from
	                // pulling the figure off its anchor again.
	                targets[n].transform.DOKill();
	                targets[n].transform.localPosition = Vector3.zero;
		        }
	        }
	    }

	    public void OnMoveUnit(int n, float tm, Vector2[] xy)
	    {
	        MoveUnitStart();

	        var s = DOTween.Sequence();
	        s.SetDelay(tm);
	        for (int ij=0;ij<xy.Length;ij++) {
	            s.Append(targets[n].transform.DOMove(new Vector3(xy[ij].x, 0, xy[ij].y), 2).SetEase(Ease.InOutQuart));
	        }
	        // The closing callback resets the figures only after the last waypoint, leaving them
	        // back at their anchors under the town.
	        s.AppendCallback(MoveUnitStart);
	        s.Play();
	    }

	    public void OnBeginDrag(PointerEventData eventData)
	    {
	    }

	    public void OnDrag(PointerEventData eventData)
	    {
	    }

	    public void OnScroll(PointerEventData eventData)
	    {
	    }

	    //マーク
	    void UnitFlip(int n, bool b)
	    {
	        targets[n].SetFlip(b);
	    }
	
	
	
	    //撤退
	    void UnitDrops(int n, float tm, string fn)
	    {
	    }


        public void UpdateSelect(UIMapData da)
        {
	        if (da != null) {
	            // IsSelect 1 marks the town alone; any other value clears the town mark and marks
	            // each figure whose selectUnit entry is set, so selectUnit needs at least three
	            // entries.
	            if (da.IsSelect == 1) {
	                towns.SelectMark(true);
	                for (int n = 0; n < 3; n++) {
	                    targets[n].SelectMark(false);
	                }
	            } else {
	                towns.SelectMark(false);
	                for (int n = 0; n < 3; n++) {
                        targets[n].SelectMark(da.selectUnit[n] != null);
				    }
	            }
			} else {
	            // With no selection, every mark is cleared.
	            towns.SelectMark(false);
	            for (int n = 0; n < 3; n++) {
                    targets[n].SelectMark(false);
			    }
				
			}
        }

        public void OnSelectTown() {
            _mapSceneControl.OnSelectTown(mapData);
        }

        public void OnShowTown() {
            _mapSceneControl.OnShowTown(mapData);
        }

        public void OnHideTown(PointerEventData ev) {
            _mapSceneControl.OnHideTown2(ev);
        }

        public void OnSelectUnit(int n) {
        }

        public void OnShowUnit(int n) {
        }

        public void OnHideUnit() {
        }
	}
}
