using UnityEngine;


namespace Cyvotor
{
    internal class SortingLayerAttribute : PropertyAttribute
    {
    }

	/// <summary>
	/// Also runs in the editor, so inspector edits apply straight to the renderers.
	/// </summary>
	[ExecuteInEditMode]
	[RequireComponent(typeof(Renderer))]
    public class SortingLayer : MonoBehaviour
    {
        // The sorting layer to use with renderer component
        [SerializeField]
        [SortingLayerAttribute]
        private string layerName = "Default";

        // The order value for current sorting layer
        [SerializeField]
        private int orderInLayer = 0;

        // Reference to the Renderer component attached on gameobject
        private Renderer _renderer;

		/// <summary>
		/// The serialized values are pushed through the setters so every renderer on the object
		/// picks them up.
		/// </summary>
		void Awake () {
			LayerName = layerName;
			OrderInLayer = orderInLayer;
        }

        void OnValidate() {
			LayerName = layerName;
			OrderInLayer = orderInLayer;
		}

		public string LayerName {
			get{
				return layerName;
			}
			set {
				layerName = value;
				// All renderers on the GameObject receive the layer, not just the first one.
				foreach (var r in GetComponents<Renderer> ()) {
					r.sortingLayerName = layerName;
				}
			}
		}

		public int OrderInLayer {
			get {
				return orderInLayer;
			}
			set {
				orderInLayer = value;
				foreach (var r in GetComponents<Renderer> ()) {
					r.sortingOrder = orderInLayer;
				}
			}
		}
    }
}
