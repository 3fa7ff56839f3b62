using DataSet;
using TMPro;
using UnityEngine;

namespace MapScene
{
    /// <summary>The small panel over a unit figure: the division's name and its HP.</summary>
    public class TargetInfoHandler : MonoBehaviour
    {
        public DivisionData division { get; private set; }

        private TextMeshProUGUI _name;
        private TextMeshProUGUI _hp;

        private TextMeshProUGUI Label(ref TextMeshProUGUI label, string child)
        {
            if (label == null)
            {
                Transform t = transform.Find(child);
                label = t != null ? t.GetComponent<TextMeshProUGUI>() : null;
            }
            return label;
        }

        public void SetData(DivisionData d)
        {
            division = d;
            gameObject.SetActive(d != null);
            if (d == null)
            {
                return;
            }
            TextMeshProUGUI name = Label(ref _name, "name");
            if (name != null)
            {
                name.text = d.unique;
            }
            TextMeshProUGUI hp = Label(ref _hp, "hp");
            if (hp != null)
            {
                hp.text = d.HP + "/" + d.MAXHP;
            }
        }
    }
}
