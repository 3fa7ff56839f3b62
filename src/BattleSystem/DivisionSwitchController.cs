using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem
{
    /// <summary>A division switch of the tactics and skill windows: the faces of the division's six slots.</summary>
    public class DivisionSwitchController : MonoBehaviour
    {
        public List<Image> icons;

        private void Awake()
        {
            icons = PanelParts.Parts(this, icons, "Icon", 6);
        }

        /// <summary>One sprite per slot; a slot without one is hidden.</summary>
        public void SetIconImage(List<Sprite> sprites)
        {
            for (int i = 0; i < icons.Count; i++)
            {
                Sprite s = i < sprites.Count ? sprites[i] : null;
                icons[i].sprite = s;
                icons[i].enabled = s != null;
            }
        }
    }
}
