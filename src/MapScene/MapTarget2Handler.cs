/*
 * Drives a map location's town model and up to three unit figures through fields inherited from
 * its base handler. SetMap binds the location data, builds the town and places it. The other
 * methods loop over the first one or three figures, chosen by _single, to run idle, draw, standby
 * and movement animations. Most movement coroutines first call MoveUnitStart to restart and reset
 * active figures, then start each figure's tween and wait its length, so a caller can yield until
 * the motion ends. Drag and scroll input goes to the map move handler, and town selection goes to
 * the scene control.
 */
using System.Collections;
using System.Collections.Generic;
using CoreSystem;
using DataSet;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

namespace MapScene
{
	public class MapTarget2Handler : MapTargetHandlerBase
	{
	    [SerializeField] bool _single;
	    bool [] _mirror = new bool[3];

	    Dictionary<string, int> Movements = new Dictionary<string, int>() {
            {"T001",0},{"T002",1},{"T003",2},{"T004",3}
        };

        [SerializeField] bool _cameratarget;

        /// <summary>
        /// Upper bound for every per-figure loop here: 1 when _single is set, else 3, so a
        /// single-figure location never touches targets[1] or targets[2].
        /// </summary>
        int _targetCount { get { return _single ? 1 : 3;  } }

        void Awake()
		{
		}

		void Start()
		{
		}

		void Update()
		{
		}

        /// <summary>
        /// Disabling the component when it leaves the camera stops its Update from running
        /// off-screen.
        /// </summary>
        void OnBecameInvisible()
		{
			this.enabled = false;
		}

		void OnBecameVisible()
		{
			this.enabled = true;
		}

        public override void SetMap(MapData m) {
            mapData = m;
		    towns.SetTown(mapData.structure, mapData.dominion, mapData.head);
		    targetHandler = towns.Town.GetComponent<TargetHandler>();
		
		    SetPosission(mapData.posX, mapData.posY, mapData.posZ);
        }
		
		public override void SetInputEbabled(bool b) {
			towns.Collider.enabled = b;
			for (int ij=0;ij<_targetCount;ij++) {
				Target(ij).Collider.enabled = b;
			}
		}

        TargetMotion2Handler Target(int n)
        {
            // This is a cast, not a lookup: it throws InvalidCastException when the entry is not a
            // TargetMotion2Handler, and a null entry passes through as null.
            return (TargetMotion2Handler)targets[n];
        }

        public IEnumerator OnPlayerDraw()
        {
            for (int ij=0;ij<_targetCount;ij++) {
				Target(ij).OnIdol();
	            // Info is fetched by map id and figure index only when the drawer reports info
	            // targets; otherwise the previous targetinfo stays.
	            if (_targetDrawer.IsInfoTargets) {
		            Target(ij).targetinfo = _targetDrawer.GetInfoTargets(mapData.id, ij);
				}
	            Target(ij).OnPlayerDraw();
            }
            // Finishes in the same frame; the calls above start the figures' work, but nothing
            // here waits for it.
            yield break;
        }

        public IEnumerator SetPlayerOutside()
        {
            for (int ij=0;ij<_targetCount;ij++) {
				Target(ij).OnIdol();
	            Target(ij).OnOutside(0);
            }
            yield break;
        }

		public override void UnitUpdateStandby() {
			for (int ij=0;ij<_targetCount;ij++) {
				Target(ij).PositionReset();
			}
		}

		public void SetPosission(float x, float y, float z)
	    {
	        this.transform.position = new Vector3(x, y, z);
	    }

        public void OnTownFocus(PointerEventData ev) {
            // Killing running camera tweens first stops an earlier focus move from competing with
            // this one; only x and z follow the town, so the camera keeps its height.
            maincamera.transform.DOKill();
            var po = maincamera.transform.position;
            po.x = this.transform.position.x;
            po.z = this.transform.position.z;
            maincamera.transform.DOMove(po, 1.0f).SetEase(Ease.OutQuart);
        }

        public IEnumerator OnMovePlayerStep(Vector3 de) {
            MoveUnitStart();
			for (int ij=0;ij<_targetCount;ij++) {
				var po = targets[ij].transform.position;
				// Stops each figure 1.5 units short of de: at a distance of 6, ff = (6 - 1.5) / 6
				// = 0.75, so the figure travels 4.5 units. A figure already within 1.5 units gets
				// a negative ff, which Vector3.Lerp clamps to 0, so it stays where it is.
				float f = Vector3.Distance(po, de);
				float st = 1.5f;
				float ff = (f - st) / f;
				var dd = Vector3.Lerp(po, de, ff);
				Debug.Log($"po={po} de={de} f={f} ff={ff} dd={dd}");
	            Target(ij).OnPosisionMove(dd, 1.0f);
			}
			yield return new WaitForSeconds(1.0f);
        }

