/*
 * Holds one skill button's label, symbol and check mark, together with the tactic data and unit
 * slot that TacticalInterfaceControl stores on it; the parameterless setters blank the button.
 */
using CoreSystem;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace BattleSystem
{
    public class TacticalSelectButtonControl : MonoBehaviour
    {
        public TextMeshProUGUI levelName;
        public Image symbol;
        public Image check;

        public bool isCheck;
        public DataSet.TacticsData tacticsData;

        /// <summary>
        /// Unit slot of the unit owning this tactic, set by CreateWindow.
        /// </summary>
        public int user;

        // Start is called before the first frame update
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }

        public void SetLevelName()
        {
            levelName.text = "";
        }

        /// <summary>
        /// Greys the label for a dead unit on side 0; otherwise the label reads "[level] name".
        /// </summary>
        public void SetLevelName(int lv,string name,bool death,int domi)
        {
            if (death && domi == 0)
            {
                levelName.text = $"<color=#a9a9a9>[{lv}] {name}</color>";
            }
            else
            {
                levelName.text = $"[{lv}] {name}";
            }
        }

        public void SetSymbol()
        {
            symbol.enabled = false;
        }

        /// <summary>
        /// A null sprite hides the symbol instead of being assigned.
        /// </summary>
        public void SetSymbol(Sprite s)
        {
            if (s.IsNull())
            {
                SetSymbol();
            }
            else
            {
                symbol.sprite = s;
                symbol.enabled = true;
            }
        }

        /// <summary>
        /// Keeps isCheck equal to the check mark's visibility; Push reads isCheck to choose between
        /// clearing and selecting.
        /// </summary>
        public void SetCheck(bool b)
        {
            check.enabled = b;
            isCheck = b;
        }

        public void SetData(DataSet.TacticsData dat)
        {
            tacticsData = dat;
        }
    }
}
