/*
 * Defines the item model in two layers: ItemDataSet holds one item's master definition as decoded
 * from CSV, and ItemData holds a player's state for that item (held count, equipped count, opened
 * flag) plus an index that picks its ItemDataSet out of the LDItemDataSet singleton. Each
 * non-serialized ItemData property reads through that index on every access and clamps the master
 * value into a DataSetDef range, so changing _idx changes every derived value at once. Several
 * getters write their clamped value back into the field, so reading them also normalises stored
 * state. Two CSV hooks registered for LDItemDataSet run before and after each row is decoded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using UnityEngine;

namespace DataSet
{
	[DataContract]
	public class ItemData : DataSetBase
	{
		/// <summary>
		/// Looked up on every access rather than cached, so each derived property below costs one
		/// indexer call and follows _idx immediately.
		/// </summary>
		[IgnoreDataMember]
		public ItemDataSet dataset => LDItemDataSet.Instance[ _idx ];
    //###############################################################################################
    [DataMember]
		private int _idx = 0;  // cs: 0
    [IgnoreDataMember]
    public int index
		{
			get
			{
				// Clamped into NONINDEX..MAXINDEX, so an out-of-range index in the master row
				// reads as one of the two bounds.
				return Math.Min(DataSetDef.MAXINDEX, Math.Max(DataSetDef.NONINDEX, dataset.index ));
			}
		}
    [IgnoreDataMember]
		public string id => dataset.id ?? DataSetDef.NULL;
		[IgnoreDataMember]
		public int flags => Math.Min(DataSetDef.MAX_ITEMDATASET_FLAGS, Math.Max(DataSetDef.MIN_ITEMDATASET_FLAGS, dataset.flags ));
    [IgnoreDataMember]
    public string name
    {
      get
      {
        return dataset.name ?? DataSetDef.NULL;
      }
    }
    //###############################################################################################
    // 現在所持数
    [DataMember]
    private int _max = DataSetDef.MIN_ITEMDATASET_MAX;  // cs: MIN_ITEMDATASET_MAX
    [IgnoreDataMember]
		public int max {
			// Reading max rewrites _max: it is first raised to MIN_ITEMDATASET_MAX and then capped
			// at the master limit, with the cap applied last, so a limit below the minimum wins.
			// The setter stores the raw value and the clamp only happens on the next read.
			get => _max = Math.Min(limit, Math.Max(DataSetDef.MIN_ITEMDATASET_MAX, _max ));
			set => _max = value;
		}
    //###############################################################################################
    [DataMember]
		bool _open = false;
		[IgnoreDataMember]
		public bool open {
			// Works out to _open || max > 0, stored back: the flag latches true the first time a
			// positive count is seen and stays true after max drops to zero, unless the setter
			// clears it. Reading it also runs the max getter's clamp.
			get => _open = !_open && max > 0 || _open;
			set => _open = value;
		}
    //###############################################################################################
    // 現在装備数
    [DataMember]
		private int _equips = DataSetDef.MIN_ITEMDATASET_MAX;  // cs: MIN_ITEMDATASET_MAX
    [IgnoreDataMember]
    public int equips
		{
			// Clamped to the global MIN/MAX_ITEMDATASET_MAX range rather than this item's limit,
			// and written back like max.
			get => _equips = Math.Min(DataSetDef.MAX_ITEMDATASET_MAX, Math.Max(DataSetDef.MIN_ITEMDATASET_MAX, _equips ));
			set => _equips = value;
		}
    //###############################################################################################
    [IgnoreDataMember]
		public int rare => Math.Min(DataSetDef.MAX_ITEMDATASET_RARE, Math.Max(DataSetDef.MIN_ITEMDATASET_RARE, dataset.rare ));
		[IgnoreDataMember]
		public int price => Math.Min(DataSetDef.MAX_ITEMDATASET_PRICE, Math.Max(DataSetDef.MIN_ITEMDATASET_PRICE, dataset.price ));
		[IgnoreDataMember]
		public int saleprice => (int) Math.Floor( price / 4m );
		[IgnoreDataMember]
		public bool sale => dataset.sale;
		[IgnoreDataMember]
		public int limit => dataset.limit;
		[IgnoreDataMember]
		public string material => dataset.material ?? DataSetDef.NULL;
		[IgnoreDataMember]
		public int cost => dataset.cost;
		[IgnoreDataMember]
		public string comment => dataset.comment ?? DataSetDef.NULL;
		/// <summary>
		/// When the master has no EquipType a fresh one is returned but not stored, so changes made
		/// to it are lost.
		/// </summary>
		[IgnoreDataMember]
		public EquipType equipType => dataset.equipType ?? new EquipType();
		[IgnoreDataMember]
		public List<SkillData> status => dataset.status = DataSetDef.SetList( dataset.status, DataSetDef.ITEMDATASET_STATUS );
		[IgnoreDataMember]
		public List<SkillData> attach { get=> dataset.attach = DataSetDef.SetList( dataset.attach, DataSetDef.ITEMDATASET_ATTACH ); set => dataset.attach = value; }
		[IgnoreDataMember]
		public string openItem => dataset.openItem;


		public ItemData()
		{
			_idx = 0;
			_max = DataSetDef.MIN_ITEMDATASET_MAX;
			_equips = DataSetDef.MIN_ITEMDATASET_MAX;
			_open = false;
    }
		public ItemData( int i ) { _idx = i; _max = DataSetDef.MIN_ITEMDATASET_MAX; _equips = DataSetDef.MIN_ITEMDATASET_MAX; _open = false; }
    /// <summary>
    /// Copies only the four serialized fields; the master row is not duplicated, so both objects
    /// read the same ItemDataSet afterward.
    /// </summary>
    public void Set( ItemData dat )
		{
			_idx = dat._idx;
			_max = dat._max;
			_equips = dat._equips;
			_open = dat._open;
		}
	}
	//###############################################################################################
	public class LDItemDataSet : LDDataSetBase<LDItemDataSet, ItemDataSet>
	{
		//########################################
	}
	/// <summary>
	/// One item's master definition, its public fields filled by the CSV decoder with DataSetDef
	/// defaults; ItemData reads these through its clamping properties.
	/// </summary>
	[DataContract]
  public class ItemDataSet : DataSetBase
	{
    //#############################################################################################
    // 現在読み込まれたアイテム数
    [DataMember]
		public int index = DataSetDef.NONINDEX;
		//#############################################################################################
		[DataMember]
		public string id = DataSetDef.NULL;
    [DataMember]
		public string name = DataSetDef.NULL;
    [DataMember]
    public LocalizeData localizeName = new LocalizeData();
    //#############################################################################################
    // アイテムフラグ
    [DataMember]
    public int flags = DataSetDef.MIN_ITEMDATASET_FLAGS;   // cs:MIN_ITEMDATASET_FLAGS
    //#############################################################################################
    [DataMember]
    public int rare = DataSetDef.MIN_ITEMDATASET_RARE;    // cs:MIN_ITEMDATASET_RARE
    //#############################################################################################
    [DataMember]
    public EquipType equipType = new EquipType();
    //#############################################################################################
    [DataMember]
    public int price = DataSetDef.MIN_ITEMDATASET_PRICE;  // cs: MIN_ITEMDATASET_PRICE
    //#############################################################################################
    [DataMember]
    public bool sale = false;
    //#############################################################################################
    [DataMember]
    public int limit = DataSetDef.MIN_ITEMDATASET_LIMIT;
    //#############################################################################################
    [DataMember]
    public string material = DataSetDef.NULL;
    //#############################################################################################
    // 制作に必要な転送力ポイント
    [DataMember]
    public int cost = DataSetDef.MIN_ITEMDATASET_LIMIT;
    //#############################################################################################
    // 装備時の付加パラメータ
    [DataMember]
    public List<SkillData> status = DataSetDef.SetInitialize<SkillData>(DataSetDef.ITEMDATASET_STATUS);
    //#############################################################################################
    // NOTE:装備時の特殊能力効果
    [DataMember]
    public List<SkillData> attach = DataSetDef.SetInitialize<SkillData>( DataSetDef.ITEMDATASET_ATTACH );
    //#############################################################################################
    // open編集済み
    [DataMember]
    public bool open = false;
    //#############################################################################################
    [DataMember]
    public string openItem = DataSetDef.NULL;
    //#############################################################################################
    // 編集済み
    [DataMember]
    public string comment = DataSetDef.NULL;
    [DataMember]
    public LocalizeData localizeComm = new LocalizeData();
    //#############################################################################################
    // 海ｱｲﾃﾑﾌﾗｸﾞ
    [DataMember]
    public int advantage = 0;
    //#############################################################################################
    public ItemDataSet()	// cs:new Set()
		{
			index = DataSetDef.NONINDEX;
			id = DataSetDef.NULL;
			name = DataSetDef.NULL;
			localizeName = new LocalizeData();
			flags = DataSetDef.MIN_ITEMDATASET_FLAGS;
			rare = DataSetDef.MIN_ITEMDATASET_RARE;
			equipType = new EquipType();
			price = DataSetDef.MIN_ITEMDATASET_PRICE;
			sale = false;
			limit = DataSetDef.MIN_ITEMDATASET_LIMIT;
			material = DataSetDef.NULL;
			cost = DataSetDef.MIN_ITEMDATASET_LIMIT;
			status = DataSetDef.SetInitialize<SkillData>( DataSetDef.ITEMDATASET_STATUS );
			attach = DataSetDef.SetInitialize<SkillData>( DataSetDef.ITEMDATASET_ATTACH );
			open = false;
			openItem = DataSetDef.NULL;
			comment = DataSetDef.NULL;
			localizeComm = new LocalizeData();
			advantage = 0;
		}
		/// <summary>
		/// The field initializers run first, then Set overwrites every field from dat.
		/// </summary>
		public ItemDataSet( ItemDataSet dat ) { Set( dat ); }
    /// <summary>
    /// LocalizeData and EquipType are rebuilt from dat's through their copy constructors, so those
    /// members are new objects. The lists go through ListClassCopy, and strings and value fields
    /// are plain assignments.
    /// </summary>
    public void Set( ItemDataSet dat )
		{
			index = dat.index;
			id = dat.id;
			name = dat.name;
			localizeName = new LocalizeData( dat.localizeName );
			flags = dat.flags;
			rare = dat.rare;
			equipType = new EquipType( dat.equipType );
			price = dat.price;
			sale = dat.sale;
			limit = dat.limit;
			material = dat.material;
			cost = dat.cost;
			status = DataSetDef.ListClassCopy(dat.status);
			attach = DataSetDef.ListClassCopy(dat.attach);
			open = dat.open;
			openItem = dat.openItem;
			comment = dat.comment;
			localizeComm = new LocalizeData( dat.localizeComm );
			advantage = dat.advantage;
		}
	}
	//#############################################################################################
	// CSV読み込み時の前処理
	//#############################################################################################
	//*****************************************************************************
	[CsvPreDecoderEvent("LDItemDataSet")]
	public class ItemDataSetPreProcess : CsvPrePostProcessBass
	{
		//#############################################################################################
		private const int CONST_INDEX = 1;
		/// <summary>
		/// Column positions read only for the error message; column 0 holds the marker tested
		/// below.
		/// </summary>
		private const int CONST_ID = 2;
		private const int CONST_NAME = 3;
		//#############################################################################################
		private string errStr = "<color=red>エラー　_index = {0}    _id = {1}    _name = {2}</color>";
		//#############################################################################################
		public override object OnProcess(object obj, char spliter)
		{
			// obj is expected to be one raw CSV line; any non-string input becomes null and is
			// returned as null.
			string workStr = obj as string;
			List<string> lstObj = new List<string>();
			List<string> errlog = new List<string>();
			string lines = workStr;
			if( workStr != null )
			{
				if( string.IsNullOrEmpty( workStr ) == false )
				{
					// Columns 1 to 3 are read by index on the error path, so a line that reaches
					// it must split into at least four fields.
					lstObj.AddRange( workStr.Split(spliter) );
					// A row counts as an error when its first field is empty or contains no '#'.
					if( string.IsNullOrEmpty(lstObj[0]) || lstObj[0].IndexOf("#") == -1 )
					{
						errlog.Add(string.Format( errStr, lstObj[CONST_INDEX], lstObj[CONST_ID], lstObj[CONST_NAME] ));
						if( string.IsNullOrEmpty( lstObj[CONST_ID] ) )
						{
							errlog.Add("　　　　<color=yellow>_idが空白です</color>");
						}
					}
				}
				// Messages are printed only when there are two of them, meaning the first-field
				// error and a blank id together; a single error message is never printed.
				if( errlog.Count > 1 )
				{
					foreach( var item in errlog )
					{
						Debug.Log(item);
					}
				}
				else
				{
					// Joining the split fields with the same separator reproduces the input text,
					// so the row passes through unchanged on either branch.
					lines = string.Join( spliter.ToString(), lstObj.ToArray() );
				}
			}
			return lines;
		}
	}
	//*****************************************************************************
	// CSV読み込み後の後処理
	//*****************************************************************************
	[CsvPostDecoderEvent("LDItemDataSet")]
	public class ItemDataSetProcess : CsvPrePostProcessBass
	{
		//#############################################################################################
		public override object OnProcess(object obj, char spliter)
		{
			// Post-decode hook that hands the decoded row back as the same object.
			ItemDataSet result = obj as ItemDataSet;
			bool nameblank = string.IsNullOrEmpty( result.name );
			return result;
		}
	}
}
