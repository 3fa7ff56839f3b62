/*
 * Editor-side form of a map node. It extends the shared node data with the scene object that
 * stands for the node and with an id recorded before renumbering. Its six link slots are held in
 * parallel arrays. The GetMultiLinks pairs pack each slot into an object array, and the
 * SetMultiLinks pairs write such a list back, so LinkSort and LinkSort2 can compact and order the
 * slots.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CoreSystem;
using DataSet;

namespace MapSceneEditor
{
	[Serializable]
	public class MapDataEdit : MapBaseDataSet
	{
		public GameObject target;
		public bool editEnable = true;
		/// <summary>
		/// Stays -1 until SetOldIds in the header data copies the node's current id here.
		/// </summary>
		public int editid = -1;

		public MapDataEdit()
		{
			target = null;
		}

		public MapDataEdit(int ix, string nm = "")
		{
			id = ix;
			name = nm;
		}

		public MapDataEdit(MapDataEdit d)
		{
			Set(d);
		}
		public MapDataEdit(MapData d)
		{
			Set(d);
		}

		public void Set(MapDataEdit d)
		{
			base.Set(d);
			target = d.target;
		}

		/// <summary>
		/// Copies the listed fields, with geograph and material duplicated through Copy and the
		/// rest assigned; target, editEnable and the link arrays are left unchanged.
		/// </summary>
		public void Overrite(MapDataEdit d)
		{
			editid = d.editid;
			id = d.id;
			name = d.name;
			posX = d.posX;
			posY = d.posY;
			posZ = d.posZ;
			head = d.head;
			geograph = d.geograph.Copy();
			structure = d.structure;
			country = d.country;
			dominion = d.dominion;
			material = d.material.Copy();
			memo = d.memo;
			admin = d.admin;
			structure = d.structure;
			group = d.group;
			stay = d.stay;
			option = d.option;
			code = d.code;
		}

		/// <summary>
		/// A slot holding -1 is skipped unless al is true. A slot whose id is already in the list
		/// is dropped, so the first slot for each id wins.
		/// </summary>
		public List<object[]> GetMultiLinks(bool al = false)
		{
			var ret = new List<object[]>();
			for( int i=0;i<6;i++)
			{
				if( !((al==false)&&(link[i]==-1)))
				{
					if(ret.FindIndex( (a)=>(((int)a[0])==link[i]))==-1)
					{
						var d = new object[]{ link[i], linkm[i], linkcnd[i], linkvalue[i], linkvalues[i] };
						ret.Add(d);
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Entries past the sixth are ignored, and slots beyond the list's end are reset to -1 with
		/// zeroed values and empty text.
		/// </summary>
		public void SetMultiLinks( List<object[]> d )
		{
			for( int i=0;i<6;i++)
			{
				if(d.Count>i)
				{
					link[i] = (int)d[i][0];
					linkm[i] = (int)d[i][1];
					linkcnd[i] = (int)d[i][2];
					linkvalue[i] = (int)d[i][3];
					linkvalues[i] = (string)d[i][4];
				}
				else
				{
					link[i] = -1;
					linkm[i] = 0;
					linkcnd[i] = 0;
					linkvalue[i] = 0;
					linkvalues[i] = "";
				}
			}
		}
		/// <summary>
		/// Example: links 5,-1,2,5,-1,-1 give entries for 5 and 2, which sort to 2,5 and are stored
		/// as 2,5,-1,-1,-1,-1.
		/// </summary>
		public void LinkSort()
		{
			var mm = GetMultiLinks();
			var linkList = mm.OrderBy((a)=>{return (int)a[0];}).ToList<object[]>();

			SetMultiLinks(linkList);
		}
		public List<object[]> GetMultiLinks2(bool al = false)
		{
			var ret = new List<object[]>();
			for( int i=0;i<6;i++)
			{
				if( !((al==false)&&(link[i]==-1)))
				{
					if(ret.FindIndex( (a)=>(((int)a[0])==link[i]))==-1)
					{
						var d = new object[]{ link[i], linkd[i], links[i] };
						ret.Add(d);
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Filled slots take the array objects from the list itself, so the arrays move between
		/// slots rather than being duplicated.
		/// </summary>
		public void SetMultiLinks2( List<object[]> d )
		{
			for( int i=0;i<6;i++)
			{
				if(d.Count>i)
				{
					link[i] = (int)d[i][0];
					linkd[i] = (int[])d[i][1];
					links[i] = (string[])d[i][2];
				}
				else
				{
					// An emptied slot gets fresh eight-element arrays.
					link[i] = -1;
					linkd[i] = new int[8];
					links[i] = new string[]{ "","","","","","","","" };
				}
			}
		}
		public void LinkSort2()
		{
			var mm = GetMultiLinks2();
			var linkList = mm.OrderBy((a)=>{return (int)a[0];}).ToList<object[]>();

			SetMultiLinks2(linkList);
		}

		public void Set(MapData d)
		{
			base.Set(d);
			target = null;
		}
	}
}
