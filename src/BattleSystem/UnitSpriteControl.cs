using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;

namespace BattleSystem
{
    /// <summary>
    /// The unit sprites of the field. standby holds the 36 waiting units (division*6+slot), battles the 12
    /// units that act (side*6+slot); legion1..3 are the player side's waiting positions (legion*6+slot) when
    /// the side has 1, 2 or 3 legions (the enemy side is mirrored) and layerOrder their sorting order.
    /// shederMaterialList: 0 normal, 2 death, 3 revival, 4 H104, 5 H106, 6 H114, 7 H115/time stop, 8 H103,
    /// 9 fear; commonPrefab: 0 parry, 1 and 2 evade, 3 fear. StandbyAreaMove slides the waiting area out of
    /// the field while the units act and back in for the next round.
    /// </summary>
    public class UnitSpriteControl : MonoBehaviour
    {
        private const int StandbyCount = 36;
        private const int BattleCount = 12;
        private const int PositionCount = 18;
        private const int MaterialCount = 10;
        private static readonly string[] CommonNames = { "Parry", "EvadeRight", "EvadeLeft", "Fear" };
        private static readonly string[] BeaconNames = { "Damage", "Hit", "Bottom", "Environment", "Script" };

        public List<GameObject> standby;
        public List<GameObject> battles;
        public List<Vector3> legion1;
        public List<Vector3> legion2;
        public List<Vector3> legion3;
        public List<int> layerOrder;
        public List<Material> shederMaterialList;
        public List<GameObject> commonPrefab;

        [HideInInspector]
        public bool isStandbyAreaMove;

        private Transform _standbyArea;

        private void Awake()
        {
            legion1 = Positions(legion1, 1);
            legion2 = Positions(legion2, 2);
            legion3 = Positions(legion3, 3);
            if (layerOrder == null)
            {
                layerOrder = new List<int>();
            }
            for (int i = layerOrder.Count; i < PositionCount; i++)
            {
                // lower rows in front, the front column over the back one
                layerOrder.Add((i % 3) * 10 - (i % 6) / 3 * 5 - i / 6);
            }
            if (shederMaterialList == null)
            {
                shederMaterialList = new List<Material>();
            }
            for (int i = shederMaterialList.Count; i < MaterialCount; i++)
            {
                shederMaterialList.Add(new Material { name = "UnitMaterial" + i });
            }
            if (commonPrefab == null)
            {
                commonPrefab = new List<GameObject>();
            }
            for (int i = commonPrefab.Count; i < CommonNames.Length; i++)
            {
                commonPrefab.Add(PanelParts.Child(Prefabs(), CommonNames[i]).gameObject);
            }
            _standbyArea = PanelParts.Child(transform, "StandbyArea");
            standby = Units(standby, StandbyCount, _standbyArea, "Standby", true);
            battles = Units(battles, BattleCount, PanelParts.Child(transform, "BattleArea"), "Battle", false);
        }

        /// <summary>Slides the waiting units out of ("out") or back into ("in") the field; isStandbyAreaMove is true meanwhile.</summary>
        public void StandbyAreaMove(string mode)
        {
            isStandbyAreaMove = true;
            Transform area = _standbyArea != null ? _standbyArea : transform;
            area.DOLocalMoveY(mode == "out" ? -120f : 0f, 0.75f).OnComplete(() =>
            {
                isStandbyAreaMove = false;
            });
        }

        private static List<Vector3> Positions(List<Vector3> list, int legions)
        {
            if (list == null)
            {
                list = new List<Vector3>();
            }
            for (int i = list.Count; i < PositionCount; i++)
            {
                int legion = i / 6;
                int column = (i % 6) / 3;
                int row = i % 3;
                float width = 7.5f / legions;
                list.Add(new Vector3(-(2f + legion * width + column * width * 0.4f), 1.5f - row * 1.5f, 0f));
            }
            return list;
        }

        /// <summary>The hidden holder of the prefabs the units copy (found or made).</summary>
        private Transform Prefabs()
        {
            Transform prefabs = PanelParts.Child(transform, "Prefabs");
            prefabs.gameObject.SetActive(false);
            return prefabs;
        }

        /// <summary>Fills the list up to count with units made as the unit prefab is: sprite, beacons and their plates.</summary>
        private List<GameObject> Units(List<GameObject> list, int count, Transform parent, string name, bool active)
        {
            if (list == null)
            {
                list = new List<GameObject>();
            }
            if (list.Count >= count)
            {
                return list;
            }
            Transform prefabs = Prefabs();
            var view = FindObjectOfType<BattleView>();
            var calc = FindObjectOfType<BattleCalc>();
            var damage = new List<GameObject>();
            for (int i = 0; i < 3; i++)
            {
                GameObject t = PanelParts.Child(prefabs, "Damage" + i).gameObject;
                if (!t.TryGetComponent(out TextMeshProUGUI _))
                {
                    t.AddComponent<TextMeshProUGUI>();
                }
                if (!t.TryGetComponent(out DamageView _))
                {
                    t.AddComponent<DamageView>();
                }
                damage.Add(t);
            }
            GameObject plate = PanelParts.Child(prefabs, "SkillPanel").gameObject;
            if (!plate.TryGetComponent(out PlateView _))
            {
                plate.AddComponent<PlateView>();
            }
            var ailments = new List<GameObject>();
            for (int i = 0; i < 12; i++)
            {
                ailments.Add(PanelParts.Child(prefabs, "Ailment" + i).gameObject);
            }
            for (int i = list.Count; i < count; i++)
            {
                GameObject go = PanelParts.Child(parent, name + i.ToString("00")).gameObject;
                go.SetActive(active);
                if (!go.TryGetComponent(out UnitMotionControl unit))
                {
                    unit = go.AddComponent<UnitMotionControl>();
                }
                unit.ctrlSprite = this;
                unit.view = view;
                unit.calc = calc;
                unit.sprite = PanelParts.Part<SpriteRenderer>(go.transform, null, "Sprite");
                unit.sprite.enabled = false;
                unit.guideBeacon = PanelParts.Child(go.transform, "GuideBeacon").gameObject;
                unit.guideBeacons = new List<Transform>();
                foreach (string beacon in BeaconNames)
                {
                    unit.guideBeacons.Add(PanelParts.Child(go.transform, beacon));
                }
                PanelParts.Child(go.transform, "SkillPanel");
                unit.damageTextPrefab = new List<GameObject>(damage);
                unit.skillPanelPrefab = plate;
                unit.ailmentPrefab = new List<GameObject>(ailments);
                list.Add(go);
            }
            return list;
        }
    }
}
