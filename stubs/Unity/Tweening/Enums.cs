// Stand-in for DOTween's Ease, LoopType, RotateMode and TweenCallback (DG.Tweening): the values the game names.
namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Linear,
        InOutSine,
        OutQuad,
        InOutQuad,
        OutCubic,
        OutQuart,
        InOutQuart,
        OutQuint,
        InExpo,
        OutExpo,
        InBack,
        OutBack,
        OutBounce
    }

    public enum LoopType
    {
        Restart,
        Yoyo
    }

    public enum RotateMode
    {
        /// <summary>Turns the shortest way to the end angles.</summary>
        Fast,
        /// <summary>Turns through the whole difference, past 360 degrees if asked.</summary>
        FastBeyond360
    }
}
