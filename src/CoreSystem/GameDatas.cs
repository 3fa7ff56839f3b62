using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using DataSet;
using UnityEngine;

namespace CoreSystem
{
    /// <summary>
    /// The user save slots (UserDataSet.Save written as its DataContract, one file per slot) and the
    /// debug settings: debugLevel above 0 shows debug entries and above 1 logs the skill steps;
    /// debugSwitch[0] lists every mission, [2] unlocks the map's win button on any difficulty.
    /// </summary>
    public class GameDatas
    {
        public static int debugLevel;

        public static bool[] debugSwitch = new bool[3];

        private static GameDatas _instance;

        public static GameDatas Instance
        {
            get { return _instance ?? (_instance = new GameDatas()); }
        }

        private static string SlotPath(int slot)
        {
            return Path.Combine(Application.dataPath, "SaveData", "userdata" + slot.ToString("00") + ".xml");
        }

        private static DataContractSerializer Serializer()
        {
            return new DataContractSerializer(typeof(UserDataSet),
                new DataContractSerializerSettings { PreserveObjectReferences = true });
        }

        /// <summary>Makes the save in slot the current UserDataSet.Save; false (and no change) when the slot is empty.</summary>
        public bool LoadUserDatas(int slot)
        {
            string path = SlotPath(slot);
            if (!File.Exists(path))
            {
                CDebug.SysError("No save data in slot " + slot + ": " + path);
                return false;
            }
            using (XmlReader reader = XmlReader.Create(path))
            {
                UserDataSet.Save = (UserDataSet)Serializer().ReadObject(reader);
            }
            CDebug.Logx(CDEnum.GAME, "Loaded save slot {0}", slot);
            return true;
        }

        /// <summary>Writes UserDataSet.Save to slot.</summary>
        public void SaveUserDatas(int slot)
        {
            string path = SlotPath(slot);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (XmlWriter writer = XmlWriter.Create(path, new XmlWriterSettings { Indent = true }))
            {
                Serializer().WriteObject(writer, UserDataSet.Save);
            }
            CDebug.Logx(CDEnum.GAME, "Saved save slot {0}", slot);
        }
    }
}
