/*
 * Holds item records and the functions that hand them out to other code. ItemsData is a plain
 * record: its default constructor gives every field a neutral starting value, and its copy
 * constructor duplicates another record except for its sprite. ItemsJunction builds ItemsData
 * values in GetData from an index and Unity's Random.Range, and its virtual list and lookup
 * methods are all built on that generator. ItemsJunctionFunction overrides those lookups against
 * the user data in _user and adds filtering, sorting and rarity-based selection over ItemsList
 * collections. GameStartEvents has no members here.
 */
using UnityEngine;
using System.Collections.Generic;

namespace FunctionSets
{
	/// <summary>
	/// ゲーム開始時のイベント
	/// </summary>
	public partial class GameStartEvents : FunctionSetBase
	{
	}
}

/// <summary>
/// アイテム情報関係
/// </summary>
namespace FunctionSets
{
	/// <summary>
	/// アイテム情報
	/// </summary>
	public class ItemsData
	{
		/// <summary>
		/// Position of the record in the list that produced it; GetData sets it to the generator
		/// index ix.
		/// </summary>
		public int listidx;
		/// <summary>
		/// Starts at -1 in the default constructor; GetSort orders by this value for any mode other
		/// than 1 or 2.
		/// </summary>
		public int index;
		public string id;
		public string name;
		public string image;
		public int flags;
		public int category;
		public int subcategory;
		public string equipTypeName;
		public int count;
		public int equips;
		public int number;
		/// <summary>
		/// Rarity; GetData draws it from 0 to 9, and GetSort mode 2 orders by it.
		/// GetUnitStatusListJobFavorite uses it as an index into an 18-entry table, so there it
		/// must stay within 0 to 17.
		/// </summary>
		public int rare;
		public int price;
		public int saleprice;
		public bool sale;
		/// <summary>
		/// Holds four entries, created by both constructors; the copy constructor reads exactly
		/// four entries from the source, so a shorter array in the source throws.
		/// </summary>
		public int[] cost;
		public int limit;
		public string comment;
		public bool bookmark;
		public string tag;
		public StatusValueData hp;
		public StatusValueData mp;
		public StatusValueData pow;
		public StatusValueData def;
		public StatusValueData tec;
		public StatusValueData mnd;

		public List<StatusSkillData> passiveSkills;
		public List<StatusSkillData> activeSkills;

		public List<ItemsDataMaterialData> materials;
		public List<ItemsDataMaterialData> disassembly;

		public int useing;
		/// <summary>
		/// Defaults to true; GetItemDataListFilter keeps only records where this is true.
		/// </summary>
		public bool open;

		/// <summary>
		/// Both constructors leave this null, so a copy made with the copy constructor has to load
		/// its own sprite.
		/// </summary>
		public Sprite sprite;
		
		/// <summary>
		/// アイテム情報コンストラクタ
		/// </summary>
		public ItemsData()
		{
			// Strings start empty rather than null, and every status, list and array field gets a
			// new object, so callers can read hp.now or add to activeSkills without null checks.
			listidx = 0;
			index = -1;
			id = "";
			name = "";
			image = "";
			flags = 0;
			count = 0;
			number = 0;
			equips = 0;
			rare = 0;
			price = 0;
			saleprice = 0;
			sale = false;
			limit = 0;
			cost = new int[4];
			comment = "";
			category = 0;
			subcategory = 0;
			equipTypeName = "";
			// bookmark and open both start as true, unlike the other flags.
			bookmark = true;
			tag = "";

			hp = new StatusValueData();
			mp = new StatusValueData();
			pow = new StatusValueData();
			def = new StatusValueData();
			tec = new StatusValueData();
			mnd = new StatusValueData();

			passiveSkills = new List<StatusSkillData>();
			activeSkills = new List<StatusSkillData>();

			materials = new List<ItemsDataMaterialData>();
			disassembly = new List<ItemsDataMaterialData>();

			useing = 0;
			open = true;

			sprite = null;
		}

