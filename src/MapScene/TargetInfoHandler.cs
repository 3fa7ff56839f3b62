using DataSet;
using UnityEngine;

namespace MapScene
{
    /// <summary>The small panel over a unit figure: the division's name and its HP.</summary>
    public class TargetInfoHandler : MonoBehaviour
    {
        public DivisionData division { get; private set; }

        public void SetData(DivisionData d)
        {
            division = d;
            gameObject.SetActive(d != null);
            if (d != null)
            {
                MapText.Set(transform, "name", d.unique);
                MapText.Set(transform, "hp", d.HP + "/" + d.MAXHP);
            }
        }
    }
}
