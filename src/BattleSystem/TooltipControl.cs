/*
 * Keeps the tooltip inside the screen area, using its own RectTransform size and a fixed width of
 * 1280.
 */
using System.Collections.Generic;
using DataSet;
using Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using static DataSet.DataSetDef;
using static DataSet.UnitDataFieldDef;
using CoreSystem;

namespace BattleSystem
{
    public class TooltipControl : MonoBehaviour
    {
        public MainPanelControl main;
        public BattleView view;
        public BattleUiHandler handler;
        public TextMeshProUGUI text;
        private List<UnitData> players => UserDataSet.Save.unitData.player;
        private List<UnitData> enemys => UserDataSet.Save.unitData.enemy;
        UnitData unitdata;

        /// <summary>
        /// Clamps each axis against the tooltip's size. Example with width 300: x 100 becomes 320,
        /// and x 1100 is at or past 980, so it becomes 1000. A y below the height is raised to the
        /// height.
        /// </summary>
        public void SetPostion(Vector3 pos)
        {
            pos.y = pos.y <= GetComponent<RectTransform>().sizeDelta.y ? GetComponent<RectTransform>().sizeDelta.y : pos.y;
            pos.x = pos.x <= GetComponent<RectTransform>().sizeDelta.x ? GetComponent<RectTransform>().sizeDelta.x + 20 : pos.x;
            pos.x = pos.x >= 1280f - GetComponent<RectTransform>().sizeDelta.x ? 1280f - GetComponent<RectTransform>().sizeDelta.x + 20 : pos.x;
            transform.position = pos;
        }
        private void Start()
        {

        }
        private void Update()
        {
        }
    }
}
