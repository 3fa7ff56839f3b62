/*
 * Holds per-user control settings for data-contract serialization: a debug level, a
 * string-to-string screen map, log control, a dialog queue and an obsolete flag set. The
 * constructor fills every field, so none starts out null.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

using UnityEngine;


[DataContractAttribute]
public class UserControlDataSet
{
    [DataMemberAttribute][Obsolete]
    public DataFlagSet Flg;

    [DataMemberAttribute]
    public int debugLevel;
    [DataMemberAttribute]
    public Dictionary<string, string> defaultScreenSet;
    
    [DataMemberAttribute]
    public ActiveLogControl activeLogControl;

    //queue
    [DataMemberAttribute]
    public InformationCutinQueueDataQueue DialogQueue;

    public UserControlDataSet()
    {
        debugLevel = 0;
        // Flg is still created despite being marked obsolete, so a new instance never has it null.
        Flg = new DataFlagSet();
        defaultScreenSet = new Dictionary<string, string>();
        activeLogControl = new ActiveLogControl();
        DialogQueue = new InformationCutinQueueDataQueue();
    }
}
