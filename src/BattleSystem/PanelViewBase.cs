using DG.Tweening;
using UnityEngine;

namespace BattleSystem
{
    /// <summary>
    /// A battle plate (damage numbers, skill plates) shown at a unit's beacon: Init ties it to the view and
    /// the unit's motion, OnConvert puts it at the beacon plus an offset. The beacon's position is used as
    /// it is, so the camera and canvas of SetCamera are not needed.
    /// </summary>
    public class PanelViewBase : MonoBehaviour
    {
        protected BattleView view;
        protected UnitMotionControl unitMotion;
        private Transform _target;
        private Vector2 _offset;

        public void Init(int unit, BattleView bv, UnitMotionControl umc)
        {
            view = bv;
            unitMotion = umc;
        }

        public void SetCamera(Camera cam, GameObject parent)
        {
        }

        /// <summary>Places the plate at the target's position, moved by offset.</summary>
        public void OnConvert(Transform target, Vector2 offset)
        {
            _target = target;
            _offset = offset;
            if (target == null)
            {
                return;
            }
            transform.position = target.position;
            transform.localPosition += (Vector3)offset;
        }

        /// <summary>Shows the plate where its target now is.</summary>
        public void OnView()
        {
            OnConvert(_target, _offset);
        }

        /// <summary>Lifts the plate by dy.</summary>
        public void MoveDamagePanel(int dy)
        {
            if (dy == 0)
            {
                return;
            }
            transform.DOLocalMoveY(transform.localPosition.y + dy, 0.3f);
        }

        /// <summary>The plate is gone: it leaves its unit's list.</summary>
        public void OnClose()
        {
            if (unitMotion != null)
            {
                unitMotion.DelPlateList(gameObject);
            }
        }
    }
}
