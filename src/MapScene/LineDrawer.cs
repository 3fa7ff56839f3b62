using System.Collections.Generic;
using DataSet;
using UnityEngine;

namespace MapScene
{
    /// <summary>
    /// The roads between linked towns: one line object ("line_a_b", a stretched sprite) per link,
    /// coloured by the sides of its two towns, highlighted for the moves of a selection.
    /// </summary>
    public class LineDrawer : MonoBehaviour
    {
        /// <summary>The sides' colours on the map (roads, towns, division names).</summary>
        internal static readonly Color PlayerColor = new Color(0.4f, 0.6f, 1f, 1f);
        internal static readonly Color EnemyColor = new Color(1f, 0.4f, 0.4f, 1f);
        internal static readonly Color NeutralColor = new Color(0.7f, 0.7f, 0.7f, 1f);
        private static readonly Color FrontColor = new Color(1f, 0.9f, 0.3f, 1f);
        private static readonly Color MoveColor = new Color(0.3f, 1f, 0.4f, 1f);

        private class Line
        {
            public MapData a;
            public MapData b;
            public SpriteRenderer sprite;
        }

        private readonly List<Line> _lines = new List<Line>();

        private Line Find(int a, int b)
        {
            return _lines.Find(l => (l.a.id == a && l.b.id == b) || (l.a.id == b && l.b.id == a));
        }

        private static Color SideColor(Line line)
        {
            int da = line.a.dominion;
            int db = line.b.dominion;
            if (da < 0 || db < 0)
            {
                return NeutralColor;
            }
            if (da == DataSetDef.PLYER_DOMINION && db == DataSetDef.PLYER_DOMINION)
            {
                return PlayerColor;
            }
            if (da != DataSetDef.PLYER_DOMINION && db != DataSetDef.PLYER_DOMINION)
            {
                return EnemyColor;
            }
            return FrontColor;
        }

        /// <summary>Lays a line for every link between two of the towns (each pair once).</summary>
        public void DrawLines(List<MapData> towns)
        {
            foreach (Line line in _lines)
            {
                Destroy(line.sprite.gameObject);
            }
            _lines.Clear();
            foreach (MapData a in towns)
            {
                foreach (int link in a.link)
                {
                    MapData b = towns.Find(t => t.id == link);
                    if (b == null || b == a || Find(a.id, b.id) != null)
                    {
                        continue;
                    }
                    var pa = new Vector3(a.posX, a.posY, a.posZ);
                    var pb = new Vector3(b.posX, b.posY, b.posZ);
                    var go = new GameObject("line_" + a.id + "_" + b.id);
                    go.transform.SetParent(transform, false);
                    go.transform.position = Vector3.Lerp(pa, pb, 0.5f);
                    go.transform.rotation = Quaternion.Euler(90f, -(float)(System.Math.Atan2(pb.z - pa.z, pb.x - pa.x) * 180.0 / System.Math.PI), 0f);
                    go.transform.localScale = new Vector3(Vector3.Distance(pa, pb), 1f, 1f);
                    var line = new Line { a = a, b = b, sprite = go.AddComponent<SpriteRenderer>() };
                    line.sprite.color = SideColor(line);
                    _lines.Add(line);
                }
            }
        }

        /// <summary>Highlights the roads from the selected town to the towns its units can move to.</summary>
        public void SetLineColor(List<MapData> towns)
        {
            SetLineColorReseet();
            MapData from = UserDataSet.Save.mapData.UIDatas.selectTown;
            if (from == null)
            {
                return;
            }
            foreach (MapData to in towns)
            {
                Line line = Find(from.id, to.id);
                if (line != null)
                {
                    line.sprite.color = MoveColor;
                }
            }
        }

        public void SetLineColorReseet()
        {
            foreach (Line line in _lines)
            {
                line.sprite.color = SideColor(line);
            }
        }

        /// <summary>
        /// Shows only the roads from town id to the towns ids; mode 0 draws them in their side colours,
        /// any other mode highlights them.
        /// </summary>
        public void SetLineActive(int id, List<int> ids, int mode)
        {
            foreach (Line line in _lines)
            {
                int other = line.a.id == id ? line.b.id : line.b.id == id ? line.a.id : -1;
                bool on = other != -1 && ids.Contains(other);
                line.sprite.gameObject.SetActive(on);
                line.sprite.color = on && mode != 0 ? MoveColor : SideColor(line);
            }
        }

        public void SetLineActiveAll(bool b)
        {
            foreach (Line line in _lines)
            {
                line.sprite.gameObject.SetActive(b);
                line.sprite.color = SideColor(line);
            }
        }
    }
}
