using System.Collections;
using System.Collections.Generic;
using CoreSystem.SoundManager;
using DataSet;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace MapScene
{
    /// <summary>The steps a map cue can hold; the arguments each takes are listed at MapMotionCueControl.Play.</summary>
    public enum MAPMOTIONS
    {
        PosUpdateStandbyAll,
        PosUpdate,
        LineUpdate,
        FlagUpdate,
        TownUpdate,
        FrontOpen,
        FrontCloseWaitAdd,
        Audio,
        Standby,
        StandbyAll,
        UnitMove,
        UnitMove2,
        Outside,
        Inside,
        DropShow,
        DropID,
        DropIDAll,
        Camera,
        CameraRaw,
        CameraRawPos,
        CameraTown,
    }

    /// <summary>
    /// A queue of map motions: the scene fills it (Clear, Add) and plays it with CueStartWait, each
    /// step after the one before has ended.
    /// </summary>
    public class MapMotionCueControl : MonoBehaviour
    {
        [SerializeField] private TargetDrawer _targetDrawer;
        [SerializeField] private LineDrawer _lineDrawer;
        [SerializeField] private MapMove2Handler _mapMoveHandler;

        /// <summary>The front curtains over the map (index 0 the usual one): opaque closes the view.</summary>
        [SerializeField] private Image[] _fronts;

        [SerializeField] private float _cameraTime = 0.5f;

        private readonly List<KeyValuePair<MAPMOTIONS, object[]>> _cue = new List<KeyValuePair<MAPMOTIONS, object[]>>();

        public void Clear()
        {
            _cue.Clear();
        }

        public void Add(MAPMOTIONS motion, params object[] args)
        {
            _cue.Add(new KeyValuePair<MAPMOTIONS, object[]>(motion, args));
        }

        /// <summary>Plays the queued steps in order and empties the queue.</summary>
        public IEnumerator CueStartWait()
        {
            var cue = new List<KeyValuePair<MAPMOTIONS, object[]>>(_cue);
            _cue.Clear();
            foreach (var step in cue)
            {
                CDebug.Logx(CDEnum.MAP, "Cue {0}({1})", step.Key, string.Join(",", step.Value));
                yield return Play(step.Key, step.Value);
            }
        }

        private IEnumerator Play(MAPMOTIONS motion, object[] a)
        {
            switch (motion)
            {
                // (int skipTown, int skipTown2): every other town redraws its figures and stands by.
                case MAPMOTIONS.PosUpdateStandbyAll:
                    foreach (MapTargetHandler t in Others(a))
                    {
                        t.OnPosUpdate();
                        t.UnitUpdateStandby();
                    }
                    break;
                // (int town)
                case MAPMOTIONS.PosUpdate:
                    Town(a)?.OnPosUpdate();
                    break;
                case MAPMOTIONS.LineUpdate:
                    _lineDrawer.DrawLines(UserDataSet.Save.mapData.GetEnable());
                    break;
                case MAPMOTIONS.FlagUpdate:
                    _targetDrawer.OnFlagUpdate();
                    break;
                // (int town)
                case MAPMOTIONS.TownUpdate:
                    if (Town(a) != null)
                    {
                        yield return Town(a).OnTownUpdate();
                    }
                    break;
                // (float time, float delay): the curtain clears.
                case MAPMOTIONS.FrontOpen:
                    yield return Front(0, 0f, (float)a[0], (float)a[1]);
                    break;
                // (int curtain, float time, float delay): the curtain closes and stays.
                case MAPMOTIONS.FrontCloseWaitAdd:
                    yield return Front((int)a[0], 1f, (float)a[1], (float)a[2]);
                    break;
                // (AudioClip clip)
                case MAPMOTIONS.Audio:
                    if (a[0] is AudioClip clip && clip != null)
                    {
                        SoundManager5.Instance.PlaySystem(clip);
                    }
                    break;
                // (int town)
                case MAPMOTIONS.Standby:
                    Town(a)?.UnitUpdateStandby();
                    break;
                // (int skipTown, int skipTown2)
                case MAPMOTIONS.StandbyAll:
                    foreach (MapTargetHandler t in Others(a))
                    {
                        t.UnitUpdateStandby();
                    }
                    break;
                // (int from, int to, int[] moves): the units go over to the town to.
                case MAPMOTIONS.UnitMove:
                    if (Town(a) != null && Town(a, 1) != null)
                    {
                        yield return Town(a).OnMoveUnit((int[])a[2], Town(a, 1).transform.position);
                    }
                    break;
                // (int from, int to, int[] moves): the units set out towards the town to.
                case MAPMOTIONS.UnitMove2:
                    if (Town(a) != null && Town(a, 1) != null)
                    {
                        yield return Town(a).OnMoveUnit2((int[])a[2], Town(a, 1).transform.position);
                        yield return new WaitForSeconds(1.0f);
                    }
                    break;
                // (int town, int[] moves): the units leave, or slide to their new slots.
                case MAPMOTIONS.Outside:
                    if (Town(a) != null)
                    {
                        yield return Town(a).OnOutside((int[])a[1]);
                    }
                    break;
                // (int town): the units that arrived come in.
                case MAPMOTIONS.Inside:
                    if (Town(a) != null)
                    {
                        yield return Town(a).SetUnitInside();
                    }
                    break;
                // (int index in TargetDrawer.targets): the town's units drop in.
                case MAPMOTIONS.DropShow:
                    yield return _targetDrawer.targets[(int)a[0]].SetUnitDropsShow();
                    break;
                // (int town, int slot): a unit drops in at slot and later ones.
                case MAPMOTIONS.DropID:
                    if (Town(a) != null)
                    {
                        yield return Town(a).SetUnitDrops((int)a[1] + 1);
                    }
                    break;
                // (int town): every unit of the town drops in again.
                case MAPMOTIONS.DropIDAll:
                    if (Town(a) != null)
                    {
                        yield return Town(a).SetUnitDrops(true);
                    }
                    break;
                // (Vector3 rig): the camera moves there.
                case MAPMOTIONS.Camera:
                    _mapMoveHandler.SetCamera((Vector3)a[0], false);
                    yield return new WaitForSeconds(_cameraTime);
                    break;
                // (Vector3 v): the camera height becomes v.y at once.
                case MAPMOTIONS.CameraRaw:
                    _mapMoveHandler.Camera.SetHight(((Vector3)a[0]).y);
                    break;
                // (Vector3 v): the camera rig jumps over v.
                case MAPMOTIONS.CameraRawPos:
                    _mapMoveHandler.SetCamera((Vector3)a[0], true);
                    break;
                // (Vector3 town position): the camera moves to look at the town.
                case MAPMOTIONS.CameraTown:
                    _mapMoveHandler.SetCamera(_mapMoveHandler.Camera.TopViewScroll((Vector3)a[0]), false);
                    yield return new WaitForSeconds(_cameraTime);
                    break;
            }
        }

        private MapTargetHandler Town(object[] a, int i = 0)
        {
            return _targetDrawer.GetTarget((int)a[i]);
        }

        private IEnumerable<MapTargetHandler> Others(object[] a)
        {
            var skip = new List<int>();
            foreach (object o in a)
            {
                skip.Add((int)o);
            }
            return _targetDrawer.targets.FindAll(t => !skip.Contains(t.mapData.id));
        }

        private IEnumerator Front(int n, float alpha, float time, float delay)
        {
            if (delay > 0)
            {
                yield return new WaitForSeconds(delay);
            }
            if (_fronts == null || n >= _fronts.Length || _fronts[n] == null)
            {
                yield return new WaitForSeconds(time);
                yield break;
            }
            Image front = _fronts[n];
            front.gameObject.SetActive(true);
            front.DOKill();
            front.DOFade(alpha, time);
            yield return new WaitForSeconds(time);
            front.gameObject.SetActive(alpha > 0f);
        }
    }
}
