// Stand-in for the Camera Filter Pack asset's weather filters (CameraFilterPack_3D_Snow, _Atmosphere_Rain_Pro, _Blizzard): camera components that hold their settings; no image effect is applied.
using UnityEngine;

public class CameraFilterPack_3D_Snow : MonoBehaviour
{
    public bool _Visualize;
    public float _FixDistance;
    public float Snow_Near;
    public float Snow_Far;
    public float Fade;
    public float Intensity;
    public float Size;
    public float Speed;
    public float SnowWithoutObject;
}

public class CameraFilterPack_Atmosphere_Rain_Pro : MonoBehaviour
{
    public float Fade;
    public float Intensity;
    public float DirectionX;
    public float Size;
    public float Speed;
    public float Distortion;
    public float StormFlashOnOff;
    public float DropOnOff;
}

public class CameraFilterPack_Blizzard : MonoBehaviour
{
    public float _Speed;
    public float _Size;
    public float _Fade;
}
