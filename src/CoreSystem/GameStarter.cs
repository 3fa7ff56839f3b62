using DataSet;
using FunctionSets;
using UnityEngine;

namespace CoreSystem
{
    /// <summary>
    /// Put in a scene so it can start on its own. When the game data do not exist yet
    /// (RootManager.isStart false) it loads the master data and creates the save singletons in its Awake,
    /// then calls the callback (the dataSet asset, or an IGameStarterCallback component on the same
    /// object) in Awake and Start. It must run before the scene's controller starts.
    /// </summary>
    public class GameStarter : MonoBehaviour
    {
        public DummyDataSetBase dataSet;

        private IGameStarterCallback _callback;
        private bool _starting;

        void Awake()
        {
            _starting = !RootManager.RootManager.isStart;
            if (!_starting)
            {
                return;
            }
            LoadMasterDatas();
            SystemDataSet.Save = new SystemDataSet();
            OptionSaveSet.Save = new OptionDataSet();
            GameDataSaveSet.Instance = new GameDataSaveSet();
            UserDataSet.Save = CreateUserDatas();
            // the enemy division table follows the new save's difficulty
            UserDataSet.enemyDivisions = null;
            _callback = dataSet != null ? dataSet : GetComponent<IGameStarterCallback>();
            _callback?.AwakeCallBack();
        }

        void Start()
        {
            if (_starting)
            {
                _callback?.StartCallBack();
            }
        }

        private static void LoadMasterDatas()
        {
            LDUnitDataSet.ReadDataSet();
            LDItemDataSet.ReadDataSet();
            LDHeroineDataSet.ReadDataSet();
            LDTitleDataSet.ReadDataSet();
            LDTacticsDataSet.ReadDataSet();
            LDPassiveDataSet.ReadDataSet();
            LDGeographDataSet.ReadDataSet();
            LDScriptEventDataSet.ReadDataSet();
            LDRecipeDataSet.ReadDataSet();
            LDMissionDataSet.ReadDataSet();
            MapVoiceplayDataSets.ReadDataSet();
        }

        /// <summary>
        /// A new game: one unit per unit row, one item per item row (by row position) and one heroine
        /// per heroine row, so they are indexed as the tables are.
        /// </summary>
        private static UserDataSet CreateUserDatas()
        {
            var save = new UserDataSet();
            save.unitData.CreateUnitData(LDUnitDataSet.Instance);
            for (int i = 0; i < LDItemDataSet.Instance.Count; i++)
            {
                save.itemData.Add(new ItemData(i));
            }
            foreach (HeroineDataSet row in LDHeroineDataSet.Instance)
            {
                save.heroineData.Add(new HeroineData(row));
            }
            return save;
        }
    }
}
