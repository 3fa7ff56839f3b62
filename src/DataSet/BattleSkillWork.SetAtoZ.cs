/*
 * Resets and copies the working number arrays that battle skill calculations keep on a
 * BattleSkillWork instance. ClearTCS and ClearLegion rebuild fixed groups of arrays from a length
 * and a starting constant taken from DataSetDef. SetStatus and SetItemStatus pass another
 * instance's status data to Set on this instance's own objects. Each remaining Set method takes
 * one letter group of arrays from another instance through DataSetDef.ListCopy. No two Set methods
 * assign the same field, but ClearLegion and SetM050 both write the M055 flag and array, so
 * whichever of those two runs last decides their state.
 */
namespace DataSet {
    /// <summary>
    /// バトルスキル処理用ワークデータ
    /// 戦闘で使用するAbility、Jobの機能処理用。以下のAbilityAccessについては
    /// テキストを参照（「Lecris_バトルスキル処理_20130817_2.xlsxからのコピー」）
    /// </summary>
	public partial class	BattleSkillWork	: DataSetBase {
        //[_CalcTCS----][２][-----]　前回インデックス、及び今回値
        public void ClearTCS() {
		    // Each TCS field is reassigned to whatever DataSetDef.SetInitialize returns for a
		    // length and a starting constant, rather than being cleared in place. Most of them get
		    // length 2.
		    _CalcTCS000	= DataSetDef.SetInitialize<int>(2,	DataSetDef.MIN_BATTLESKILLWORK_TCS000);
		    _CalcTCS010	= DataSetDef.SetInitialize<int>(2,	DataSetDef.MIN_BATTLESKILLWORK_TCS010);
		    // _CalcTCS011 starts from the TCS010 constant. In the same way _CalcTCS051 and
		    // _CalcTCS052 use TCS050's, _CalcTCS071 uses TCS070's and _CalcTCS101 uses TCS100's,
		    // so changing one of those constants changes every field that reads it.
		    _CalcTCS011	= DataSetDef.SetInitialize<int>(2,	DataSetDef.MIN_BATTLESKILLWORK_TCS010);
		    // The length is twice the tribe count, which gives two slots per tribe entry to match
		    // the two-slot arrays around it. For example, three entries in STR_TRIBE give six
		    // slots. This array shares the TCS020 starting constant with _CalcTCS040.
		    _CalcTCSTribe	= DataSetDef.SetInitialize<int>(DataSetDef.STR_TRIBE.Count * 2,	DataSetDef.MIN_BATTLESKILLWORK_TCS020);
		    _CalcTCS040	= DataSetDef.SetInitialize<int>(2,	DataSetDef.MIN_BATTLESKILLWORK_TCS020);
		    _CalcTCS050	= DataSetDef.SetInitialize<int>(2,	DataSetDef.MIN_BATTLESKILLWORK_TCS050);
		    _CalcTCS051	= DataSetDef.SetInitialize<int>(2,	DataSetDef.MIN_BATTLESKILLWORK_TCS050);
		    _CalcTCS052	= DataSetDef.SetInitialize<int>(2,	DataSetDef.MIN_BATTLESKILLWORK_TCS050);
		    // From TCS060 to TCS066, each field reads its own starting constant rather than
		    // sharing one with a neighbour.
		    _CalcTCS060	= DataSetDef.SetInitialize<int>(2,	DataSetDef.MIN_BATTLESKILLWORK_TCS060);
		    _CalcTCS061	= DataSetDef.SetInitialize<int>(2,	DataSetDef.MIN_BATTLESKILLWORK_TCS061);
		    _CalcTCS062	= DataSetDef.SetInitialize<int>(2,	DataSetDef.MIN_BATTLESKILLWORK_TCS062);
		    _CalcTCS063	= DataSetDef.SetInitialize<int>(2,	DataSetDef.MIN_BATTLESKILLWORK_TCS063);
		    _CalcTCS064	= DataSetDef.SetInitialize<int>(2,	DataSetDef.MIN_BATTLESKILLWORK_TCS064);
		    _CalcTCS065	= DataSetDef.SetInitialize<int>(2,	DataSetDef.MIN_BATTLESKILLWORK_TCS065);
		    _CalcTCS066	= DataSetDef.SetInitialize<int>(2,	DataSetDef.MIN_BATTLESKILLWORK_TCS066);
		    _CalcTCS070	= DataSetDef.SetInitialize<int>(2,	DataSetDef.MIN_BATTLESKILLWORK_TCS070);
		    _CalcTCS071	= DataSetDef.SetInitialize<int>(2,	DataSetDef.MIN_BATTLESKILLWORK_TCS070);
		    _CalcTCS080	= DataSetDef.SetInitialize<int>(2,	DataSetDef.MIN_BATTLESKILLWORK_TCS080);
		    // Both status arrays are twice STR_STATUS.Count long and start from the same TCS090
		    // constant. For example, four status entries give eight slots in each array.
		    _CalcTCSStatusUp	= DataSetDef.SetInitialize<int>(DataSetDef.STR_STATUS.Count * 2,	DataSetDef.MIN_BATTLESKILLWORK_TCS090);
		    _CalcTCSStatusDown	= DataSetDef.SetInitialize<int>(DataSetDef.STR_STATUS.Count * 2,	DataSetDef.MIN_BATTLESKILLWORK_TCS090);
		    // _CalcTCS100 and _CalcTCS101 share the TCS100 constant. These are the last TCS
		    // fields, and this method changes nothing else on the instance.
		    _CalcTCS100	= DataSetDef.SetInitialize<int>(2,	DataSetDef.MIN_BATTLESKILLWORK_TCS100);
		    _CalcTCS101	= DataSetDef.SetInitialize<int>(2,	DataSetDef.MIN_BATTLESKILLWORK_TCS100);
        }
        //[_CalcLegion]
        public void	ClearLegion(){
		    // Rebuilds the L, M and N legion arrays at two slots each, each from its own constant.
		    // These L1L, M1L and N1L fields are separate from the L1, M1 and N1 fields that SetL,
		    // SetM and SetN copy, so this reset leaves those untouched.
		    _CalcL1L	= DataSetDef.SetInitialize<int>(2,	DataSetDef.MIN_BATTLESKILLWORK_L);
		    _CalcM1L	= DataSetDef.SetInitialize<int>(2,	DataSetDef.MIN_BATTLESKILLWORK_M);
		    _CalcN1L	= DataSetDef.SetInitialize<int>(2,	DataSetDef.MIN_BATTLESKILLWORK_N);
		    // The M055 flag and its array are reset together here and copied together in SetM050.
		    // Calling ClearLegion after SetM050 discards the M055 state that was just copied,
		    // while calling it before lets the copied values win.
		    _flg_M055	= false;
		    _CalcM055	= DataSetDef.SetInitialize<int>(2,	DataSetDef.MIN_BATTLESKILLWORK_M);
        }
        //[_CalcA001～]ステータス
        public void 	SetStatus(BattleSkillWork dat) {
			// The status goes through Set on this instance's existing _status object, so the field
			// keeps the object it already referred to; _encMag, by contrast, is a plain
			// assignment. dat must not be null, because reading dat.status on a null reference
			// throws before anything changes.
			_status.Set(dat.status);
			_encMag	= dat.encMag;
        }
        //[Abilityデータ]ステータスに加算する装備品補正値データ
        public void SetItemStatus( BattleSkillWork dat ) {
            // As in SetStatus, the equipment correction values go through _itemStatus.Set, and the
            // field keeps its reference. Only this one member is copied, so SetStatus must be
            // called as well when both are needed.
            _itemStatus.Set(dat.itemStatus);
        }
        
