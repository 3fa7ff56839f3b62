// Stand-in for UnityEngine.Renderer and SpriteRenderer (Unity engine): hold their material, sorting, sprite, flip and colour; nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        Material heldMaterial;

        public bool enabled { get; set; } = true;

        /// <summary>The renderer's material; a blank one is made on first use when none was set.</summary>
        public Material material
        {
            get => heldMaterial ?? (heldMaterial = new Material());
            set => heldMaterial = value;
        }

        public string sortingLayerName { get; set; } = "Default";

        public int sortingOrder { get; set; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }

        public bool flipX { get; set; }

        public Color color { get; set; } = Color.white;
    }
}
