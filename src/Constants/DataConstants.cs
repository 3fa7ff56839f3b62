/*
 * Groups fixed string keys and a medal-condition table under one class that cannot be
 * instantiated. FlgKey holds flag key strings, UnitData holds short unit codes, and route codes
 * plus a save tag sit directly on DataConstants. The static constructor fills MEDAL_CONDITIONS
 * once, mapping each "E17-NN" id to a four-element int array. It runs before the first read of
 * that field. Const members never trigger it, because their values are compiled into each place
 * that uses them. Nothing here changes a value after that.
 */
using System.Collections.Generic;
using Constants;
using Newtonsoft.Json;

namespace Constants
{
	/// <summary>
	/// The private constructor blocks instances, so every member is reached through the type name,
	/// e.g. DataConstants.FlgKey.CLEAR_LAW or DataConstants.MEDAL_CONDITIONS.
	/// </summary>
	public class DataConstants
	{
        /// <summary>
        /// Only the string values matter at runtime. A constant can be renamed freely, but a
        /// changed value reaches other assemblies only when they are recompiled, since const values
        /// are copied into each caller.
        /// </summary>
        public static class FlgKey
        {
            /// <summary>
            /// Each SYS_ key has a counterpart below whose value drops the "sys" prefix and lowers
            /// the first letter, e.g. "sysClearLaw" and "clearLaw". They are distinct keys, and a
            /// case-sensitive comparison never matches one to the other.
            /// </summary>
            public const string SYS_CLEAR_LAW = "sysClearLaw";

            public const string SYS_CLEAR_CHAOS = "sysClearChaos";

            public const string SYS_CLEAR_TRUE = "sysClearTrue";

            public const string SYS_CLEAR_MAX_DIFF = "sysClearMaxDiff";

            public const string SYS_CLEAR_MAX_BERSERK = "sysClearMaxBerserk";

            public const string LAST_MAIN_SCENARIO = "lastMainScenario";

            public const string CLEAR_LAW = "clearLaw";

            public const string CLEAR_CHAOS = "clearChaos";

            public const string CLEAR_TRUE = "clearTrue";

            public const string CLEAR_MAX_DIFF = "clearMaxDiff";

            public const string CLEAR_MAX_BERSERK = "clearMaxBerserk";

            public const string OPEN_INDIV_SCENARIO = "openIndeviScenario";

            public const string SELECT_ROUTE = "selectRoute";

            public const string UNIT_UNCHANGING = "unitUnchanging";

            public const string FREE_BATTLE_LEVEL_PLUS = "fb_LvPlus";

            public const string EndFlg = "endflg";

            public const string URSULA_AWAKE_F = "awake_fc";

            public const string MYSTARIA_AWAKE_F = "awake_fd";

            public const string HIMIKA_AWAKE_F = "awake_fe";

            public const string PLUS_ENEMY_LEVEL = "plusEnemyLevel";

            public const string NEW_ARMY_MODE = "newArmyMode";

            public const string DISP_HOWTO = "DispHowto";
        }

        /// <summary>
        /// Codes repeat inside this class: the group starting at REGIUS reuses "a", "b", "c" and
        /// onward, and x1 to x4 and y1 to y4 also appear in both groups. A code alone therefore
        /// does not tell which name it came from, and a C# switch cannot list two of these
        /// constants that share a value as separate case labels.
        /// </summary>
        public static class UnitData
        {
            public const string LEANFORTE = "a";

            public const string ORTLIFA = "b";

            public const string GUNHILD = "c";

            public const string PLATIER = "d";

            public const string ODIN = "e";

            public const string GYURVI = "f";

            public const string HYUNDRA = "g";

            public const string ALTIRA = "h";

            public const string SUZURI = "i";

            public const string UTGARDA = "j";

            public const string BREEDE = "k";

            public const string LAURENT = "l";

            public const string DINE = "m";

            public const string MIZAR = "n";

            public const string JIRAIYA = "x0";

            public const string BALMAIN = "x1";

            public const string GEISEN = "x2";

            public const string EBRONESS = "x3";

            public const string ELDRED = "x4";

            public const string CURIAN = "y1";

            public const string CHARLOTTE = "y2";

            public const string DIONEA = "y3";

            public const string MIST = "y4";

            public const string HAREM = "w";

            public const string HOKA = "v";

            /// <summary>
            /// Variant codes append a digit to the base code, e.g. ORTLIFA "b" gives ORTLIFA_AWAKE
            /// "b1" and ORTLIFA_EVIL "b2". Units with one variant, such as SUZURI, have only the
            /// "1" form.
            /// </summary>
            public const string LEANFORTE_AWAKE = "a1";

            public const string LEANFORTE_EVIL = "a2";

