/*
 * Fills the mother picker from the save's enabled heroines, one button per list position. Each
 * shown button holds its heroine's data, carries her mother value as its index and is checked when
 * she is the hire selection's heroine. Show redraws before activating the panel, so the checks
 * match the current choice.
 */
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using UnityEngine;

namespace EmployScene
{
    /// <summary>
    /// The mother picker of the employ screen: one button per open heroine, holding her
    /// HeroineData in its ExpanderData (the click goes to EmpolyControl.OnSetMother); the chosen
    /// mother is checked.
    /// </summary>
    public class MotherCanvasHandler : CoreMonoBehaviour
    {
        [SerializeField, SetComponent("panel")]
        private GameObject _panel;

        [SerializeField, SetComponent("panel/mother{0}", 14)]
        private ButtonExpander[] _mothers;

        public bool IsPanelShow
        {
            get { return _panel.activeSelf; }
        }

        private void Awake()
        {
            // The panel starts hidden, so IsPanelShow is false until Show is called.
            _panel.SetActive(false);
        }

        public void Show()
        {
            DrawUpdate();
            _panel.SetActive(true);
        }

        public void Hide()
        {
            _panel.SetActive(false);
        }

        private void DrawUpdate()
        {
            var list = UserDataSet.Save.heroineData.GetHeroineEnableIndex();
            HeroineData chosen = FunctionSet.Instance.employ.employData.heroineData;
            for (int i = 0; i < _mothers.Length; i++)
            {
                ButtonExpander button = _mothers[i];
                ExpanderData data = ExpanderParts.Own<ExpanderData>(button);
                // Heroine i goes to button i; buttons past the list's end get null and are hidden.
                HeroineData hd = i < list.Count ? list[i] : null;
                // A heroine whose spawns are not open leaves her button hidden, a gap rather than
                // a shift of later heroines.
                if (hd != null && hd.spawns.open)
                {
                    data.Set(hd);
                    // The index is the heroine's mother value, not the slot number.
                    button.buttonIndex = hd.mother;
                    button.MLabelTarget.text = hd.name;
                    button.IconTarget.sprite = AssetLoad.Resource<Sprite>("chip_face_mam_L:" + hd.iconImage);
                    button.IconTarget.enabled = true;
                    button.SetActiveCheck(hd == chosen);
                    button.gameObject.SetActive(true);
                }
                else
                {
                    // Clearing keeps a hidden button from holding a heroine from an earlier draw.
                    data.Clear();
                    button.gameObject.SetActive(false);
                }
            }
        }
    }
}
