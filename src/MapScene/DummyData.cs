/*
 * Seeds test data when the game starter calls StartCallBack while the map state is first. It sets
 * resources, missions and difficulty, loads the enemy division dataset for that difficulty, builds
 * a mission around _mapdata, loads its map header and can override the two scene names. It then
 * sets up the first four player divisions from the first four loaded entries, marks heroines 1 to
 * 4 as joined, and rebuilds the enemy divisions from the header's enemy list.
 */
using System.Collections.Generic;
using UnityEngine;
using DataSet;
using CoreSystem;

namespace MapScene
{
	/// <summary>
	/// GameStarter用 テスト用のデータ作成
	/// </summary>
	public class DummyData : MonoBehaviour , IGameStarterCallback
	{
		[SerializeField] string _mission = "";
		[SerializeField] string _maps0 = "";
		[SerializeField] string _maps1 = "";
		[SerializeField] string _mapdata = "Maps_999h";
		[SerializeField] int _category=0;
		[SerializeField] int _difficulty = 1;
		[SerializeField] int _missions = 0;
		[SerializeField] int _food = 99999;
		[SerializeField] int _magic = 99999;
		[SerializeField] int _material = 99999;
		[SerializeField] int _gold = 99999;
		[SerializeField] bool _event;
		void Awake()
		{

		}

		void Start()
		{
		}

		void Update()
		{
		}

		public void AwakeCallBack()
		{
		}

		public void StartCallBack()
		{
			if (UserDataSet.Save.mapData.mapstate == UIMapState.first)
			{
				CoreSystem.RootManager.RootManager.isStart = true;
				UserDataSet.Save.forceData.resource[0].now = _food;
				UserDataSet.Save.forceData.resource[1].now = _magic;
				UserDataSet.Save.forceData.resource[2].now = _material;
				UserDataSet.Save.forceData.resource[3].now = _gold;
				UserDataSet.Save.gameData.missions = _missions;

				//　敵師団DataSetの読み込み
				UserDataSet.Save.gameData.difficulty = _difficulty;
				// The difficulty read back here chooses the dataset file name through Params.
				int d = UserDataSet.Save.gameData.difficulty;
				UserDataSet.enemyDivisions = AssetLoad.ReadDataSet<LDDivisionDataSet>("dataset/LDDivisionDataSet_{0}".Params(d));
				
				// ミッション.
				MissionDataSet md = new MissionDataSet();
				md.mapdata[0] = _mapdata;
				md.category = _category;
				UserDataSet.Save.gameData.missionData = md;

				UserDataSet.Save.mapData.LoadMapHeader(md.mapdata[0], 0, _difficulty);

				//マップシーン
				if (!_maps0.IsEmpty()) UserDataSet.Save.mapData.headData.scene[0] = _maps0;
				if (!_maps1.IsEmpty()) UserDataSet.Save.mapData.headData.scene[1] = _maps1;

				// プレイヤー師団初期値設定.
				for (int i = 0; i < 4; i++)
				{
					// Player division i is filled from enemy dataset entry i; its index is then
					// reset to i, replacing the dds.index that CreateDivisionDataTest copied.
					DivisionDataSet dds = UserDataSet.enemyDivisions[i];
					DivisionData datax = UserDataSet.Save.divisions.player[i];
					CreateDivisionDataTest(datax, dds);
					datax.index = i;
					Debug.Log("StartCallBack = " + dds.unique);
				}

				UserDataSet.Save.heroineData[1].joinedAdv = true;
				UserDataSet.Save.heroineData[2].joinedAdv = true;
				UserDataSet.Save.heroineData[3].joinedAdv = true;
				UserDataSet.Save.heroineData[4].joinedAdv = true;
				
				// 敵師団作成.
				CreateDivisionData();
			}
		}

		/// <summary>
		/// Makes an "e" + four-digit id and six consecutive unit slots starting at n, then moves n
		/// on by six; for example, i 3 and n 12 give "e0003", slots 12 to 17, and n becomes 18.
		/// </summary>
		public DivisionData dummytest(int i,ref int n,int dm)
		{
			DivisionData dd = new DivisionData()
			{
				index = i,
				id = "e" + i.ToString("0000"),
				dominion = dm,
				leader = 0,
			};
			dd.divs = new List<int>() { n, n + 1, n + 2, n + 3, n + 4, n + 5 };
			n = n + 6;

			return dd;
		}

		// デフォルトの敵師団を作る。
		public void CreateDivisionData()
		{
			List<string> l = UserDataSet.Save.mapData.headData.enemys;

			// Both enemy division and enemy unit lists are cleared before rebuilding; null or
			// empty ids are skipped.
			UserDataSet.Save.divisions.enemy.Clear();
			UserDataSet.Save.unitData.enemy.Clear();
			for (int i = 0; i < l.Count; i++)
			{
				if (!string.IsNullOrEmpty(l[i]))
				{
					DivisionData d = UserDataSet.Save.divisions.CreateDivisionData(-1, l[i], 0, true);
				}
			}
		}

		/// <summary>
		/// 作る.
		/// </summary>
		public void CreateDivisionDataTest(DivisionData DD, DivisionDataSet dds)
		{
			DD.force = dds.force;
			DD.leader = dds.leader;
			DD.dominion = dds.dominion;
			DD.index = dds.index;
			DD.unique = dds.unique;
			DD.position = -1;

			// ユニット情報.
			SetUnit(DD, dds, 1);
		}

		void SetUnit(DivisionData div, DivisionDataSet dds, int lv)
		{
			// Loops over div.divs but reads dds.divs at the same index. Each player unit found
			// gets SetExp(1 + lv), so 2 for lv 1, is recalculated, and its place in the player
			// list is stored in the slot.
			for (int i = 0; i < div.divs.Count; i++)
			{
				UnitData ud = UserDataSet.Save.unitData.player.Find(delegate (UnitData a) { return a.id == dds.divs[i].id; });
				if (!CoreExtensions.IsNull(ud))
				{
					ud.levelData.SetExp(1+lv);
					ud.CalcStatus();
					div.divs[i] = UserDataSet.Save.unitData.player.FindIndex(delegate (UnitData a) { return a.id == ud.id; });
					Debug.Log("師団 [" + div.unit[i].id + "](" + div.unit[i].unitDatas.id + ")" + "SetUnit.end = " + div.unit[i].id + " /Division No=" + div.unit[i].division + " /Location=" + div.unit[i].location + " [" + div.unit[i].unique + "]");
				}

			}
			// HP回復.
			div.FullAll();
			// If HP is still 0 after the first FullAll, it is run once more.
			if (div.HP == 0) div.FullAll();
		}

	}
}
