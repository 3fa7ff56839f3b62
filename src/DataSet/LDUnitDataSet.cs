/*
 * Defines the unit master table and the CSV hooks registered for it under the "LDUnitDataSet" key.
 * The pre-process takes one raw row and splits it on the separator. Data rows are those whose
 * first field is empty or lacks "#"; for these it checks the index, id and name, fills blank or
 * out-of-range optional columns with defaults, and joins the row back together. If any check
 * fails, it logs a report and returns the row exactly as given. The post-process hands the decoded
 * object back as a UnitDataSet, and GetUnit maps a runtime UnitData to its master row through
 * baseIndex.
 */
using System;
using System.Collections.Generic;

namespace DataSet
{
    /// <summary>
    /// Table of UnitDataSet master rows, whose one added member is a lookup from a runtime unit.
    /// </summary>
    public class LDUnitDataSet : LDDataSetBase<LDUnitDataSet, UnitDataSet>
    {
        public UnitDataSet GetUnit(UnitData u)
        {
            // Matches the unit's baseIndex against each row's index field, not its id, so a unit
            // resolves to the row whose index it was built from.
            return this.Find(a => a.index == u.baseIndex);
        }
    }

    /// <summary>
    /// OnProcess receives one separator-delimited row and returns a string, either rebuilt with
    /// defaults or exactly as given.
    /// </summary>
    [CsvPreDecoderEvent("LDUnitDataSet")]
    public class UnitDataSetPreProcess : CsvPrePostProcessBass
    {
        /// <summary>
        /// Zero-based column positions in a split row; column 0 holds the marker tested for "#".
        /// Skill, leader, administration, movement and assist groups take three columns each (id,
        /// name, power), and tactics groups take five, so group n's id sits at the group's first id
        /// column plus 3n or 5n.
        /// </summary>
        private const int CONST_INDEX = 1;
        private const int CONST_ID = 2;
        private const int CONST_NAME = 3;
        private const int CONST_RECIPE = 4;
        private const int CONST_MOTHER = 5;
        private const int CONST_TYPE = 6;
        private const int CONST_CATEGORY = 7;
        private const int CONST_RANK = 8;
        private const int CONST_GROWTH = 9;
        private const int CONST_COST = 10;
        private const int CONST_JOB = 11;
        private const int CONST_PAY = 12;
        private const int CONST_DIVINE_0 = 13;
        private const int CONST_DIVINE_1 = 14;
        private const int CONST_POLICY = 15;
        private const int CONST_ALIGNMENT = 16;
        private const int CONST_BASIC_POW = 17;
        private const int CONST_BASIC_DEF = 18;
        private const int CONST_BASIC_SPD = 19;
        private const int CONST_BASIC_WIS = 20;
        private const int CONST_BASIC_HP = 21;
        private const int CONST_TRIBE = 22;
        private const int CONST_SPECIAL = 23;
        private const int CONST_SKILLBASE_0_ID = 24;
        private const int CONST_SKILLBASE_0_NAME = 25;
        private const int CONST_SKILLBASE_0_POWER = 26;
        private const int CONST_SKILLBASE_1_ID = 27;
        private const int CONST_SKILLBASE_1_NAME = 28;
        private const int CONST_SKILLBASE_1_POWER = 29;
        private const int CONST_SKILLBASE_2_ID = 30;
        private const int CONST_SKILLBASE_2_NAME = 31;
        private const int CONST_SKILLBASE_2_POWER = 32;
        private const int CONST_SKILLBASE_3_ID = 33;
        private const int CONST_SKILLBASE_3_NAME = 34;
        private const int CONST_SKILLBASE_3_POWER = 35;
        private const int CONST_SKILLBASE_4_ID = 36;
        private const int CONST_SKILLBASE_4_NAME = 37;
        private const int CONST_SKILLBASE_4_POWER = 38;
        private const int CONST_SKILLBASE_5_ID = 39;
        private const int CONST_SKILLBASE_5_NAME = 40;
        private const int CONST_SKILLBASE_5_POWER = 41;
        private const int CONST_SKILLBASE_6_ID = 42;
        private const int CONST_SKILLBASE_6_NAME = 43;
        private const int CONST_SKILLBASE_6_POWER = 44;
        private const int CONST_SKILLBASE_7_ID = 45;
        private const int CONST_SKILLBASE_7_NAME = 46;
        private const int CONST_SKILLBASE_7_POWER = 47;
        private const int CONST_LEADER_0_ID = 48;
        private const int CONST_LEADER_0_NAME = 49;
        private const int CONST_LEADER_0_POWER = 50;
        private const int CONST_LEADER_1_ID = 51;
        private const int CONST_LEADER_1_NAME = 52;
        private const int CONST_LEADER_1_POWER = 53;
        private const int CONST_ADMINISTRATION_0_ID = 54;
        private const int CONST_ADMINISTRATION_0_NAME = 55;
        private const int CONST_ADMINISTRATION_0_POWER = 56;
        private const int CONST_MOVEMENT_0_ID = 57;
        private const int CONST_MOVEMENT_0_NAME = 58;
        private const int CONST_MOVEMENT_0_POWER = 59;
        private const int CONST_ASSIST_0_ID = 60;
        private const int CONST_ASSIST_0_NAME = 61;
        private const int CONST_ASSIST_0_POWER = 62;
        private const int CONST_TACTICS_0_ID = 63;
        private const int CONST_TACTICS_0_NAME = 64;
        private const int CONST_TACTICS_0_IMAGE = 65;
        private const int CONST_TACTICS_0_VOICE = 66;
        private const int CONST_TACTICS_0_SCRIPT = 67;
        private const int CONST_TACTICS_1_ID = 68;
        private const int CONST_TACTICS_1_NAME = 69;
        private const int CONST_TACTICS_1_IMAGE = 70;
        private const int CONST_TACTICS_1_VOICE = 71;
        private const int CONST_TACTICS_1_SCRIPT = 72;
        private const int CONST_TACTICS_2_ID = 73;
        private const int CONST_TACTICS_2_NAME = 74;
        private const int CONST_TACTICS_2_IMAGE = 75;
        private const int CONST_TACTICS_2_VOICE = 76;
        private const int CONST_TACTICS_2_SCRIPT = 77;
        private const int CONST_TACTICS_3_ID = 78;
        private const int CONST_TACTICS_3_NAME = 79;
        private const int CONST_TACTICS_3_IMAGE = 80;
        private const int CONST_TACTICS_3_VOICE = 81;
        private const int CONST_TACTICS_3_SCRIPT = 82;
        private const int CONST_TACTICS_4_ID = 83;
        private const int CONST_TACTICS_4_NAME = 84;
        private const int CONST_TACTICS_4_IMAGE = 85;
        private const int CONST_TACTICS_4_VOICE = 86;
        private const int CONST_TACTICS_4_SCRIPT = 87;
        private const int CONST_EQUIPSLOT = 88;
        private const int CONST_EQUIPID_0 = 89;
        private const int CONST_EQUIPID_1 = 91;
        private const int CONST_EQUIPID_2 = 93;
        private const int CONST_COMMENT = 95;
        private const int CONST_ATTACK_0 = 96;
        private const int CONST_ATTACK_1 = 97;
        private const int CONST_ATTACK_2 = 98;
        private const int CONST_ATTACK_3 = 99;
        private const int CONST_ATTACK_4 = 100;
        private const int CONST_SCRIPT_0 = 101;
        private const int CONST_SCRIPT_1 = 102;
        private const int CONST_SCRIPT_2 = 103;
        private const int CONST_SCRIPT_3 = 104;
        private const int CONST_SCRIPT_4 = 105;
        private const int CONST_WINCOMM_0 = 106;
        private const int CONST_WINCOMM_1 = 107;
        private const int CONST_WINCOMM_2 = 108;
        private const int CONST_ENTRYCOMM = 109;
        private const int CONST_EFFECTS_0 = 110;
        private const int CONST_EFFECTS_1 = 111;
        private const int CONST_EFFECT_Type = 112;
        private const int CONST_SIZE = 113;
        private const int CONST_IMAGE1_0 = 114;
        private const int CONST_IMAGE1_1 = 115;
        private const int CONST_IMAGE1_2 = 116;
        private const int CONST_IMAGE1_3 = 117;
        private const int CONST_IMAGE1_4 = 118;
        private const int CONST_IMAGE1_5 = 119;
        private const int CONST_OFFSET_0 = 120;
        private const int CONST_OFFSET_1 = 121;
        private const int CONST_MEMO = 122;
        
