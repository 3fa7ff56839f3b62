using System.Collections;
using DataSet;
using TMPro;
using UnityEngine;

namespace BattleSystem
{
    /// <summary>
    /// A skill plate shown by a unit while it acts (the attack, defence or environment skills that worked):
    /// placed at its beacon, it shows the skill's name after its turn in the stack and goes when the click
    /// wait is released (or after the click wait without click advance).
    /// multipleDef/multipleEnv: the stack spacing of a defender's defence and environment plates (0 single).
    /// </summary>
    public class PlateView : PanelViewBase
    {
        public int multipleDef;
        public int multipleEnv;

        private TextMeshProUGUI _text;

        private TextMeshProUGUI Label => _text = PanelParts.Part(this, _text, "Text");

        public void Init(int unit, Camera cam, GameObject parent, Transform target, Vector2 offset, BattleView bv, UnitMotionControl umc)
        {
            Init(unit, bv, umc);
            OnConvert(target, offset);
        }

        /// <summary>The plate's skill by id (its name from the passive skills, else the id).</summary>
        public void SetPlate(string id)
        {
            PassiveDataSet skill = UserDataSet.passiveDataSet.Find(a => a.id == id);
            Label.text = skill != null && !string.IsNullOrEmpty(skill.name) ? skill.name : id;
        }

        /// <param name="delay">seconds between plates of a stack</param>
        /// <param name="d">division of the unit</param>
        /// <param name="u">slot of the unit</param>
        /// <param name="c">index in the stack (-1: a recovery's single plate)</param>
        /// <param name="m">0 attack, 1 defence, 2 environment</param>
        public void Play(float delay, int d, int u, int c, int m)
        {
            int spacing = m == 1 ? multipleDef : m == 2 ? multipleEnv : 0;
            StartCoroutine(Show(delay * (Mathf.Max(c, 0) + spacing)));
        }

        private IEnumerator Show(float wait)
        {
            Label.enabled = false;
            yield return new WaitForSeconds(wait);
            OnView();
            Label.enabled = true;
            yield return new WaitForSecondsSkipFunc(view.isClick ? -1f : view.zWait, () => !view.isClickSkip);
            OnClose();
            Destroy(gameObject);
        }
    }
}
