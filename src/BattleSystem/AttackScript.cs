using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace BattleSystem
{
    /// <summary>
    /// A unit's speech board: placed at the unit's beacon, it shows the speaker and the line (script[0] and
    /// script[1]) for a while, then goes. Scaling mirrors (negative x) and enlarges it, for range counters.
    /// </summary>
    public class AttackScript : PanelViewBase
    {
        private TextMeshProUGUI _speaker;
        private TextMeshProUGUI _line;

        public void Init(Camera cam, GameObject parent, Transform beacon, Vector2 offset, BattleView bv)
        {
            view = bv;
            OnConvert(beacon, offset);
        }

        public void Scaling(float x, float y)
        {
            transform.localScale = new Vector3(x < 0f ? x - 1f : x + 1f, 1f + y, 1f);
        }

        /// <summary>The line said in an action.</summary>
        public IEnumerator View(List<string> script)
        {
            yield return Say(script, 2f);
        }

        /// <summary>The line said at an encounter.</summary>
        public IEnumerator EncountView(List<string> script)
        {
            yield return Say(script, 3f);
        }

        private IEnumerator Say(List<string> script, float time)
        {
            _speaker = PanelParts.Part(this, _speaker, "Speaker");
            _line = PanelParts.Part(this, _line, "Line");
            _speaker.text = script.Count > 0 ? script[0] : "";
            _line.text = script.Count > 1 ? script[1] : "";
            OnView();
            yield return new WaitForSeconds(time * (view != null ? view.xWait : 1f));
            Destroy(gameObject);
        }
    }
}
