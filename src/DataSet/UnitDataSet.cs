/*
 * Describes one unit's master record, the row type held by LDUnitDataSet, with every stored field
 * marked for DataContract serialization. The default constructor fills each field with a
 * DataSetDef sentinel or minimum and sizes each list from a DataSetDef count. Set, which the copy
 * constructor calls, takes every field from another record, rebuilding lists through ListCopy or
 * ListClassCopy and creating a new AbilityBase. The stat properties and getters derive scaled
 * values from basic without altering it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using UnityEngine;

namespace DataSet
{
    [DataContract]
    public class UnitDataSet : DataSetBase
    {
        /// <summary>Index in STR_UNITDATASET_CATEGORY: 武将兵 (0) are never hired on the employ screen.</summary>
        public enum Category { Never }

        #region var
        [DataMember]
        public int index;
        [DataMember]
        public string id;
        [DataMember]
        public string name;
        [DataMember]
        public int recipe;
        [DataMember]
        public int mother;
        [DataMember]
        public string type;
        [DataMember]
        public string category;
        [DataMember]
        public int rank;
        [DataMember]
        public string growth;
        [DataMember]
        public int cost;
        [DataMember]
        public int job;
        [DataMember]
        public int pay;
        [DataMember]
        public List<int> divine;
        [DataMember]
        public int policy;
        [DataMember]
        public int alignment;

        [DataMember]
        public AbilityBase basic;
        [DataMember]
        public List<SkillData> skillBase;
        [DataMember]
        public List<SkillData> leader;
        [DataMember]
        public List<SkillData> administration;
        [DataMember]
        public List<SkillData> movement;
        [DataMember]
        public List<SkillData> assist;
        [DataMember]
        public List<TacticsData> tactics;
        [DataMember]
        public int equipSlot;
        [DataMember]
        public List<int> equipID;
        [DataMember]
        public string tribe;
        [DataMember]
        public string special;
        [DataMember]
        public string comment;
        [DataMember]
        public List<string> attack;
        [DataMember]
        public List<string> script;
        [DataMember]
        public List<string> winComm;
        [DataMember]
        public string entryComm;
        [DataMember]
        public List<string> effects;
        [DataMember]
        public string memo;
        [DataMember]
        public int effectType;
        [DataMember]
        public int size;
        [DataMember]
        public List<string> image1;
        [DataMember]
        public List<int> offset;
        #endregion

        [IgnoreDataMember]
        public int POW { get { return (int)(basic.pow * ExtraConstants.STATUS_CORRECTION); } }
        [IgnoreDataMember]
        public int DEF { get { return (int)(basic.def * ExtraConstants.STATUS_CORRECTION); } }
        [IgnoreDataMember]
        public int SPD { get { return (int)(basic.spd * ExtraConstants.STATUS_CORRECTION); } }
        [IgnoreDataMember]
        public int WIS { get { return (int)(basic.wis * ExtraConstants.STATUS_CORRECTION); } }
        [IgnoreDataMember]
        public int HP  { get { return basic.hp; } }


        //--------------------------------------------
        #region constractor
        public UnitDataSet()
        {
            // Every field starts at a DataSetDef sentinel or minimum and each list is sized to its
            // DataSetDef count; for example, equipID holds UNITDATASET_EQUIPID entries of NONINDEX
            // and offset holds zeros.
            index = DataSetDef.NONINDEX;
            id = DataSetDef.NULL;
            name = DataSetDef.NULL;
            recipe = DataSetDef.NONINDEX;
            mother = DataSetDef.MIN_UNITDATASET_MOTHER;
            type = DataSetDef.NULL;
            category = DataSetDef.NULL;
            rank = DataSetDef.MIN_UNITDATASET_RANK;
            growth = DataSetDef.NULL;
            cost = DataSetDef.MIN_UNITDATASET_COST;
            job = DataSetDef.MIN_JOB;
            pay = DataSetDef.MIN_PAY;
            divine = DataSetDef.SetInitialize<int>(DataSetDef.UNITDATASET_DIVINE, DataSetDef.MIN_DIVINE);
            policy = DataSetDef.MIN_UNITDATASET_POLICY;
            alignment = DataSetDef.MIN_UNITDATASET_ALIGNMENT;

            basic = new AbilityBase();
            skillBase = DataSetDef.SetInitialize<SkillData>(DataSetDef.UNITDATASET_SKILLBASE);
            leader = DataSetDef.SetInitialize<SkillData>(DataSetDef.UNITDATASET_LEADER);
            administration = DataSetDef.SetInitialize<SkillData>(DataSetDef.UNITDATASET_ADMINISTRATION);
            movement = DataSetDef.SetInitialize<SkillData>(DataSetDef.UNITDATASET_MOVEMENT);
            assist = DataSetDef.SetInitialize<SkillData>(DataSetDef.UNITDATASET_ASSIST);
            tactics = DataSetDef.SetInitialize<TacticsData>(DataSetDef.UNITDATASET_TACTICS);
            equipSlot = DataSetDef.MIN_UNITDATASET_EQUIPSLOT;
            equipID = DataSetDef.SetInitialize<int>(DataSetDef.UNITDATASET_EQUIPID, DataSetDef.NONINDEX);
            tribe = DataSetDef.NULL;
            special = DataSetDef.NULL;
            comment = DataSetDef.NULL;
            attack = DataSetDef.SetInitialize<string>(DataSetDef.UNITDATASET_ATTACK, DataSetDef.NULL);
            script = DataSetDef.SetInitialize<string>(DataSetDef.UNITDATASET_SCRIPT, DataSetDef.NULL);
            winComm = DataSetDef.SetInitialize<string>(DataSetDef.UNITDATASET_WINCOMM, DataSetDef.NULL);
            entryComm = DataSetDef.NULL;
            effects = DataSetDef.SetInitialize<string>(DataSetDef.UNITDATASET_EFFECTS, DataSetDef.NULL);
            memo = DataSetDef.NULL;
            effectType = DataSetDef.MIN_UNITDATASET_EFFECTTYPE;
            size = DataSetDef.MIN_UNITDATASET_SIZE;
            image1 = DataSetDef.SetInitialize<string>(DataSetDef.UNITDATASET_IMAGE1, DataSetDef.NULL);
            offset = DataSetDef.SetInitialize<int>(DataSetDef.UNITDATASET_OFFSET, 0);
        }
        //コンストラクタ
        public UnitDataSet( UnitDataSet dat )
        {
            // Set assigns every field, so this constructor needs nothing from the default one; dat
            // must not be null.
            Set( dat );
        }
        #endregion

        #region method
        public void Set( UnitDataSet dat )
        {
            // Numbers and strings are assigned directly, while basic becomes a new AbilityBase
            // built from dat's. Each list is replaced by ListCopy for int or string elements and
            // by ListClassCopy for SkillData and TacticsData.
            index = dat.index;
            id = dat.id;
            name = dat.name;
            recipe = dat.recipe;
            mother = dat.mother;
            type = dat.type;
            category = dat.category;
            rank = dat.rank;
            growth = dat.growth;
            cost = dat.cost;
            job = dat.job;
            pay = dat.pay;
            divine = DataSetDef.ListCopy<int>(dat.divine);
            policy = dat.policy;
            alignment = dat.alignment;

            basic = new AbilityBase(dat.basic);
            skillBase = DataSetDef.ListClassCopy<SkillData>(dat.skillBase);
            leader = DataSetDef.ListClassCopy<SkillData>(dat.leader);
            administration = DataSetDef.ListClassCopy<SkillData>(dat.administration);
            movement = DataSetDef.ListClassCopy<SkillData>(dat.movement);
            assist = DataSetDef.ListClassCopy<SkillData>(dat.assist);
            tactics = DataSetDef.ListClassCopy<TacticsData>(dat.tactics);

            equipSlot = dat.equipSlot;
            equipID = DataSetDef.ListCopy<int>(dat.equipID);
            tribe = dat.tribe;
            special = dat.special;
            comment = dat.comment;
            attack = DataSetDef.ListCopy<string>(dat.attack);
            script = DataSetDef.ListCopy<string>(dat.script);
            winComm = DataSetDef.ListCopy<string>(dat.winComm);
            entryComm = dat.entryComm;
            effects = DataSetDef.ListCopy<string>(dat.effects);
            memo = dat.memo;
            effectType = dat.effectType;
            size = dat.size;
            image1 = DataSetDef.ListCopy<string>(dat.image1);
            offset = DataSetDef.ListCopy<int>(dat.offset);
        }
        #endregion
        
        #region getter
        //基礎ステータス能力値を返す
        public List<int> GetBasic()
        {
            // Returns the four scaled stats in the order POW, DEF, SPD, WIS, without HP.
            List<int> abp = new List<int>();

            abp.Add(POW);
            abp.Add(DEF);
            abp.Add(SPD);
            abp.Add(WIS);

            return abp;
        }

        public AbilityBase GetBasicAD()
        {
            // Builds a new AbilityBase from the scaled stats plus raw HP, leaving basic's own
            // values unscaled.
            return new AbilityBase(POW, DEF, SPD,WIS,HP);
        }
        #endregion

    }
}