		/// <summary>
		/// アイテム情報コピーコンストラクタ
		/// </summary>
		/// <param name="d"></param>
		public ItemsData(ItemsData d)
		{
			listidx = d.listidx;
			index = d.index;
			id = d.id;
			name = d.name;
			image = d.image;
			flags = d.flags;
			count = d.count;
			number = d.number;
			equips = d.equips;
			rare = d.rare;
			price = d.price;
			saleprice = d.saleprice;
			sale = d.sale;
			limit = d.limit;
			// The cost array is reallocated and filled element by element, so the copy and the
			// source never share one array.
			cost = new int[4];
			for(int i = 0; i < 4; i++)
			{
				cost[i] = d.cost[i];
			}
			comment = d.comment;
			category = d.category;
			subcategory = d.subcategory;
			equipTypeName = d.equipTypeName;
			bookmark = d.bookmark;
			tag = d.tag;

			// Each status value goes through the StatusValueData copy constructor rather than
			// being assigned, so the copy holds its own StatusValueData objects.
			hp = new StatusValueData(d.hp);
			mp = new StatusValueData(d.mp);
			pow = new StatusValueData(d.pow);
			def = new StatusValueData(d.def);
			tec = new StatusValueData(d.tec);
			mnd = new StatusValueData(d.mnd);

			passiveSkills = d.passiveSkills.Copy();
			activeSkills = d.activeSkills.Copy();

			materials = d.materials.Copy();
			disassembly = d.disassembly.Copy();

			useing = d.useing;
			open = d.open;

			// The sprite is not carried over; it is reset to null just as in the default
			// constructor.
			sprite = null;
		}

		/// <summary>
		/// 素材アイテム情報
		/// </summary>
		public class ItemsDataMaterialData
		{
			/// <summary>
			/// GetData sets only image, cost and now on these rows; listidx, name, rank and
			/// material keep these defaults.
			/// </summary>
			public int listidx;
			public string name;
			public int rank;
			public string image;
			public string material;
			public int cost;
			public int now;

			public ItemsDataMaterialData()
			{
				listidx = 0;
				name = "";
				image = "";
				material = "";
				cost = 0;
				now = 0;
				rank = 0;
			}
		}
	}
}

//──────────────────────────────────────────────────────────────────────────────
//──────────────────────────────────────────────────────────────────────────────
//──────────────────────────────────────────────────────────────────────────────

/// <summary>
/// アイテム情報
/// </summary>
namespace FunctionSets
{
	/// <summary>
	/// アイテム情報JunctionClass
	/// </summary>
	public class ItemsJunction : FunctionSetBase
	{
		/// <summary>
		/// アイテムリスト
		/// </summary>
		public class ItemsList : List<ItemsData>
		{
			/// <summary>
			/// コンストラクタ
			/// </summary>
			public ItemsList()
			{

			}

			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="b"></param>
			public ItemsList(List<ItemsData> b)
			{
				// Adds the elements of b in their order; the list then holds the same ItemsData
				// objects as b, not copies.
				this.AddRange(b);
			}
		}

		/// <summary>
		/// アイテムの種類
		/// </summary>
		public enum FindType
		{
			/// <summary>
			/// The base GetItemDataList has cases for equip, use, material and special only; crest
			/// and used produce an empty list.
			/// </summary>
			equip,
			use,
			special,
			material,
			crest,
			used
		}

