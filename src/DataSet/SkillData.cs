using System.Runtime.Serialization;

namespace DataSet
{
    /// <summary>
    /// A skill slot of master data: the skill id (a SkillConfig skill such as "S001"), its name and power.
    /// In CSV it takes three columns (x.id, x.name, x.power). value is filled at run time.
    /// </summary>
    [DataContract]
    public class SkillData : DataSetBase
    {
        [DataMember] public string id;
        [DataMember] public string name;
        [DataMember] public int power;
        [DataMember] public int value;

        public SkillData()
        {
            Init();
        }

        public SkillData(SkillData dat)
        {
            Set(dat);
        }

        public void Init()
        {
            id = DataSetDef.NULL;
            name = DataSetDef.NULL;
            power = 0;
            value = 0;
        }

        public void Set(SkillData dat)
        {
            if (dat == null)
            {
                Init();
                return;
            }
            id = dat.id;
            name = dat.name;
            power = dat.power;
            value = dat.value;
        }
    }
}
