/*
 * Holds a map header with its editable nodes and turns them back into plain map data. SetOldIds
 * must run before ids are renumbered, so that WriteData can translate each link from a node's
 * recorded old id to its new id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using CoreSystem;
using DataSet;

namespace MapSceneEditor
{
	[Serializable]
	public class MapHeadDataEdit : MapBaseHeadDataSet
	{
		public List<MapDataEdit> edits;
		public Scene loadedScene;
		public MapHeadDataEdit()
		{
			edits = new List<MapDataEdit>();
		}

		public void Set(MapHeadDataEdit d)
		{
			base.Set(d);
			// Each node is rebuilt through the copy constructor, so the list is new, while target
			// references are shared with the source.
			edits = new List<MapDataEdit>();
			for( int i=0;i<d.edits.Count;i++)
			{
				var dd = new MapDataEdit(d.edits[i]);
				edits.Add(dd);
			}
		}
		public void Set(MapHeadData d)
		{
			base.Set(d);
			edits = new List<MapDataEdit>();
		}

		public void SetOldIds()
		{
			for( int i=0;i<edits.Count;i++)
			{
				edits[i].editid = edits[i].id;
			}
		}

		public MapHeadData WriteData()
		{
			var ret = new MapHeadData();
			ret.Set(this);
			ret.datas = new List<MapData>();
			for( int i=0;i<edits.Count;i++)
			{
				var dat = new MapData();
				dat.Set(edits[i]);
				// Position is read from the node's scene object rather than its stored fields, so
				// every node needs a target. For example, a node recorded as 4 and now numbered 7
				// turns a link of 4 into 7.
				var pos = edits[i].target.transform.position;
				dat.posX = pos.x;
				dat.posY = pos.y;
				dat.posZ = pos.z;
				for( int j=0;j<6;j++)
				{
					// Each link is looked up among the ids that SetOldIds recorded; when no node has
					// that id, the value from Set is left in place.
					var linked = edits.Find((MapDataEdit a)=>{ return a.editid != -1 && a.editid == edits[i].link[j]; });
					if( linked != null ) {
						dat.link[j] = linked.id;
					}
				}
				ret.datas.Add(dat);
			}
			return ret;
		}
	}
}