		/// <summary>
		/// アイテムのデータを返す(FAKE)
		/// </summary>
		public ItemsData GetData(int ix)
		{
			// With integer arguments Random.Range excludes its upper bound, so below rare is 0 to
			// 9 and count is 0 to 998.
			ItemsData d = new ItemsData();

			// Indices are grouped in blocks of 30. For ix = 45, group = 2 and no = 16, giving id
			// "E02-16" and image "itemresource@E02:E02-16".
			int group = ix / 30 + 1;
			// ix 0 gives group 1 and no 1, so id "E01-01"; ix 29 gives "E01-30", and ix 30 starts
			// the next group at "E02-01".
			int no = ix % 30 + 1;
			d.listidx = ix;
			d.id = string.Format("E{0:00}-{1:00}", group, no);
			d.image = string.Format("itemresource@E{0:00}:E{0:00}-{1:00}", group, no);
			d.name = "Name" + ix.ToString();
			d.rare = Random.Range(0, 10);
			d.count = Random.Range(0, 999);
			// limit is fixed at 999, which is above the largest count drawn here (998).
			d.limit = 999;
			d.comment = "テストテストテスト " + d.id;

			// Every stat gets now from 0 to 998 and add from -999 to 998, so a bonus can be
			// negative.
			d.hp.now = Random.Range(0, 999);
			d.hp.add = Random.Range(-999, 999);
			d.mp.now = Random.Range(0, 999);
			d.mp.add = Random.Range(-999, 999);
			d.pow.now = Random.Range(0, 999);
			d.pow.add = Random.Range(-999, 999);
			d.def.now = Random.Range(0, 999);
			d.def.add = Random.Range(-999, 999);
			d.tec.now = Random.Range(0, 999);
			d.tec.add = Random.Range(-999, 999);
			d.mnd.now = Random.Range(0, 999);
			d.mnd.add = Random.Range(-999, 999);

			// Zero to two passive skills and zero to five active skills are added, each with
			// value[0] from 0 to 998; only active skills get an iconType, from 0 to 4.
			int cnt = Random.Range(0, 3);
			for(int i = 0; i < cnt; i++)
			{
				StatusSkillData ssd = new StatusSkillData();
				ssd.name = "passiveSkills" + i.ToString();
				ssd.image = "SA001";
				ssd.value[0] = Random.Range(0, 999);
				ssd.comment = "passiveSkills" + i.ToString();
				d.passiveSkills.Add(ssd);
			}

			cnt = Random.Range(0, 6);
			for(int i = 0; i < cnt; i++)
			{
				StatusSkillData ssd = new StatusSkillData();
				ssd.name = "activeSkills" + i.ToString();
				ssd.image = "SA001";
				ssd.value[0] = Random.Range(0, 999);
				ssd.iconType = Random.Range(0, 5);
				ssd.comment = "activeSkills" + i.ToString();
				d.activeSkills.Add(ssd);
			}

			// Only the first two cost entries are filled; cost[2] and cost[3] stay 0.
			d.cost[0] = Random.Range(0, 9999);
			d.cost[1] = Random.Range(0, 9999);
			// Always one or two material rows; each image names E12 with a two-digit number from
			// 00 to 39. Each row gets a cost from 1 to 9 and now fixed at 55, while disassembly
			// stays empty.
			cnt = Random.Range(1, 3);
			for(int i = 0; i < cnt; i++)
			{
				ItemsData.ItemsDataMaterialData ssd = new ItemsData.ItemsDataMaterialData();
				ssd.image = string.Format("itemresource@E12:E12-{0:00}", Random.Range(0, 40));
				ssd.cost = Random.Range(1, 10);
				ssd.now = 55;
				d.materials.Add(ssd);
			}

			return d;
		}

		/// <summary>
		/// アイテムデータリストを返す
		/// </summary>
		public virtual ItemsList GetItemDataList(FindType fd)
		{
			// Every case calls GetData from index 0 up to its count. Equip, for example, yields 80
			// records from "E01-01" to "E03-20". Each call draws new random values, so two lists
			// never match beyond ids, names and images.
			ItemsList d = new ItemsList();

			switch(fd)
			{
			case FindType.equip:
				for(int i = 0; i < 80; i++)
				{
					d.Add(GetData(i));
				}
				break;

			case FindType.use:
				for(int i = 0; i < 20; i++)
				{
					d.Add(GetData(i));
				}
				break;

			case FindType.material:
				for(int i = 0; i < 40; i++)
				{
					d.Add(GetData(i));
				}
				break;

			case FindType.special:
				for(int i = 0; i < 10; i++)
				{
					d.Add(GetData(i));
				}
				break;
			}

			return d;
		}

		/// <summary>
		/// 指定アイテムIDのアイテムデータリストを返す
		/// </summary>
		public virtual ItemsData GetItemDataFind(string id)
		{
			// Both lookups return a newly generated record for index 0, id "E01-01", whatever
			// argument is passed.
			return GetData(0);
		}
		
		/// <summary>
		/// 指定アイテムIDのアイテムデータリストを返す
		/// </summary>
		public virtual ItemsData GetItemDataFind(int index)
		{
			return GetData(0);
		}

		/// <summary>
		/// キャラクターIDで装備しているアイテムのデータリストを返す
		/// </summary>
		public virtual ItemsList GetItemDataChar(string id)
		{
			ItemsList d = new ItemsList();

			// Builds the same 80 indices as the equip list, 0 to 79, for any id.
			for(int i = 0; i < 80; i++)
			{
				d.Add(GetData(i));
			}

			return d;
		}
}	
} // FunctionSets

// ============================================================

