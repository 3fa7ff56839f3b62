/*
 * When the tag changes, resets the effect dropdown to its first entry and scrolls its list back to
 * the top.
 */
using UnityEngine.UI;
using UnityEngine;

namespace BattleSystem
{
    public class EffectTagSelect : MonoBehaviour
    {
        [SerializeField]
        public EffectTestController master = null;
        [SerializeField]
        public Dropdown effectSelecter = null;

        public void OnValueChanged(int result)
        {
            effectSelecter.GetComponent<EffectSelect>().posion = 0;
            effectSelecter.GetComponent<Dropdown>().value = 0;
            // The coroutine runs on this component, and with posion 0 it sets the list's y to 0.
            StartCoroutine(effectSelecter.GetComponent<EffectSelect>().ChangePosition());
        }
    }
}
