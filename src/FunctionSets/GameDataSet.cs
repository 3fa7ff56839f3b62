/*
 * Gathers chapter and mission information into a GameInfoData. GamedataJunction returns fixed
 * sample numbers, and GamedataJunctionFunction overrides it to read the save's game data instead.
 */
using DataSet;

namespace FunctionSets
{
	public class GameInfoData
	{
		public GameInfoData()
		{
			this.chapter = 0;
			this.gold = new StatusValueData();
			this.magic = new StatusValueData();
			this.sp = new StatusValueData();
			this.mission = null;
		}

		public int chapter;

		public StatusValueData gold;

		public StatusValueData magic;

		public StatusValueData sp;

		public MissionsData mission;
	}

	public class GamedataJunction : FunctionSetBase
	{
		public GamedataJunction()
		{
		}

		public virtual GameInfoData GetGameInfoData()
		{
			// These nested initializers assign into the StatusValueData objects the constructor
			// already created, so the constructor must keep creating them.
			return new GameInfoData
			{
				chapter = 1,
				gold = 
				{
					now = 123456,
					max = 999999
				},
				magic = 
				{
					now = 123456,
					max = 999999
				},
				sp = 
				{
					now = 45,
					max = 100
				}
			};
		}
	}

	public class GamedataJunctionFunction : GamedataJunction
	{
		public GamedataJunctionFunction()
		{
		}

		/// <summary>
		/// Fills only chapter and mission, leaving gold, magic and sp as fresh StatusValueData. A
		/// mission is loaded only when the save names one; otherwise mission stays null.
		/// </summary>
		public override GameInfoData GetGameInfoData()
		{
			GameData gameData = UserDataSet.Save.gameData;
			GameInfoData gameInfoData = new GameInfoData();
			gameInfoData.chapter = gameData.chapter;
			if (!string.IsNullOrEmpty(gameData.mission))
			{
				gameInfoData.mission = new MissionsData();
				MissionJunctionFunction missionJunctionFunction = new MissionJunctionFunction();
				missionJunctionFunction.GetData(gameInfoData.mission, gameData.missionData, false);
			}
			return gameInfoData;
		}
	}
}
