using System.Collections;
using CoreSystem;
using DataSet;
using FunctionSets;
using UnityEngine;

namespace MapScene
{
    /// <summary>
    /// The screen of the scene "FinalResultView", where the map goes at the end of each turn and at its
    /// end. It shows the stock of the four resources with this turn's gain ("resource0".."resource3") and
    /// the state ("title"): the next turn, or the outcome when the map is over (mapData.result 1 win,
    /// 2 loss, 3 forced win), which it closes with GameLoopEvents.OnMapSceneEnd. A click (Next) goes back
    /// to the map while it goes on (the map then runs the turn end), else to the mission screen.
    /// </summary>
    public class FinalResultControl : ControlBase
    {
        private static readonly string[] ResourceNames = { "食料", "魔力", "資材", "資金" };

        /// <summary>True when the map is over (shown as its outcome).</summary>
        private bool _end;

        void Start()
        {
            CoreModalControl.Instance.ActiveModal(gameObject);
        }

        public override IEnumerator OnOpen()
        {
            MapDataControl map = UserDataSet.Save.mapData;
            int result = map.result;
            _end = result != 0 && map.mapstate != UIMapState.turnend;
            if (_end)
            {
                FunctionSet.Instance.gameloop.OnMapSceneEnd();
                MapText.Set(transform, "title", result == 2 ? "敗北" : "勝利");
            }
            else
            {
                MapText.Set(transform, "title", "ターン " + (UserDataSet.Save.gameData.missions + 1));
            }
            for (int i = 0; i < ResourceNames.Length; i++)
            {
                ResourceData r = UserDataSet.Save.forceData.resource[i];
                MapText.Set(transform, "resource" + i, ResourceNames[i] + " " + r.now + " (+" + r.add + ")");
            }
            yield return base.OnOpen();
        }

        public override void OnClick()
        {
            Next();
        }

        /// <summary>Back to the map while it goes on, else to the mission screen.</summary>
        public void Next()
        {
            OnlockInput();
            CoreModalControl.Instance.RestorModalGoScene(_end ? "MissionScene" : "MapScene");
        }
    }
}
