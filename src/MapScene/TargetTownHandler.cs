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
                sprite.color = dominion < 0 ? LineDrawer.NeutralColor : dominion == DataSetDef.PLYER_DOMINION ? LineDrawer.PlayerColor : LineDrawer.EnemyColor;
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
