using System.Collections.Generic;
using System.IO;
using CoreSystem;
using DataSet;
using MapScene;
using Newtonsoft.Json;
using UnityEngine;

namespace MapSceneEditor
{
	/// <summary>
	/// The map editor: loads a map file ("mapdatas@name") into a MapHeadDataEdit, places an edit target
	/// (MapTarget2EditHandler) per town where the town stands, lets the targets be moved (the editor's move
	/// tool: MoveTown) while the camera pans and zooms in the map's limit rect (MapMove2EditHandler), and
	/// writes the header back (WriteData) as the map file the game reads. The garrisons (corps) are no part
	/// of the editor's towns; they are carried over from the loaded file by the town's id before editing
	/// (editid).
	/// </summary>
	public class MapEditControl : MonoBehaviour
	{
		[SerializeField] private string _mapdata = "als001c";

		/// <summary>Where Write puts the file; empty: the folder the game reads the maps from.</summary>
		[SerializeField] private string _folder = "";

		/// <summary>The target copied per town; kept hidden itself.</summary>
		[SerializeField] private MapTarget2EditHandler _prefab;

		[SerializeField] private MapMove2EditHandler _move;

		public MapHeadDataEdit head;

		private MapHeadData _source;

		public string folder
		{
			get { return string.IsNullOrEmpty(_folder) ? Path.Combine(Application.dataPath, "Resources", "mapdatas") : _folder; }
			set { _folder = value; }
		}

		void Start()
		{
			Load(_mapdata);
		}

		/// <summary>Reads the map file and places its towns.</summary>
		public void Load(string name)
		{
			_source = BinaryLoad.JsonToObject<MapHeadData>(AssetLoad.Load<TextAsset>("mapdatas@" + name).text);
			_mapdata = name;
			if (head != null)
			{
				foreach (MapDataEdit old in head.edits)
				{
					Destroy(old.target);
				}
			}
			head = new MapHeadDataEdit();
			head.Set(_source);
			_prefab.gameObject.SetActive(false);
			foreach (MapData town in _source.datas)
			{
				MapTarget2EditHandler target = Instantiate(_prefab, transform);
				target.gameObject.name = "town_" + town.id;
				target.gameObject.SetActive(true);
				target.townsEdit.SetTown(town.structure, town.dominion, town.head);
				target.SetPosission(town.posX, town.posY, town.posZ);
				head.edits.Add(new MapDataEdit(town) { target = target.gameObject });
			}
			head.SetOldIds();
			// limitpos: x1, x2, z1, z2
			_move.SetLimitRect(head.limitpos);
			Debug.Log("MapEdit: " + name + " " + head.edits.Count + " towns");
		}

		/// <summary>Puts the town's target at (x, z) on its ground.</summary>
		public void MoveTown(int id, float x, float z)
		{
			MapDataEdit edit = head.edits.Find(a => a.id == id);
			if (edit == null)
			{
				Debug.Log("MapEdit: no town " + id);
				return;
			}
			edit.target.transform.position = new Vector3(x, edit.target.transform.position.y, z);
		}

		/// <summary>Writes the edited header as "name.json" into the folder; returns the file.</summary>
		public string Write()
		{
			MapHeadData data = head.WriteData();
			for (int i = 0; i < data.datas.Count; i++)
			{
				MapData loaded = _source.datas.Find(a => a.id == head.edits[i].editid);
				if (loaded != null)
				{
					data.datas[i].corps = new List<string>(loaded.corps);
				}
			}
			Directory.CreateDirectory(folder);
			string file = Path.Combine(folder, _mapdata + ".json");
			File.WriteAllText(file, JsonConvert.SerializeObject(data, Formatting.Indented));
			Debug.Log("MapEdit: wrote " + file);
			return file;
		}
	}
}
