// Stand-in for UnityEngine.UI.Graphic and MaskableGraphic (Unity engine): hold color and material; nothing is drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        private Material _material;

        public virtual Color color { get; set; } = Color.white;

        // Unity hands out a default material when none is set; here it is a blank one.
        public virtual Material material
        {
            get { return _material ?? (_material = new Material()); }
            set { _material = value; }
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }
}
