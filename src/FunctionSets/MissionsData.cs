/*
 * A plain mission record whose constructor gives every string an empty value and every reference
 * field a new object, so readers need no null checks.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ミッション情報
/// </summary>
namespace FunctionSets
{
	/// <summary>
	/// ミッション情報
	/// </summary>
	public class MissionsData
	{
		public int listidx;
		public int index;
		public string id;
		public string ident;
		public string name;
		public int category;
		public int difficulty;
		public string comment;
		public int limit;
		public string advanceLimit;
		public int moved;
		public string winConditions;
		public string loseConditions;
		public string spConditions;
		public int[] resource;
		public bool enableOrder;
		public List<SpecialData> special;
		public string image;
		public string missionFace;
		public string situation;
		public DataSet.RewardData reward;
		public string challenge;

		/// <summary>
		/// ミッション情報コンストラクタ
		/// </summary>
		public MissionsData()
		{
			listidx = 0;
			// index starts at -1 while listidx starts at 0, and enableOrder is the only flag that
			// starts true.
			index = -1;
			id = "";
			name = "";
			image = "";
			limit = 0;
			category = 0;
			ident = "";
			difficulty = 0;
			comment = "";
			advanceLimit = "";
			moved = 0;
			enableOrder = true;
			winConditions = "";
			loseConditions = "";
			spConditions = "";
			// resource always has two slots, both 0, and reward and special start as new empty
			// objects.
			resource = new int[2];
			special = new List<SpecialData>();
			missionFace = "";
			situation = "";
			reward = new DataSet.RewardData();
			challenge = "";
		}

		/// <summary>
		/// ミッション情報(特殊情報)
		/// </summary>
		public class SpecialData
		{
			public string id;
			public string image;
			public int value;

			public SpecialData()
			{
				id = "";
				image = "";
				value = 0;
			}
		}
	}
}
