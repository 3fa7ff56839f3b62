// The game's own display records for status values and skills (missing from the first commit), used by
// GameInfoData (gold, magic, sp) and ItemsData (stats and skills of an item).
namespace FunctionSets
{
    /// <summary>ステータス値：現在値・最大値・増減値。</summary>
    public class StatusValueData
    {
        public int now;
        public int max;
        public int add;

        public StatusValueData()
        {
        }

        public StatusValueData(StatusValueData d)
        {
            now = d.now;
            max = d.max;
            add = d.add;
        }
    }

    /// <summary>表示用スキル情報。</summary>
    public class StatusSkillData
    {
        public string name = "";
        public string image = "";
        public int[] value = new int[1];
        public string comment = "";
        public int iconType;
    }
}
