// The game's own per-unit skill holder (missing from the first commit): UnitData keeps one as a [DataMember].
using System.Collections.Generic;
using System.Runtime.Serialization;
using DataSet;

namespace SkillConfig
{
    /// <summary>
    /// ユニットのスキル管理。スキルはクラス登録（SkillListControl、全体で一つ）から id または名前で生成して skills に加える。
    /// セーブには SetSkillBaseAll / SetSkillTypeAll で取ったスキルのセーブ文字列とクラス名を書き、
    /// 読み込み時にそのクラスを生成し直して値を戻す。
    /// </summary>
    [DataContract]
    public class SkillDataControl
    {
        /// <summary>
        /// Lazy with its default mode runs the factory once, so every SkillDataControl shares the
        /// same registry.
        /// </summary>
        static readonly System.Lazy<SkillListControl> skillList = new System.Lazy<SkillListControl>(() => new SkillListControl());

        /// <summary>スキルクラス登録。最初に使われたときに一度だけ作られる。</summary>
        internal static SkillListControl SkillList
        {
            get { return skillList.Value; }
        }

        /// <summary>
        /// This field is not a DataMember. After loading, it is rebuilt from skillType and
        /// skillBase.
        /// </summary>
        public SkillsControl skills;

        // セーブ用：skillType[i] のクラスに skillBase[i] の値を読み込む
        [DataMember]
        private List<string> skillType;
        [DataMember]
        private List<SkillSaveData> skillBase;

        public SkillDataControl()
        {
            skills = new SkillsControl();
            skillType = new List<string>();
            skillBase = new List<SkillSaveData>();
        }

        /// <summary>
        /// The copy constructor copies the skill list through the SkillsControl copy constructor
        /// and copies each SaveData. The type names are strings, so copying the list itself is
        /// enough.
        /// </summary>
        public SkillDataControl(SkillDataControl dat)
        {
            skills = new SkillsControl(dat.skills);
            skillType = new List<string>(dat.skillType);
            skillBase = dat.skillBase.ConvertAll(a => new SkillSaveData(a));
        }

        /// <summary>
        /// id のスキルを生成して加える。args は SkillsControl.AddSkill の上書き値（0 威力, 1 値, 2 index, 3 陣営, 4 カウント）。
        /// クラスの無い id は null を返し、何も加えない。
        /// </summary>
        public SkillBase AddSkillsId(string id, params int[] args)
        {
            // The args go through unchanged. When no class is registered for the id, the null
            // lookup result goes straight to AddSkill.
            return skills.AddSkill(SkillList.GetClassFindId(id), args);
        }

        /// <summary>表示名のスキルを生成して加える。該当が無ければ null。</summary>
        public SkillBase AddSkillsName(string name)
        {
            return skills.AddSkill(SkillList.GetClassFindName(name));
        }

        /// <summary>
        /// id が同じで、args の { ユニット index, モード, 威力 } が一致するスキルを一つ削除する
        /// （同じ内容のスキルを二つの装備・称号が付けていても、外した分だけ消える）。
        /// </summary>
        public void DelSkill(string id, params int[] args)
        {
            // args needs at least three entries. FindIndex removes only the first match, so an
            // identical second skill stays.
            int idx = skills.skill.FindIndex(a => a.id == id && a.index == args[0] && (int)a.mode == args[1] && a.power == args[2]);
            if (idx > DataSetDef.NONINDEX)
                skills.Del(idx);
        }

        /// <summary>id・ユニット index・陣営（-1 は全陣営）が一致するスキルを全て削除する。</summary>
        public bool Del(string id, int unitIdx, int dom)
        {
            return skills.Del(id, unitIdx, dom);
        }

        /// <summary>全スキルとセーブ用の控えを消す。</summary>
        public void Clear()
        {
            // Deleting from the last index down keeps the indexes still to be visited from
            // shifting.
            for (int i = skills.SkillCount - 1; i >= 0; i--)
                skills.Del(i);
            // The saved lists are cleared too. Otherwise, serializing before the next
            // SetSkillBaseAll and SetSkillTypeAll would write the removed skills back.
            skillType.Clear();
            skillBase.Clear();
        }

        /// <summary>現在のスキルのセーブ文字列を控える。</summary>
        public void SetSkillBaseAll()
        {
            // Call this together with SetSkillTypeAll before saving. The two lists are paired by
            // position, so refreshing only one pairs values with the wrong classes.
            skillBase = skills.GetSkillBase();
        }

        /// <summary>現在のスキルのクラス名を控える。</summary>
        public void SetSkillTypeAll()
        {
            skillType = skills.GetSkillType();
        }

        /// <summary>レギオンパッシブのスキルを持っているか。</summary>
        public bool CheckLegionSkill()
        {
            return skills.GetLegionPassiveSkill().Count > 0;
        }

        /// <summary>
        /// 読み込んだスキルを持ち主のユニットに結び付ける（発動元・対象が無いままでは状態計算ができない）。
        /// セーブ文字列は SetBaseSkill がユニット自身を発動元にして作った直後に控えるので、発動元は持ち主である。
        /// </summary>
        public void SetOwner(UnitData owner)
        {
            // Only skills without a source unit are bound, so a skill that already has a source
            // keeps it.
            foreach (SkillBase sb in skills.skill)
            {
                if (sb.unitFrom == null)
                    sb.setBase(null, null, owner, new List<UnitData> { owner });
            }
        }

        /// <summary>
        /// The data contract serializer runs no constructor, so skills, which is not serialized,
        /// would be null here. It is rebuilt from the saved pairs.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            skills = new SkillsControl();
            // Data saved without these members leaves them null, and empty lists stand in for
            // them.
            skillType = skillType ?? new List<string>();
            skillBase = skillBase ?? new List<SkillSaveData>();
            // Entries are paired by position, and the loop stops at the shorter list, so unpaired
            // extras are dropped.
            for (int i = 0; i < skillType.Count && i < skillBase.Count; i++)
            {
                // A class name with no registered class skips that entry without any error.
                SkillBase sb = SkillList.GetClassFindType(skillType[i]);
                if (sb != null)
                {
                    // 読み込んだ SkillSaveData はコンストラクタを通っていないので、コピーを作ってから読む
                    sb.LoadSet(new SkillSaveData(skillBase[i]));
                    skills.AddSkill(sb);
                }
            }
        }
    }
}