namespace FunctionSets
{
	/// <summary>
	/// アイテム情報のJunction実装
	/// </summary>
	public class ItemsJunctionFunction : ItemsJunction
	{
		/// <summary>
		/// Replaced with a new StatusJunctionFunction on each call of GetItemDataList or
		/// GetItemDataListAll.
		/// </summary>
		StatusJunctionFunction sjf;

		/*──────────────────────────────────────────────────────────────────────────────
		　関　数：アイテム情報のJunction実装：コンストラクタ
		　引　数：なし
		　戻り値：なし
		────────────────────────────────────────────────────────────────────────────────*/
		public ItemsJunctionFunction()
		{
			return;
		}

		/// <summary>
		/// Override未決 -- アイテムデータリストを返す
		/// </summary>
		public override ItemsList GetItemDataList(FindType fd)
		{
			// Unlike the base version, this returns a new empty list for every FindType.
			ItemsList d = new ItemsList();

			sjf = new StatusJunctionFunction();

			return d;
		}

		public ItemsList GetItemDataListAll()
		{
			ItemsList d = new ItemsList();

			sjf = new StatusJunctionFunction();
			return d;
		}

		public ItemsList GetItemDataListFilter(ItemsList dat, FindType fd)
		{
			ItemsList d = new ItemsList();
			// The result is a new list in the same order as dat, holding the same objects, with
			// every record whose open is false left out.
			for(int i = 0; i < dat.Count; i++)
			{
				ItemsData c = dat[i];
				if(dat[i].open == true && c != null)
				{
					d.Add(c);
				}
			}
			return d;
		}

		/// <summary>
		/// アイテムデータ作成
		/// </summary>
		public ItemsData GetData(DataSet.ItemData im, int ix, DataSet.UnitData ch = null)
		{
			// Yields null when im is null, so a failed Find in GetItemDataFind(string) passes
			// through as null; otherwise the result is an ItemsData at its constructor defaults.
			ItemsData d = null;

			if(im != null)
			{
				d = new ItemsData();
			}
			return d;
		}

		/// <summary>
		/// 指定アイテムIDのアイテムデータリストを返す
		/// </summary>
		public override ItemsData GetItemDataFind(string id)
		{
            // If no entry matches, Find returns null, and GetData then returns null.
			return GetData(_user.itemData.Find(it => it.id == id), 0); // UserData
		}

		/// <summary>
		/// 指定アイテムIDのアイテムデータリストを返す
		/// </summary>
		public override ItemsData GetItemDataFind(int index)
		{
			// Resolves to the inherited GetData(int), because the three-parameter overload needs
			// at least two arguments, and so returns a generated record for index 0.
			return GetData(0);
		}

		/// <summary>
		/// キャラクターIDで装備しているアイテムのデータリストを返す
		/// </summary>
		public override ItemsList GetItemDataChar(string id)
		{
			ItemsList d = new ItemsList();

			// A null or empty id returns the empty list before _user is touched; other ids also
			// end by returning the empty list.
			if(string.IsNullOrEmpty(id))
			{
				return d;
			}
			_user.unitData.player.Find(unit => unit.id == id);
			return d;
		}

		/// <summary>
		/// アイテム作成時のUserDataに追加
		/// </summary>
		public void OnItemCreate(ItemsData ims, int cn)
		{

		}
		
		/// <summary>
		/// アイテムのカウントチェック
		/// </summary>
		public bool CheckOpen(string itemId)
		{
			return false;
		}

		/// <summary>
		/// 条件1でアイテムを追加する
		/// </summary>
		public void AddItems(string itemId, int num = 0)
		{
		}

		/// <summary>
		/// 条件1でアイテムを追加する
		/// </summary>
		public DataSet.ItemData AddItem(string itemId, int num = 0)
		{
            return null;
        }
		/// <summary>
		/// 条件2でアイテムを追加する
		/// </summary>
		public DataSet.ItemData AddItemDE(string itemId, int num = 0)
		{
			return null;
		}

		/// <summary>
		/// アイテムから引く
		/// </summary>
		public DataSet.ItemData SubItem(string itemId, int num)
		{
            return null;
        }
		/// <summary>
		/// アイテムから引く
		/// </summary>
		public DataSet.ItemData SubItemDE(string itemId, int num)
		{
			return null;
		}

		/// <summary>
		/// 条件2で追加する
		/// </summary>
		public List<DataSet.ItemData> GetItemUnitDataAll(bool checkOpen = true, bool checkCount = false, params int[] flags)
		{
            return null;
		}

