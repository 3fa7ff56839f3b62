using DataSet;
using UnityEngine;

namespace CoreSystem
{
    /// <summary>
    /// Sprite tables loaded as assets ([SetAsset]) and indexed by game values. The art is not
    /// shipped: each table starts with one blank sprite per value the game can index.
    /// </summary>
    internal static class ImageObjectSprites
    {
        internal static Sprite[] Blank(string name, int count)
        {
            var sprites = new Sprite[count];
            for (int i = 0; i < count; i++)
            {
                sprites[i] = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
                sprites[i].name = name + i;
            }
            return sprites;
        }
    }

    /// <summary>
    /// Job icons by unitDatas.job; tactics icons (TacticsDataSet.icon) share the table.
    /// </summary>
    public class JobImageObject : ScriptableObject
    {
        public Sprite[] sprites = ImageObjectSprites.Blank("job", 32);
    }

    /// <summary>
    /// Divine icons by divine value (0..MAX_DIVINE).
    /// </summary>
    public class DivineImageObject : ScriptableObject
    {
        public Sprite[] sprites = ImageObjectSprites.Blank("divine", DataSetDef.MAX_DIVINE + 1);
    }

    /// <summary>
    /// Equipment slot icons by equip type id.
    /// </summary>
    public class EquipImageObject : ScriptableObject
    {
        public Sprite[] sprites = ImageObjectSprites.Blank("equip", DataSetDef.STR_EQUIPTYPE_NAME.Count);
    }

    /// <summary>
    /// Movement land icons by UnitData.GetLandType() (0..3).
    /// </summary>
    public class LandImageObject : ScriptableObject
    {
        public Sprite[] sprites = ImageObjectSprites.Blank("land", 4);
    }

    /// <summary>
    /// Policy icons by unitDatas.policy.
    /// </summary>
    public class RegImageObject : ScriptableObject
    {
        public Sprite[] policy = ImageObjectSprites.Blank("policy", DataSetDef.STR_UNITDATASET_POLICY.Count);
    }

    /// <summary>
    /// Mission category icons by MissionDataSet.category.
    /// </summary>
    public class MissionListCatesImageObject : ScriptableObject
    {
        public Sprite[] sprites = ImageObjectSprites.Blank("cate", 8);
    }

    /// <summary>
    /// Currency icons in rows of one per resource: row 1 is the pay (price) icons, row 2 the sale
    /// icons, so the pay icon of resource r is sprites[4 + r].
    /// </summary>
    public class PaysImageObject : ScriptableObject
    {
        private const int RESOURCES = 4;

        public Sprite[] sprites = ImageObjectSprites.Blank("pay", RESOURCES * 3);

        public Sprite GetPay(int row, int resource)
        {
            return sprites[row * RESOURCES + resource];
        }
    }

    /// <summary>
    /// Evaluation (employ state) icons.
    /// </summary>
    public class EvaluationImageObject : ScriptableObject
    {
    }

    /// <summary>
    /// Dominion flag images of the map towns.
    /// </summary>
    public class FlagImageObject : ScriptableObject
    {
    }
}
