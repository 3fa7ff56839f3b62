/*
 * Holds fixed lookup data: a table of help image names and an obsolete difficulty enumeration.
 */
using System;
using UnityEngine;
	
public class literalDataSet
{

    /// <summary>
    /// Each array entry packs several image names into one comma-separated string. Entries are read
    /// by index, so reordering them changes which list an index gives.
    /// </summary>
    public static readonly string[] HelpImages =
        new string[] { "help_keyBoard_adv,help_keyPad_adv",
           "help_08,help_08a,help_08b,help_08c,help_08d,help_08e,help_keyBoard_btl",
           "help_07,help_keyBoard_dungeon,help_keyPad_dungeon",
           "help_keyBoard_menu,help_keyPad_menu",
           "help_keyBoard_mission,help_keyPad_mission",
           "help_05,help_keyBoard_shop,help_keyPad_shop",
           "help_04,help_04a,help_keyBoard_call,help_keyPad_call",
           "help_02,help_keyBoard_goddess,help_keyPad_goddess",
           "help_01,help_01a,help_01b,help_01c,help_keyBoard_barracks,help_keyPad_barracks",
           "help_03,help_03a,help_03b,help_keyBoard_egg,help_keyPad_egg",
           "help_06,help_keyBoard_study,help_keyPad_study",
           "help_keyBoard_data,help_keyPad_data",
        };

    [Obsolete]
    public enum DifficultyType
    {
        /// <summary>
        /// Values start at 1, so default(DifficultyType), which is 0, matches no named member.
        /// </summary>
        Easy = 1,
        Normal = 2,
        Hard = 3,
        VeryHard = 4,
        Crazy = 5,
    };
}
