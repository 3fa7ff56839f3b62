using System;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// The map camera rig. The rig stands on the ground (y 0) and its Camera hangs hightmove above it,
/// looking down at the pitch angle, so it sees the ground a little ahead of the rig. The height
/// follows hightmove over a few frames; moves of the rig may be tweened. IsLock stops the player's
/// pan and zoom.
/// </summary>
public class MapMove2CameraHandler : MonoBehaviour
{
    [SerializeField] private Camera _camera;
    [SerializeField] private float _pitch = 60f;
    [SerializeField] private float _moveTime = 0.5f;

    public float hightmove = 40f;

    public bool IsLock;

    private float _hight = 40f;
    private float _hightBase = 40f;
    private bool _moving;

    public Camera Camera
    {
        get { return _camera; }
    }

    /// <summary>True while the rig or the height is still moving.</summary>
    public bool IsMove
    {
        get { return _moving || Math.Abs(_hight - hightmove) > 0.01f; }
    }

    private float Ahead
    {
        get { return (float)(hightmove / Math.Tan(_pitch * Math.PI / 180.0)); }
    }

    void LateUpdate()
    {
        if (_hight != hightmove)
        {
            _hight = Math.Abs(_hight - hightmove) > 0.01f ? Mathf.Lerp(_hight, hightmove, 0.3f) : hightmove;
            ApplyHight();
        }
    }

    private void ApplyHight()
    {
        if (_camera != null)
        {
            _camera.transform.localPosition = new Vector3(0, _hight, 0);
            _camera.transform.localRotation = Quaternion.Euler(_pitch, 0, 0);
        }
    }

    /// <summary>zoom: x lowest, y highest, z the starting height (also the height of HightScale 1).</summary>
    public void SetInit(Vector3 zoom)
    {
        _hightBase = zoom.z;
        hightmove = _hight = Mathf.Clamp(zoom.z, zoom.x, zoom.y);
        ApplyHight();
    }

    /// <summary>Puts the rig over v (on the ground); move tweens it there.</summary>
    public void SetPosition(Vector3 v, bool move)
    {
        v = GetScrollPosition(v);
        transform.DOKill();
        if (move)
        {
            _moving = true;
            transform.DOMove(v, _moveTime).SetEase(Ease.OutQuart).OnComplete(() => _moving = false);
        }
        else
        {
            _moving = false;
            transform.position = v;
        }
    }

    /// <summary>Puts the camera itself at v: the rig under it and the height v.y.</summary>
    public void SetPositionCamera(Vector3 v)
    {
        SetHight(v.y);
        _hight = hightmove;
        ApplyHight();
        SetPosition(v, false);
    }

    /// <summary>The rig position from which the camera looks straight at v.</summary>
    public Vector3 TopViewScroll(Vector3 v)
    {
        return new Vector3(v.x, 0, v.z - Ahead);
    }

    /// <summary>A rig position on the ground.</summary>
    public Vector3 GetScrollPosition(Vector3 v)
    {
        return new Vector3(v.x, 0, v.z);
    }

    /// <summary>The height against the starting height: a pan moves that much more when higher.</summary>
    public float HightScale()
    {
        return _hightBase != 0 ? _hight / _hightBase : 1f;
    }

    /// <summary>The width of ground the camera sees.</summary>
    public float GetUnderLength()
    {
        float fov = _camera != null ? _camera.fieldOfView : 60f;
        double distance = _hight / Math.Sin(_pitch * Math.PI / 180.0);
        return (float)(2.0 * distance * Math.Tan(fov * Math.PI / 360.0));
    }

    public void SetHight(float h)
    {
        hightmove = h;
    }

    public void SetHightAdd(float h)
    {
        hightmove += h;
    }
}
