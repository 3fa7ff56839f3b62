/*
 * Holds one text in three languages (ja, en, zh), each defaulting to DataSetDef.NULL. The copy
 * constructor and Set assign all three strings from another instance, which is how ItemDataSet
 * duplicates its name and comment texts.
 */
using System.Runtime.Serialization;
using UnityEngine;

namespace DataSet
{
  [DataContract]
  public class LocalizeData : DataSetBase
  {
    //#############################################################################################
    [DataMember]
    public string ja = DataSetDef.NULL;
    [DataMember]
    public string en = DataSetDef.NULL;
    [DataMember]
    public string zh = DataSetDef.NULL;
    //#############################################################################################
    public LocalizeData()
    {
			ja = DataSetDef.NULL;
			en = DataSetDef.NULL;
			zh = DataSetDef.NULL;
		}
    //#############################################################################################
    public LocalizeData( LocalizeData dat ) { Set( dat ); }
    //#############################################################################################
    public void Set( LocalizeData dat )
		{
			// dat is dereferenced directly, so it must not be null.
			ja = dat.ja;
			en = dat.en;
			zh = dat.zh;
		}
    //#############################################################################################
  }
}