            public const string ORTLIFA_AWAKE = "b1";

            public const string ORTLIFA_EVIL = "b2";

            public const string GUNHILD_AWAKE = "c1";

            public const string GUNHILD_EVIL = "c2";

            public const string PLATIER_AWAKE = "d1";

            public const string PLATIER_EVIL = "d2";

            public const string ODIN_AWAKE = "e1";

            public const string ODIN_EVIL = "e2";

            public const string GYURVI_AWAKE = "f1";

            public const string GYURVI_EVIL = "f2";

            public const string HYUNDRA_AWAKE = "g1";

            public const string HYUNDRA_EVIL = "g2";

            public const string ALTIRA_AWAKE = "h1";

            public const string ALTIRA_EVIL = "h2";

            public const string SUZURI_AWAKE = "i1";

            public const string UTGARDA_AWAKE = "j1";

            public const string UTGARDA_EVILE = "j2";

            public const string BREEDE_AWAKE = "k1";

            public const string DINE_AWAKE = "m1";

            public const string MIZAR_AWAKE = "n1";

            public const string LAURENT_AWAKE = "l1";

            public const string LAURENT_EVIL = "l2";

            public const string REGIUS = "a";

            public const string ISHTAR = "b";

            public const string URSULA = "c";

            public const string MYSTARIA = "d";

            public const string HIMIKA = "e";

            public const string RINRIN = "f";

            public const string LURIE = "g";

            public const string ALICE = "h";

            public const string TURIN = "i";

            public const string IZAYOI = "j";

            public const string ALCARA = "k";

            public const string ENIA = "l";

            public const string HARIAL = "m";

            public const string TERION = "n";

            public const string JILLDIS = "o";

            public const string ELISHA = "r";

            public const string ERESHKIGA = "q";

            public const string NERGAL = "s";

            public const string PERTH = "x1";

            public const string MCBURNE = "x2";

            public const string MASAKAGE = "x3";

            public const string AKURA = "x4";

            public const string KUNA = "y1";

            public const string PRICIA = "y2";

            public const string MANA = "y3";

            public const string ARANEA = "y4";

            public const string REGIUS_AWAKE = "a1";

            public const string REGIUS_EVIL = "a2";

            public const string ISHTAR_AWAKE = "b1";

            public const string ISHTAR_EVIL = "b2";

            public const string URSULA_AWAKE = "c1";

            public const string URSULA_EVIL = "c2";

            public const string MYSTARIA_AWAKE = "d1";

            public const string MYSTARIA_EVIL = "d2";

            public const string HIMIKA_AWAKE = "e1";

            public const string HIMIKA_EVIL = "e2";

            public const string RINRIN_AWAKE = "f1";

            public const string LURIE_AWAKE = "g1";

            public const string ALICE_AWAKE = "h1";

            public const string TURIN_AWAKE = "i1";

            public const string IZAYOI_AWAKE = "j1";

            public const string ALCARA_ANGEL = "k1";

            public const string ALCARA_GOD = "k2";

            public const string ENIA_AWAKE = "l1";

            public const string HARIAL_GOD = "m1";

            public const string TERION_BRAVE = "n1";

            public const string TERION_RUNAWAY = "n2";

            public const string JILLDIS_AWAKE = "o1";

            public const string ELISHA_AWAKE = "r1";

            public const string NERGAL_AWAKE = "s1";

            /// <summary>
            /// These do not append a digit. PERTH "x1" to MCBURNE "x2" become "x5" and "x6", an
            /// offset of 4 in the x series. KUNA "y1" becomes "y5", while ARANEA "y4" becomes "y6".
            /// </summary>
            public const string PERTH_DEATH = "x5";

            public const string MCBURNE_DEATH = "x6";

            public const string MASAKAGE_DEATH = "x7";

            public const string AKURA_DEATH = "x8";

            public const string KUNA_DEATH = "y5";

            public const string ARANEA_AWAKE = "y6";

		}

		public const string SAVE_TAG_CONTROL = "saveTagControl;";
		
		/// <summary>
		/// Route codes are strings, so they compare as text: "23" and "32" use the same digits and
		/// are different values.
		/// </summary>
		public const string ROUTE_23 = "23";
		
		public const string ROUTE_32 = "32";
		
		public const string ROUTE_99 = "99";
		