		/// <summary>
		/// アイテム使用条件 : オープン条件のチェック
		/// </summary>
		public void ItemOpenCheck()
		{
		}

		/// <summary>
		/// セットIDのunit_item_idをアイテムIDから取得しバックアップ
		/// </summary>
		public void BackUpDivsAll()
		{
		}

		/// <summary>
		/// セットIDを復元する
		/// </summary>
		public void RestoreDivs(DataSet.DivisionData dd)
		{
		}

		/// <summary>
		/// セットIDを反映する
		/// </summary>
		public void ApplyDivs(DataSet.DivisionData dd)
		{
		}

		/// <summary>
		/// セットIDにステータスアイテム使用状況を返す
		/// </summary>
		public List<int> GetStatusBase(DataSet.DivisionData dd)
		{
			return DataSetDef.SetInitialize<int>(8, 0);
		}

		/// <summary>
		/// ソートを行う
		/// </summary>
		/// <param name="mod"></param>
		/// <param name="bl"></param>
		/// <returns></returns>
		public ItemsList GetSort(ItemsList dat, int mod, bool bl)
		{
            // mod 2 sorts by rare, mod 1 by name, and any other value by index; bl true means
            // ascending, false means descending.
            System.Linq.IOrderedEnumerable<ItemsData> id;
			switch(mod)
			{
				case 2:
					// Example: rares 3, 1, 3 with bl true become 1, 3, 3, and the two 3s keep
					// their input order because OrderBy is a stable sort.
					id = bl ? System.Linq.Enumerable.OrderBy(dat, item => item.rare) : System.Linq.Enumerable.OrderByDescending(dat, item => item.rare);
					break;
				case 1:
					// Names are compared with the default string comparer, which is
					// culture-sensitive.
					id = bl ? System.Linq.Enumerable.OrderBy(dat, item => item.name) : System.Linq.Enumerable.OrderByDescending(dat, item => item.name);
					break;
				default:
					id = bl ? System.Linq.Enumerable.OrderBy(dat, item => item.index) : System.Linq.Enumerable.OrderByDescending(dat, item => item.index);
					break;
			}
			// The sorted sequence is copied into a new ItemsList; dat itself keeps its original
			// order.
			return new ItemsList(System.Linq.Enumerable.ToList(id));
		}

		/// <summary>
		/// ソートを行う(ユニット用はflas)
		/// </summary>
		/// <param name="dat"></param>
		/// <param name="jo"></param>
		/// <returns></returns>
		public ItemsList GetUnitStatusListJobFavorite(ItemsList dat, bool[] jo)
		{
            // Maps rarities 0 to 17 to slots of jo in reverse, three rarities per slot: 0 to 2 go
            // to slot 5 and 15 to 17 go to slot 0, so jo needs at least six entries.
            int[] jobIndex = new int[]{5, 5, 5, 4, 4, 4, 3, 3, 3, 2, 2, 2, 1, 1, 1, 0, 0, 0};
            ItemsList id = new ItemsList();

			for(int i = 0; i < dat.Count; i++)
			{
				// Example: an item with rare 7 reads jobIndex[7] = 3 and is kept only if jo[3] is
				// true; kept items stay in dat's order.
				if(jo[jobIndex[dat[i].rare]])
				{
					id.Add(dat[i]);
				}
			}
			return id;
		}

		/// <summary>
		/// アイテムに対する現在の設定状況を返す
		/// </summary>
		public List<DataSet.DivisionData> GetCharaSetItem(string itemUnitId)
		{
			return null;
		}

		/// <summary>
		/// Episode_Charater以外のセットからすべて削除します
		/// </summary>
		public void RemoveAllDivAll()
		{
		}

		/// <summary>
		/// Divisionを指定IDを指定してすべて削除します
		/// </summary>
		public void RemoveAllDiv(string charaId)
		{
		}
		
		/// <summary>
		/// SetDivision内からIDを指定してすべて削除します
		/// </summary>
		public void RemoveAllChara(string itemUnitId)
		{
		}

		/// <summary>
		/// アイテム購入時の処理
		/// </summary>
		public void OnBuyItemCreate(ItemsData ims, int cn)
		{
		}

		/// <summary>
		/// アイテム売却時の処理
		/// </summary>
		public void OnSaleItemCreate(ItemsData ims, int cn)
		{
		}
	}
} // FunctionSets
