using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace MapScene
{
    /// <summary>
    /// The player's hold on the map camera: pan by dragging and zoom by the wheel (once zoomStart is
    /// set and while the camera is not locked), kept inside the map's limit rect; the slider shows the
    /// height. Positions it hands out and takes carry the height in y.
    /// </summary>
    public class MapMove2Handler : MonoBehaviour
    {
        [SerializeField] private MapMove2CameraHandler _camera;
        [SerializeField] private Slider _slider;
        [SerializeField] private float _moves = 2f;
        [SerializeField] private float _zooms = 2f;
        [SerializeField] private Vector3 _limitZoom = new Vector3(20, 60, 40);

        public bool zoomStart;

        private Rect _limitRect = new Rect(-1000, -1000, 2000, 2000);
        private Vector3 _dragStart;
        private Vector3 _dragCamera;
        private bool _dragging;

        public MapMove2CameraHandler Camera
        {
            get { return _camera; }
        }

        /// <summary>Where the camera is: the rig's x and z with the height in y.</summary>
        public Vector3 TargetPosision
        {
            get
            {
                Vector3 p = _camera.transform.position;
                return new Vector3(p.x, _camera.hightmove, p.z);
            }
        }

        public float TargetHightMove
        {
            get { return _camera.hightmove; }
        }

        private bool CanMove
        {
            get { return zoomStart && !_camera.IsLock; }
        }

        void Start()
        {
            _camera.SetInit(_limitZoom);
        }

        void LateUpdate()
        {
            if (zoomStart && _slider != null)
            {
                _slider.value = Mathf.InverseLerp(_limitZoom.x, _limitZoom.y, _camera.hightmove);
            }
        }

        /// <summary>lmt: the x range (two values) then the z range (two values), in either order.</summary>
        public void SetLimitRect(List<float> lmt)
        {
            float xMin = Mathf.Min(lmt[0], lmt[1]);
            float yMin = Mathf.Min(lmt[2], lmt[3]);
            _limitRect = new Rect(xMin, yMin, Mathf.Max(lmt[0], lmt[1]) - xMin, Mathf.Max(lmt[2], lmt[3]) - yMin);
        }

        private Vector3 Limit(Vector3 v)
        {
            v.x = Mathf.Clamp(v.x, _limitRect.xMin, _limitRect.xMax);
            v.z = Mathf.Clamp(v.z, _limitRect.yMin, _limitRect.yMax);
            return v;
        }

        /// <summary>Back to a position from TargetPosision; immediate skips the move.</summary>
        public void SetTargetPosision(Vector3 v, bool immediate)
        {
            _camera.SetHight(Mathf.Clamp(v.y, _limitZoom.x, _limitZoom.y));
            _camera.SetPosition(Limit(new Vector3(v.x, 0, v.z)), !immediate);
        }

        /// <summary>Moves the rig to v (e.g. from Camera.TopViewScroll); immediate skips the move.</summary>
        public void SetCamera(Vector3 v, bool immediate)
        {
            _camera.SetPosition(Limit(v), !immediate);
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            _dragging = CanMove;
            _dragStart = Input.mousePosition;
            _dragCamera = _camera.transform.position;
        }

        /// <summary>The map follows the pointer: a drag over the whole screen moves _moves screen widths of ground.</summary>
        public void OnDrag(PointerEventData eventData)
        {
            if (!_dragging || !CanMove)
            {
                return;
            }
            Vector3 d = _dragStart - Input.mousePosition;
            float length = _camera.GetUnderLength();
            Vector3 p = _dragCamera;
            p.x += d.x / Screen.width * length * _moves;
            p.z += d.y / Screen.height * length * _moves;
            _camera.SetPosition(Limit(p), false);
        }

        /// <summary>Each wheel step lowers (forward) or raises (back) the camera by _zooms.</summary>
        public void OnScroll(PointerEventData eventData)
        {
            if (!CanMove)
            {
                return;
            }
            float wheel = Input.GetAxis("Mouse ScrollWheel");
            if (wheel > 0f)
            {
                _camera.SetHightAdd(-_zooms);
            }
            else if (wheel < 0f)
            {
                _camera.SetHightAdd(_zooms);
            }
            _camera.SetHight(Mathf.Clamp(_camera.hightmove, _limitZoom.x, _limitZoom.y));
        }
    }
}