		/// <summary>
		/// Fills a local dictionary and assigns the field only after every entry is added.
		/// Dictionary.Add throws on a repeated key, so a duplicated id here would make type
		/// initialization fail, and every later read of MEDAL_CONDITIONS would then throw
		/// TypeInitializationException.
		/// </summary>
		static DataConstants()
		{
			Dictionary<string, int[]> dictionary = new Dictionary<string, int[]>();
			// new int[4] is four zeros, so E17-01 to E17-07 each hold {0,0,0,0}.
			dictionary.Add("E17-01", new int[4]);
			dictionary.Add("E17-02", new int[4]);
			dictionary.Add("E17-03", new int[4]);
			dictionary.Add("E17-04", new int[4]);
			dictionary.Add("E17-05", new int[4]);
			dictionary.Add("E17-06", new int[4]);
			dictionary.Add("E17-07", new int[4]);
			// From here on the fourth value is always 0 and the third equals the larger of the
			// first two, e.g. {4,1,4} for E17-11 and {32,44,44} for E17-24.
			dictionary.Add("E17-08", new int[]
			{
				1,
				1,
				1,
				0
			});
			dictionary.Add("E17-09", new int[]
			{
				3,
				3,
				3,
				0
			});
			dictionary.Add("E17-10", new int[]
			{
				6,
				6,
				6,
				0
			});
			// Many ids come in pairs with the first two values swapped: E17-11 {4,1} and E17-12
			// {1,4}, likewise 13/14, 16/17, 18/19, 22/23 and every pair through 36/37.
			dictionary.Add("E17-11", new int[]
			{
				4,
				1,
				4,
				0
			});
			dictionary.Add("E17-12", new int[]
			{
				1,
				4,
				4,
				0
			});
			dictionary.Add("E17-13", new int[]
			{
				5,
				3,
				5,
				0
			});
			dictionary.Add("E17-14", new int[]
			{
				3,
				5,
				5,
				0
			});
			dictionary.Add("E17-15", new int[]
			{
				8,
				8,
				8,
				0
			});
			dictionary.Add("E17-16", new int[]
			{
				14,
				10,
				14,
				0
			});
			dictionary.Add("E17-17", new int[]
			{
				10,
				14,
				14,
				0
			});
			dictionary.Add("E17-18", new int[]
			{
				20,
				15,
				20,
				0
			});
			dictionary.Add("E17-19", new int[]
			{
				15,
				20,
				20,
				0
			});
			dictionary.Add("E17-20", new int[]
			{
				22,
				22,
				22,
				0
			});
			dictionary.Add("E17-21", new int[]
			{
				26,
				26,
				26,
				0
			});
			dictionary.Add("E17-22", new int[]
			{
				38,
				27,
				38,
				0
			});
			dictionary.Add("E17-23", new int[]
			{
				27,
				38,
				38,
				0
			});
			dictionary.Add("E17-24", new int[]
			{
				32,
				44,
				44,
				0
			});
			dictionary.Add("E17-25", new int[]
			{
				44,
				32,
				44,
				0
			});
			dictionary.Add("E17-26", new int[]
			{
				52,
				42,
				52,
				0
			});
			dictionary.Add("E17-27", new int[]
			{
				42,
				52,
				52,
				0
			});
			dictionary.Add("E17-28", new int[]
			{
				46,
				57,
				57,
				0
			});
			dictionary.Add("E17-29", new int[]
			{
				57,
				46,
				57,
				0
			});
			dictionary.Add("E17-30", new int[]
			{
				60,
				53,
				60,
				0
			});
			dictionary.Add("E17-31", new int[]
			{
				53,
				60,
				60,
				0
			});
			dictionary.Add("E17-32", new int[]
			{
				57,
				68,
				68,
				0
			});
			dictionary.Add("E17-33", new int[]
			{
				68,
				57,
				68,
				0
			});
			dictionary.Add("E17-34", new int[]
			{
				72,
				83,
				83,
				0
			});
			dictionary.Add("E17-35", new int[]
			{
				83,
				72,
				83,
				0
			});
			dictionary.Add("E17-36", new int[]
			{
				88,
				93,
				93,
				0
			});
			dictionary.Add("E17-37", new int[]
			{
				93,
				88,
				93,
				0
			});
			// The last four ids have three equal leading values, rising by 5 per id from 100 to
			// 115.
			dictionary.Add("E17-38", new int[]
			{
				100,
				100,
				100,
				0
			});
			dictionary.Add("E17-39", new int[]
			{
				105,
				105,
				105,
				0
			});
			dictionary.Add("E17-40", new int[]
			{
				110,
				110,
				110,
				0
			});
			dictionary.Add("E17-41", new int[]
			{
				115,
				115,
				115,
				0
			});
			DataConstants.MEDAL_CONDITIONS = dictionary;
		}
		
		private DataConstants()
		{
		}
		
		/// <summary>
		/// readonly fixes only which dictionary the field refers to; entries can still be added or
		/// removed, and array elements overwritten, by any caller.
		/// </summary>
		public static readonly Dictionary<string, int[]> MEDAL_CONDITIONS;
	}
}
