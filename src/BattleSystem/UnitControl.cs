/*
 * Keeps one bobbing target marker per side: index 0 for players, index 1 for enemies.
 * CreateTargetMark must run before the other methods, because they index targetMarks directly.
 */
using System.Collections.Generic;
using DG.Tweening;
using DataSet;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static DataSet.DataSetDef;

namespace BattleSystem
{
    public class UnitControl : MonoBehaviour
    {
        public BattleCalc calc;
        public GameObject startSkillPrefab;

        [HideInInspector]
        public List<GameObject> targetMarks = new List<GameObject>();
        public List<GameObject> players;
        public List<GameObject> enemys;
        public List<GameObject> bombing;
        public List<GameObject> laserOverall;
        public List<GameObject> AttackPanel;
        public List<GameObject> SweatPrefab;
        public GameObject targetPrefab;
        public List<bool> isPlay = SetInitialize<bool>(7);

        public void CreateTargetMark()
        {
            // d 0 is the player side and d 1 the enemy side. Each new marker is parented to the
            // first alive unit among slots 0 to 3; if none is alive, it stays without a parent.
            for (int d = 0; d < 2; d++)
            {
                GameObject work = Instantiate(targetPrefab);
                for (int i = 0; i < 4; i++)
                {
                    if (calc.battleDivision[d].CheckAlive(i))
                    {
                        if (d == 0)
                        {
                            work.transform.SetParent(players[i].transform);
                            break;
                        }
                        else
                        {
                            work.transform.SetParent(enemys[i].transform);
                            break;
                        }
                    }
                }
                work.transform.localPosition = Vector3.zero;
                // Bobs 0.5 down and back every 0.25 seconds, forever, relative to where it
                // started.
                work.transform.DOLocalMoveY(-0.5f, 0.25f, false).SetLoops(-1, LoopType.Yoyo).SetRelative();
                work.SetActive(false);
                targetMarks.Add(work);
            }
        }
        public void ChangeTargetMark(int d, int u)
        {
            // A dead target is ignored, and the marker stays where it was.
            if (!calc.battleDivision[d].CheckAlive(u)) return;
            if (d == 0) targetMarks[d].transform.SetParent(players[u].transform);
            else targetMarks[d].transform.SetParent(enemys[u].transform);
            targetMarks[d].transform.localPosition = Vector3.zero;
            targetMarks[d].SetActive(true);
        }
        /// <summary>
        /// Unlike ChangeTargetMark, there is no alive check here; the enemy marker moves to slot u
        /// in any case.
        /// </summary>
        public void ShowTargetMarkEnemy(int u)
        {
            targetMarks[1].transform.SetParent(enemys[u].transform);
            targetMarks[1].transform.localPosition = Vector3.zero;
            targetMarks[1].SetActive(true);
        }
        public void HideTargetMark()
        {
            targetMarks[0].SetActive(false);
            targetMarks[1].SetActive(false);
        }
    }
}
