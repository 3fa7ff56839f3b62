/*
 * Shows up to three sortie divisions on a panel using one of two slot sets: player slots when
 * ButtomMode is 0 and enemy slots when it is 1, with the other set hidden. SetData or OnShow fills
 * the cached division list. DataUpdate then turns each division into six per-slot records through
 * GetBaseDivUnit and pushes them into the slot handlers. OnShow is ignored while the linked camera
 * handler reports movement. The recovery-rate index it advances lives on the shared FunctionSet
 * recovery object, so other views reading it see the change.
 */
using CoreSystem;
using CoreSystem.Expander;
using FunctionSets;
using DataSet;
using TMPro;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace MapScene
{
    /// <summary>
    /// 出撃中マップ部隊表示
    /// </summary>
    public class MapDivisions2Handler : CoreMonoBehaviour
    {
        public enum MenuMode
        {
            player,
            enemy,
        }

        public MenuMode _menuMode;
        [SerializeField, SetComponent("paneldiv")]
        private GameObject _panel;
        
        [SerializeField, SetComponent("paneldiv/divmapblock0{0}", 3)]
        private DivisionsHandler[] _pdivs;
        /// <summary>
        /// 敵
        /// </summary>
        [SerializeField, SetComponent("paneldiv/divmapblock1{0}", 3)]
        private DivisionsHandler[] _edivs;

        [SerializeField]
        private MapMove2CameraHandler _MapMove2CameraHandler;
        /// <summary>
        /// Read at draw time: it picks the slot set in DataUpdate and whether GetBaseDivUnit looks
        /// units up as players or enemies, so changing it takes effect only on the next redraw.
        /// </summary>
        public int ButtomMode; //ボタンモード 0:プレイヤー 1:エネミー　処理振り分け用

        /// <summary>
        /// Cached division list; null until SetData or OnShow, and DataUpdate does nothing while it
        /// is null.
        /// </summary>
        List<DivisionData> _data;
        private void Awake()
        {
            // The panel starts hidden, and only OnShow makes it visible.
            _panel.SetActive(false);
        }

        void Start()
        {
        }

        void Update()
        {

        }

        /// <summary>
        /// 基底データの取得
        /// </summary>
        public List<DivisionData> GetBaseDivs(List<string> bd)
        {
            List<DivisionData> result = new List<DivisionData>();

            // Reads bd[0] to bd[2], so bd needs at least three entries. Ids that FindDivision does
            // not resolve are dropped, so the result holds 0 to 3 divisions and a miss shifts
            // later ones forward (a miss at bd[0] puts bd[1]'s division first).
            for (int i = 0; i < 3; ++i)
            {
                DivisionData _db = UserSave.divisions.FindDivision(bd[i]);
                if (_db != null)
                {
                    result.Add(_db);
                }
            }

            return result;
        }

        /// <summary>
        /// 個別用データ
        /// </summary>
        public List<DivUnitData> GetBaseDivUnit(DivisionData d)
        {
            List<DivUnitData> result = new List<DivUnitData>();

            // Always yields six records, one per formation slot, so d.divs needs at least six
            // entries; a slot holding -1 gets a record with no unit assigned.
            for (int i = 0; i < 6; ++i)
            {
                DivUnitData unit = new DivUnitData();
                unit.division = d;

                if (d.divs[i] != -1)
                {
                    if (ButtomMode == 0)
                    {
                        unit.unit = UserSave.unitData.GetPlayer(d.divs[i]);
                    }
                    else
                    {
                        unit.unit = UserSave.unitData.GetEnemy(d.divs[i]);
                    }
                }
                unit.num = d.index;
                unit.pos = i;
                // Only the slot whose index equals d.leader is marked, e.g. leader 2 marks pos 2;
                // a leader value outside 0 to 5 marks none.
                unit.leader = (d.leader == i);
                unit.token = "divunit";
                result.Add(unit);
            }

            return result;
        }

        public void SetData(MapData obj)
        {
            _data = GetBaseDivs(obj.corps);
            DataUpdate();
        }

        public void DataUpdate()
        {
            if (_data != null)
            {
                // With ButtomMode 0 the player slots are drawn and the enemy slots hidden; with 1
                // the reverse.
                var _divs = ButtomMode == 0 ? _pdivs : _edivs;
                var _divs2 = ButtomMode == 1 ? _pdivs : _edivs;
                for (int i=0;i < 3;++i)
                {
                    _divs2[i].gameObject.SetActive(false);
                }
                // Slots past the division count are hidden so a shorter list does not leave
                // earlier divisions on screen.
                for (int i = 0; i < 3; ++i)
                {
                    if (i < _data.Count)
                    {
                        // The second argument is true only in enemy mode.
                        _divs[i].SetData(GetBaseDivUnit(_data[i]), ButtomMode == 1);
                        _divs[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        _divs[i].gameObject.SetActive(false);
                    }
                }
            }

            
        }

        public void OnShow(List<DivisionData> dd, int nx)
        {
            // While the camera handler reports IsMove the call returns before ButtomMode or the
            // data change, so the click is ignored; with no handler linked the check is skipped.
            if(_MapMove2CameraHandler!=null)if(_MapMove2CameraHandler.IsMove)return;
            ButtomMode = nx;

            _data = dd;

            // An empty list hides the panel instead of showing empty slots.
            if (_data.Count > 0)
            {
                DataUpdate();

                _panel.SetActive(true);
            }
            else
            {
                _panel.SetActive(false);
            }

        }

        public void OnShow()
        {
            _panel.SetActive(true);
        }

        public void OnHide()
        {
            _panel.SetActive(false);
        }

        public void SetSwitchPar(ButtonEventData e)
        {
            RecoveryFunction rec = FunctionSet.Instance.recovery;

            rec.parIndex += 1;
            // Wraps to 0 on reaching parVal.Length, e.g. with three rates index 2 becomes 3, then
            // 0.
            rec.parIndex = rec.parIndex >= rec.parVal.Length ? 0 : rec.parIndex;

            SwitchParUpdate();
        }

        public void SwitchParUpdate()
        {
         

        }

        /// <summary>
        /// 現在部隊設定値をそのまま作戦に移す
        /// </summary>
        public void OnSetStrategy(ButtonEventData e)
        {
            // Cycles the target of the player division at the button's index through 0, 1, 2 and
            // back to 0 (2 becomes 3, and 3 % 3 is 0), then redraws; it always edits the player
            // list, whatever ButtomMode is.
            int tid = UserSave.divisions.player[e.buttonIndex].target;
            tid++;
            tid %= 3;
            UserSave.divisions.player[e.buttonIndex].target = tid;
            DataUpdate();
        }

        public void SetButtomMode(bool b)
        {

        }
    }
}