		public IEnumerator OnMovePlayerIn() {
			float tm = 0.3f;
			for (int ij=0;ij<_targetCount;ij++) {
				Target(ij).OnPosisionMoveIn(tm);
			}
			yield return new WaitForSeconds(tm);
        }
        public IEnumerator OnMovePlayerInMove(Vector3 de) {
			float tm = 0.3f;
			for (int ij=0;ij<_targetCount;ij++) {
	            Target(ij).OnPosisionPlayer(de);
				Target(ij).OnPosisionMoveIn(tm);
			}
			yield return new WaitForSeconds(tm);
        }
        public IEnumerator OnMovePlayerOut() {
			float tm = 0.3f;
			for (int ij=0;ij<_targetCount;ij++) {
				Target(ij).OnPosisionMoveOut(tm);
			}
			yield return new WaitForSeconds(tm);
        }
        public IEnumerator OnPosisionPlayer(Vector3 de) {
			for (int ij=0;ij<_targetCount;ij++) {
	            Target(ij).OnPosisionPlayer(de);
			}
			yield return null;
        }

        public IEnumerator OnMovePlayer(Vector3 de)
        {
            MoveUnitStart();
			for (int ij=0;ij<_targetCount;ij++) {
	            Target(ij).OnPosisionMove(de, 1.0f);
			}
			yield return new WaitForSeconds(1.0f);
        }

        public IEnumerator OnMovePlayerTime(Vector3 de, float tm = 1.0f, bool rs = true)
        {
            // Passing rs as false skips MoveUnitStart, so figures are not restarted or reset
            // before the new move.
            if (rs) {
            	MoveUnitStart();
            }
			for (int ij=0;ij<_targetCount;ij++) {
	            Target(ij).OnPosisionMove(de, tm);
			}
			yield return new WaitForSeconds(tm);
        }

	    public IEnumerator OnTownUpdate() {
            towns.SetTown(mapData.structure, mapData.dominion, mapData.head);
            yield break;
		}
	    public override void OnPosUpdate() {
            for (int ij=0;ij<_targetCount;ij++) {
				TargetMotion2Handler t = Target(ij);
				if (t != null) {
					t.PositionReset();
	                // Only a missing targetinfo is filled, so info already assigned survives
	                // position updates.
	                if (_targetDrawer.IsInfoTargets && (t.targetinfo == null)) {
		                t.targetinfo = _targetDrawer.GetInfoTargets(mapData.id, ij);
		            }
				}
            }
	    }   

	    public void MoveUnitStart()
	    {
	        for (int ij=0;ij<_targetCount;ij++) {
				if (targets[ij].IsActive) {
					Target(ij).OnStart();
				    Target(ij).PositionReset();
				}
	        }
	    }

	    public void OnMoveUnit(int n, float tm, Vector2[] xy)
	    {
	        MoveUnitStart();

	        var s = DOTween.Sequence();
	        s.SetDelay(tm);
	        for (int ij=0;ij<xy.Length;ij++) {
	            // Each waypoint's y becomes the world z and height is fixed at 0; steps run back
	            // to back at 2 seconds each after the tm delay, and MoveUnitStart runs again when
	            // the last one ends.
	            s.Append(targets[n].transform.DOMove(new Vector3(xy[ij].x, 0, xy[ij].y), 2).SetEase(Ease.InOutQuart));
	        }
	        s.AppendCallback(MoveUnitStart);
	        s.Play();
	    }

	   public void OnBeginDrag(PointerEventData eventData)
	    {
	        _mapMoveHandler.OnBeginDrag(eventData);
	    }

	    public void OnDrag(PointerEventData eventData)
	    {
	        _mapMoveHandler.OnDrag(eventData);
	    }

	    public void OnScroll(PointerEventData eventData)
	    {
	        _mapMoveHandler.OnScroll(eventData);
	    }

        public override void UpdateSelect(UIMapData da) {
        }

		public override void OnSelectTown() {
			_mapSceneControl.OnSelectTown(mapData);
		}	    
	}
}
