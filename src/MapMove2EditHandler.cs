/*
 * Turns mouse and touch input over a UI panel into camera panning and mouse-wheel zoom, and offers
 * coroutines that move, shake or change the field of view of the camera with DOTween tweens. Each
 * frame Update checks that the parent canvas's GraphicRaycaster is enabled. It then passes the
 * mouse state and the first touch to handlers that record a start point and rebuild the camera
 * position from the offset to it, clamping x and z to one of two rectangles. Start must run first,
 * because it caches the panel rect and the screen-to-reference ratio that hit testing uses.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;


public class MapMove2EditHandler : MonoBehaviour
{
    [SerializeField] private float _moves = 2;
    [SerializeField] private float _zooms = 2;

    [SerializeField] private MapMove2CameraHandler _camera;
    [SerializeField] private Slider _slider;

    [SerializeField] private Vector2 _CenterZoom = new Vector2(0, 0);
    /// <summary>
    /// The x and y components are the minimum and maximum height used for clamping and for the
    /// slider mapping, and the whole vector is passed to SetInit.
    /// </summary>
    [SerializeField] private Vector3 _limitZoom = new Vector3(20, 60, 40);
    [SerializeField] private bool _limitZoomEnable = false;
    /// <summary>
    /// The rect's x/y axes bound world x/z, and SetLimitBase rebuilds it from points.
    /// </summary>
    [SerializeField] private Rect _limitBaseRect = new Rect(-1000, -1000, 2000, 2000);
    [SerializeField] private bool _limitBaseEnable = false;
    [SerializeField] private Rect _limitRect = new Rect(-1000, -1000, 2000, 2000);
    [SerializeField] private bool _limitEnable = false;

    [SerializeField] private Vector3 _limitTest = Vector3.zero;
    [SerializeField] private bool _zoomEnable = false;

    [SerializeField] private UnityEvent _BeginDrag = null;
    [SerializeField] private UnityEvent _EndDrag = null;
    [SerializeField] private UnityEvent _PointerClick = null;
    [SerializeField] private UnityEvent _PointerEnter = null;
    [SerializeField] private UnityEvent _PointerExit = null;

    public Vector3 startPos;
    public Vector2 mousePos;
    float scale;
    float backDist;
    Vector3 startPinch;
    public bool zoomStart = false;
    Rect _rect;
    Vector2 _refpar;
    Canvas _Canvas;
    CanvasScaler _CanvasScaler;
    GraphicRaycaster _GraphicRaycaster;
    [SerializeField] private bool _drugStart = false;
    [SerializeField] private bool _touchStart = false;
    [SerializeField] private bool _drugLock = false;

    UnityEngine.EventSystems.EventSystem _eventSystem;

    [SerializeField] private Vector3 _startPs = Vector3.zero;

    Vector3 _nowpos;

    /// <summary>
    /// lmt is read only when the matching flag is set: indices 0 to 3 give xMin, xMax, yMin and
    /// yMax, and 4 to 5 give the zoom min and max. With both flags off, lmt is never touched. cnt,
    /// if given, needs at least two entries.
    /// </summary>
    public void SetLimit(System.Collections.Generic.List<float> cnt, System.Collections.Generic.List<float> lmt)
    {
        if(cnt != null)
        {
            _CenterZoom.x = cnt[0];
            _CenterZoom.y = cnt[1];
        }
        if (_limitZoomEnable)
        {
            _limitZoom.x = lmt[4];
            _limitZoom.y = lmt[5];
        }
        if (_limitEnable)
        {
            _limitRect.xMin = lmt[0];
            _limitRect.xMax = lmt[1];
            _limitRect.yMin = lmt[2];
            _limitRect.yMax = lmt[3];
        }
    }

    public void SetLimitRect(System.Collections.Generic.List<float> lmt)
    {
        _limitRect.xMin = lmt[0];
        _limitRect.xMax = lmt[1];
        _limitRect.yMin = lmt[2];
        _limitRect.yMax = lmt[3];
    }

    /// <summary>
    /// Restores the same -1000..1000 square as the field's initial value.
    /// </summary>
    public void SetLimitRectReset()
    {
        _limitRect.x = -1000;
        _limitRect.y = -1000;
        _limitRect.width = 2000;
        _limitRect.height = 2000;
    }

    /// <summary>
    /// Builds a bounding box of the points' x and z, starting from a zero rect, so the origin is
    /// always inside it. For example, (5,0,10) and (20,0,-3) give x 0..20 and z -3..10.
    /// </summary>
    public void SetLimitBase(System.Collections.Generic.List<Vector3> lmt)
    {
        if (_limitBaseEnable)
        {
            _limitBaseRect.xMin = 0;
            _limitBaseRect.xMax = 0;
            _limitBaseRect.yMin = 0;
            _limitBaseRect.yMax = 0;
            for (int i = 0; i < lmt.Count; i++)
            {
                Vector3 p = lmt[i];
                if (_limitBaseRect.xMin > p.x)
                    _limitBaseRect.xMin = p.x;
                if (_limitBaseRect.xMax < p.x)
                    _limitBaseRect.xMax = p.x;
                if (_limitBaseRect.yMin > p.z)
                    _limitBaseRect.yMin = p.z;
                if (_limitBaseRect.yMax < p.z)
                    _limitBaseRect.yMax = p.z;
            }
        }
    }

    void Awake()
    {
    }

    /// <summary>
    /// Reads the Canvas from the parent transform. _rect and _refpar are computed once here, so
    /// they reflect the screen size at startup.
    /// </summary>
    void Start()
    {
        _Canvas = transform.parent.GetComponent<Canvas>();
        _CanvasScaler = _Canvas.GetComponent<CanvasScaler>();
        _GraphicRaycaster = _Canvas.GetComponent<GraphicRaycaster>();
        _rect = GetSizeDeltaRect();
        _refpar = GetScreen2Ref();

        // The start position goes to the camera without passing through the limit clamps.
        _camera.SetInit(_limitZoom);
        _camera.SetPosition(_startPs, false);
    }

    void Update()
    {
        if (_drugLock == true)
            return;

        if (RaycasterTest() == true)
        {
            // UpdateのCheck経由でBeginDragしている。
            OnDrugScroll2(Input.mousePosition);
            OnDrugScrollTouch(Input.touchCount);

            if (_zoomEnable == true)
            {
                OnDrugZoom();
            }
        }
        else
        {
            // Clearing these while raycasting is off makes the next press start a new drag instead
            // of continuing an old one.
            _drugStart = false;
            _touchStart = false;
        }
    }

    void LateUpdate()
    {
        if (zoomStart == true)
        {
            UpdateSlider();
        }
    }

    /// <summary>
    /// Returns false when the canvas has no GraphicRaycaster.
    /// </summary>
    bool RaycasterTest()
    {
        bool _test = false;

        if (_GraphicRaycaster != null)
        {
            _test = _GraphicRaycaster.enabled;
        }

        return _test;
    }

    Rect GetSizeDeltaRect()
    {
        Rect _sizeRect = new Rect();
        RectTransform _rectTra = GetComponent<RectTransform>();
        if (_rectTra != null)
        {
            // The rect's corner is anchoredPosition and its size is sizeDelta, both in canvas
            // reference units.
            _sizeRect = new Rect(_rectTra.anchoredPosition, _rectTra.sizeDelta);
        }
        return _sizeRect;
    }

    Vector2 GetScreen2Ref()
    {
        Vector2 _refer = Vector2.zero;

        if (_CanvasScaler != null)
        {
            Vector2 _reso = _CanvasScaler.referenceResolution;
            _refer.x = _reso.x / Screen.width;
            _refer.y = _reso.y / Screen.height;
        }

        return _refer;
    }

    /// <summary>
    /// Converts screen pixels to reference units before testing. For example, with a 1920x1080
    /// reference on a 960x540 screen, _refpar is (2,2) and a point at (100,50) is tested as
    /// (200,100).
    /// </summary>
    bool CheckRectPosition(Vector2 v)
    {
        v.x = v.x * _refpar.x;
        v.y = v.y * _refpar.y;

        return _rect.Contains(v);
    }

    /// <summary>
    /// Both drag paths compute an absolute position from this start pair rather than adding
    /// per-frame deltas, so drift does not build up.
    /// </summary>
    void DrugScrollBegin(Vector3 pos)
    {
        _startPos = pos;
        _startPosCam = _camera.transform.position;
    }

    /// <summary>
    /// Used for touch. Screen y maps to world z, and the delta is start minus current, so the
    /// camera moves against the finger and the map follows it. Both clamps are applied in turn.
    /// </summary>
    void DrugScroll(Vector3 pos)
    {
        Vector3 _delta = _startPos - pos;
        Vector3 _camPos = _startPosCam;
        _camPos.x += (_delta.x / _moves) * _camera.HightScale();
        _camPos.z += (_delta.y / _moves) * _camera.HightScale();
        _camPos = _camera.GetScrollPosition(_camPos);
        _camPos = PosCorrectionBase(_camPos);
        _camPos = PosCorrection(_camPos);
        _camera.transform.position = _camPos;
    }

    void DrugScroll2(Vector3 pos)
    {
        Vector3 _delta = _startPos - pos;
        Vector3 _camPos = _startPosCam;
        float _len = _camera.GetUnderLength();

        // The drag is normalised by screen size. For example, a 192 px drag left on a 1920 px
        // screen with an under-length of 50 and _moves 2 gives 0.1*50*2 = 10 units along +x.
        _camPos.x += (_delta.x / Screen.width) * _len * _moves;
        _camPos.z += (_delta.y / Screen.height) * _len * _moves;
        _camPos = PosCorrectionC(_camPos);
        _camPos = _camera.GetScrollPosition(_camPos);
        _camera.SetPosition(_camPos, false);
    }

    /// <summary>
    /// Leaving the rect or releasing the button clears _drugStart, so coming back in starts a fresh
    /// drag.
    /// </summary>
    void OnDrugScroll(Vector2 pos)
    {
        if (Input.GetMouseButton(0))
        {
            if (CheckRectPosition(pos) == true)
            {
                if (_drugStart == false)
                {
                    DrugScrollBegin(pos);
                    _drugStart = true;
                }
                else if (_drugStart == true)
                {
                    DrugScroll2(pos);
                }
            }
            else
            {
                _drugStart = false;
            }
        }
        else
        {
            _drugStart = false;
        }
    }

    /// <summary>
    /// Set only by a press that lands inside the panel, so drags that start outside are ignored.
    /// </summary>
    bool _startMovePos = false;

    void OnDrugScroll2(Vector2 pos)
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (CheckRectPosition(pos) == true)
            {
                _startMovePos = true;
                _BeginDrag?.Invoke();
                DrugScrollBegin(pos);
            }
        }
        else if (Input.GetMouseButton(0))
        {
            // Leaving the panel pauses the drag without ending it. Because the position is
            // absolute from the start point, coming back in jumps to match the pointer.
            if (CheckRectPosition(pos) == true && _startMovePos == true)
            {
                DrugScroll2(pos);
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            _startMovePos = false;
        }
    }

    void OnDrugZoom()
    {
        float _wheel = Input.GetAxis("Mouse ScrollWheel");
        DrugZoom(_wheel);
    }

    /// <summary>
    /// Only the sign of the wheel matters: each step is ±_zooms. hightmove is clamped on every
    /// call, even when the wheel is idle.
    /// </summary>
    void DrugZoom(float scroll)
    {
        if (scroll > 0f)
        {
            _camera.SetHightAdd(_zooms);
        }
        else if (scroll < 0f)
        {
            _camera.SetHightAdd(-_zooms);
        }

        _camera.SetHight(Mathf.Clamp(_camera.hightmove, _limitZoom.x, _limitZoom.y));
    }

    /// <summary>
    /// Only the first touch is read. It shares _startPos and _startPosCam with the mouse path.
    /// </summary>
    void OnDrugScrollTouch(int tc)
    {
        if (tc >= 1)
        {
            Touch t = Input.GetTouch(0);
            Vector2 p = t.position;

            if (CheckRectPosition(p) == true)
            {
                if (t.phase == TouchPhase.Began)
                {
                    DrugScrollBegin(p);
                }
                else if (t.phase == TouchPhase.Moved)
                {
                    DrugScroll(p);
                }
            }
        }
    }

    /// <summary>
    /// Starts a shake on the camera transform (strength 5, vibrato 50, randomness 90) and returns
    /// at once while the tween runs on its own.
    /// </summary>
    public IEnumerator MoveCameraFix(float t, bool b = false, Ease e = Ease.OutQuart)
    {
        Debug.LogFormat("MoveCameraFix {0}", transform.position);
        _camera.transform.DOShakePosition(t, 5F, 50, 90F, false, true).SetEase(e);
        yield break;
    }

    Vector3 _startPos;
    Vector3 _startPosCam;

    /// <summary>
    /// Snaps to the clamped position right away, then waits t. Unlike MoveCameraWait, it does not
    /// pass through GetScrollPosition.
    /// </summary>
    public IEnumerator MoveCamera(Vector3 v, float t, bool b = false, Ease e = Ease.OutQuart)
    {
        v = PosCorrectionC(v);
        _camera.transform.position = v;
        yield return new WaitForSeconds(t);
    }

    /// <summary>
    /// When w is false, the coroutine yields a single frame and the tween keeps running afterwards.
    /// </summary>
    public IEnumerator MoveCameraWait(Vector3 v, float t = 0, bool w = true, Ease e = Ease.OutQuart)
    {
        v = PosCorrectionC(v);
        v = _camera.GetScrollPosition(v);
        Debug.LogFormat("MoveCamera {0} -> {1}", transform.position, v);
        _camera.transform.DOMove(v, t).SetEase(e);
        if (w == true)
        {
            yield return new WaitForSeconds(t);
        }
        else
        {
            yield return null;
        }
    }

    public IEnumerator FovCameraWait(float v = 1F, float t = 0, bool w = true, Ease e = Ease.OutQuart)
    {
        Debug.LogFormat("MoveCamera {0} -> {1}", transform.position, v);
        // Tweens the field of view of the Camera component found on _camera.Camera.
        _camera.Camera.GetComponent<Camera>().DOFieldOfView(v, t).SetEase(e);
        if (w == true)
        {
            yield return new WaitForSeconds(t);
        }
        else
        {
            yield return null;
        }
    }

    public IEnumerator MoveCamera(Vector3 v0, Vector3 v1, float t)
    {
        // Moves toward the midpoint of the two positions.
        Vector3 v = Vector3.Lerp(v0, v1, 0.5f);

        v = PosCorrectionC(v);
        v = _camera.GetScrollPosition(v);
        _camera.transform.DOMove(v, t).SetEase(Ease.OutQuart);
        yield return new WaitForSeconds(t);
    }

    /// <summary>
    /// Sets the position directly, with no clamping.
    /// </summary>
    public void SetCamera(Vector3 v, bool b = false)
    {
        _camera.transform.position = v;
    }

    public void SetPositionCamera(Vector3 v, bool b = false)
    {
        _camera.SetPositionCamera(v);
    }

    /// <summary>
    /// Applies only one rectangle: the base rect when it is enabled, otherwise _limitRect. Touch
    /// drags instead apply both in sequence.
    /// </summary>
    public Vector3 PosCorrectionC(Vector3 v)
    {
        if (_limitBaseEnable)
            return PosCorrectionBase(v);
        return PosCorrection(v);
    }

    public Vector3 PosCorrectionBase(Vector3 v)
    {
        v.x = Mathf.Clamp(v.x, _limitBaseRect.xMin, _limitBaseRect.xMax);
        v.z = Mathf.Clamp(v.z, _limitBaseRect.yMin, _limitBaseRect.yMax);
        return v;
    }

    public Vector3 PosCorrection(Vector3 v)
    {
        v.x = Mathf.Clamp(v.x, _limitRect.xMin, _limitRect.xMax);
        v.z = Mathf.Clamp(v.z, _limitRect.yMin, _limitRect.yMax);
        return v;
    }

    public void UpdateSlider()
    {
        float _move = _camera.hightmove;
        // Maps height to 0..1. For example, with limits 20..60, a height of 40 gives 0.5.
        // ScrollPosY does the reverse mapping.
        _slider.value = Mathf.InverseLerp(_limitZoom.x, _limitZoom.y, _move);
    }

    public Vector3 GetTargetPosision()
    {
        Vector3 _pos = new Vector3();

        _pos.x = _camera.transform.position.x;
        // The y component carries the camera's height value, not its transform y.
        _pos.y = _camera.hightmove;
        _pos.z = _camera.transform.position.z;
        return _pos;
    }

    public void SetTargetPosision(Vector3 v)
    {
        _camera.SetHight(v.y);
        // The transform's y is set to 0, and the height travels through SetHight instead.
        _camera.transform.position = new Vector3(v.x, 0, v.z);
    }

    public void ScrollPosY(float f)
    {
        // For example, f = 0.25 with limits 20..60 sets a height of 30.
        _camera.SetHight(Mathf.Lerp(_limitZoom.x, _limitZoom.y, f));
    }
}
