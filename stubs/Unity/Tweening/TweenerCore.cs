// Stand-in for DG.Tweening.Core.TweenerCore and DG.Tweening.Plugins.Options.VectorOptions (DOTween): the typed tweener the game names.
namespace DG.Tweening.Core
{
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        internal TweenerCore()
        {
        }
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct VectorOptions
    {
    }
}