        /// <summary>
        /// Header line of a row's error report, filled with the row's index, id and name; the Unity
        /// rich-text color tag colours it red in the console.
        /// </summary>
        string errStr = "<color=red>エラー　_index = {0}    _id = {1}    _name = {2}</color>";
            
        public override object OnProcess(object obj, char spliter)
        {
            // A non-string obj becomes null here, and since null fails the IsNullOrEmpty test it
            // is returned as null.
            var str = obj as string;
            List<string> strList = new List<string>();
            string strErr;
            // For any data row the errStr header is added first, so a count above one means at
            // least one check failed.
            var strErrDisp = new List<string>();

            // Returned as is for empty input and for rows with errors, so defaults written into
            // strList reach the output only when every check passes.
            string outstr = str;    //strは加工しながらの確認用、自体の加工はこっちでする
            if( !string.IsNullOrEmpty( str ) )
            {
                strList.AddRange( str.Split( spliter ) );
                // Rows whose first field contains "#" skip every check and default and are joined
                // back unchanged below; all other rows are treated as data.
                if ( string.IsNullOrEmpty(strList[0]) || strList[0].IndexOf("#") == -1)
                {
                    // Columns are read without a length check, so a data row must hold every
                    // column read below, at least up to CONST_ASSIST_0_POWER, or the indexer
                    // throws ArgumentOutOfRangeException.
                    strErrDisp.Add( string.Format( errStr , strList[CONST_INDEX] , strList[CONST_ID] , strList[CONST_NAME]) );
                    // An empty index is reported without parsing because || short-circuits; a
                    // non-numeric index makes int.Parse throw FormatException rather than add a
                    // line. The bounds are inclusive, so MININDEX and MAXINDEX themselves pass.
                    if ( string.IsNullOrEmpty( strList[CONST_INDEX] ) || int.Parse( strList[CONST_INDEX] ) < DataSetDef.MININDEX || int.Parse( strList[CONST_INDEX] ) > DataSetDef.MAXINDEX )
                    {
                        strErrDisp.Add( "　　　　<color=yellow>_index = " + strList[CONST_INDEX] + "　は空白もしくは不正な値です</color>" );
                    }
                    if ( string.IsNullOrEmpty( strList[CONST_ID] ) )
                    {
                        strErrDisp.Add( "　　　　<color=yellow>_idが空白です</color>" );
                    }
                    if ( string.IsNullOrEmpty( strList[CONST_NAME] ) )
                    {
                        strErrDisp.Add( "　　　　<color=yellow>_nameが空白です</color>" );
                    }

                    // Mother is never reported: an empty or out-of-range value, with inclusive
                    // bounds, is replaced by -1; a non-numeric one throws as with the index.
                    if ( string.IsNullOrEmpty(strList[CONST_MOTHER])
                         || int.Parse( strList[CONST_MOTHER] ) < DataSetDef.MIN_UNITDATASET_MOTHER
                         || int.Parse( strList[CONST_MOTHER] ) > DataSetDef.MAX_UNITDATASET_MOTHER )
                    {
                        strList[CONST_MOTHER] = (-1).ToString();
                    }

                    // Each skillBase slot spans three columns, so slot i's id is at 24+3i and its
                    // power at 26+3i; for i = 2 that gives 30 and 32, which match
                    // CONST_SKILLBASE_2_ID and _POWER. A slot with an id but a blank power gets
                    // power "1", and an empty id leaves the slot untouched.
                    for ( var i = 0; i < DataSetDef.UNITDATASET_SKILLBASE; i++ )
                    {
                        if ( !string.IsNullOrEmpty( strList[CONST_SKILLBASE_0_ID + i*3]) )
                        {
                            if ( string.IsNullOrEmpty( strList[CONST_SKILLBASE_0_POWER+i*3] ) )
                            {
                                strList[CONST_SKILLBASE_0_POWER + i * 3] = "1";
                            }
                        }
                    }

                    // Leader, movement and assist slots follow the same rule as skillBase: an id
                    // with a blank power defaults the power to "1".
                    if ( !string.IsNullOrEmpty( strList[CONST_LEADER_0_ID]) )
                    {
                        if ( string.IsNullOrEmpty( strList[CONST_LEADER_0_POWER] ) )
                        {
                            strList[CONST_LEADER_0_POWER] = "1";
                        }
                    }
                    if ( !string.IsNullOrEmpty( strList[CONST_LEADER_1_ID]) )
                    {
                        if ( string.IsNullOrEmpty( strList[CONST_LEADER_1_POWER] ) )
                        {
                            strList[CONST_LEADER_1_POWER] = "1";
                        }
                    }

                    if ( !string.IsNullOrEmpty( strList[CONST_MOVEMENT_0_ID]) )
                    {
                        if ( string.IsNullOrEmpty( strList[CONST_MOVEMENT_0_POWER] ) )
                        {
                            strList[CONST_MOVEMENT_0_POWER] = "1";
                        }
                    }

                    if ( !string.IsNullOrEmpty( strList[CONST_ASSIST_0_ID]) )
                    {
                        if ( string.IsNullOrEmpty( strList[CONST_ASSIST_0_POWER] ) )
                        {
                            strList[CONST_ASSIST_0_POWER] = "1";
                        }
                    }

                    // Columns 6 and 7 are CONST_TYPE and CONST_CATEGORY. The string returned by
                    // NTCheckStrErrDisp is treated as an error report whenever it is longer than
                    // the field it checked; an equal or shorter result counts as valid and is only
                    // reported, never written back.
                    strErr = MyStringExtensions.NTCheckStrErrDisp( strList[6] , DataSetDef.STR_UNITDATASET_TYPE );
                    if ( strList[6].Length < strErr.Length )
                    {
                        strErrDisp.Add( "　　　　<color=yellow>_type = </color>" + strErr );
                    }
                        
                    strErr = MyStringExtensions.NTCheckStrErrDisp( strList[7] , DataSetDef.STR_UNITDATASET_CATEGORY );
                    if ( strList[7].Length < strErr.Length )
                    {
                        strErrDisp.Add( "　　　　<color=yellow>_category = </color>" + strErr );
                    }
                    // Column 8 is CONST_RANK: an empty value, or one outside
                    // MIN/MAX_UNITDATASET_RANK inclusive, becomes the first LIST_UNITDATASET_RANK
                    // entry and adds no report line.
                    if ( string.IsNullOrEmpty(strList[8]) || int.Parse( strList[8] ) < DataSetDef.MIN_UNITDATASET_RANK || int.Parse( strList[8] ) > DataSetDef.MAX_UNITDATASET_RANK )
                    {
                        strList[8] = DataSetDef.LIST_UNITDATASET_RANK[0].ToString();
                    }
                    // Column 9 is CONST_GROWTH; unlike type and category, an invalid growth is
                    // silently replaced with the first STR_UNITDATASET_GROWTHLEVEL entry.
                    strErr = MyStringExtensions.NTCheckStrErrDisp( strList[9] , DataSetDef.STR_UNITDATASET_GROWTHLEVEL );
                    if ( strList[9].Length < strErr.Length )
                    {
                        strList[9] = DataSetDef.STR_UNITDATASET_GROWTHLEVEL[0];
                    }

                    // Tribe and special use the same longer-result test, with extra arguments
                    // passed to NTCheckStrErrDisp, and are only reported, never corrected.
                    strErr = MyStringExtensions.NTCheckStrErrDisp( strList[CONST_TRIBE] , DataSetDef.STR_TRIBE, true, 7, true );
                    if ( strList[CONST_TRIBE].Length < strErr.Length )
                    {
                        strErrDisp.Add( "　　　　<color=yellow>_tribe = </color>" + strErr );
                    }
                    strErr = MyStringExtensions.NTCheckStrErrDisp( strList[CONST_SPECIAL] , DataSetDef.STR_SPECIAL, true, 7, true );
                    if ( strList[CONST_SPECIAL].Length < strErr.Length )
                    {
                        strErrDisp.Add( "　　　　<color=yellow>_special = </color>" + strErr );
                    }

                    // Only blank divine cells are filled with "-1"; non-empty values are kept with
                    // no range check.
                    if ( string.IsNullOrEmpty( strList[CONST_DIVINE_0] ) )
                    {
                        strList[CONST_DIVINE_0] = "-1";
                    }
                    if ( string.IsNullOrEmpty( strList[CONST_DIVINE_1] ) )
                    {
                        strList[CONST_DIVINE_1] = "-1";
                    }
                }

                // More lines than the header means a check failed, so every line is logged and
                // outstr keeps the original row. Otherwise the edited fields are rejoined with the
                // same separator, which for a "#" row reproduces the input.
                if ( strErrDisp.Count > 1 )
                {
                    foreach ( var s in strErrDisp ) { UnityEngine.Debug.Log( s ); }
                }
                else
                {
                    outstr = String.Join(spliter.ToString(), strList.ToArray());
                }
            }
            return outstr;
        }
    }


    /// <summary>
    /// Uses the same key as the pre-process; the decoded object passes through unchanged, typed as
    /// UnitDataSet, or as null when obj is of another type.
    /// </summary>
    [CsvPostDecoderEvent("LDUnitDataSet")]
    public class UnitDataSetPostProcess : CsvPrePostProcessBass
    {
        public override object OnProcess(object obj, char spliter)
        {
            return obj as UnitDataSet;
        }
    }
}
