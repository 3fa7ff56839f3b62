using UnityEngine;

namespace MapScene
{
    /// <summary>
    /// The root of a map's scenery scene: shows the look of the time slot (the dayniteObjects entry of
    /// that slot, 0 day, 1 night) and turns off the scenery outside the playing area.
    /// </summary>
    public class MapDayniteHandler : MonoBehaviour
    {
        [SerializeField] private GameObject[] _dayniteObjects;

        /// <summary>Scenery (direct children) standing outside area (x, z) is turned off.</summary>
        public void OptimaizeMap4(Rect area)
        {
            foreach (Transform child in transform)
            {
                if (System.Array.IndexOf(_dayniteObjects, child.gameObject) >= 0)
                {
                    continue;
                }
                Vector3 p = child.position;
                child.gameObject.SetActive(area.Contains(new Vector2(p.x, p.z)));
            }
        }

        public void SetDaynite(int time)
        {
            for (int i = 0; i < _dayniteObjects.Length; i++)
            {
                _dayniteObjects[i].SetActive(i == time);
            }
        }
    }
}
