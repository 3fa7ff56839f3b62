/*
 * Shows one versus panel at a time. Each call refills the Side, Left and Right texts of Window and
 * starts a coroutine that hides it after a delay scaled by the view's xWait. _show holds that
 * running hide, so a new panel stops the old timer before it can close the new panel early.
 */
using System.Collections;
using DataSet;
using TMPro;
using UnityEngine;

namespace BattleSystem
{
    /// <summary>
    /// The versus panel before an action (when the option shows it): the attacking side and the two units
    /// face to face (job, name, HP, status). It stays until the next panel or for a while.
    /// </summary>
    public class VersusPanelControl : MonoBehaviour
    {
        [SerializeField]
        private BattleView view;

        private Coroutine _show;

        public void CreatePanel(VersusPanelCode code)
        {
            // With no view set, the panel is always shown.
            if (view != null && !view.viewVersus)
            {
                return;
            }
            if (_show != null)
            {
                StopCoroutine(_show);
            }
            Transform window = PanelParts.Child(transform, "Window");
            window.gameObject.SetActive(true);
            PanelParts.Part<TextMeshProUGUI>(window, null, "Side").text = code.side == 0 ? "自軍の攻撃" : "敵軍の攻撃";
            for (int i = 0; i < 2; i++)
            {
                // Left takes the first unit and Right the second; a missing unit leaves its side
                // blank.
                PanelParts.Part<TextMeshProUGUI>(window, null, i == 0 ? "Left" : "Right").text = i < code.units.Count ? Describe(code.units[i]) : "";
            }
            // With an xWait of 1.5 the panel stays 3 seconds; without a view it stays 2 seconds.
            _show = StartCoroutine(Hide(window.gameObject, 2f * (view != null ? view.xWait : 1f)));
        }

        private static string Describe(VersusPanelCode.VsUnitInfo unit)
        {
            // An undefined job value gives no job word rather than a number.
            string job = System.Enum.IsDefined(typeof(DataSetDef.ENUM_JOB), unit.job) ? ((DataSetDef.ENUM_JOB)unit.job).ToString() : "";
            string hp = unit.hp.Count >= 2 ? $" HP {unit.hp[0]}/{unit.hp[1]}" : "";
            string status = "";
            for (int i = 0; i < unit.status.Count && i < UnitStatusControl.StatusNames.Length; i++)
            {
                status += " " + UnitStatusControl.StatusNames[i] + unit.status[i];
            }
            return $"{job} {unit.unique}{hp}{status}".Trim();
        }

        private IEnumerator Hide(GameObject window, float time)
        {
            yield return new WaitForSeconds(time);
            window.SetActive(false);
            _show = null;
        }
    }
}
