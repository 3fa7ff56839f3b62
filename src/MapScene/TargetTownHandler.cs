using DataSet;
using UnityEngine;

namespace MapScene
{
    /// <summary>
    /// The town of a map location: the model of its structure (child "structure_n", "head_n" for a
    /// head town), tinted by its owner, and its select mark (child "select").
    /// </summary>
    public class TargetTownHandler : MonoBehaviour
    {
        private static readonly Color PlayerColor = new Color(0.4f, 0.6f, 1f, 1f);
        private static readonly Color EnemyColor = new Color(1f, 0.4f, 0.4f, 1f);
        private static readonly Color NeutralColor = new Color(0.7f, 0.7f, 0.7f, 1f);

        private GameObject _town;

        /// <summary>The model shown for the town's structure.</summary>
        public GameObject Town
        {
            get { return _town; }
        }

        public Collider Collider
        {
            get { return GetComponent<Collider>(); }
        }

        public void SetTown(int structure, int dominion, bool head)
        {
            if (_town != null)
            {
                _town.SetActive(false);
            }
            Transform model = transform.Find((head ? "head_" : "structure_") + structure);
            _town = model != null ? model.gameObject : null;
            if (_town == null)
            {
                return;
            }
            _town.SetActive(true);
            SpriteRenderer sprite = _town.GetComponent<SpriteRenderer>();
            if (sprite != null)
            {
                sprite.color = dominion < 0 ? NeutralColor : dominion == DataSetDef.PLYER_DOMINION ? PlayerColor : EnemyColor;
            }
        }

        public void SelectMark(bool b)
        {
            Transform mark = transform.Find("select");
            if (mark != null)
            {
                mark.gameObject.SetActive(b);
            }
        }
    }
}
