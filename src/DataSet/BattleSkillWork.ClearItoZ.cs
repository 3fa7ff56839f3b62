/*
 * Puts the battle-skill work fields used while evaluating skill conditions back to their starting
 * values. The fields are grouped by letter, and each Clear method resets one group. Almost every
 * reset assigns a field the result of DataSetDef.SetInitialize, called with a first argument (2, a
 * table count times 2, or a COUNT constant) and a starting value (usually a MIN_BATTLESKILLWORK
 * constant). ClearDamageLinks is the exception and writes its counters and flag directly. The
 * groups overlap: ClearI010 also resets everything ClearCalcI, ClearI018I022 and ClearI013 touch,
 * and ClearI and ClearP end by calling ClearI005 and ClearP100.
 */
namespace DataSet
{
	//================================================
	// バトルスキル作業領域
	//================================================
	public partial class BattleSkillWork : DataSetBase
	{
		/// <summary>
		/// I配列をクリア
		/// </summary>
		public void ClearI()
		{
			// I001 to I004 all get first argument 2 and the shared starting value
			// MIN_BATTLESKILLWORK_I, so changing that one constant changes all four. After them,
			// the I005 group is handed to ClearI005, which means one ClearI call resets I001
			// through the I005 group.
			_CalcI001 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I); // 条件判定用
			_CalcI002 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I); // 条件判定用
			_CalcI003 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I); // 166番組 選択した相手の魔法の残りカウントを発動回数に加算
			_CalcI004 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I); // 169番組 選択した相手がそのターンに受けたダメージの値を回復量に上乗せして発動
			// This is the last step, so the I005 group is reset after the four assignments above.
			// Call ClearI005 directly to reset that group without touching I001 to I004.
			ClearI005();
		}

		/// <summary>
		/// I013配列をクリア
		/// </summary>
		public void ClearI013()
		{
			// ClearI013 resets only I013. ClearI010 also calls it partway through, so an edit here
			// changes the broad I010 reset as well.
			_CalcI013 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I013); // 条件判定用で使用（条件番組のトリガーに設定されているか）
		}

		/// <summary>
		/// I014・References配列をクリア
		/// </summary>
		public void ClearCalcI()
		{
			// ClearCalcI resets just I014 and I023. ClearI010 resets both with the same arguments,
			// so use this method when the other I010-group fields must keep their current values.
			// Keep its arguments in step with ClearI010's, or the two resets will leave these
			// fields with different starting values.
			_CalcI014 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I014); // 条件判定用で使用（条件番組の条件値に設定されているか）
			_CalcI023 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I023); // 条件判定用で使用（条件のReferences値に設定されているか）
		}

		/// <summary>
		/// I018・I020・I021・I022配列をクリア
		/// </summary>
		public void ClearI018I022()
		{
			// Resets I018, I020, I021 and I022. I019 sits between them but is not reset here; only
			// ClearI010 resets it. The arguments match ClearI010's lines for the same fields, and
			// an edit to one place needs the same edit in the other.
			_CalcI018 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I018); // 条件判定用で使用（条件番組のReferences値に指定される文字の最大要素数）
			_CalcI020 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I020); // 条件判定用で使用（外部番組条件のターン経過番組条件に指定されているか）
			_CalcI021 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I021); // 条件判定用で使用（外部番組条件の番組条件に指定されているか）
			_CalcI022 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I022); // 条件判定用で使用（外部番組条件の番組条件に指定されているBattleSideType）
		}

		/// <summary>
		/// I010～I032配列をクリア
		/// </summary>
		public void ClearI010()
		{
			// This is the broad reset of the I010 group. It covers I010 through I029, then I032
			// and I029_2. I030 and I031 are not assigned in this method. Because it includes I013,
			// I014, I018 and I020 to I023, calling it also makes ClearI013, ClearCalcI and
			// ClearI018I022 unnecessary in the same pass.
			_CalcI010 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I010); // 条件判定用で使用（条件番組グループ）
			_CalcI011 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I011); // 条件判定用で使用（条件番組の番組条件に指定されている値）
			_CalcI012 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I012); // 条件判定用で使用（条件番組のOPERATORに指定されている値）
			// I013 is reset by calling ClearI013 instead of being assigned here, so ClearI013's
			// arguments decide its starting value in both resets.
			ClearI013();
			// This repeats ClearCalcI's I014 assignment. Further down, I023 repeats that method's
			// other line, and I018 and I020 to I022 repeat ClearI018I022.
			_CalcI014 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I014); // 条件判定用で使用（条件番組の条件値に設定されているか）
			_CalcI015 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I015); // 条件判定用で使用（条件番組の演算式）
			_CalcI016 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I016); // 条件対象のデータをReferenceTableから取得し一時保存
			_CalcI017 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I017); // 条件判定用で使用（条件番組のReferencesに指定されている文字の要素数）
			_CalcI018 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I018); // 条件判定用で使用（条件番組のReferences値に指定される文字の最大要素数）
			_CalcI019 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I019); // 条件判定用で使用（外部番組ID）
			_CalcI020 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I020); // 条件判定用で使用（外部番組条件のターン経過番組条件に指定されているか）
			_CalcI021 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I021); // 条件判定用で使用（外部番組条件の番組条件に指定されているか）
			_CalcI022 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I022); // 条件判定用で使用（外部番組条件の番組条件に指定されているBattleSideType）
			_CalcI023 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I023); // 条件判定用で使用（条件のReferences値に指定される文字の要素数）
			_CalcI024 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I024); // 条件判定用で使用（外部番組条件の演算子に設定されているか）外部番組条件時のBSコマンド条件式にて、テーブルのレコード単位
			_CalcI025 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I025); // 条件判定用で使用（外部番組条件の演算式）
			_CalcI026 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I026); // 条件判定用で使用（外部番組条件番組で条件番組のUniqueSkillEffectに指定されているか）
			_CalcI027 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I027); // 条件判定用で使用（条件番組のトリガーの部位）
			_CalcI028 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I028); // 条件判定用で使用（条件番組テーブルのTRIGGER_PARTSの値が999としてセットされているか）
			_CalcI029 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I029); // 条件対象のデータをReferenceTableから取得し一時保存
			_CalcI032 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I032); // 条件式の置換文字列の置換を行うかの判定値
			// I029_2 is initialized from MIN_BATTLESKILLWORK_I029, so it and I029 always start
			// equal. Changing that constant moves both.
			_CalcI029_2 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I029); // 条件対象のデータをReferenceTableから取得し一時保存
		}

		/// <summary>
		/// 連撃時のクリア
		/// </summary>
		public void ClearDamageLinks()
		{
			// Chain-attack state is reset by plain assignment rather than SetInitialize: both
			// counters go to 0 and the running flag to false. The existing field comment says a
			// damageLinks value of 1 or more means a chain is in progress, so after this call the
			// work reads as not chaining and the chain count restarts from 0.
			_damageLinks = 0;	// 現在の連撃回数(１以上が連撃)
			_linkCount = 0;		// 連撃番組の連撃回数
			_linkAttack = false; // 連撃番組の実行中フラグ
		}

		/// <summary>
		/// J配列をクリア
		/// </summary>
		public void ClearJ()
		{
			// J001 to J007 all use first argument 2 and the shared starting value
			// MIN_BATTLESKILLWORK_J, so they are reset as a unit and start equal.
			_CalcJ001 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J); // 条件判定用で使用（戦闘番組条件番組の演算子）
			_CalcJ002 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J); // 条件判定用で使用（戦闘番組条件番組の条件式計算の終了を判断する再帰処理実行回数をセットする）
			_CalcJ003 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J); // 条件判定用で使用（戦闘番組条件番組の条件判定の数）
			_CalcJ004 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J); // 条件判定用で使用（戦闘番組条件番組の演算の数）
			_CalcJ005 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J); // 条件判定用で使用（戦闘番組条件番組の条件判定の条件演算あり時の前番組条件のBSCommandTableの演算式）
			_CalcJ006 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J); // 条件判定用で使用（戦闘番組条件番組の条件判定の条件演算あり時の前番組条件の演算子）
			_CalcJ007 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J); // 条件判定用で使用（戦闘番組条件番組の条件式に設定されているBattleSubCommandTableの戦闘番組条件IDのみ）
		}

		/// <summary>
		/// J010配列をクリア
		/// </summary>
		public void ClearJ010()
		{
			// ClearJ010 resets J010 through J041, with some companion fields marked _2. There is
			// no J018 assignment between J017 and J019. Most fields use their own MIN constant,
			// but several below borrow another field's constant, and those pairings decide which
			// fields start out equal.
			_CalcJ010 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J010); // 条件判定用で使用（条件番組が演算子式かの判定）
			_CalcJ011 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J011); // 条件判定用で使用（確率演算の演算子a%の演算子として保持）
			_CalcJ012 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J012); // 条件対象のデータをReferenceTableから取得し一時保存
			_CalcJ013 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J013); // 条件対象のデータをReferenceTableから取得し一時保存
			_CalcJ014 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J014); // 条件判定用で使用（外部Referenceテーブルに指定されているとき）
			_CalcJ015 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J015); // 条件判定用で使用
			_CalcJ016 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J016); // 条件判定用で使用（条件番組の演算子が'%'であるか）
			_CalcJ017 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J017); // 条件判定用で使用（abcdetを含む条件のfrom/To）
			_CalcJ019 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J019); // 条件判定用で使用（条件番組の無効化条件式）
			_CalcJ020 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J020); // 条件判定用で使用（外部番組条件式で参照指定しているDamageの回数）
			_CalcJ021 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J021); // 条件判定用で使用（外部番組条件式で参照指定しているDamage回数の最大要素数）
			_CalcJ022 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J022); // 条件判定用で使用（条件による対象処理に指定しているBSTargetTypeの要素数）
			// J022_2 borrows J022's constant. Likewise J027_2 uses J027's, and J028_2 and J027028
			// use J028's. Changing one of those constants therefore changes each companion's
			// starting value too.
			_CalcJ022_2 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J022); // 条件判定用で使用（条件による対象処理に指定しているDamage回数の最大要素数）
			_CalcJ023 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J023); // 条件判定用で使用（条件による対象処理に指定しているBSTargetType）
			_CalcJ024 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J024); // 条件判定用で使用（条件対象の計算用）
			_CalcJ025 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J025); // 条件対象のデータをReferenceTableから取得し一時保存
			_CalcJ026 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J026); // 条件判定用で使用（条件式に指定されている特性スキルのスキル種別ID）
			_CalcJ027 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J027); // 条件判定用で使用（条件式に指定されている特性スキルのスキル種別IDの数）
			_CalcJ027_2 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J027); // 条件判定用で使用（条件式に指定されているステータス変化の発動部位の最大数）
			_CalcJ028 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J028); // 条件判定用で使用（条件番組が参照する条件対象部位の数）
			_CalcJ028_2 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J028); // 条件判定用で使用（条件式に指定されているスキルの終了する部位のidをセットする）
			_CalcJ027028 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J028); // 条件判定用で使用（条件式に指定されている特性スキルのスキル種別IDに対して終了部位の数 * スキル種別ID数）
			_CalcJ029 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J029); // 条件判定用で使用（条件式に指定されている特性スキルのスキル発動条件の数）
			_CalcJ030 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J030); // 条件判定用で使用（効果量がRandDevにて異なる値がreferenceTableに設定されていたら省く）
			_CalcJ031 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J031); // 条件判定用で使用（効果量がRandDevの物のみを選別するためのフラグ用）
			_CalcJ032 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J032); // 条件式の置換文字列の置換を行うかの判定値
			// J033 starts from J032's constant, not one of its own, so J032 and J033 always begin
			// equal. In the same way, J035 and J036 below take J024's constant.
			_CalcJ033 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J032); // 条件式の置換文字列の置換を行うかの判定値
			_CalcJ034 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J034); // 条件判定用で使用（条件式の左辺が%記号で書かれているか）
			_CalcJ035 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J024); // 条件判定用で使用（条件式左辺がダメージ割合か）
			_CalcJ036 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J024); // 条件判定用で使用（条件式左辺がステータス上昇かつ右辺が指定値（%）か）
			// J037, J038 and J039 take the I018, I013 and J020 constants. J037 therefore starts
			// with the same value that ClearI010 and ClearI018I022 give I018, and J038 with the
			// value ClearI013 gives I013.
			_CalcJ037 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I018); // 条件判定用で使用（条件番組のReferences値に指定される文字の最大要素数）
			_CalcJ038 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I013); // 条件判定用で使用
			_CalcJ039 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J020); // 条件判定用で使用（条件番組の番組条件式で参照指定しているDamageの回数）
			_CalcJ040 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J040); // 条件判定用で使用（効果の対象が複数の場合に加算効果量の対象数）
			// J041, the last field in this group, is initialized from MIN_BATTLESKILLWORK_F, which
			// no other field in this file uses.
			_CalcJ041 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_F);    // 条件判定用で使用（効果使用後消去の場合の効果ターン数の加算値の値）
		}

		/// <summary>
		/// K配列をクリア
		/// </summary>
		public void ClearK()
		{
			// This is the only reset in the file whose second argument is the literal 0 rather
			// than a MIN constant. Its first argument grows with the STR_SPECIAL table: with 4
			// entries it is 4 * 2 = 8 instead of the usual fixed 2.
			_CalcKSpecial = DataSetDef.SetInitialize(DataSetDef.STR_SPECIAL.Count * 2, 0); // 条件判定用で使用
		}

		/// <summary>
		/// L配列をクリア
		/// </summary>
		public void ClearLTribe()
		{
			// The first argument is STR_TRIBE.Count * 2, so it tracks the tribe table: 3 tribes
			// give 6. The starting value MIN_BATTLESKILLWORK_L is shared by every L field in the
			// methods below.
			_CalcLTribe = DataSetDef.SetInitialize(DataSetDef.STR_TRIBE.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_L); // 条件判定用で使用
		}

		/// <summary>
		/// L1配列をクリア
		/// </summary>
		public void ClearL1()
		{
			// L1, L030 and L050 each have a one-field method. They all use first argument 2 and
			// the shared L constant, which lets one of them be reset while the others keep their
			// values.
			_CalcL1 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_L); // 条件判定用で使用（戦闘番組条件で特性スキルのSubCommandIDの回数判定で加算値条件）
		}

		/// <summary>
		/// L030配列をクリア
		/// </summary>
		public void ClearL030()
		{
			// The same shape as ClearL1, applied only to L030.
			_CalcL030 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_L); // 条件判定用で使用（戦闘番組条件で効果量をSubCommandIDによる置き換ええて比較）
		}

		/// <summary>
		/// L03Status配列をクリア
		/// </summary>
		public void ClearL03Status()
		{
			// The first argument follows STR_STATUS.Count * 2. ClearL04Status resets L04Status
			// with the identical arguments, so the two status-sized L fields start alike but are
			// cleared on their own.
			_CalcL03Status = DataSetDef.SetInitialize(DataSetDef.STR_STATUS.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_L); // 条件判定用で使用（戦闘番組条件番組範囲がステータスか）
		}

		/// <summary>
		/// LDivine配列をクリア
		/// </summary>
		public void ClearLDivine()
		{
			// The first argument follows STR_DIVINE.Count * 2. With 5 divine entries it becomes
			// 10.
			_CalcLDivine = DataSetDef.SetInitialize(DataSetDef.STR_DIVINE.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_L); // 条件判定用で使用（属性のcurseeffectType）
		}

		/// <summary>
		/// L04Status配列をクリア
		/// </summary>
		public void ClearL04Status()
		{
			// The same arguments as ClearL03Status, but for the field that holds status effect
			// amounts.
			_CalcL04Status = DataSetDef.SetInitialize(DataSetDef.STR_STATUS.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_L); // Status効果量
		}

		/// <summary>
		/// L050配列をクリア
		/// </summary>
		public void ClearL050()
		{
			// A single-field reset of L050 with first argument 2 and the L constant.
			_CalcL050 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_L); // 条件判定用で使用（戦闘番組条件番組にSubCommandIDのみがセットされていたら案0にする）
		}

		/// <summary>
		/// L201、L200配列をクリア
		/// </summary>
		public void ClearL200()
		{
			// L200 and L201 are always reset together by this method, with the same arguments, so
			// they start equal.
			_CalcL200 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_L); // 条件判定用で使用（戦闘番組条件番組にSubCommandIDのみがセットされていたら案0にする）
			_CalcL201 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_L); // 条件判定用で使用（戦闘番組条件番組の右辺の配列が1以下かの判定）
		}

		/// <summary>
		/// M配列をクリア
		/// </summary>
		public void ClearM()
		{
			// ClearM mixes fields sized by table count (MTribe, M03Status and MDivine use the
			// tribe, status and divine counts times 2) with fixed-size fields that use 2. It does
			// not reach M050 and above or M060 to M065; those have their own methods.
			_CalcMTribe = DataSetDef.SetInitialize(DataSetDef.STR_TRIBE.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_M); // 条件判定用で使用
			_CalcM1 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M); // 条件判定用で使用（戦闘番組条件で特性スキルあるかの判定で加算値条件）
			_CalcM030 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M); // 条件判定用で使用（戦闘番組条件で効果量をSubCommandIDによる置き換ええて比較）
			_CalcM03Status = DataSetDef.SetInitialize(DataSetDef.STR_STATUS.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_M); // 条件判定用で使用（戦闘番組条件で番組期間がステータスか）
			_CalcMDivine = DataSetDef.SetInitialize(DataSetDef.STR_DIVINE.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_M); // 条件判定用で使用
			// M046 uses MIN_BATTLESKILLWORK_M046, and M049 reuses that constant instead of the
			// group's M constant. Per the existing comment, M049 holds an M046 count, so the two
			// share a starting value.
			_CalcM046 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M046); // 条件判定用で使用（戦闘番組条件番組で特性スキルあるかの判定）
			_CalcM047 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M); // 条件判定用で使用（戦闘番組条件番組でスキル種別があるかの判定）
			_CalcM048 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M); // 条件判定用で使用（戦闘番組条件番組で範囲がステータスか判定）
			_CalcM049 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M046); // 条件判定用で使用（戦闘番組条件番組の特性スキルの加算値条件のM046カウントをセット）
		}

		/// <summary>
		/// M050配列をクリア
		/// </summary>
		public void ClearM050()
		{
			// ClearM050 resets M050 to M054, M056, M200 and M201, all with first argument 2 and
			// the M constant. ClearM does not touch these, so a full M reset needs ClearM,
			// ClearM050, ClearM060 and ClearM064.
			_CalcM050 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M); // 条件判定用で使用（条件番組の条件式にCRSEDIVINEの特定の属性が設定されているかの判定）
			_CalcM051 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M); // 条件判定用で使用（戦闘番組条件番組が範囲がステータスか判定）
			_CalcM052 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M); // 条件判定用で使用（戦闘番組条件番組で記載がステータスか）
			_CalcM053 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M); // 条件判定用で使用（戦闘番組条件番組で記載がステータスか）
			_CalcM054 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M); // 条件判定用で使用
			_CalcM056 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M); // 条件判定用で使用（S018なら特性スキルの判定（send効果量分）
			_CalcM200 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M); // 条件判定用で使用（戦闘番組条件番組に１つ指定のとき効果量結果を加算値にするようのため）
			_CalcM201 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M); // 条件判定用で使用（戦闘番組条件番組の準備状態）
		}

		/// <summary>
		/// M060配列をクリア
		/// </summary>
		public void ClearM060()
		{
			// M060 to M063 concern the skill-level checks and are reset as one set with the shared
			// M constant.
			_CalcM060 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M); // 条件判定用で使用（戦闘番組条件番組のスキルレベル上限が整数か）
			_CalcM061 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M); // 条件判定用で使用（戦闘番組条件番組のスキルレベル上限旺盛）
			_CalcM062 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M); // 条件判定用で使用（戦闘番組条件番組のスキルレベル効果フラグ）
    		_CalcM063 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M); // 条件判定用で使用（戦闘番組条件番組のスキルレベル効果フラグ(旺盛/整数判別前の対象b)
		}

		/// <summary>
		/// M064配列をクリア
		/// </summary>
		public void ClearM064()
		{
			// M064 and M065 are always cleared together. M064 holds the position of the
			// SubCommandID used to switch the HP-remaining condition and M065 holds its value, so
			// they stay consistent.
			_CalcM064 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M); // 条件判定用で使用（戦闘番組条件番組のHPの希望残量加算値条件式切り替え用SubCommandIDの位置）
			_CalcM065 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M); // 条件判定用で使用（戦闘番組条件番組のHPの希望残量加算値条件式切り替え用SubCommandID値）
		}

		/// <summary>
		/// N配列をクリア
		/// </summary>
		public void ClearN()
		{
			// ClearN resets the tribe-sized, status-sized and divine-sized N fields plus N1 and
			// N030, using the table-count first arguments that ClearM uses for its matching
			// fields. The N group has no equivalent of M046 to M049.
			_CalcNTribe = DataSetDef.SetInitialize(DataSetDef.STR_TRIBE.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_N); // 条件判定用で使用
			_CalcN1 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_N); // 条件判定用で使用（戦闘番組条件で特性スキルあるかの判定で加算値条件）
			_CalcN030 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_N); // 条件判定用で使用（戦闘番組条件で効果量をSubCommandIDによる置き換ええて比較）
			_CalcN03Status = DataSetDef.SetInitialize(DataSetDef.STR_STATUS.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_N); // 条件判定用で使用（戦闘番組条件で番組期間がステータスか）
			_CalcNDivine = DataSetDef.SetInitialize(DataSetDef.STR_DIVINE.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_N); // 条件判定用で使用
		}

		/// <summary>
		/// O配列をクリア
		/// </summary>
		public void ClearO()
		{
			// Each O field has its own MIN constant except O003_2, which shares O003's and so
			// starts equal to it.
			_CalcO001 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_O001); // 条件判定用で使用（範囲とステータスの置き換え済み数の加算値条件）
			_CalcO002 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_O002); // 条件判定用で使用（戦闘番組条件番組で範囲がステータスか調べるかの判定）
			_CalcO003 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_O003); // 条件判定用で使用（戦闘番組条件番組でDURATIONか調べるかの判定）
			_CalcO003_2 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_O003); // 条件判定用で使用（戦闘番組条件番組でDURATIONの個数分か調べるかの判定）
			_CalcO004 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_O004); // 条件判定用で使用（S019、S018は終了するターン数との判定の必要があるのでその際のSubCommand除外用判定に利用）
			_CalcO005 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_O005); // 条件判定用で使用
		}

		/// <summary>
		/// P配列をクリア
		/// </summary>
		public void ClearP()
		{
			// P001 and P002 share MIN_BATTLESKILLWORK_P, and P010 has its own constant. The method
			// then ends with ClearP100, so one call resets the whole P group.
			_CalcP001 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_P); // 条件判定用で使用（戦闘番組条件で番組期間がステータスか）
			_CalcP002 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_P); // 条件判定用で使用
			_CalcP010 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_P010); // 条件判定用で使用
			// This last step makes ClearP include P100 and P101.
			ClearP100();
		}

		/// <summary>
		/// P100配列をクリア
		/// </summary>
		public void ClearP100()
		{
			// ClearP100 can be called alone to restart the DAMAGE and CURSEEFFECTTYPE transition
			// fields without disturbing P001 to P010.
			_CalcP100 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_P100); // 条件判定用で使用（戦闘番組条件番組で範囲がDAMAGEであるかの推移）
			_CalcP101 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_P101); // 条件判定用で使用（戦闘番組条件番組で範囲がCURSEEFFECTTYPEであるかの推移）
		}
		
		/// <summary>
		/// Q配列をクリア
		/// </summary>
		public void ClearQ()
		{
			// Q001 and Q002 share the Q constant and first argument 2.
			_CalcQ001 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Q); // 条件判定用で使用
			_CalcQ002 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Q); // 条件判定用で使用（スキル特性SubCommand置き換え用の場所をセットする）
		}

		/// <summary>
		/// R配列をクリア
		/// </summary>
		public void ClearR()
		{
			// Every R field has a MIN constant of its own, so each can be given a different
			// starting value.
			_CalcR001 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_R001); // 条件判定用のS018(Attackのターン数制限かの判定
			_CalcR002 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_R002); // 条件判定用で使用
			_CalcR003 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_R003); // 条件判定用で使用
			// R004 is the only field in this group whose first argument comes from a dedicated
			// constant, COUNT_BATTLESKILLWORK_R004, rather than 2.
			_CalcR004 = DataSetDef.SetInitialize(DataSetDef.COUNT_BATTLESKILLWORK_R004, DataSetDef.MIN_BATTLESKILLWORK_R004); // 戦闘番組条件用で使用（現在募集保留でLoot記載している行動回数の加算値条件）
			_CalcR005 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_R005); // 戦闘番組条件用で使用（現在Ｇ以上で記載しているの加算値条件）
			_CalcR006 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_R006); // 戦闘番組条件用で使用（推移寄生している配列）
		}

		/// <summary>
		/// S配列をクリア
		/// </summary>
		public void ClearS()
		{
			// SStatus is sized from STR_STATUS.Count * 2, like L03Status, M03Status and N03Status,
			// but starts from the S constant.
			_CalcSStatus = DataSetDef.SetInitialize(DataSetDef.STR_STATUS.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_S); // 条件判定用で使用
		}

		/// <summary>
		/// T配列をクリア
		/// </summary>
		public void ClearT()
		{
			// T001 to T004 share the T constant, so all four start equal.
			_CalcT001 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_T); // 条件判定用で使用
			_CalcT002 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_T); // 条件判定用で使用
			_CalcT003 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_T); // 条件判定用で使用（条件式の分割成功したかの成功数）
			_CalcT004 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_T); // 条件判定用で使用（条件式の演算子の場所一時保存）
		}

		/// <summary>
		/// X配列をクリア
		/// </summary>
		public void ClearX()
		{
			// X001 to X006 are reset as a block with the shared X constant.
			_CalcX001 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_X); // 条件判定用で使用（条件判定用1）
			_CalcX002 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_X); // 条件判定用で使用（条件判定用2）
			_CalcX003 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_X); // 条件判定用で使用（条件判定用3）
			_CalcX004 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_X); // 条件判定用で使用（条件判定用4）
			_CalcX005 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_X); // 条件判定用で使用（条件判定用5）
			_CalcX006 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_X); // 条件判定用で使用（条件判定用6）
		}

		/// <summary>
		/// Y配列をクリア
		/// </summary>
		public void ClearY()
		{
			// Y001 is the only field in the Y group.
			_CalcY001 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Y); // 条件判定用で使用（条件検索用0）
		}

		/// <summary>
		/// Z配列をクリア
		/// </summary>
		public void ClearZ()
		{
			// ClearZ is the largest reset. Z001 to Z062 use first argument 2, and most take the
			// shared Z constant, so they start equal unless the exceptions below apply.
			_CalcZ001 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用のキャラ属性加算値
			_CalcZ002 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用のオーナー属性加算値
			_CalcZ003 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用の自分側以下１加算値
			_CalcZ004 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用の敵側以下１加算値
			_CalcZ005 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用の様子表示加算値
			_CalcZ006 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用の進化段階加算値
			_CalcZ007 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用のＭＳ表示加算値
			_CalcZ008 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用の効果量加算値
			_CalcZ009 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用の効果量リストを設定して取得
			_CalcZ010 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用の効果時間加算値
			_CalcZ011 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用の保持加算値
			_CalcZ012 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用の受付加算値
			_CalcZ013 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用のプロトブレイン作成加算値
			_CalcZ014 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用のプロトブレイン加算値
			_CalcZ015 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用のプロトブレイン作成加算値に設定されているLvの結果を加算値で保存
			_CalcZ016 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用のプロトブレインレアリティ
			_CalcZ017 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用のプロトブレインレベル
			_CalcZ018 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用のプロトブレイン作成加算値の装備リスト保存
			_CalcZ019 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用のプロトブレイン作成加算値の取得リスト保存
			_CalcZ020 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用のプロトブレイン加算値の取得リスト保存
			_CalcZ021 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用のプロトブレイン取得数の計算用
			_CalcZ022 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用のプロトブレイン取得数の一時保管用
			_CalcZ023 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用のプロトブレインコマンドLv判定用
			_CalcZ024 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用の保持Lv判定用
			_CalcZ025 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用の受付中判定用
			_CalcZ026 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用のレア表示加算値
			_CalcZ027 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用のきせき加算値
			_CalcZ028 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用のMyLink加算値
			_CalcZ029 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用のマスターMyLink加算値
			_CalcZ030 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用のSubMyLink加算値
			_CalcZ031 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用のSubMyLink加算値
			_CalcZ032 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用の絆ボーナス加算値
			_CalcZ033 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用のアライブ加算値
			_CalcZ034 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用のセットコマンド数加算値
			_CalcZ035 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用のセットコマンド数加算値
			_CalcZ036 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用の使用中判定用
			_CalcZ037 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用の使用中判定用
			// Z038 and Z039, the limit-break fields, break from the shared Z constant with
			// constants of their own.
			_CalcZ038 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z038); // 番組条件用のリミットブレイクの設定スタイル
			_CalcZ039 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z039); // 番組条件用のリミットブレイクの合計値
			_CalcZ040 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 効果量の置き換えて条件判定するときに使用するため保持
			_CalcZ041 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用のドーピングポイントの合計加算値
			_CalcZ042 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用の勝利ダンジョン数加算値
			_CalcZ043 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用の救出状態
			// Z044 to Z048 also have their own constants. From Z049 onward the fields go back to
			// the shared Z constant.
			_CalcZ044 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z044); // 番組条件用のドーピングポイントの最低値
			_CalcZ045 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z045); // 番組条件用のドーピングポイントの最大値
			_CalcZ046 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z046); // 番組条件用の合成回数加算値
			_CalcZ047 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z047); // 番組条件用の合格判定用
			_CalcZ048 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z048); // 番組条件用の制限突破判定用
			_CalcZ049 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用のキャストオフ可能キャラ加算値
			_CalcZ050 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用のキャストオフ可能判定
			_CalcZ051 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用の特定キャストオフ可能キャラ加算値
			_CalcZ052 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用の特定キャストオフ可能判定
			_CalcZ053 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用の合成予定個数加算値
			_CalcZ054 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用の個別商品ID判定用
			_CalcZ055 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用の個別商品所持数加算値
			_CalcZ056 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用の購入可能状態判定用
			_CalcZ057 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用の開始ターン判定用
			_CalcZ058 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組を消去しないときをセット
			_CalcZ059 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用のプロトブレイン作成加算値に設定されているコスト結果を加算値で保存
			_CalcZ060 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用のプロトブレイン作成加算値に設定されているBP結果を加算値で保存
			_CalcZ061 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用のプロトブレイン作成加算値に設定されている価値を加算値で保存
			// Z062 is the final assignment in the file and also uses the shared Z constant.
			_CalcZ062 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Z); // 番組条件用のハチ公のレベル加算値
		}
	}
}