        /// <summary>
        /// Reassigns each of the seven A arrays to the result of ListCopy on the matching member of
        /// dat. Every group method below follows this pattern and touches only its own fields, so
        /// copying the whole work state means calling each of them; their order among themselves
        /// does not matter.
        /// </summary>
        public void SetA(BattleSkillWork dat) {
		    _CalcA001	= DataSetDef.ListCopy<int>(dat.CalcA001);
			_CalcA002	= DataSetDef.ListCopy<int>(dat.CalcA002);
			_CalcA003	= DataSetDef.ListCopy<int>(dat.CalcA003);
			_CalcA004	= DataSetDef.ListCopy<int>(dat.CalcA004);
			_CalcA005	= DataSetDef.ListCopy<int>(dat.CalcA005);
			_CalcA006	= DataSetDef.ListCopy<int>(dat.CalcA006);
			_CalcA007	= DataSetDef.ListCopy<int>(dat.CalcA007);
        }
        /// <summary>
        /// Copies the fourteen B arrays, B001 to B014. If dat is null, the first read throws before
        /// any field changes. If a later step fails, the fields assigned before it have already
        /// been replaced.
        /// </summary>
        public	void	SetB(BattleSkillWork	dat){
		    _CalcB001	= DataSetDef.ListCopy<int>(dat.CalcB001);
		    _CalcB002	= DataSetDef.ListCopy<int>(dat.CalcB002);
		    _CalcB003	= DataSetDef.ListCopy<int>(dat.CalcB003);
		    _CalcB004	= DataSetDef.ListCopy<int>(dat.CalcB004);
		    _CalcB005	= DataSetDef.ListCopy<int>(dat.CalcB005);
		    _CalcB006	= DataSetDef.ListCopy<int>(dat.CalcB006);
		    _CalcB007	= DataSetDef.ListCopy<int>(dat.CalcB007);
		    _CalcB008	= DataSetDef.ListCopy<int>(dat.CalcB008);
		    _CalcB009	= DataSetDef.ListCopy<int>(dat.CalcB009);
		    _CalcB010	= DataSetDef.ListCopy<int>(dat.CalcB010);
		    _CalcB011	= DataSetDef.ListCopy<int>(dat.CalcB011);
		    _CalcB012	= DataSetDef.ListCopy<int>(dat.CalcB012);
		    _CalcB013	= DataSetDef.ListCopy<int>(dat.CalcB013);
		    _CalcB014	= DataSetDef.ListCopy<int>(dat.CalcB014);
        }
        /// <summary>
        /// In the C group, C001, C003 and C004 each have an _2 companion. Each companion is copied
        /// from dat's own _2 member next to its partner, so both halves of a pair come from the
        /// same source; C100 is the last field copied.
        /// </summary>
        public	void	SetC(BattleSkillWork	dat){
		    _CalcC001	= DataSetDef.ListCopy<int>(dat.CalcC001);
		    _CalcC001_2	= DataSetDef.ListCopy<int>(dat.CalcC001_2);
		    _CalcC002	= DataSetDef.ListCopy<int>(dat.CalcC002);
		    _CalcC003	= DataSetDef.ListCopy<int>(dat.CalcC003);
		    _CalcC003_2	= DataSetDef.ListCopy<int>(dat.CalcC003_2);
		    _CalcC004	= DataSetDef.ListCopy<int>(dat.CalcC004);
		    _CalcC004_2	= DataSetDef.ListCopy<int>(dat.CalcC004_2);
		    _CalcC100	= DataSetDef.ListCopy<int>(dat.CalcC100);
        }
        /// <summary>
        /// Copies the four D arrays. This group has no companions or flags.
        /// </summary>
        public	void	SetD(BattleSkillWork	dat){
		    _CalcD001	= DataSetDef.ListCopy<int>(dat.CalcD001);
		    _CalcD002	= DataSetDef.ListCopy<int>(dat.CalcD002);
		    _CalcD003	= DataSetDef.ListCopy<int>(dat.CalcD003);
		    _CalcD004	= DataSetDef.ListCopy<int>(dat.CalcD004);
        }
        /// <summary>
        /// E001 to E011 each have an _2 companion copied right after them, followed by E100 and
        /// E101, for 24 fields in all.
        /// </summary>
        public	void	SetE(BattleSkillWork	dat){
		    _CalcE001	= DataSetDef.ListCopy<int>(dat.CalcE001);
		    _CalcE001_2	= DataSetDef.ListCopy<int>(dat.CalcE001_2);
		    _CalcE002	= DataSetDef.ListCopy<int>(dat.CalcE002);
		    _CalcE002_2	= DataSetDef.ListCopy<int>(dat.CalcE002_2);
		    _CalcE003	= DataSetDef.ListCopy<int>(dat.CalcE003);
		    _CalcE003_2	= DataSetDef.ListCopy<int>(dat.CalcE003_2);
		    _CalcE004	= DataSetDef.ListCopy<int>(dat.CalcE004);
		    _CalcE004_2	= DataSetDef.ListCopy<int>(dat.CalcE004_2);
		    _CalcE005	= DataSetDef.ListCopy<int>(dat.CalcE005);
		    _CalcE005_2	= DataSetDef.ListCopy<int>(dat.CalcE005_2);
            _CalcE006	= DataSetDef.ListCopy<int>(dat.CalcE006);
		    _CalcE006_2	= DataSetDef.ListCopy<int>(dat.CalcE006_2);
		    _CalcE007	= DataSetDef.ListCopy<int>(dat.CalcE007);
		    _CalcE007_2	= DataSetDef.ListCopy<int>(dat.CalcE007_2);
		    _CalcE008	= DataSetDef.ListCopy<int>(dat.CalcE008);
		    _CalcE008_2	= DataSetDef.ListCopy<int>(dat.CalcE008_2);
		    _CalcE009	= DataSetDef.ListCopy<int>(dat.CalcE009);
		    _CalcE009_2	= DataSetDef.ListCopy<int>(dat.CalcE009_2);
		    _CalcE010	= DataSetDef.ListCopy<int>(dat.CalcE010);
		    _CalcE010_2	= DataSetDef.ListCopy<int>(dat.CalcE010_2);
		    _CalcE011	= DataSetDef.ListCopy<int>(dat.CalcE011);
		    _CalcE011_2	= DataSetDef.ListCopy<int>(dat.CalcE011_2);
		    _CalcE100	= DataSetDef.ListCopy<int>(dat.CalcE100);
		    _CalcE101	= DataSetDef.ListCopy<int>(dat.CalcE101);
        }
        /// <summary>
        /// Copies the nine F arrays, F001 to F009, in numeric order.
        /// </summary>
        public	void	SetF(BattleSkillWork	dat){
		    _CalcF001	= DataSetDef.ListCopy<int>(dat.CalcF001);
		    _CalcF002	= DataSetDef.ListCopy<int>(dat.CalcF002);
		    _CalcF003	= DataSetDef.ListCopy<int>(dat.CalcF003);
		    _CalcF004	= DataSetDef.ListCopy<int>(dat.CalcF004);
		    _CalcF005	= DataSetDef.ListCopy<int>(dat.CalcF005);
		    _CalcF006	= DataSetDef.ListCopy<int>(dat.CalcF006);
		    _CalcF007	= DataSetDef.ListCopy<int>(dat.CalcF007);
		    _CalcF008	= DataSetDef.ListCopy<int>(dat.CalcF008);
		    _CalcF009	= DataSetDef.ListCopy<int>(dat.CalcF009);
        }
        /// <summary>
        /// Copies the six G arrays, G001 to G006.
        /// </summary>
        public  void    SetG(BattleSkillWork   dat) {
		    _CalcG001	= DataSetDef.ListCopy<int>(dat.CalcG001);
		    _CalcG002	= DataSetDef.ListCopy<int>(dat.CalcG002);
		    _CalcG003	= DataSetDef.ListCopy<int>(dat.CalcG003);
		    _CalcG004	= DataSetDef.ListCopy<int>(dat.CalcG004);
		    _CalcG005	= DataSetDef.ListCopy<int>(dat.CalcG005);
		    _CalcG006	= DataSetDef.ListCopy<int>(dat.CalcG006);
        }
        /// <summary>
        /// Copies twelve fields: H001 to H008, the H status array, and H013 to H015. SetH050 and
        /// SetH100 cover the other H fields, so a full copy of the H group needs all three methods.
        /// </summary>
        public	void	SetH(BattleSkillWork	dat){
		    _CalcH001		= DataSetDef.ListCopy<int>(dat.CalcH001);
		    _CalcH002		= DataSetDef.ListCopy<int>(dat.CalcH002);
		    _CalcH003		= DataSetDef.ListCopy<int>(dat.CalcH003);
		    _CalcH004		= DataSetDef.ListCopy<int>(dat.CalcH004);
		    _CalcH005		= DataSetDef.ListCopy<int>(dat.CalcH005);
		    _CalcH006		= DataSetDef.ListCopy<int>(dat.CalcH006);
		    _CalcH007		= DataSetDef.ListCopy<int>(dat.CalcH007);
		    _CalcH008		= DataSetDef.ListCopy<int>(dat.CalcH008);
		    _CalcHStatus	= DataSetDef.ListCopy<int>(dat.CalcHStatus);
		    _CalcH013		= DataSetDef.ListCopy<int>(dat.CalcH013);
		    _CalcH014		= DataSetDef.ListCopy<int>(dat.CalcH014);
		    _CalcH015		= DataSetDef.ListCopy<int>(dat.CalcH015);
        }
        /// <summary>
        /// Copies the three H05x arrays, which are separate from the fields handled by SetH and
        /// SetH100.
        /// </summary>
        public	void	SetH050(BattleSkillWork	dat){
		    _CalcH050	= DataSetDef.ListCopy<int>(dat.CalcH050);
		    _CalcH051	= DataSetDef.ListCopy<int>(dat.CalcH051);
		    _CalcH052	= DataSetDef.ListCopy<int>(dat._CalcH052);
        }
        /// <summary>
        /// Fills the H1xx fields and the H10 status array, each through ListCopy. None of these
        /// fields is assigned by SetH or SetH050.
        /// </summary>
        public	void	SetH100(BattleSkillWork	dat){
		    _CalcH101			= DataSetDef.ListCopy<int>(dat.CalcH001);
		    _CalcH103			= DataSetDef.ListCopy<int>(dat.CalcH003);
		    _CalcH104			= DataSetDef.ListCopy<int>(dat.CalcH004);
		    _CalcH105			= DataSetDef.ListCopy<int>(dat.CalcH005);
		    _CalcH106			= DataSetDef.ListCopy<int>(dat.CalcH006);
		    _CalcH107			= DataSetDef.ListCopy<int>(dat.CalcH007);
		    _CalcH108			= DataSetDef.ListCopy<int>(dat.CalcH008);
		    _CalcH10Status	= DataSetDef.ListCopy<int>(dat.CalcH10Status);
		    _CalcH114			= DataSetDef.ListCopy<int>(dat.CalcH114_);
		    _CalcH115			= DataSetDef.ListCopy<int>(dat.CalcH115_);
        }
        public	void	SetI(BattleSkillWork	dat){
		    _CalcI001			= DataSetDef.ListCopy<int>(dat.CalcI001);
		    _CalcI002			= DataSetDef.ListCopy<int>(dat.CalcI002);
		    _CalcI003			= DataSetDef.ListCopy<int>(dat.CalcI003);
		    _CalcI004			= DataSetDef.ListCopy<int>(dat.CalcI004);
		    _CalcI005			= DataSetDef.ListCopy<int>(dat.CalcI005);
        }
        /// <summary>
        /// Copies 22 fields: I010 to I029, then I032, then the I029 companion. Several source
        /// members of dat carry a trailing underscore that the assigned field lacks, so check each
        /// pairing line by line before renaming either side.
        /// </summary>
        public	void	SetI010(BattleSkillWork	dat){
		    _CalcI010		= DataSetDef.ListCopy<int>(dat.CalcI010);
		    _CalcI011		= DataSetDef.ListCopy<int>(dat.CalcI011);
		    _CalcI012		= DataSetDef.ListCopy<int>(dat.CalcI012);
		    _CalcI013		= DataSetDef.ListCopy<int>(dat.CalcI013_);
		    _CalcI014		= DataSetDef.ListCopy<int>(dat.CalcI014_);
		    _CalcI015		= DataSetDef.ListCopy<int>(dat.CalcI015);
		    _CalcI016		= DataSetDef.ListCopy<int>(dat.CalcI016);
		    _CalcI017		= DataSetDef.ListCopy<int>(dat.CalcI017);
		    _CalcI018		= DataSetDef.ListCopy<int>(dat.CalcI018);
		    _CalcI019		= DataSetDef.ListCopy<int>(dat.CalcI019);
		    _CalcI020		= DataSetDef.ListCopy<int>(dat.CalcI020);
		    _CalcI021		= DataSetDef.ListCopy<int>(dat.CalcI021);
		    _CalcI022		= DataSetDef.ListCopy<int>(dat.CalcI022);
		    _CalcI023		= DataSetDef.ListCopy<int>(dat.CalcI023);
		    _CalcI024		= DataSetDef.ListCopy<int>(dat.CalcI024);
		    _CalcI025		= DataSetDef.ListCopy<int>(dat.CalcI025_);
		    _CalcI026		= DataSetDef.ListCopy<int>(dat.CalcI026);
		    _CalcI027		= DataSetDef.ListCopy<int>(dat.CalcI027);
		    _CalcI028		= DataSetDef.ListCopy<int>(dat.CalcI028);
		    _CalcI029		= DataSetDef.ListCopy<int>(dat.CalcI029_);
		    _CalcI032		= DataSetDef.ListCopy<int>(dat.CalcI032);
		    _CalcI029_2		= DataSetDef.ListCopy<int>(dat.CalcI029_2);
        }
        /// <summary>
        /// Copies the seven J arrays, J001 to J007. The higher-numbered J fields belong to SetJ010.
        /// </summary>
        public	void	SetJ(BattleSkillWork	dat){
		    _CalcJ001		= DataSetDef.ListCopy<int>(dat.CalcJ001);
		    _CalcJ002		= DataSetDef.ListCopy<int>(dat.CalcJ002);
		    _CalcJ003		= DataSetDef.ListCopy<int>(dat.CalcJ003);		
		    _CalcJ004		= DataSetDef.ListCopy<int>(dat.CalcJ004);
		    _CalcJ005		= DataSetDef.ListCopy<int>(dat.CalcJ005);
		    _CalcJ006		= DataSetDef.ListCopy<int>(dat.CalcJ006);
		    _CalcJ007		= DataSetDef.ListCopy<int>(dat.CalcJ007);
        }
        /// <summary>
        /// Copies 35 J fields. J022, J027 and J028 each have an _2 companion, and a combined
        /// J027028 array is copied as well. Several source members carry a trailing underscore, so
        /// check each pairing line by line when editing it.
        /// </summary>
        public	void	SetJ010(BattleSkillWork	dat){
		    _CalcJ010		= DataSetDef.ListCopy<int>(dat.CalcJ010);
		    _CalcJ011		= DataSetDef.ListCopy<int>(dat.CalcJ011_);
		    _CalcJ012		= DataSetDef.ListCopy<int>(dat.CalcJ012_);
		    _CalcJ013		= DataSetDef.ListCopy<int>(dat.CalcJ013_);
		    _CalcJ014		= DataSetDef.ListCopy<int>(dat.CalcJ014);
		    _CalcJ015		= DataSetDef.ListCopy<int>(dat.CalcJ015);
		    _CalcJ016		= DataSetDef.ListCopy<int>(dat.CalcJ016);
		    _CalcJ017		= DataSetDef.ListCopy<int>(dat.CalcJ017);
		    _CalcJ019		= DataSetDef.ListCopy<int>(dat.CalcJ019_);
		    _CalcJ020		= DataSetDef.ListCopy<int>(dat.CalcJ020);
		    _CalcJ021		= DataSetDef.ListCopy<int>(dat.CalcJ021);
		    _CalcJ022		= DataSetDef.ListCopy<int>(dat.CalcJ022);
		    _CalcJ022_2		= DataSetDef.ListCopy<int>(dat.CalcJ022_2);
		    _CalcJ023		= DataSetDef.ListCopy<int>(dat.CalcJ023);
		    _CalcJ024		= DataSetDef.ListCopy<int>(dat.CalcJ024);
		    _CalcJ025		= DataSetDef.ListCopy<int>(dat.CalcJ025_);
		    _CalcJ026		= DataSetDef.ListCopy<int>(dat.CalcJ026);
		    _CalcJ027		= DataSetDef.ListCopy<int>(dat.CalcJ027);
		    _CalcJ027_2		= DataSetDef.ListCopy<int>(dat.CalcJ027_2);
		    _CalcJ028		= DataSetDef.ListCopy<int>(dat.CalcJ028);
		    _CalcJ028_2		= DataSetDef.ListCopy<int>(dat.CalcJ028_2);
		    _CalcJ027028	= DataSetDef.ListCopy<int>(dat.CalcJ027028);
		    _CalcJ029		= DataSetDef.ListCopy<int>(dat.CalcJ029_);
		    _CalcJ030		= DataSetDef.ListCopy<int>(dat.CalcJ030);
		    _CalcJ031		= DataSetDef.ListCopy<int>(dat.CalcJ031);
		    _CalcJ032		= DataSetDef.ListCopy<int>(dat.CalcJ032_);
		    _CalcJ033		= DataSetDef.ListCopy<int>(dat.CalcJ033_);
		    _CalcJ034		= DataSetDef.ListCopy<int>(dat.CalcJ034);
		    _CalcJ035		= DataSetDef.ListCopy<int>(dat.CalcJ035);
		    _CalcJ036		= DataSetDef.ListCopy<int>(dat.CalcJ036);
		    _CalcJ037		= DataSetDef.ListCopy<int>(dat.CalcJ037);
		    _CalcJ038		= DataSetDef.ListCopy<int>(dat.CalcJ038);
		    _CalcJ039		= DataSetDef.ListCopy<int>(dat.CalcJ039);
		    _CalcJ040		= DataSetDef.ListCopy<int>(dat.CalcJ040_);
		    _CalcJ041		= DataSetDef.ListCopy<int>(dat.CalcJ041);
        }
        /// <summary>
        /// The K group has a single special array.
        /// </summary>
        public	void	SetK(BattleSkillWork	dat){
		    _CalcKSpecial		= DataSetDef.ListCopy<int>(dat.CalcKSpecial);
        }
        /// <summary>
        /// Copies the L tribe array, L1, the L03 and L04 status arrays, the divine array and L050.
        /// Together with SetM and SetN it forms one family of per-letter tribe, status and divine
        /// data.
        /// </summary>
        public	void	SetL(BattleSkillWork	dat){
		    _CalcLTribe		= DataSetDef.ListCopy<int>(dat.CalcLTribe);
		    _CalcL1			= DataSetDef.ListCopy<int>(dat.CalcL1);
		    _CalcL03Status	= DataSetDef.ListCopy<int>(dat.CalcL03Status);
		    _CalcLDivine	= DataSetDef.ListCopy<int>(dat.CalcLDivine);
		    _CalcL04Status	= DataSetDef.ListCopy<int>(dat.CalcL04Status);
		    _CalcL050		= DataSetDef.ListCopy<int>(dat.CalcL050);
        }
        /// <summary>
        /// Copies the M tribe array, M1, M030, the M03 status array, the divine array and M046 to
        /// M049. M050 and above belong to SetM050 and SetM060.
        /// </summary>
        public	void	SetM(BattleSkillWork	dat){
		    _CalcMTribe		= DataSetDef.ListCopy<int>(dat.CalcMTribe);
		    _CalcM1			= DataSetDef.ListCopy<int>(dat.CalcM1);
		    _CalcM030		= DataSetDef.ListCopy<int>(dat.CalcM030);
		    _CalcM03Status	= DataSetDef.ListCopy<int>(dat.CalcM03Status);
		    _CalcMDivine	= DataSetDef.ListCopy<int>(dat.CalcMDivine);
		    _CalcM046		= DataSetDef.ListCopy<int>(dat.CalcM046);
		    _CalcM047		= DataSetDef.ListCopy<int>(dat.CalcM047);
		    _CalcM048		= DataSetDef.ListCopy<int>(dat.CalcM048);
		    _CalcM049		= DataSetDef.ListCopy<int>(dat.CalcM049);
        }
        /// <summary>
        /// Copies M050 to M055 and also takes _flg_M055 as a plain bool, so the flag and its array
        /// match dat. M200 and M201 are copied with this group rather than in a method of their
        /// own.
        /// </summary>
        public	void	SetM050(BattleSkillWork	dat){
		    _CalcM050		= DataSetDef.ListCopy<int>(dat.CalcM050);
		    _CalcM051		= DataSetDef.ListCopy<int>(dat.CalcM051);
		    _CalcM052		= DataSetDef.ListCopy<int>(dat.CalcM052);
		    _CalcM053		= DataSetDef.ListCopy<int>(dat.CalcM053);
		    _CalcM054		= DataSetDef.ListCopy<int>(dat.CalcM054);
		    _flg_M055		= dat.flg_M055;
		    _CalcM055		= DataSetDef.ListCopy<int>(dat.CalcM055);
		    _CalcM200		= DataSetDef.ListCopy<int>(dat.CalcM200);
		    _CalcM201		= DataSetDef.ListCopy<int>(dat.CalcM201);
        }
        /// <summary>
        /// Copies the six M06x arrays, M060 to M065.
        /// </summary>
        public	void	SetM060(BattleSkillWork	dat){
		    _CalcM060		= DataSetDef.ListCopy<int>(dat.CalcM060);
		    _CalcM061		= DataSetDef.ListCopy<int>(dat.CalcM061);
		    _CalcM062		= DataSetDef.ListCopy<int>(dat.CalcM062);
		    _CalcM063		= DataSetDef.ListCopy<int>(dat.CalcM063);
		    _CalcM064		= DataSetDef.ListCopy<int>(dat.CalcM064);
		    _CalcM065		= DataSetDef.ListCopy<int>(dat.CalcM065);
        }
        /// <summary>
        /// Copies the N tribe array, N1, N030, the N03 status array and the divine array. This has
        /// the same shape as SetM's first part, with no further N arrays.
        /// </summary>
        public	void	SetN(BattleSkillWork	dat){
		    _CalcNTribe		= DataSetDef.ListCopy<int>(dat.CalcNTribe);
		    _CalcN1			= DataSetDef.ListCopy<int>(dat.CalcN1);
		    _CalcN030		= DataSetDef.ListCopy<int>(dat.CalcN030);
		    _CalcN03Status	= DataSetDef.ListCopy<int>(dat.CalcN03Status);
		    _CalcNDivine	= DataSetDef.ListCopy<int>(dat.CalcNDivine);
        }
        /// <summary>
        /// Copies the six O arrays, including the O003 companion, which is copied straight after
        /// O003.
        /// </summary>
        public	void	SetO(BattleSkillWork	dat){
		    _CalcO001		= DataSetDef.ListCopy<int>(dat.CalcO001);
		    _CalcO002		= DataSetDef.ListCopy<int>(dat.CalcO002);
		    _CalcO003		= DataSetDef.ListCopy<int>(dat.CalcO003);
		    _CalcO003_2		= DataSetDef.ListCopy<int>(dat.CalcO003_2);
		    _CalcO004		= DataSetDef.ListCopy<int>(dat.CalcO004);
		    _CalcO005		= DataSetDef.ListCopy<int>(dat.CalcO005);
        }
        /// <summary>
        /// Copies the P arrays P001, P002, P010, P100 and P101.
        /// </summary>
        public	void	SetP(BattleSkillWork	dat){
		    _CalcP001		= DataSetDef.ListCopy<int>(dat.CalcP001);
		    _CalcP002		= DataSetDef.ListCopy<int>(dat.CalcP002);
		    _CalcP010		= DataSetDef.ListCopy<int>(dat.CalcP010);
		    _CalcP100		= DataSetDef.ListCopy<int>(dat.CalcP100);
		    _CalcP101		= DataSetDef.ListCopy<int>(dat.CalcP101);
        }
        /// <summary>
        /// Copies the two Q arrays.
        /// </summary>
        public	void	SetQ(BattleSkillWork	dat){
		    _CalcQ001		= DataSetDef.ListCopy<int>(dat.CalcQ001);
		    _CalcQ002		= DataSetDef.ListCopy<int>(dat.CalcQ002);
        }
        /// <summary>
        /// Copies the six R arrays, R001 to R006.
        /// </summary>
        public	void	SetR(BattleSkillWork	dat){
		    _CalcR001		= DataSetDef.ListCopy<int>(dat.CalcR001);
		    _CalcR002		= DataSetDef.ListCopy<int>(dat.CalcR002);
		    _CalcR003		= DataSetDef.ListCopy<int>(dat.CalcR003);
		    _CalcR004		= DataSetDef.ListCopy<int>(dat.CalcR004);
		    _CalcR005		= DataSetDef.ListCopy<int>(dat.CalcR005);
		    _CalcR006		= DataSetDef.ListCopy<int>(dat.CalcR006);
        }
        /// <summary>
        /// The S group is a single status array.
        /// </summary>
        public	void	SetS(BattleSkillWork	dat){
		    _CalcSStatus		= DataSetDef.ListCopy<int>(dat.CalcSStatus);
        }
        /// <summary>
        /// Copies the four T arrays, T001 to T004.
        /// </summary>
        public	void	SetT(BattleSkillWork	dat){
		    _CalcT001		= DataSetDef.ListCopy<int>(dat.CalcT001);
		    _CalcT002		= DataSetDef.ListCopy<int>(dat.CalcT002);
		    _CalcT003		= DataSetDef.ListCopy<int>(dat.CalcT003);
		    _CalcT004		= DataSetDef.ListCopy<int>(dat.CalcT004);
        }
        /// <summary>
        /// Copies the six X arrays, X001 to X006.
        /// </summary>
        public	void	SetX(BattleSkillWork	dat){
		    _CalcX001		= DataSetDef.ListCopy<int>(dat.CalcX001);
		    _CalcX002		= DataSetDef.ListCopy<int>(dat.CalcX002);
		    _CalcX003		= DataSetDef.ListCopy<int>(dat.CalcX003);
		    _CalcX004		= DataSetDef.ListCopy<int>(dat.CalcX004);
		    _CalcX005		= DataSetDef.ListCopy<int>(dat.CalcX005);
		    _CalcX006		= DataSetDef.ListCopy<int>(dat.CalcX006);
        }
        /// <summary>
        /// The Y group is a single array.
        /// </summary>
        public	void	SetY(BattleSkillWork	dat){
		    _CalcY001		= DataSetDef.ListCopy<int>(dat.CalcY001);
        }
        /// <summary>
        /// The largest group, 62 arrays from Z001 to Z062 copied in numeric order with one ListCopy
        /// call each. It accounts for most of the work when the whole state is copied.
        /// </summary>
        public	void	SetZ(BattleSkillWork	dat){
		    _CalcZ001		= DataSetDef.ListCopy<int>(dat.CalcZ001);
		    _CalcZ002		= DataSetDef.ListCopy<int>(dat.CalcZ002);
		    _CalcZ003		= DataSetDef.ListCopy<int>(dat.CalcZ003);
		    _CalcZ004		= DataSetDef.ListCopy<int>(dat.CalcZ004);
		    _CalcZ005		= DataSetDef.ListCopy<int>(dat.CalcZ005);
		    _CalcZ006		= DataSetDef.ListCopy<int>(dat.CalcZ006);
		    _CalcZ007		= DataSetDef.ListCopy<int>(dat.CalcZ007);
		    _CalcZ008		= DataSetDef.ListCopy<int>(dat.CalcZ008);
		    _CalcZ009		= DataSetDef.ListCopy<int>(dat.CalcZ009);
		    _CalcZ010		= DataSetDef.ListCopy<int>(dat.CalcZ010);
		    _CalcZ011		= DataSetDef.ListCopy<int>(dat.CalcZ011);
		    _CalcZ012		= DataSetDef.ListCopy<int>(dat.CalcZ012);
		    _CalcZ013		= DataSetDef.ListCopy<int>(dat.CalcZ013);
		    _CalcZ014		= DataSetDef.ListCopy<int>(dat.CalcZ014);
		    _CalcZ015		= DataSetDef.ListCopy<int>(dat.CalcZ015);
		    _CalcZ016		= DataSetDef.ListCopy<int>(dat.CalcZ016);
		    _CalcZ017		= DataSetDef.ListCopy<int>(dat.CalcZ017);
		    _CalcZ018		= DataSetDef.ListCopy<int>(dat.CalcZ018);
		    _CalcZ019		= DataSetDef.ListCopy<int>(dat.CalcZ019);
		    _CalcZ020		= DataSetDef.ListCopy<int>(dat.CalcZ020);
		    _CalcZ021		= DataSetDef.ListCopy<int>(dat.CalcZ021);
		    _CalcZ022		= DataSetDef.ListCopy<int>(dat.CalcZ022);
		    _CalcZ023		= DataSetDef.ListCopy<int>(dat.CalcZ023);
		    _CalcZ024		= DataSetDef.ListCopy<int>(dat.CalcZ024);
		    _CalcZ025		= DataSetDef.ListCopy<int>(dat.CalcZ025);
		    _CalcZ026		= DataSetDef.ListCopy<int>(dat.CalcZ026);
		    _CalcZ027		= DataSetDef.ListCopy<int>(dat.CalcZ027);
		    _CalcZ028		= DataSetDef.ListCopy<int>(dat.CalcZ028);
		    _CalcZ029		= DataSetDef.ListCopy<int>(dat.CalcZ029);
		    _CalcZ030		= DataSetDef.ListCopy<int>(dat.CalcZ030);
		    _CalcZ031		= DataSetDef.ListCopy<int>(dat.CalcZ031);
		    _CalcZ032		= DataSetDef.ListCopy<int>(dat.CalcZ032);
		    _CalcZ033		= DataSetDef.ListCopy<int>(dat.CalcZ033);
		    _CalcZ034		= DataSetDef.ListCopy<int>(dat.CalcZ034);
		    _CalcZ035		= DataSetDef.ListCopy<int>(dat.CalcZ035);
		    _CalcZ036		= DataSetDef.ListCopy<int>(dat.CalcZ036);
		    _CalcZ037		= DataSetDef.ListCopy<int>(dat.CalcZ037);
		    _CalcZ038		= DataSetDef.ListCopy<int>(dat.CalcZ038);
		    _CalcZ039		= DataSetDef.ListCopy<int>(dat.CalcZ039);
		    _CalcZ040		= DataSetDef.ListCopy<int>(dat.CalcZ040);
		    _CalcZ041		= DataSetDef.ListCopy<int>(dat.CalcZ041);
		    _CalcZ042		= DataSetDef.ListCopy<int>(dat.CalcZ042);
		    _CalcZ043		= DataSetDef.ListCopy<int>(dat.CalcZ043);
		    _CalcZ044		= DataSetDef.ListCopy<int>(dat.CalcZ044);
		    _CalcZ045		= DataSetDef.ListCopy<int>(dat.CalcZ045);
		    _CalcZ046		= DataSetDef.ListCopy<int>(dat.CalcZ046);
		    _CalcZ047		= DataSetDef.ListCopy<int>(dat.CalcZ047);
		    _CalcZ048		= DataSetDef.ListCopy<int>(dat.CalcZ048);
		    _CalcZ049		= DataSetDef.ListCopy<int>(dat.CalcZ049);
		    _CalcZ050		= DataSetDef.ListCopy<int>(dat.CalcZ050);
		    _CalcZ051		= DataSetDef.ListCopy<int>(dat.CalcZ051);
		    _CalcZ052		= DataSetDef.ListCopy<int>(dat.CalcZ052);
		    _CalcZ053		= DataSetDef.ListCopy<int>(dat.CalcZ053);
		    _CalcZ054		= DataSetDef.ListCopy<int>(dat.CalcZ054);
		    _CalcZ055		= DataSetDef.ListCopy<int>(dat.CalcZ055);
		    _CalcZ056		= DataSetDef.ListCopy<int>(dat.CalcZ056);
		    _CalcZ057		= DataSetDef.ListCopy<int>(dat.CalcZ057);
		    _CalcZ058		= DataSetDef.ListCopy<int>(dat.CalcZ058);
		    _CalcZ059		= DataSetDef.ListCopy<int>(dat.CalcZ059);
		    _CalcZ060		= DataSetDef.ListCopy<int>(dat.CalcZ060);
		    _CalcZ061		= DataSetDef.ListCopy<int>(dat.CalcZ061);
		    _CalcZ062		= DataSetDef.ListCopy<int>(dat.CalcZ062);
        }
	}
}
