/*
 * Resets the working state that BattleSkillWork holds for battle calculations: core and item
 * status, damage and recovery counters, target backups, and many Calc collections. Init2 is the
 * broad reset. It clears status, rebuilds roundSkills, resets some collections in place through
 * SetList2Val, and then chains into Clear methods that rebind backing fields to new collections
 * from SetInitialize. Those collections are sized by DataSetDef.ENUM_TURNORDER.Length, or by
 * STR_STATUS.Count times that length for the status grids. Each is seeded with a floor constant
 * from DataSetDef. The letter-group Clear methods are public, so callers can also reset a single
 * group without running Init2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SkillConfig;

namespace DataSet
{
    /// <summary>
    /// 戦闘時の計算で使用するデータイメージの処理
    /// </summary>
    public partial class BattleSkillWork : DataSetBase
    {

        /// <summary>
        /// 初期化処理を行う
        /// </summary>
        public void Init2()
        {
            //ステータスを初期化
            ClearStatus();
            //アイテムステータスを初期化
            ClearItemStatus();

            // A new SkillsControl replaces any existing one rather than being cleared, so skills
            // gathered for the previous round are dropped. Any other object still holding the old
            // instance keeps its contents.
            roundSkills = new SkillConfig.SkillsControl();

            //クリティカル期待値を初期化
            criticalExpect = DataSetDef.INIT_CRITICAL_EXPECTED;

            //守備力を初期化
            attDEF = 0;
            // Both sides' defence values go back to 0 on each Init2 call, and neither value is
            // derived from the freshly reset status.
            defDEF = 0;

            //戦闘時スキル計算で使用する配列を初期化
            DataSetDef.SetList2Val(CalcE001, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_E);
            // The SetList2Val calls receive the existing collections (CalcE001 and the rest) as
            // arguments, so no field is rebound here. This differs from the Clear methods below,
            // which assign a new collection from SetInitialize. Each call passes the same literal
            // count of 2, the start value 0, the 代入 mode and a floor constant for its group.
            DataSetDef.SetList2Val(CalcE001_2, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_E);

            // E002 through E004 and their _2 twins take the same E floor as E001. Changing
            // MIN_BATTLESKILLWORK_E therefore moves the starting value of all eight E collections
            // reset here, and also the _CalcE arrays in ClearE.
            DataSetDef.SetList2Val(CalcE002, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_E);
            DataSetDef.SetList2Val(CalcE002_2, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_E);
            DataSetDef.SetList2Val(CalcE003, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_E);
            DataSetDef.SetList2Val(CalcE003_2, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_E);
            DataSetDef.SetList2Val(CalcE004, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_E);
            DataSetDef.SetList2Val(CalcE004_2, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_E);

            // The F collections reset here (F001 to F003 and F005 to F007) all share
            // MIN_BATTLESKILLWORK_F. ClearE, ClearF and the other letter-group methods are not
            // among the calls Init2 makes directly.
            DataSetDef.SetList2Val(CalcF001, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_F);
            DataSetDef.SetList2Val(CalcF002, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_F);
            DataSetDef.SetList2Val(CalcF003, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_F);

            DataSetDef.SetList2Val(CalcF005, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_F);
            DataSetDef.SetList2Val(CalcF006, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_F);
            DataSetDef.SetList2Val(CalcF007, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_F);

            // CalcG006 is the only G collection reset by Init2 itself. The underscore field
            // _CalcG006 and the other G arrays are reset by ClearG.
            DataSetDef.SetList2Val(CalcG006, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_G);

            // From here on, most collections have a floor named after the collection itself (H051,
            // I010, I014 and so on). Changing one of these constants affects only the collections
            // that pass it.
            DataSetDef.SetList2Val(CalcH051, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_H051);

            DataSetDef.SetList2Val(CalcI010, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_I010);

            // CalcI014_ carries a trailing underscore and is reset in place here. _CalcI014 is a
            // separate field and is rebound later by ClearTimingCalc. Both use
            // MIN_BATTLESKILLWORK_I014.
            DataSetDef.SetList2Val(CalcI014_, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_I014);

            DataSetDef.SetList2Val(CalcI015, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_I015);
            DataSetDef.SetList2Val(CalcI016, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_I016);
            DataSetDef.SetList2Val(CalcI017, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_I017);

            DataSetDef.SetList2Val(CalcI018, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_I018);
            DataSetDef.SetList2Val(CalcI019, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_I019);
            DataSetDef.SetList2Val(CalcI020, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_I020);
            DataSetDef.SetList2Val(CalcI021, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_I021);
            DataSetDef.SetList2Val(CalcI022, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_I022);

            DataSetDef.SetList2Val(CalcI023, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_I023);
            DataSetDef.SetList2Val(CalcI024, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_I024);

            // CalcI025_ follows the same pattern as CalcI014_: it is reset in place here, while
            // _CalcI025 is rebound in ClearTimingCalc with the same I025 floor.
            DataSetDef.SetList2Val(CalcI025_, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_I025);

            DataSetDef.SetList2Val(CalcI026, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_I026);

            DataSetDef.SetList2Val(CalcI027, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_I027);

            DataSetDef.SetList2Val(CalcI028, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_I028);

            // The six Z collections CalcZ049 to CalcZ054 all share MIN_BATTLESKILLWORK_Z. So do
            // most of the _CalcZ arrays in ClearTimingCalc, apart from Z044 to Z048, which have
            // their own floors.
            DataSetDef.SetList2Val(CalcZ049, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_Z);
            DataSetDef.SetList2Val(CalcZ050, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_Z);
            DataSetDef.SetList2Val(CalcZ051, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_Z);
            DataSetDef.SetList2Val(CalcZ052, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_Z);
            DataSetDef.SetList2Val(CalcZ053, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_Z);
            DataSetDef.SetList2Val(CalcZ054, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_Z);

            // This call runs after the in-place resets above. The SetList2Val targets and the
            // underscore fields rebound by these Clear methods are distinct members, so this order
            // does not overwrite the values just set.
            ClearTimingCalc();
            // ClearH runs before ClearH050 and ClearH100. Each of the three rebinds its own
            // distinct set of fields, so their order among themselves does not change the result.
            ClearH();
            ClearJ();
            ClearK();
            ClearH050();
            ClearH100();
            // The J arrays are rebound last. Anything that reads a _CalcJ field during the earlier
            // Clear calls would still see the previous battle's values.
            ClearTimingCalcJ();
        }

        /// <summary>
        /// 計算前データのバックアップ初期化処理を行う
        /// </summary>
        public void BackUpInit()
        {
            //選択した対象番号をクリア
            selectTarget = DataSetDef.NONINDEX;

            //計算前の対象番号を記憶
            targetBackUp = DataSetDef.NONINDEX;

            //対象を変更するスキル実行走査バックアップ
            changeTargetSkill = DataSetDef.NONINDEX;

            //攻撃スキルのチェックバックアップ
            CheckAttackSkill = DataSetDef.SetInitialize<bool>(DataSetDef.STR_CHECKATTACKSKILL.Count, false);

            //攻撃パターンチェックモードバックアップ
            CheckAttackPatternMode = DataSetDef.NONINDEX;

            //防御スキルチェックバックアップ
            CheckDefenceSkill = DataSetDef.SetInitialize<int>(DataSetDef.STR_CHECKDEFENCESKILL.Count, 0);

        }

        /// <summary>
        /// 最後の一撃による効果を使用したフラグを初期化する
        /// </summary>
        public void ClearLastPrayer()
        {

            //最後の一撃によりかばうを実行したフラグ
            IsLastPrayer = false;

        }

        /// <summary>
        /// 最後の一撃による回復量を初期化
        /// </summary>
        public void ClearLastPrayerRecoverys()
        {
            //最後の一撃による回復量
            LastRecoverys = DataSetDef.ZERO;
        }

        /// <summary>
        /// 戦闘時の回復・ダメージ等の変数を初期化する
        /// </summary>
        public void BattleDamagesInit()
        {
            // The chained assignment evaluates right to left, so BattleDamages gets
            // DataSetDef.ZERO first and every other counter takes that same value. All five
            // therefore restart from one common zero constant.
            Resuscitation = Absorption = Recoverys = DamageCount = BattleDamages = DataSetDef.ZERO;

            // The three flags go back to false. Convergence restarts at 1f rather than at ZERO,
            // unlike the counters above.
            Revive = false;
            Convergence = 1f;
            Death = false;
            IsBlock = false;

            // New panel lists replace the old ones instead of being emptied. A caller that kept a
            // reference to a previous list keeps its entries, and later additions go only to these
            // new lists.
            PanelAtt = new List<string>();
            PanelDef = new List<string>();
            PanelEnv = new List<string>();

            // These two flags are reset here alongside the damage values, not in ClearC, which
            // resets the _CalcC arrays.
            _FlgC002 = false;
            _FlgC003 = false;

        }

        /// <summary>
        /// ステータスを初期化する
        /// </summary>
        public void ClearStatus()
        {
            // status must already be non-null, because calling Init on a null reference throws
            // NullReferenceException. Its Init runs before encMag is reset, so both move back to
            // starting values together.
            status.Init();
            // encMag is reset only through ClearStatus. ClearItemStatus and BattleDamagesInit
            // leave it untouched.
            encMag = DataSetDef.INIT_ENCMAG;
        }

        /// <summary>
        /// アイテム分ステータスを初期化する
        /// </summary>
        public void ClearItemStatus()
        {
            // Only the item-derived status is reset here; status and encMag keep their current
            // values. Init2 calls this right after ClearStatus so that both start fresh.
            itemStatus.Init();
        }

        /// <summary>
        /// 戦闘時スキル計算で使用する配列を初期化（J）
        /// </summary>
        public void ClearTimingCalcJ()
        {
            // Each J array is sized by DataSetDef.ENUM_TURNORDER.Length, giving one slot per
            // turn-order entry, and seeded with its floor. For example, if that length were 2,
            // _CalcJ010 would hold two entries, each starting at MIN_BATTLESKILLWORK_J010.
            _CalcJ010 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_J010);
            _CalcJ011 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_J011);
            _CalcJ012 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_J012);
            _CalcJ013 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_J013);
            _CalcJ014 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_J014);
            _CalcJ015 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_J015);
            _CalcJ016 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_J016);
            _CalcJ017 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_J017);
            _CalcJ019 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_J019);
            _CalcJ020 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_J020);
            _CalcJ022 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_J022);
            _CalcJ023 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_J023);
            _CalcJ024 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_J024);
            _CalcJ025 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_J025);
            _CalcJ026 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_J026);
            _CalcJ027 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_J027);
            // _CalcJ027_2 takes the J027 floor, matching _CalcJ027, so the pair starts from the
            // same value.
            _CalcJ027_2 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_J027);
            _CalcJ028 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_J028);
            _CalcJ028_2 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_J028);
            // _CalcJ028_2 and _CalcJ027028 both take the J028 floor. A change to
            // MIN_BATTLESKILLWORK_J028 therefore moves three arrays at once.
            _CalcJ027028 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_J028);
            _CalcJ029 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_J029);
            _CalcJ030 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_J030);
            _CalcJ031 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_J031);
            _CalcJ032 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_J032);
            // _CalcJ033 is seeded with MIN_BATTLESKILLWORK_J032, the same floor as _CalcJ032. A
            // change to that constant moves both arrays.
            _CalcJ033 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_J032);
            _CalcJ034 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_J034);
            // _CalcJ035 and _CalcJ036 take the J024 floor, shared with _CalcJ024 just above.
            _CalcJ035 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_J024);
            _CalcJ036 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_J024);
            _CalcJ037 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_I018);
            _CalcJ038 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_I013);
            _CalcJ039 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_J020);
            _CalcJ040 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_J040);
            // The last J array takes the F group floor, MIN_BATTLESKILLWORK_F. That constant is
            // also used by the CalcF collections in Init2 and by ClearF.
            _CalcJ041 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_F);
        }

        /// <summary>
        /// 戦闘時スキル計算で使用する配列を初期化
        /// </summary>
        public void ClearTimingCalc()
        {
            _CalcI014 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_I014);
            _CalcI015 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_I015);
            _CalcI016 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_I016);
            _CalcI017 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_I017);
            _CalcI019 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_I019);
            _CalcI023 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_I023);
            _CalcI024 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_I024);
            _CalcI025 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_I025);
            _CalcI026 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_I026);
            _CalcI027 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_I027);
            _CalcI028 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_I028);
            _CalcI029 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_I029);
            _CalcI032 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_I032);

            // The P arrays are also rebound by ClearC, with the same floors. Whichever of
            // ClearTimingCalc and ClearC runs last determines which new instances _CalcP100 and
            // _CalcP101 hold.
            _CalcP010 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_P010);
            _CalcP100 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_P100);
            _CalcP101 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_P101);

            // Z012 to Z022 and Z059 all take the shared MIN_BATTLESKILLWORK_Z floor. Z044 to Z048
            // each have a dedicated floor.
            _CalcZ012 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length,DataSetDef.MIN_BATTLESKILLWORK_Z);
            _CalcZ013 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_Z);
            _CalcZ014 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_Z);
            _CalcZ015 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_Z);
            _CalcZ016 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_Z);
            _CalcZ018 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_Z);
            _CalcZ019 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_Z);
            _CalcZ020 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_Z);
            _CalcZ021 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_Z);
            _CalcZ022 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_Z);
            // Z044 to Z048 are seeded from per-array constants, so each can start from a different
            // value, unlike the Z group above.
            _CalcZ044 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_Z044);
            _CalcZ045 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_Z045);
            _CalcZ046 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_Z046);
            _CalcZ047 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_Z047);
            _CalcZ048 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_Z048);
            _CalcZ059 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_Z);

        }

        /// <summary>
        /// 戦闘時スキル計算で使用する配列を初期化（A）
        /// </summary>
        public void ClearA()
        {
            // All seven A arrays share MIN_BATTLESKILLWORK_A and one slot per turn-order entry.
            // Init2 does not call ClearA directly, so these arrays are reset only when ClearA is
            // called.
            _CalcA001 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_A);
            _CalcA002 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_A);
            _CalcA003 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_A);
            _CalcA004 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_A);
            _CalcA005 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_A);
            _CalcA006 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_A);
            _CalcA007 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_A);
        }

        /// <summary>
        /// 戦闘時スキル計算で使用する配列を初期化（B）
        /// </summary>
        public void ClearB()
        {

            // All fourteen B arrays share MIN_BATTLESKILLWORK_B, so changing that constant moves
            // every one of them.
            _CalcB001 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_B);
            _CalcB002 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_B);
            _CalcB003 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_B);
            _CalcB004 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_B);
            _CalcB005 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_B);
            _CalcB006 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_B);
            _CalcB007 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_B);
            _CalcB008 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_B);
            _CalcB009 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_B);
            _CalcB010 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_B);
            _CalcB011 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_B);
            _CalcB012 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_B);
            _CalcB013 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_B);
            _CalcB014 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_B);
        }

        /// <summary>
        /// 戦闘時スキル計算で使用する配列を初期化（C）
        /// </summary>
        public void ClearC()
        {

            // The base C arrays and their _2 twins share MIN_BATTLESKILLWORK_C.
            _CalcC001 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_C);
            _CalcC001_2 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_C);
            _CalcC002 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_C);
            _CalcC003 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_C);
            _CalcC003_2 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_C);
            _CalcC004 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_C);
            _CalcC004_2 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_C);
            // _CalcC100 is seeded with the A floor, not the C floor, so it follows changes to
            // MIN_BATTLESKILLWORK_A.
            _CalcC100 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_A);

            // ClearC also rebinds the two P arrays, as ClearTimingCalc does. Calling ClearC
            // therefore discards any P values written since the last ClearTimingCalc.
            _CalcP100 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_P100);
            _CalcP101 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_P101);

        }


        /// <summary>
        /// 戦闘時スキル計算で使用する配列を初期化（D）
        /// </summary>
        public void ClearD()
        {

            // D001 and D002 share MIN_BATTLESKILLWORK_D, while D003 and D004 have floors of their
            // own.
            _CalcD001 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_D);
            _CalcD002 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_D);
            // Because D003 and D004 use separate constants, they can start from different values
            // than D001 and D002.
            _CalcD003 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_D003);
            _CalcD004 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_D004);

        }

        /// <summary>
        /// 戦闘時スキル計算で使用する配列を初期化（E）
        /// </summary>
        public void ClearE()
        {
            // All the E arrays here, the _2 twins and E100/E101 included, share
            // MIN_BATTLESKILLWORK_E. That is the same floor Init2 applies in place to the CalcE
            // collections.
            _CalcE001 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_E);
            _CalcE001_2 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_E);
            _CalcE002 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_E);
            _CalcE002_2 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_E);
            _CalcE003 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_E);
            _CalcE003_2 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_E);
            _CalcE004 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_E);
            _CalcE004_2 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_E);
            _CalcE005 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_E);
            _CalcE005_2 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_E);
            _CalcE006 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_E);
            _CalcE006_2 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_E);
            _CalcE007 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_E);
            _CalcE007_2 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_E);
            _CalcE008 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_E);
            _CalcE008_2 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_E);
            _CalcE009 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_E);
            _CalcE009_2 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_E);
            _CalcE010 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_E);
            _CalcE010_2 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_E);
            _CalcE011 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_E);
            _CalcE011_2 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_E);

            // E100 and E101 are reset together with the numbered E pairs, so any call to ClearE
            // resets them as well.
            _CalcE100 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_E);
            _CalcE101 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_E);

        }

        /// <summary>
        /// 戦闘時スキル計算で使用する配列を初期化（F）
        /// </summary>
        public void ClearF()
        {

            // ClearF rebinds all nine F arrays with MIN_BATTLESKILLWORK_F. Init2 only resets the
            // separate CalcF collections in place.
            _CalcF001 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_F);
            _CalcF002 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_F);
            _CalcF003 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_F);
            _CalcF004 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_F);
            _CalcF005 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_F);
            _CalcF006 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_F);
            _CalcF007 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_F);
            _CalcF008 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_F);
            _CalcF009 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_F);

        }

        /// <summary>
        /// 戦闘時スキル計算で使用する配列を初期化（G）
        /// </summary>
        public void ClearG()
        {

            // The six G arrays share MIN_BATTLESKILLWORK_G. _CalcG006 here is a different member
            // from the CalcG006 that Init2 resets in place.
            _CalcG001 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_G);
            _CalcG002 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_G);
            _CalcG003 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_G);
            _CalcG004 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_G);
            _CalcG005 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_G);
            _CalcG006 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_G);

        }


        /// <summary>
        /// 戦闘時スキル計算で使用する配列を初期化（H）
        /// </summary>
        public void ClearH()
        {

            // _CalcH001 and most other H arrays have per-array floors. _CalcH002, _CalcHStatus and
            // _CalcH014 use the shared MIN_BATTLESKILLWORK_H.
            _CalcH001 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_H001);

            _CalcH002 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_H);
            _CalcH003 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_H003);
            _CalcH004 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_H004);
            _CalcH005 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_H005);
            _CalcH006 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_H006);
            _CalcH007 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_H007);
            _CalcH008 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_H008);

            // _CalcHStatus is one flat array covering every status for every turn-order entry, so
            // its length is the product of the two counts. For example, 6 statuses and 2
            // turn-order entries would give 12 slots, each starting at MIN_BATTLESKILLWORK_H.
            _CalcHStatus = DataSetDef.SetInitialize<int>(DataSetDef.STR_STATUS.Count * DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_H);
            _CalcH013 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_H013);
            _CalcH014 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_H);
            _CalcH015 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_H015);

        }

        /// <summary>
        /// 戦闘時スキル計算で使用する配列を初期化（H050）
        /// </summary>
        public void ClearH050()
        {

            // H050 to H052 are reset apart from ClearH. Init2 calls both methods, but a caller
            // running only ClearH leaves these three arrays untouched.
            _CalcH050 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_H050);
            _CalcH051 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_H051);
            _CalcH052 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_H052);

        }

        /// <summary>
        /// 戦闘時スキル計算で使用する配列を初期化（H100）
        /// テキスト入力系ステータス用Calc
        /// </summary>
        public void ClearH100()
        {

            // Each H1xx array takes the floor of its H0xx counterpart (H101 from H001, H103 from
            // H003, and so on), so the two sets start at matching values.
            _CalcH101 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_H001);
            _CalcH103 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_H003);
            _CalcH104 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_H004);
            _CalcH106 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_H006);
            _CalcH107 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_H007);
            _CalcH108 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_H008);

            // _CalcH10Status uses the same STR_STATUS.Count times ENUM_TURNORDER.Length size and H
            // floor as _CalcHStatus in ClearH, so the two grids line up slot for slot.
            _CalcH10Status = DataSetDef.SetInitialize<int>(DataSetDef.STR_STATUS.Count * DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_H);
            _CalcH114 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_H);
            _CalcH115 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_H015);

        }

        /// <summary>
        /// 戦闘時スキル計算で使用する配列を初期化（H104）
        /// </summary>
        public void ClearH104()
        {
            // The existing CalcH104 collection is passed to SetList2Val instead of a new one being
            // assigned, so no field is rebound. The count here is ENUM_TURNORDER.Length rather
            // than the literal 2 used in Init2, and MIN_BATTLESKILLWORK_H is passed twice.
            DataSetDef.SetList2Val(CalcH104, DataSetDef.ENUM_TURNORDER.Length, DataSetDef.ZERO,
                DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_H, DataSetDef.MIN_BATTLESKILLWORK_H);
        }

        /// <summary>
        /// 戦闘時スキル計算で使用する配列を初期化（I005）
        /// </summary>
        public void ClearI005()
        {
            // Only _CalcI005 is rebound here, with one slot per turn-order entry at the I005
            // floor. ClearTimingCalc does not touch this array.
            _CalcI005 = DataSetDef.SetInitialize<int>(DataSetDef.ENUM_TURNORDER.Length, DataSetDef.MIN_BATTLESKILLWORK_I005);
        }

    }
}
