/*
 * Scenario-callable hooks for the adventure layer, all working on shared save state rather than
 * fields of their own. Condition checks (ChkHeroine, IsRoute, UniqueCondition and others) return 0
 * when their test holds and -1 otherwise, while ConfigAdvSelect and SetNewTitleSelector enable,
 * disable or relabel the choices of the current scene through _stage and _cuts. Roster changes
 * follow one chain: changechara, ChkAllRoute and unitflagsuball call AddSlgUnit, which may hand
 * off to ChangeSlgUnit and SwitchUnit. Removal runs through RemoveSlgUnit into the static
 * RemoveUnitData, and the "unitUnchanging" flag in _Flg freezes most of these changes. Per-play
 * data is read from both this._userData and UserDataSet.Save, and persistent clear results from
 * _Flg and its system-level twin _sFlg.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CoreSystem.RootManager;
using CoreSystem.SoundManager;
using CoreSystem.EasingManager;
using CoreSystem.GraphicManager;
using CoreSystem.SkitSceneEventManager;
using DataSet;
using Visual;

namespace CoreSystem.AdvSystem
{
	/// <summary>
	/// The base class supplies _userData, _Flg, _sFlg, _stage and _cuts; every method below works
	/// only through those and the static data sets, so calling a hook has effects only on that
	/// shared state and on the scene shown.
	/// </summary>
	[AdvEventUserClass()]
	public class AdvEventUser : AdvEventUserBase
	{
		public AdvEventUser()
		{
		}

		/// <summary>
		/// Dictionary.Add throws if "route" is already in pam, so the caller must pass a dictionary
		/// without that key; the base setter runs after the route is added.
		/// </summary>
		public override void ParameterSetter(Dictionary<string, object> pam)
		{
			pam.Add("route", this._userData.gameData.route);

			base.ParameterSetter(pam);
		}

		/// <summary>
		/// Values are written back by name: "route" must arrive as a boxed int, because unboxing
		/// any other numeric type throws, and "selectRoute" must be a string.
		/// </summary>
		public override void ParameterGetter(string name, object value)
		{
			switch (name)
			{
				case "route":
					this._userData.gameData.route = (int)value;
                    break;
                case "selectRoute":
					this._Flg["selectRoute"] = (string)value;
					break;
			}
			// The base getter sees every name, including the two handled above, so those two
			// update both this class's state and whatever the base keeps.
			base.ParameterGetter(name, value);
		}

		public void SetExchange()
		{
		}

		#region 鑑賞ログ関係処理

		/// <summary>
		/// 画像ログ保存関数
		/// </summary>
		/// <param name="param">画像名</param>
		/// <returns>常に-1を返します</returns>
		public int AddImageLog(string param)
		{
			// Goes to SystemDataSet.Save rather than UserDataSet.Save, the store the stat methods
			// below change; the -1 result is fixed and carries no status.
			SystemDataSet.Save.advDataControl.SetImageLog(param);

			return (-1);
		}

		/// <summary>
		/// BGMログ保存関数
		/// </summary>
		/// <param name="param">楽曲名</param>
		/// <returns>常に-1を返します</returns>
		public int AddBgmLog(string param)
		{
			SystemDataSet.Save.advDataControl.SetBgmLog(param);

			return (-1);
		}

		#endregion

		#region パラメータ関係処理

		/// <summary>
		/// パラメータ加算処理関数
		/// </summary>
		/// <param name="param">制御ファイルで指定したパラメータ名</param>
		/// <param name="value">制御ファイルで指定したパラメータ数</param>
		/// <returns>常に-1を返します</returns>
		public int AddPar(string param, int value)
		{
			// Only "law", "chaos" and "love" are recognised; any other name changes nothing and
			// still returns -1.
			switch (param)
			{
				case "law":
					// The value is added as given, so a negative value lowers the stat; the log
					// reads it back through this._userData.
					UserDataSet.Save.gameData.law += value;
					Debug.Log(param + " = " + this._userData.gameData.law.ToString());
					break;
				case "chaos":
					UserDataSet.Save.gameData.chaos += value;
					break;
				case "love":
					// The love step ignores value and adds exactly one, and only when a heroine's
					// status data matches; with no match nothing changes.
					HeroineData hd = UserDataSet.Save.heroineData.Find(delegate (HeroineData a) { return a.SetStatusData().advId == param.Replace("love_", ""); });
					if (hd != null) hd.love++;
					break;
			}

			return (-1);
		}

		/// <summary>
		/// パラメータ加算処理関数
		/// </summary>
		/// <param name="param">制御ファイルで指定したパラメータ名</param>
		/// <param name="value">制御ファイルで指定したパラメータ数</param>
		/// <param name="seSwitch">加算時にSEを鳴らすかどうか</param>
		/// <returns>常に-1を返します</returns>
		public int AddParam(string param, int value, bool seSwitch)
		{
			// se stays empty unless a branch below sets it, so a call with seSwitch true and no
			// recognised name or heroine still reaches PlaySystem with an empty sound name.
			string se = "";
			float pan = 0.0f;

			HeroineData hd;
			switch (param)
			{
				// law and chaos add value and each pick their own sound; pan is 0.0 on every
				// branch shown.
				case "law":
					UserDataSet.Save.gameData.law += value;
					se = "effectaudio/ads99_paramup_law";
					pan = 0.0f;
					break;
				case "chaos":
					UserDataSet.Save.gameData.chaos += value;
					se = "effectaudio/ads99_paramup_chaos";
					Debug.Log(param + " = " + this._userData.gameData.chaos.ToString());
					pan = 0.0f;
					break;
				default:
					// Any non-empty name other than law or chaos is taken as a heroine id with an
					// optional "love_" prefix: "love_c" is compared as "c" against each heroine's
					// status advId, while an empty name skips the search.
					if (0 < param.Length)
					{
						hd = UserDataSet.Save.heroineData.Find(delegate (HeroineData a) { return a.SetStatusData().advId == param.Replace("love_", ""); });
						if (hd != null)
						{
							se = "effectaudio/ads99_paramup_love";
							// As in AddPar, the heroine branch raises love by one whatever value
							// holds.
							hd.love++;
						}
					}
					break;
			}

			// The sound plays only after the stat change is done, so turning seSwitch off keeps
			// the change and drops only the sound.
			if (seSwitch == true)
			{
				SoundManager.SoundManager5.Instance.PlaySystem("", se, pan);
			}

			return (-1);
		}

		#endregion

		#region フラグ対応処理

		/// <summary>
		/// 鑑賞モードかどうか確認する
		/// </summary>
		public int IsRMode(string none)
		{
			// The string argument is ignored; 0 means the recollection mode of the user-side adv
			// data control is on.
			if (GameDataSaveSet.Instance.advDataControlUser.RecollectionMode)
				return 0;

			return (-1);
		}

		public int chkallroute(string none)
		{
			// 0 is returned as soon as either clear flag is false, so -1 means both clearChaos and
			// clearTrue are true; the entries must hold boxed bools for these casts.
			if (!(bool)this._Flg["clearChaos"])
				return 0;
			if (!(bool)this._Flg["clearTrue"])
				return 0;

			return (-1);
		}


		/// <summary>
		/// 非能動フラグチェック
		/// </summary>
		/// <param name="route">フラグ名</param>
		/// <returns>常に-1を返します</returns>
		public int NotPassedRoute(string route)
		{
			if (!this._Flg.ContainsKey("selectRoute"))
				return (-1);

			switch (route)
			{
				case "2":
					break;
				case "3":
					break;
				case "99":
					break;
			}

			return (-1);
		}

		public int ChkHeroine(string heroine)
		{
			// Each heroine has four checks: _L returns 0 when its first slot (0 to 9) has not
			// joined, _C when its paired slot has not joined, _C2 when that paired slot has
			// joined, and _N only when neither slot has joined.
			switch (heroine)
			{
				case "LEANFORTE_L":
					if (UserDataSet.Save.heroineData[0].joinedAdv == false) return 0;
					break;
				case "LEANFORTE_C":
					if (UserDataSet.Save.heroineData[26].joinedAdv == false) return 0;
					break;
				case "LEANFORTE_C2":
					if (UserDataSet.Save.heroineData[26].joinedAdv == true) return 0;
					break;
				case "LEANFORTE_N":
					// Example: "LEANFORTE_N" gives 0 only when heroineData[0] and heroineData[26]
					// both have joinedAdv false; one joined slot gives -1.
					if (UserDataSet.Save.heroineData[0].joinedAdv == false && UserDataSet.Save.heroineData[26].joinedAdv == false)
						return 0;
					break;
				case "ORTLIFA_L":
					if (UserDataSet.Save.heroineData[1].joinedAdv == false) return 0;
					break;
				case "ORTLIFA_C":
					if (UserDataSet.Save.heroineData[28].joinedAdv == false) return 0;
					break;
				case "ORTLIFA_C2":
					if (UserDataSet.Save.heroineData[28].joinedAdv == true) return 0;
					break;
				case "ORTLIFA_N":
					if (UserDataSet.Save.heroineData[1].joinedAdv == false && UserDataSet.Save.heroineData[28].joinedAdv == false)
						return 0;
					break;
				case "GUNHILD_L":
					if (UserDataSet.Save.heroineData[2].joinedAdv == false) return 0;
					break;
				case "GUNHILD_C":
					if (UserDataSet.Save.heroineData[30].joinedAdv == false) return 0;
					break;
				case "GUNHILD_C2":
					if (UserDataSet.Save.heroineData[30].joinedAdv == true) return 0;
					break;
				case "GUNHILD_N":
					if (UserDataSet.Save.heroineData[2].joinedAdv == false && UserDataSet.Save.heroineData[30].joinedAdv == false)
						return 0;
					break;
				case "PLATIER_L":
					if (UserDataSet.Save.heroineData[3].joinedAdv == false) return 0;
					break;
				case "PLATIER_C":
					if (UserDataSet.Save.heroineData[32].joinedAdv == false) return 0;
					break;
				case "PLATIER_C2":
					if (UserDataSet.Save.heroineData[32].joinedAdv == true) return 0;
					break;
				case "PLATIER_N":
					if (UserDataSet.Save.heroineData[3].joinedAdv == false && UserDataSet.Save.heroineData[32].joinedAdv == false)
						return 0;
					break;
				case "ODIN_L":
					if (UserDataSet.Save.heroineData[4].joinedAdv == false) return 0;
					break;
				case "ODIN_C":
					if (UserDataSet.Save.heroineData[34].joinedAdv == false) return 0;
					break;
				case "ODIN_C2":
					if (UserDataSet.Save.heroineData[34].joinedAdv == true) return 0;
					break;
				case "ODIN_N":
					if (UserDataSet.Save.heroineData[4].joinedAdv == false && UserDataSet.Save.heroineData[34].joinedAdv == false)
						return 0;
					break;
				case "GYURVI_L":
					if (UserDataSet.Save.heroineData[5].joinedAdv == false) return 0;
					break;
				case "GYURVI_C":
					if (UserDataSet.Save.heroineData[36].joinedAdv == false) return 0;
					break;
				case "GYURVI_C2":
					if (UserDataSet.Save.heroineData[36].joinedAdv == true) return 0;
					break;
				case "GYURVI_N":
					if (UserDataSet.Save.heroineData[5].joinedAdv == false && UserDataSet.Save.heroineData[36].joinedAdv == false)
						return 0;
					break;
				case "HYUNDRA_L":
					if (UserDataSet.Save.heroineData[6].joinedAdv == false) return 0;
					break;
				case "HYUNDRA_C":
					if (UserDataSet.Save.heroineData[38].joinedAdv == false) return 0;
					break;
				case "HYUNDRA_C2":
					if (UserDataSet.Save.heroineData[38].joinedAdv == true) return 0;
					break;
				case "HYUNDRA_N":
					if (UserDataSet.Save.heroineData[6].joinedAdv == false && UserDataSet.Save.heroineData[38].joinedAdv == false)
						return 0;
					break;
				case "ALTIRA_L":
					if (UserDataSet.Save.heroineData[7].joinedAdv == false) return 0;
					break;
				case "ALTIRA_C":
					if (UserDataSet.Save.heroineData[40].joinedAdv == false) return 0;
					break;
				case "ALTIRA_C2":
					if (UserDataSet.Save.heroineData[40].joinedAdv == true) return 0;
					break;
				case "ALTIRA_N":
					if (UserDataSet.Save.heroineData[7].joinedAdv == false && UserDataSet.Save.heroineData[40].joinedAdv == false)
						return 0;
					break;
				case "SUZURI_L":
					if (UserDataSet.Save.heroineData[8].joinedAdv == false) return 0;
					break;
				case "SUZURI_C":
					if (UserDataSet.Save.heroineData[42].joinedAdv == false) return 0;
					break;
				case "SUZURI_C2":
					if (UserDataSet.Save.heroineData[42].joinedAdv == true) return 0;
					break;
				case "SUZURI_N":
					if (UserDataSet.Save.heroineData[8].joinedAdv == false && UserDataSet.Save.heroineData[42].joinedAdv == false)
						return 0;
					break;
				case "UTGARDA_L":
					if (UserDataSet.Save.heroineData[9].joinedAdv == false) return 0;
					break;
				case "UTGARDA_C":
					if (UserDataSet.Save.heroineData[43].joinedAdv == false) return 0;
					break;
				case "UTGARDA_C2":
					if (UserDataSet.Save.heroineData[43].joinedAdv == true) return 0;
					break;
				case "UTGARDA_N":
					if (UserDataSet.Save.heroineData[9].joinedAdv == false && UserDataSet.Save.heroineData[43].joinedAdv == false)
						return 0;
					break;
				// "HERO" needs all three of slots 2, 3 and 4 unjoined to give 0.
				case "HERO":
					if (UserDataSet.Save.heroineData[2].joinedAdv == false && UserDataSet.Save.heroineData[3].joinedAdv == false && UserDataSet.Save.heroineData[4].joinedAdv == false)
						return 0;
					break;
				// Unlike the other cases, "ERESHKIGA" gives 0 when slot 16 has joined; any name
				// not listed falls through to -1.
				case "ERESHKIGA":
					if (UserDataSet.Save.heroineData[16].joinedAdv == true)
						return 0;
					break;
			}

			return (-1);
		}

		public int IsRoute(string route)
		{
			// Only route 1 counts as "law" here, although AddBonusUnit and SetNewTitleSelector
			// also group route 3 with route 1; any other name returns -1.
			switch (route)
			{
				case "law":
					if (this._userData.gameData.route == 1)
						return 0;
					break;
				case "chaos":
					if (this._userData.gameData.route == 2)
						return 0;
					break;
			}

			return (-1);
		}

		#endregion

		#region 制御シナリオ関連

		public bool checkSceneLog(string t)
		{
			// Returns a bool rather than the 0/-1 form, so UniqueCondition uses it directly in its
			// if tests.
			return DefaultNodeEventClass.checkSceneLog(t);
		}

		public int ConfigAdvSelect(string param)
		{
			// In recollection mode no selector is touched and -1 is returned before the file name
			// is even read.
			if (GameDataSaveSet.Instance.advDataControlUser.RecollectionMode)
				return -1;
			// The switch key is the current control file name with ".xml" removed, e.g.
			// "ocontinue.xml" becomes "ocontinue"; any other file changes nothing.
			switch (this._cuts.fileName.Replace(".xml", ""))
			{
				#region 属性本編のアイルーネス(ocontinue及びocontinuedeus 難易度別の場合 s5-systemを共有する場合)
				case "ocontinue":
					#region 住人用
					// Letters a to n pick heroineData[0] to [13]; slot "a" skips the re-enable
					// step the other letters start with, so it only ever disables.
					if (param == "a")
					{
						// lockModeInt 0 disables both choices 1 and 2, 1 disables choice 2 only, 2
						// disables choice 1 only; any other value leaves both as they were.
						if (UserDataSet.Save.heroineData[0].lockModeInt == 0)
						{
							this.OpenAdvSelecter(false, 1, "");
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[0].lockModeInt == 1)
						{
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[0].lockModeInt == 2)
						{
							this.OpenAdvSelecter(false, 1, "");
						}
					}
					if (param == "b")
					{
						// Both choices are re-enabled before the lock tests so each call starts
						// from a known state; without this a choice disabled by an earlier call
						// would stay off.
						this.OpenAdvSelecter(true, 1, "");
						this.OpenAdvSelecter(true, 2, "");
						if (UserDataSet.Save.heroineData[1].lockModeInt == 0)
						{
							this.OpenAdvSelecter(false, 1, "");
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[1].lockModeInt == 1)
						{
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[1].lockModeInt == 2)
						{
							this.OpenAdvSelecter(false, 1, "");
						}
					}
					if (param == "c")
					{
						this.OpenAdvSelecter(true, 1, "");
						this.OpenAdvSelecter(true, 2, "");
						if (UserDataSet.Save.heroineData[2].lockModeInt == 0)
						{
							this.OpenAdvSelecter(false, 1, "");
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[2].lockModeInt == 1)
						{
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[2].lockModeInt == 2)
						{
							this.OpenAdvSelecter(false, 1, "");
						}
					}
					if (param == "d")
					{
						this.OpenAdvSelecter(true, 1, "");
						this.OpenAdvSelecter(true, 2, "");
						if (UserDataSet.Save.heroineData[3].lockModeInt == 0)
						{
							this.OpenAdvSelecter(false, 1, "");
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[3].lockModeInt == 1)
						{
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[3].lockModeInt == 2)
						{
							this.OpenAdvSelecter(false, 1, "");
						}
					}
					if (param == "e")
					{
						this.OpenAdvSelecter(true, 1, "");
						this.OpenAdvSelecter(true, 2, "");
						if (UserDataSet.Save.heroineData[4].lockModeInt == 0)
						{
							this.OpenAdvSelecter(false, 1, "");
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[4].lockModeInt == 1)
						{
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[4].lockModeInt == 2)
						{
							this.OpenAdvSelecter(false, 1, "");
						}
					}
					if (param == "f")
					{
						this.OpenAdvSelecter(true, 1, "");
						this.OpenAdvSelecter(true, 2, "");
						if (UserDataSet.Save.heroineData[5].lockModeInt == 0)
						{
							this.OpenAdvSelecter(false, 1, "");
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[5].lockModeInt == 1)
						{
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[5].lockModeInt == 2)
						{
							this.OpenAdvSelecter(false, 1, "");
						}
					}
					if (param == "g")
					{
						this.OpenAdvSelecter(true, 1, "");
						this.OpenAdvSelecter(true, 2, "");
						if (UserDataSet.Save.heroineData[6].lockModeInt == 0)
						{
							this.OpenAdvSelecter(false, 1, "");
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[6].lockModeInt == 1)
						{
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[6].lockModeInt == 2)
						{
							this.OpenAdvSelecter(false, 1, "");
						}
					}
					if (param == "h")
					{
						this.OpenAdvSelecter(true, 1, "");
						this.OpenAdvSelecter(true, 2, "");
						if (UserDataSet.Save.heroineData[7].lockModeInt == 0)
						{
							this.OpenAdvSelecter(false, 1, "");
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[7].lockModeInt == 1)
						{
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[7].lockModeInt == 2)
						{
							this.OpenAdvSelecter(false, 1, "");
						}
					}
					if (param == "i")
					{
						this.OpenAdvSelecter(true, 1, "");
						this.OpenAdvSelecter(true, 2, "");
						if (UserDataSet.Save.heroineData[8].lockModeInt == 0)
						{
							this.OpenAdvSelecter(false, 1, "");
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[8].lockModeInt == 1)
						{
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[8].lockModeInt == 2)
						{
							this.OpenAdvSelecter(false, 1, "");
						}
					}
					if (param == "j")
					{
						this.OpenAdvSelecter(true, 1, "");
						this.OpenAdvSelecter(true, 2, "");
						if (UserDataSet.Save.heroineData[9].lockModeInt == 0)
						{
							this.OpenAdvSelecter(false, 1, "");
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[9].lockModeInt == 1)
						{
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[9].lockModeInt == 2)
						{
							this.OpenAdvSelecter(false, 1, "");
						}
					}
					if (param == "k")
					{
						// k, m and n have only choice 1, which is disabled only for lockModeInt 0.
						this.OpenAdvSelecter(true, 1, "");
						if (UserDataSet.Save.heroineData[10].lockModeInt == 0)
						{
							this.OpenAdvSelecter(false, 1, "");
						}
					}
					if (param == "l")
					{
						this.OpenAdvSelecter(true, 1, "");
						this.OpenAdvSelecter(true, 2, "");
						if (UserDataSet.Save.heroineData[11].lockModeInt == 0)
						{
							this.OpenAdvSelecter(false, 1, "");
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[11].lockModeInt == 1)
						{
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[11].lockModeInt == 2)
						{
							this.OpenAdvSelecter(false, 1, "");
						}
					}
					if (param == "m")
					{
						this.OpenAdvSelecter(true, 1, "");
						if (UserDataSet.Save.heroineData[12].lockModeInt == 0)
						{
							this.OpenAdvSelecter(false, 1, "");
						}
					}
					if (param == "n")
					{
						this.OpenAdvSelecter(true, 1, "");
						if (UserDataSet.Save.heroineData[13].lockModeInt == 0)
						{
							this.OpenAdvSelecter(false, 1, "");
						}
					}
					#endregion
					break;
				#endregion

				#region 難易度別の場合 s5-exercise-deusを共有する場合
				// Same rules as "ocontinue" letter for letter; the two cases must be kept in step
				// when either changes.
				case "ocontinuedeus":
					#region 住人用
					if (param == "a")
					{
						if (UserDataSet.Save.heroineData[0].lockModeInt == 0)
						{
							this.OpenAdvSelecter(false, 1, "");
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[0].lockModeInt == 1)
						{
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[0].lockModeInt == 2)
						{
							this.OpenAdvSelecter(false, 1, "");
						}
					}
					if (param == "b")
					{
						this.OpenAdvSelecter(true, 1, "");
						this.OpenAdvSelecter(true, 2, "");
						if (UserDataSet.Save.heroineData[1].lockModeInt == 0)
						{
							this.OpenAdvSelecter(false, 1, "");
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[1].lockModeInt == 1)
						{
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[1].lockModeInt == 2)
						{
							this.OpenAdvSelecter(false, 1, "");
						}
					}
					if (param == "c")
					{
						this.OpenAdvSelecter(true, 1, "");
						this.OpenAdvSelecter(true, 2, "");
						if (UserDataSet.Save.heroineData[2].lockModeInt == 0)
						{
							this.OpenAdvSelecter(false, 1, "");
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[2].lockModeInt == 1)
						{
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[2].lockModeInt == 2)
						{
							this.OpenAdvSelecter(false, 1, "");
						}
					}
					if (param == "d")
					{
						this.OpenAdvSelecter(true, 1, "");
						this.OpenAdvSelecter(true, 2, "");
						if (UserDataSet.Save.heroineData[3].lockModeInt == 0)
						{
							this.OpenAdvSelecter(false, 1, "");
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[3].lockModeInt == 1)
						{
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[3].lockModeInt == 2)
						{
							this.OpenAdvSelecter(false, 1, "");
						}
					}
					if (param == "e")
					{
						this.OpenAdvSelecter(true, 1, "");
						this.OpenAdvSelecter(true, 2, "");
						if (UserDataSet.Save.heroineData[4].lockModeInt == 0)
						{
							this.OpenAdvSelecter(false, 1, "");
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[4].lockModeInt == 1)
						{
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[4].lockModeInt == 2)
						{
							this.OpenAdvSelecter(false, 1, "");
						}
					}
					if (param == "f")
					{
						this.OpenAdvSelecter(true, 1, "");
						this.OpenAdvSelecter(true, 2, "");
						if (UserDataSet.Save.heroineData[5].lockModeInt == 0)
						{
							this.OpenAdvSelecter(false, 1, "");
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[5].lockModeInt == 1)
						{
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[5].lockModeInt == 2)
						{
							this.OpenAdvSelecter(false, 1, "");
						}
					}
					if (param == "g")
					{
						this.OpenAdvSelecter(true, 1, "");
						this.OpenAdvSelecter(true, 2, "");
						if (UserDataSet.Save.heroineData[6].lockModeInt == 0)
						{
							this.OpenAdvSelecter(false, 1, "");
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[6].lockModeInt == 1)
						{
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[6].lockModeInt == 2)
						{
							this.OpenAdvSelecter(false, 1, "");
						}
					}
					if (param == "h")
					{
						this.OpenAdvSelecter(true, 1, "");
						this.OpenAdvSelecter(true, 2, "");
						if (UserDataSet.Save.heroineData[7].lockModeInt == 0)
						{
							this.OpenAdvSelecter(false, 1, "");
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[7].lockModeInt == 1)
						{
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[7].lockModeInt == 2)
						{
							this.OpenAdvSelecter(false, 1, "");
						}
					}
					if (param == "i")
					{
						this.OpenAdvSelecter(true, 1, "");
						this.OpenAdvSelecter(true, 2, "");
						if (UserDataSet.Save.heroineData[8].lockModeInt == 0)
						{
							this.OpenAdvSelecter(false, 1, "");
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[8].lockModeInt == 1)
						{
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[8].lockModeInt == 2)
						{
							this.OpenAdvSelecter(false, 1, "");
						}
					}
					if (param == "j")
					{
						this.OpenAdvSelecter(true, 1, "");
						this.OpenAdvSelecter(true, 2, "");
						if (UserDataSet.Save.heroineData[9].lockModeInt == 0)
						{
							this.OpenAdvSelecter(false, 1, "");
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[9].lockModeInt == 1)
						{
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[9].lockModeInt == 2)
						{
							this.OpenAdvSelecter(false, 1, "");
						}
					}
					if (param == "k")
					{
						this.OpenAdvSelecter(true, 1, "");
						if (UserDataSet.Save.heroineData[10].lockModeInt == 0)
						{
							this.OpenAdvSelecter(false, 1, "");
						}
					}
					if (param == "l")
					{
						this.OpenAdvSelecter(true, 1, "");
						this.OpenAdvSelecter(true, 2, "");
						if (UserDataSet.Save.heroineData[11].lockModeInt == 0)
						{
							this.OpenAdvSelecter(false, 1, "");
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[11].lockModeInt == 1)
						{
							this.OpenAdvSelecter(false, 2, "");
						}
						if (UserDataSet.Save.heroineData[11].lockModeInt == 2)
						{
							this.OpenAdvSelecter(false, 1, "");
						}
					}
					if (param == "m")
					{
						this.OpenAdvSelecter(true, 1, "");
						if (UserDataSet.Save.heroineData[12].lockModeInt == 0)
						{
							this.OpenAdvSelecter(false, 1, "");
						}
					}
					if (param == "n")
					{
						this.OpenAdvSelecter(true, 1, "");
						if (UserDataSet.Save.heroineData[13].lockModeInt == 0)
						{
							this.OpenAdvSelecter(false, 1, "");
						}
					}
					#endregion
					break;
				#endregion

				#region 車載OS条件
				case "osystem":
					if (param == "a")
					{
						// Choice 1 is disabled when gameData.clear is 0, or when _sFlg holds none
						// of the three system clear keys; either test alone is enough.
						if (this._userData.gameData.clear == 0)
							this.OpenAdvSelecter(false, 1, "");
						if (!this._sFlg.ContainsKey("sysClearLaw") && !this._sFlg.ContainsKey("sysClearChaos") && !this._sFlg.ContainsKey("sysClearTrue"))
							this.OpenAdvSelecter(false, 1, "");
					}
					#region ACTUAL PLAY条件
					if (param == "r")
					{
						// A missing clearLaw key leaves choice 1 as it is; only a stored false
						// disables it.
						if (this._Flg.ContainsKey("clearLaw"))
						{
							if (!(bool)this._Flg["clearLaw"])
							{
								this.OpenAdvSelecter(false, 1, "");
							}
						}
					}
					#endregion
					#region 難易度設定条件
					// This loop runs for every param value of "osystem", after the letter checks,
					// and sets the select entries directly without the select_enable test
					// OpenAdvSelecter applies.
					int cnt = 0;
					foreach (ViewSelectData s in this._stage.select)
					{
						// The entry whose position equals difficulty is enabled and its text goes
						// after the fixed prefix in the window; entries 4 and 5 are disabled
						// unless they are that entry. Example: difficulty 2 enables select[2] and
						// disables select[4] and select[5], leaving the others untouched.
						if (cnt == this._userData.gameData.difficulty)
						{
							s.enable = true;
							this._stage.window.text = "現在の難易度は" + s.text + "です。";
						}
						else
						{
							if (cnt == 4) s.enable = false;
							if (cnt == 5) s.enable = false;
						}
						cnt++;
					}
					#endregion

					break;
				#endregion
			}

			return (-1);
		}

		public void OpenAdvSelecter(bool flg, int target, string text)
		{
			// target indexes _stage.select directly, so it must be inside that list; nothing
			// changes on the entry when the stage has selection off.
			if (this._stage.select_enable == true)
			{
				this._stage.select[target].enable = flg;
				// Disabling a choice also turns off the window's face image; enabling leaves the
				// face image as it was.
				if (flg == false)
					this._stage.window.faceimage_enable = false;
			}
			// The speaker name is cleared on every call, and the text is replaced only by
			// non-empty text; every call in ConfigAdvSelect passes "", so the window text is kept.
			this._stage.window.name = "";
			if (0 < text.Length)
				this._stage.window.text = text;
		}

		/// <summary>
		/// 特定衣装条件
		/// </summary>
		public int UniqueCondition(string param)
		{
			// Keyed by the current file name without ".xml"; a file not listed, or a param not
			// listed for its file, returns -1.
			switch (this._cuts.fileName.Replace(".xml", ""))
			{
				#region 車載OSオープニング用分岐
				case "s0000":
					// For "s0000" the param is ignored and 0 means no clear has been recorded.
					if (this._userData.gameData.clear == 0)
						return 0;
					break;
				#endregion

				#region 車載OS 各会話シーン用分岐
				case "s202_0":
					// In these scene cases 0 means the named scene is not yet in the scene log;
					// param "2" of "s501_1" needs both scenes missing.
					if (param == "0")
					{
						if (!checkSceneLog("s305_0")) return 0;
					}
					if (param == "1")
					{
						if (!checkSceneLog("s405_0")) return 0;
					}
					break;
				case "s501_1":
					if (param == "0")
					{
						if (!checkSceneLog("ue03_1h")) return 0;
					}
					if (param == "1")
					{
						if (!checkSceneLog("uh01_1h")) return 0;
					}
					if (param == "2")
					{
						if (!checkSceneLog("uh01_1h") && !checkSceneLog("ue03_1h")) return 0;
					}
					break;
				case "s504_0":
				case "s506_1":
					// These two files share one test with the opposite sense: 0 when "s503_9" has
					// already been logged, whatever param holds.
					if (checkSceneLog("s503_9")) return 0;
					break;
				case "ui05_0":
					if (param == "0")
					{
						if (!checkSceneLog("s205_2")) return 0;
					}
					if (param == "1")
					{
						if (!checkSceneLog("s305_0")) return 0;
					}
					break;
				#endregion

				#region シーンログ分岐
				case "ui05_3":
					if (!checkSceneLog("tv490_0"))
						return 0;
					break;
				#endregion

				#region 属性本編のアイルーネス(ocontinue及びocontinuedeus 難易度別の場合 s5-systemを共有する場合)
				case "ocontinue":
					// Params 0 and 1 test for routes 4 and 5; params 2 and 4 give 0 when the
					// slot's lockModeInt is 0 or when neither the slot nor its paired slot (45 or
					// 49) has joined.
					if (param == "0")			//A11
						if (this._userData.gameData.route == 4) return 0;
					if (param == "1")			//A12
						if (this._userData.gameData.route == 5) return 0;
					if (param == "2")			//A21
						if (UserDataSet.Save.heroineData[10].lockModeInt == 0||(!UserDataSet.Save.heroineData[10].joinedAdv && !UserDataSet.Save.heroineData[45].joinedAdv)) return 0;
					if (param == "3")			//A22
						if (UserDataSet.Save.heroineData[12].lockModeInt == 0) return 0;
					if (param == "4")			//A31
						if (UserDataSet.Save.heroineData[13].lockModeInt == 0 || (!UserDataSet.Save.heroineData[13].joinedAdv && !UserDataSet.Save.heroineData[49].joinedAdv)) return 0;
					break;
				#endregion

				#region 難易度別の場合 s5-exercise-deusを共有する場合
				// Same tests as "ocontinue"; the two must be changed together.
				case "ocontinuedeus":
					if (param == "0")			//A11
						if (this._userData.gameData.route == 4) return 0;
					if (param == "1")			//A12
						if (this._userData.gameData.route == 5) return 0;
					if (param == "2")			//A21
						if (UserDataSet.Save.heroineData[10].lockModeInt == 0 || (!UserDataSet.Save.heroineData[10].joinedAdv && !UserDataSet.Save.heroineData[45].joinedAdv)) return 0;
					if (param == "3")			//A22
						if (UserDataSet.Save.heroineData[12].lockModeInt == 0) return 0;
					if (param == "4")			//A31
						if (UserDataSet.Save.heroineData[13].lockModeInt == 0 || (!UserDataSet.Save.heroineData[13].joinedAdv && !UserDataSet.Save.heroineData[49].joinedAdv)) return 0;
					break;
				#endregion

				#region 車載OS条件
				case "osystem":
					// Param "0" gives 0 for difficulty 4 or more, param "1" for gameMode 1.
					if (param == "0")
						if (4 <= this._userData.gameData.difficulty) return 0;
					if (param == "1")
						if (this._userData.gameData.gameMode == 1) return 0;
					// Each letter a to n names a fixed group of two or three entries of
					// unitData.player by position; 0 is returned when no unit in the group has a
					// first title (titles[0].index is NONINDEX for all of them).
					if (param == "a")			//4pair
						{
						DataSet.UnitData u1 = UserDataSet.Save.unitData.player[903];		//フォートレス
						DataSet.UnitData u2 = UserDataSet.Save.unitData.player[904];		//アジリティ
						DataSet.UnitData u3 = UserDataSet.Save.unitData.player[905];		//ペネトレーター
						if (u1.titles[0].index == DataSetDef.NONINDEX && u2.titles[0].index == DataSetDef.NONINDEX && u3.titles[0].index == DataSetDef.NONINDEX) return 0;
						// The nested ifs form an AND: 0 is also returned when every unit in the
						// group has standby -1 or release 2. Example: with player[903] standby -1,
						// player[904] release 2 and player[905] release 1, this test fails and, if
						// a title was found above, the result is -1.
						if(u1.standby == -1 || u1.release == 2)
							if(u2.standby == -1 || u2.release == 2)
								if (u3.standby == -1 || u3.release == 2) return 0;
					}
					if (param == "b")			//F2
						{
						DataSet.UnitData u1 = UserDataSet.Save.unitData.player[906];		//ニトロ
						DataSet.UnitData u2 = UserDataSet.Save.unitData.player[907];		//ロケット
						DataSet.UnitData u3 = UserDataSet.Save.unitData.player[908];		//ファルコン
						if (u1.titles[0].index == DataSetDef.NONINDEX && u2.titles[0].index == DataSetDef.NONINDEX && u3.titles[0].index == DataSetDef.NONINDEX) return 0;
						if (u1.standby == -1 || u1.release == 2)
							if (u2.standby == -1 || u2.release == 2)
								if (u3.standby == -1 || u3.release == 2) return 0;
					}
					if (param == "c")			//t02
						{
						DataSet.UnitData u1 = UserDataSet.Save.unitData.player[909];		//エデー
						DataSet.UnitData u2 = UserDataSet.Save.unitData.player[910];		//メーネ
						DataSet.UnitData u3 = UserDataSet.Save.unitData.player[911];		//テケル
						if (u1.titles[0].index == DataSetDef.NONINDEX && u2.titles[0].index == DataSetDef.NONINDEX && u3.titles[0].index == DataSetDef.NONINDEX) return 0;
						if (u1.standby == -1 || u1.release == 2)
							if (u2.standby == -1 || u2.release == 2)
								if (u3.standby == -1 || u3.release == 2) return 0;
					}
					if (param == "d")			//gulliver
						{
						DataSet.UnitData u1 = UserDataSet.Save.unitData.player[912];		//アトラース
						DataSet.UnitData u2 = UserDataSet.Save.unitData.player[913];		//デュークール
						DataSet.UnitData u3 = UserDataSet.Save.unitData.player[914];		//ヘラクレス
						if (u1.titles[0].index == DataSetDef.NONINDEX && u2.titles[0].index == DataSetDef.NONINDEX && u3.titles[0].index == DataSetDef.NONINDEX) return 0;
						if (u1.standby == -1 || u1.release == 2)
							if (u2.standby == -1 || u2.release == 2)
								if (u3.standby == -1 || u3.release == 2) return 0;
					}
					if (param == "e")		//busHeroine
						{
						DataSet.UnitData u1 = UserDataSet.Save.unitData.player[916];		//ガンヒルド
						DataSet.UnitData u2 = UserDataSet.Save.unitData.player[917];		//ファテラ
						DataSet.UnitData u3 = UserDataSet.Save.unitData.player[918];		//スローン
						if (u1.titles[0].index == DataSetDef.NONINDEX && u2.titles[0].index == DataSetDef.NONINDEX && u3.titles[0].index == DataSetDef.NONINDEX) return 0;
						if (u1.standby == -1 || u1.release == 2)
							if (u2.standby == -1 || u2.release == 2)
								if (u3.standby == -1 || u3.release == 2) return 0;
					}
					if (param == "f")		//heroine_b
						{
						DataSet.UnitData u1 = UserDataSet.Save.unitData.player[919];		//リーンフォルテ
						DataSet.UnitData u2 = UserDataSet.Save.unitData.player[920];		//グナー
						DataSet.UnitData u3 = UserDataSet.Save.unitData.player[921];		//プラティエ
						if (u1.titles[0].index == DataSetDef.NONINDEX && u2.titles[0].index == DataSetDef.NONINDEX && u3.titles[0].index == DataSetDef.NONINDEX) return 0;
						if (u1.standby == -1 || u1.release == 2)
							if (u2.standby == -1 || u2.release == 2)
								if (u3.standby == -1 || u3.release == 2) return 0;
					}
					if (param == "g")		//littleDemon
						{
						DataSet.UnitData u1 = UserDataSet.Save.unitData.player[924];		//ゲルヘイヤ
						DataSet.UnitData u2 = UserDataSet.Save.unitData.player[925];		//グルヴェイグ
						DataSet.UnitData u3 = UserDataSet.Save.unitData.player[926];		//ビスチェロ
						if (u1.titles[0].index == DataSetDef.NONINDEX && u2.titles[0].index == DataSetDef.NONINDEX && u3.titles[0].index == DataSetDef.NONINDEX) return 0;
						if (u1.standby == -1 || u1.release == 2)
							if (u2.standby == -1 || u2.release == 2)
								if (u3.standby == -1 || u3.release == 2) return 0;
					}
					if (param == "h")
					{
						DataSet.UnitData u1 = UserDataSet.Save.unitData.player[927];		//シュートウェッジ
						DataSet.UnitData u2 = UserDataSet.Save.unitData.player[928];		//ハンマーヘッド
						DataSet.UnitData u3 = UserDataSet.Save.unitData.player[929];		//ソードフィッシュ
						if (u1.titles[0].index == DataSetDef.NONINDEX && u2.titles[0].index == DataSetDef.NONINDEX && u3.titles[0].index == DataSetDef.NONINDEX) return 0;
						if (u1.standby == -1 || u1.release == 2)
							if (u2.standby == -1 || u2.release == 2)
								if (u3.standby == -1 || u3.release == 2) return 0;
					}
					// Groups i, k, m and n hold two units, so both tests check only those two.
					if (param == "i")		//gawther fairy
					{
						DataSet.UnitData u1 = UserDataSet.Save.unitData.player[930];		//ラヴィント
						DataSet.UnitData u2 = UserDataSet.Save.unitData.player[931];		//トロイメント
						if (u1.titles[0].index == DataSetDef.NONINDEX && u2.titles[0].index == DataSetDef.NONINDEX) return 0;
						if (u1.standby == -1 || u1.release == 2)
							if (u2.standby == -1 || u2.release == 2) return 0;
					}
					if (param == "j")
					{
						DataSet.UnitData u1 = UserDataSet.Save.unitData.player[933];		//ルーティス
						DataSet.UnitData u2 = UserDataSet.Save.unitData.player[934];		//インドラ
						DataSet.UnitData u3 = UserDataSet.Save.unitData.player[936];		//ルーアン
						if (u1.titles[0].index == DataSetDef.NONINDEX && u2.titles[0].index == DataSetDef.NONINDEX && u3.titles[0].index == DataSetDef.NONINDEX) return 0;
						if (u1.standby == -1 || u1.release == 2)
							if (u2.standby == -1 || u2.release == 2)
								if (u3.standby == -1 || u3.release == 2) return 0;
					}
					if (param == "k")
						{
						DataSet.UnitData u1 = UserDataSet.Save.unitData.player[938];		//メフィー
						DataSet.UnitData u2 = UserDataSet.Save.unitData.player[939];		//ゲーニウス
						if (u1.titles[0].index == DataSetDef.NONINDEX && u2.titles[0].index == DataSetDef.NONINDEX) return 0;
						if (u1.standby == -1 || u1.release == 2)
							if (u2.standby == -1 || u2.release == 2) return 0;
					}
					if (param == "l")
						{
						DataSet.UnitData u1 = UserDataSet.Save.unitData.player[900];		//リーアン
						DataSet.UnitData u2 = UserDataSet.Save.unitData.player[901];		//イゾルデ
						DataSet.UnitData u3 = UserDataSet.Save.unitData.player[902];		//チカイ－
						if (u1.titles[0].index == DataSetDef.NONINDEX && u2.titles[0].index == DataSetDef.NONINDEX && u3.titles[0].index == DataSetDef.NONINDEX) return 0;
						if (u1.standby == -1 || u1.release == 2)
							if (u2.standby == -1 || u2.release == 2)
								if (u3.standby == -1 || u3.release == 2) return 0;
					}
					if (param == "m")		//ルルナ、ポーリア
						{
						DataSet.UnitData u1 = UserDataSet.Save.unitData.player[940];		//ルルナ
						DataSet.UnitData u2 = UserDataSet.Save.unitData.player[941];		//ポーリア
						if (u1.titles[0].index == DataSetDef.NONINDEX && u2.titles[0].index == DataSetDef.NONINDEX) return 0;
						if (u1.standby == -1 || u1.release == 2)
							if (u2.standby == -1 || u2.release == 2) return 0;
					}
					if (param == "n")		//ウキヨミ／ゲンシノ
						{
						DataSet.UnitData u1 = UserDataSet.Save.unitData.player[942];		//ウキヨミ
						DataSet.UnitData u2 = UserDataSet.Save.unitData.player[943];		//ゲンシノ
						if (u1.titles[0].index == DataSetDef.NONINDEX && u2.titles[0].index == DataSetDef.NONINDEX) return 0;
						if (u1.standby == -1 || u1.release == 2)
							if (u2.standby == -1 || u2.release == 2) return 0;
					}
					break;
				#endregion
			}
			return (-1);
		}

		/// <summary>
		/// ハッピーエンドルート完了検証
		/// </summary>
		public void ChkAllRoute()
		{
			bool flg = false;

			// Both keys must be present or nothing happens; only then are their values read as
			// bools.
			if (!this._Flg.ContainsKey("clearChaos")) return;
			if (!this._Flg.ContainsKey("clearTrue")) return;

			// Routes 1 and 3 both depend on clearChaos alone; any other route leaves flg false and
			// adds nothing. Example: route 3 with clearChaos true adds unit "q".
			switch (this._userData.gameData.route)
			{
				case 1:     // 路線 秩序
					flg = (bool)this._Flg["clearChaos"];
					break;
				case 3:     // 路線 真
					flg = (bool)this._Flg["clearChaos"];
					break;
			}

			if (flg == true) this.AddSlgUnit("q");
		}

		/// <summary>
		/// 好感度による解放条件
		/// </summary>
		/// <param name="unitAdvId">アイルーネスのタイトルID</param>
		public void changechara(string unitAdvId)
		{
			// A heroine with this advId must exist in this._userData.heroineData, because every
			// branch reads hd.love straight away.
			HeroineData hd = this._userData.heroineData.Find(delegate (HeroineData a) { return a.advId == unitAdvId; });
			// Thresholds: f1, g1 and h1 need love 8 or more, i1, j1, l1 and r1 need 6 or more, and
			// any other id needs 7 or more. Example: love 7 adds "c1" but not "f1".
			switch (unitAdvId)
			{
				case "f1":
					if (hd.love < 8) break;
					this.AddSlgUnit(unitAdvId);
					break;
				case "g1":
					if (hd.love < 8) break;
					this.AddSlgUnit(unitAdvId);
					break;
				case "h1":
					if (hd.love < 8) break;
					this.AddSlgUnit(unitAdvId);
					break;
				case "i1":
					if (hd.love < 6) break;
					this.AddSlgUnit(unitAdvId);
					break;
				case "j1":
					if (hd.love < 6) break;
					this.AddSlgUnit(unitAdvId);
					break;
				case "l1":
					if (hd.love < 6) break;
					this.AddSlgUnit(unitAdvId);
					break;
				case "r1":
					if (hd.love >= 6) this.AddSlgUnit(unitAdvId);
					break;
				default:
					if (hd.love >= 7)
					{
						this.AddSlgUnit(unitAdvId);

					}
					break;
			}
		}

		/// <summary>
		/// 難易度保存
		/// </summary>
		public int setDifficulty(int level)
		{
			// difficulty2 is reset to 0 only when the level actually changes; calling again with
			// the current level keeps difficulty2.
			if (this._userData.gameData.difficulty != level)
			{
				this._userData.gameData.difficulty = level;
				this._userData.gameData.difficulty2 = 0;
			}

			return (-1);
		}

		/// <summary>
		/// クリアデータ保存
		/// </summary>
		public int SetClearData(string none)
		{
			// Each route sets the clear key in _Flg and its "sys" twin in _sFlg; route 3 also sets
			// both law keys, so a true clear counts as a law clear too.
			switch (this._userData.gameData.route)
			{
				case 1:
					this._Flg["clearLaw"] = true;
					this._sFlg["sysClearLaw"] = true;
					break;
				case 2:
					this._Flg["clearChaos"] = true;
					this._sFlg["sysClearChaos"] = true;
					break;
				case 3:
					this._Flg["clearTrue"] = true;
					this._sFlg["sysClearTrue"] = true;
					this._Flg["clearLaw"] = true;
					this._sFlg["sysClearLaw"] = true;
					break;
			}
			// The clear counter goes up for every route, including 0 or values with no case above.
			this._userData.gameData.clear++;
			return (-1);
		}

		/// <summary>
		/// クリア難易度保存
		/// </summary>
		public int SetClearDiff(string none)
		{

			// Only routes 0 to 3 update the maxima below; any other route returns -1 with nothing
			// stored.
			switch (this._userData.gameData.route)
			{
				case (0):   // 路線 混乱
					break;
				case (1):   // 路線 秩序
					break;
				case (2):   // 路線 混沌 

					break;
				case (3):   // 路線 真 
					break;
				default:
					return (-1);
			}

			// Each pair seeds its key with 0 and then keeps the larger value, a running maximum.
			// Example: stored clearMaxDiff 2 and difficulty 4 store 4; difficulty 1 keeps 2. The
			// stored values must be boxed ints for the casts.
			if (!this._Flg.ContainsKey("clearMaxDiff")) this._Flg["clearMaxDiff"] = 0;
			if ((int)this._Flg["clearMaxDiff"] < this._userData.gameData.difficulty) this._Flg["clearMaxDiff"] = this._userData.gameData.difficulty;
			if (!this._Flg.ContainsKey("clearMaxBerserk")) this._Flg["clearMaxBerserk"] = 0;
			if ((int)this._Flg["clearMaxBerserk"] < this._userData.gameData.difficulty2) this._Flg["clearMaxBerserk"] = this._userData.gameData.difficulty2;
			if (!this._sFlg.ContainsKey("sysClearMaxDiff")) this._sFlg["sysClearMaxDiff"] = 0;
			if ((int)this._sFlg["sysClearMaxDiff"] < this._userData.gameData.difficulty) this._sFlg["sysClearMaxDiff"] = this._userData.gameData.difficulty;
			if (!this._sFlg.ContainsKey("sysClearMaxBerserk")) this._sFlg["sysClearMaxBerserk"] = 0;
			if ((int)this._sFlg["sysClearMaxBerserk"] < this._userData.gameData.difficulty2) this._sFlg["sysClearMaxBerserk"] = this._userData.gameData.difficulty2;

			return (-1);

		}

		/// <summary>
		/// ADVユニット追加
		/// </summary>
		public void AddSlgUnit(string unitAdvId)
		{
			// Master data is searched by advId; an id with no master entry changes nothing, not
			// even the joined flag.
			List<HeroineDataSet> list = LDDataSetBase<LDHeroineDataSet, HeroineDataSet>.Instance;
			HeroineDataSet addUnitHds = list.Find(x => x.advId == unitAdvId);
			if (addUnitHds == null)
				return;

			// joinedAdv is set before the "unitUnchanging" check, so the heroine counts as joined
			// even when the roster itself is left unchanged.
			HeroineData findHd = this._userData.heroineData.Find(a => a.advId == unitAdvId);
			if (findHd != null)
				findHd.joinedAdv = true;

			// While roster changes are frozen only master entries of type 4 go on.
			if (this._Flg.ContainsKey("unitUnchanging") && (bool)this._Flg["unitUnchanging"] && addUnitHds.type != 4)
				return;

			// The save unit is matched through unitDatas.id, while the sibling lookups below match
			// x.id.
			UnitData addUnitUd = this._userData.unitData.player.Find(x => x.unitDatas.id == addUnitHds.unitId);
			if (addUnitUd == null)
				return;

			// An existing heroine of the same origin is looked for first in GetHeroine()'s result,
			// then among all heroines of that origin with mother below 0.
			HeroineData existOriginHd = this._userData.heroineData.GetHeroine().Find(a => a.origin == addUnitHds.origin);
			if (existOriginHd == null)
				existOriginHd = this._userData.heroineData.Find(a => a.origin == addUnitHds.origin && a.mother < 0);

			if (existOriginHd != null)
			{
				List<HeroineDataSet> findHdList = list.FindAll(a => a.origin == addUnitHds.origin && a.unitId != addUnitHds.unitId);
				if (0 < findHdList.Count)
				{
					// The found heroine's status becomes the position of the new entry's index in
					// its exchange list; List.IndexOf gives -1 when it is absent.
					if (existOriginHd.advId != addUnitHds.advId)
						existOriginHd.status = addUnitHds.exchange.IndexOf(addUnitHds.index);

					UnitData changeUnitUd = new UnitData();
					// The first sibling unit whose release is neither -1 nor 2 is swapped for the
					// new one and the method ends, so in this path the new unit's standby and
					// release are not set here.
					foreach (HeroineDataSet hds in findHdList)
					{
						changeUnitUd = this._userData.unitData.player.Find(x => x.id == hds.unitId);
						if (changeUnitUd != null && changeUnitUd.release != -1 && changeUnitUd.release != 2)
						{
							this.ChangeSlgUnit(changeUnitUd, addUnitUd);
							return;
						}
					}
				}
			}
			// With no swap, a unit already standing by and not released (release other than 2) is
			// left as it is.
			if (addUnitUd.standby == -1 || addUnitUd.release == 2)
			{
				// A unit with release -1 is brought up to the highest exp among the units sharing
				// the origin of master entry "a". Example: those units at 1200 and 800 exp raise a
				// new unit at 300 to 1200; a unit at 1500 keeps 1500.
				if (addUnitUd.release == -1)
				{
					int ShinLevel = 0;
					int nowLevel = 0;
					HeroineDataSet shinOriginHds = list.Find(a => a.advId == "a");
					List<HeroineDataSet> shinHdsList = list.FindAll(a => a.origin == shinOriginHds.origin);
					if (0 < shinHdsList.Count)
					{
						UnitData findShinUnit = new UnitData();
						foreach (HeroineDataSet shinHds in shinHdsList)
						{
							findShinUnit = this._userData.unitData.player.Find(x => x.unitDatas.id == shinHds.unitId);
							if (findShinUnit != null)
							{
								nowLevel = findShinUnit.levelData.exp;
								if (ShinLevel < nowLevel) ShinLevel = nowLevel;
							}
						}
					}
					if (addUnitUd.levelData.exp < ShinLevel)
						addUnitUd.levelData.exp = ShinLevel;
				}

				// Standby and release are set before the refresh so the recalculated status uses
				// the new state.
				addUnitUd.standby = 0;
				addUnitUd.release = 1;
				addUnitUd.GetStatusRefresh(addUnitUd.dominion);
			}
			return;
		}

		/// <summary>
		/// ADVユニット交換
		/// </summary>
		/// <param name="beforeUd">交換前UD</param>
		/// <param name="afterUd">交換後UD</param>
		public void ChangeSlgUnit(UnitData beforeUd, UnitData afterUd)
		{
			if (beforeUd == null || afterUd == null)
				return;
			// The same unit on both sides is not a swap and changes nothing.
			if (beforeUd.id == afterUd.id)
				return;

			if (this._Flg.ContainsKey("unitUnchanging") && (bool)this._Flg["unitUnchanging"])
			{
				// When frozen, the incoming unit gets release 2 and the current unit stays as it
				// is.
				afterUd.release = 2;
				return;
			}

			Debug.Log("cahgeSlgUnit:" + beforeUd.unique + "⇒" + afterUd.unique);

			// State is carried over first; only after that is the outgoing unit given standby 0
			// and release 2.
			this.SwitchUnit(beforeUd.index, afterUd.index);
			beforeUd.standby = 0;
			beforeUd.release = 2;
		}

		// 強化状態引き継ぎ
		private void SwitchUnit(int suidx, int duidx)
		{
			// Units are matched by index here, not by id; a missing source unit makes the call do
			// nothing.
			UnitData fromUnit = this._userData.unitData.player.Find(x => x.index == suidx);
			if (fromUnit != null)
			{
				// A source unit inside a division leaves the carry-over to that division;
				// otherwise the target unit must exist, since SetSwitch is called on it without a
				// check.
				if (fromUnit.division > DataSetDef.NONINDEX)
				{
					fromUnit.DIVISION.SwitchUnit(suidx, duidx);
				}
				else
				{
					UnitData toUnit = this._userData.unitData.player.Find(x => x.index == duidx);
					toUnit.SetSwitch(fromUnit);
				}
			}
		}

		/// <summary>
		/// ADVユニット削除
		/// </summary>
		/// <param name="unitAdvId">アイルーネスの所持ユニットID</param>
		public void RemoveSlgUnit(string unitAdvId)
		{
			// Master data and save unit must both be found, and the freeze flag must be off,
			// before anything is removed.
			HeroineDataSet hds = LDDataSetBase<LDHeroineDataSet, HeroineDataSet>.Instance.Find(x => x.advId == unitAdvId);
			if (hds == null)
				return;

			UnitData ud = this._userData.unitData.player.Find(x => x.id == hds.unitId);
			if (ud == null)
				return;

			if (_Flg.ContainsKey("unitUnchanging") && (bool)_Flg["unitUnchanging"] == true)
				return;

			AdvEventUser.RemoveUnitData(ud);
		}

		public static void RemoveUnitData(UnitData ud)
		{
			// 所持ユニットであれば
			if (ud != null)
			{
				// Only units with release 0 or 1 change; units already at 2 or -1 are left alone,
				// so a second call for the same unit does nothing.
				if (ud.release == 0 || ud.release == 1)
				{
					ud.standby = 0;
					ud.release = 2;
					// The unit is marked first, then taken out of its division, then stripped of
					// all equipment.
					FunctionSet.Instance.division.RemoveUnit(ud);
					ud.RemoveEquipAll();
				}
			}
			return;
		}

		/// <summary>
		/// タイトル選択肢表示調整
		/// </summary>
		/// <param name="unitAdvId">アイルーネスのタイトルID</param>
		public void SetNewTitleSelector(string unitAdvId)
		{
			// Labels are full-width digits; shown choices use positions 1 to 7, so at most seven
			// choices can be shown before the index runs past the array.
			String[] str = new string[] { "０", "１", "２", "３", "４", "５", "６", "７" };

			// A selector cut labelled for this advId wins over the shared "titleSelecter" cut;
			// only cuts with at least one choice count, and with neither found nothing changes.
			ViewControlData cutData = this._cuts.cuts.Find(delegate (ViewControlData a) { return 0 < a.select.Count && a.labelname == "titleSelecter_" + unitAdvId; });
			if (cutData == null)
			{
				cutData = this._cuts.cuts.Find(delegate (ViewControlData a) { return 0 < a.select.Count && a.labelname == "titleSelecter"; });
			}
			if (cutData != null)
			{
				// The clear keys are seeded with false so the bool cast of clearChaos below cannot
				// meet a missing key.
				if (!this._Flg.ContainsKey("clearLaw")) this._Flg["clearLaw"] = false;
				if (!this._Flg.ContainsKey("clearChaos")) this._Flg["clearChaos"] = false;
				if (!this._Flg.ContainsKey("clearTrue")) this._Flg["clearTrue"] = false;

				HeroineDataSet hds = LDDataSetBase<LDHeroineDataSet, HeroineDataSet>.Instance.Find(a => a.advId == unitAdvId);
				if (hds == null) return;
				List<HeroineDataSet> originList = LDDataSetBase<LDHeroineDataSet, HeroineDataSet>.Instance.FindAll(a => a.origin == hds.origin);
				UnitData ud = new UnitData();
				int exTitleID = -1;
				// exTitleID takes the first title of the first unit of the same origin whose
				// release is neither -1 nor 2, and stays -1 when no such unit exists.
				foreach (HeroineDataSet hdsNow in originList)
				{
					ud = this._userData.unitData.player.Find(x => x.id == hdsNow.unitId);
					if (ud != null && ud.release != -1 && ud.release != 2)
					{
						exTitleID = ud.titles[0].index;
						break;
					}
				}

				List<string> pTitleList = new List<string>();
				List<string> sTitleList = new List<string>();
				// The heroine must have its current exchange slot equal to its own index and a
				// status advId matching the master entry.
				HeroineData hd = this._userData.heroineData.Find(a => a != null && a.exchange[a.status] == a.index && a.SetStatusData().advId == hds.advId);

				// RemoveAll edits the master entry itself, so the blank prefixes stay gone for
				// later calls and for AddUnitTitle, and prefix can end up shorter than suffix.
				hds.titleLists.prefix.RemoveAll(x => x == "");

				// Route filtering applies only with six or more prefixes; shorter lists are shown
				// in full, and a missing heroine ends the method here.
				if (6 <= hds.titleLists.prefix.Count)
				{
					if (hd == null)
						return;

					// On routes 1 or 3 before a chaos clear only titles numbered below 100 are
					// kept, read by removing the advId from the id. Example: for "c", "c12" is
					// kept and "c105" becomes a blank slot; the remainder must parse as an int.
					if ((this._userData.gameData.route == 1 || this._userData.gameData.route == 3) && !(bool)this._Flg["clearChaos"])
					{
						foreach (string p in hds.titleLists.prefix)
						{
							if (p.Length <= 1)
							{
								pTitleList.Add("");
							}
							else if (100 <= int.Parse(p.Replace(unitAdvId, "")))
							{
								pTitleList.Add("");
							}
							else
							{
								pTitleList.Add(p);
							}
						}
						foreach (string s in hds.titleLists.suffix)
						{
							if (s.Length <= 1)
							{
								sTitleList.Add("");
							}
							else if (100 <= int.Parse(s.Replace(unitAdvId, "")))
							{
								sTitleList.Add("");
							}
							else
							{
								sTitleList.Add(s);
							}
						}
					}
					else if (this._userData.gameData.route == 2 && !hd.gotTitleLow)
					{
						foreach (string p in hds.titleLists.prefix)
						{
							if (p.Length <= 1)
							{
								pTitleList.Add("");
							}
							else if (int.Parse(p.Replace(unitAdvId, "")) < 100)
							{
								pTitleList.Add("");
							}
							else
							{
								pTitleList.Add(p);
							}
						}
						foreach (string s in hds.titleLists.suffix)
						{
							if (s.Length <= 1)
							{
								sTitleList.Add("");
							}
							else if (int.Parse(s.Replace(unitAdvId, "")) < 100)
							{
								sTitleList.Add("");
							}
							else
							{
								sTitleList.Add(s);
							}
						}
					}
					else
					{
						// Otherwise the master lists themselves are used, not copies.
						pTitleList = hds.titleLists.prefix;
						sTitleList = hds.titleLists.suffix;
					}
				}
				else
				{
					pTitleList = hds.titleLists.prefix;
					sTitleList = hds.titleLists.suffix;
				}
				// With no title data loaded the choices are left untouched.
				if(LDDataSetBase<LDTitleDataSet, TitleDataSet>.Instance.Count == 0)
					return;

				TitleDataSet pHds = new TitleDataSet();
				TitleDataSet sHds = new TitleDataSet();
				int i = 0;
				int j = 0;
				// i walks every choice and j counts the ones shown, so labels run 1, 2, 3 with no
				// gaps even when blanks sit between them. Example: prefixes "", "c12" disable
				// choice 0 and label choice 1 with "１".
				foreach (ViewSelectData select in cutData.select)
				{
					if (pTitleList.Count <= i || sTitleList.Count <= i || pTitleList[i] == "")
					{
						select.enable = false;
						i++;
					}
					else
					{
						// Both title ids must exist in title data, since their names are read
						// without a check.
						pHds = LDDataSetBase<LDTitleDataSet, TitleDataSet>.Instance.Find(a => a.id == pTitleList[i]);
						sHds = LDDataSetBase<LDTitleDataSet, TitleDataSet>.Instance.Find(a => a.id == sTitleList[i]);
						select.text = str[j + 1] + "．" + pHds.name + sHds.name;
						// The marker is added when the prefix title is the one the unit of this
						// origin holds now.
						if (pHds.index == exTitleID)
							select.text += "【会得中】";

						i++;
						j++;
					}
				}
				// When nothing could be shown, every choice is enabled again with its text as it
				// was, so the selector is never left with no choice.
				if (j == 0)
				{
					foreach (ViewSelectData select in cutData.select)
					{
						select.enable = true;
					}
					return;
				}
			}
		}

		/// <summary>
		/// ADVユニットタイトル追加
		/// </summary>
		/// <param name="unitAdvId">アイルーネスのタイトルID</param>
		/// <param name="titleNo">タイトル番号</param>
		public int AddUnitTitle(string unitAdvId, int titleNo)
		{
			// Every path returns -1, whether or not a title was given.
			List<TitleDataSet> list = LDDataSetBase<LDTitleDataSet, TitleDataSet>.Instance;
			if (list.Count == 0)
				return (-1);

			HeroineDataSet hds = LDDataSetBase<LDHeroineDataSet, HeroineDataSet>.Instance.Find(a => a.advId == unitAdvId);
			if (hds == null)
				return (-1);
			// titleNo must be below the length of both lists; otherwise nothing changes.
			if (hds.titleLists.prefix.Count <= titleNo || hds.titleLists.suffix.Count <= titleNo)
				return (-1);

			List<HeroineDataSet> originList = LDDataSetBase<LDHeroineDataSet, HeroineDataSet>.Instance.FindAll(a => a.origin == hds.origin);
			TitleDataSet pHds = list.Find(x => x.id == hds.titleLists.prefix[titleNo]);
			TitleDataSet sHds = list.Find(x => x.id == hds.titleLists.suffix[titleNo]);

			UnitData ud = new UnitData();
			// Only the first unit of the same origin whose release is neither -1 nor 2 gets the
			// titles, valor 100 and a refresh; both title ids must exist in title data.
			foreach (HeroineDataSet nowHd in originList)
			{
				ud = this._userData.unitData.player.Find(x => x.id == nowHd.unitId);
				if (ud != null && ud.release != -1 && ud.release != 2)
				{
					ud.SetSkillTitleSkill(0, pHds.index, pHds);
					ud.SetSkillTitleSkill(1, sHds.index, sHds);
					ud.SetValor(100);
					ud.GetStatusRefresh(ud.dominion);
					break;
				}
			}

			return (-1);
		}

		/// <summary>
		/// 原作ユニットタイトル付与
		/// </summary>
		public int AddBonusTitle(string none)
		{
			List<TitleDataSet> list = LDDataSetBase<LDTitleDataSet, TitleDataSet>.Instance;
			// 0 means nothing changed, including when there is no title data; -1 means at least
			// one unit got new titles.
			if (list.Count == 0)
				return (0);
			UnitData ud = new UnitData();
			TitleDataSet pHds = new TitleDataSet();
			TitleDataSet sHds = new TitleDataSet();
			int ret = 0;
			// Each master entry of type 4 with both title lists non-empty is handled, and its save
			// unit must exist since ud is read without a check.
			foreach (HeroineDataSet hd in LDDataSetBase<LDHeroineDataSet, HeroineDataSet>.Instance.FindAll(a => a.type == 4))
			{
				if (hd.titleLists.prefix.Count == 0 || hd.titleLists.suffix.Count == 0)
					continue;

				ud = this._userData.unitData.player.Find(a => a.id == hd.unitId);
				if (ud.standby != -1 && ud.release != -1 && ud.release != 2)
				{
					// Valor is raised to 100 even when the titles already match, but that change
					// alone does not make the result -1.
					if (ud.valor != 100)
					{
						ud.SetValor(100);
						ud.GetStatusRefresh(ud.dominion);
					}

					pHds = list.Find(a => a.id == hd.titleLists.prefix[0]);
					sHds = list.Find(a => a.id == hd.titleLists.suffix[0]);
					if (pHds != null &&sHds != null)
					{
						// Titles are rewritten only when either slot differs from the first prefix
						// or suffix. Example: two units, one already matching and one not, give
						// -1; all matching give 0.
						if (ud.titles[0].index != pHds.index || ud.titles[1].index != sHds.index)
						{
							ud.SetSkillTitleSkill(0, pHds.index, pHds);
							ud.SetSkillTitleSkill(1, sHds.index, sHds);
							ud.GetStatusRefresh(ud.dominion);
							ret = -1;
						}
					}
				}
			}

			return ret;
		}

		/// <summary>
		/// ADVユニット追加 定義ボーナス別
		/// </summary>
		public int AddBonusUnit(string type, int param, string slgUnitId)
		{
			// The gate returns 0 when the play does not qualify: "law" needs route 1 or 3, "chaos"
			// route 2, "true" route 3, "difficulty" and "berserk" need difficulty or difficulty2
			// of at least param. Example: "difficulty" with param 3 on difficulty 2 returns 0. Any
			// other type passes.
			switch (type)
			{
				case "law":
					if (this._userData.gameData.route != 1 && this._userData.gameData.route != 3)
						return 0;
					break;
				case "chaos":
					if (this._userData.gameData.route != 2)
						return 0;
					break;
				case "true":
					if (this._userData.gameData.route != 3)
						return 0;
					break;
				case "difficulty":
					if (this._userData.gameData.difficulty < param)
						return 0;
					break;
				case "berserk":
					if (this._userData.gameData.difficulty2 < param)
						return 0;
					break;
			}

			// The save unit is matched by unitDatas.id and the master entry by unitId; both must
			// be found.
			UnitData addUnitUd = this._userData.unitData.player.Find(x => x.unitDatas.id == slgUnitId);
			HeroineDataSet hds = LDDataSetBase<LDHeroineDataSet, HeroineDataSet>.Instance.Find(x => x.unitId == slgUnitId);
			List<HeroineDataSet> originList = LDDataSetBase<LDHeroineDataSet, HeroineDataSet>.Instance.FindAll(a => a.origin == hds.origin);
			bool flg = true;
			if (originList.Count == 0)
			{
				// 交換前のキャラクター情報も確認する
				if (addUnitUd.release == 2)
				{
					foreach (var nowHds in originList)
					{
						if (this._userData.unitData.player.Find(x => x.id == nowHds.unitId).release != -1)
						{
							flg = false;
							break;
						}
					}
				}
				else
					flg = (addUnitUd.release == -1);
			}
			else
				flg = (addUnitUd.standby == -1 || addUnitUd.release == 2) ? true : false;

			// Unlike AddSlgUnit, this path never swaps out a sibling, sets joinedAdv or checks the
			// freeze flag; it returns -1 when the unit is added and 0 when not.
			if (flg == true)
			{
				// Same exp rule as AddSlgUnit: a unit with release -1 is raised to the highest exp
				// of the origin family of master entry "a", and every save unit of that family
				// must exist here.
				if (addUnitUd.release == -1)
				{
					int ShinLevel = 0;
					int nowLevel = 0;
					HeroineDataSet originData = LDDataSetBase<LDHeroineDataSet, HeroineDataSet>.Instance.Find(x => x.advId == "a");
					if (originData != null)
					{
						List<HeroineDataSet> hdsList = LDDataSetBase<LDHeroineDataSet, HeroineDataSet>.Instance.FindAll(a => a.origin == originData.origin);
						UnitData ud = new UnitData();
						foreach (HeroineDataSet heroData in hdsList)
						{
							ud = this._userData.unitData.player.Find(x => x.id == heroData.unitId);
							nowLevel = ud.levelData.exp;
							if (ShinLevel < nowLevel) ShinLevel = nowLevel;
						}
					}
					if (addUnitUd.levelData.exp < ShinLevel)
						addUnitUd.levelData.exp = ShinLevel;
				}

				addUnitUd.standby = 0;
				addUnitUd.release = 1;
				addUnitUd.GetStatusRefresh(addUnitUd.dominion);
				return (-1);
			}
			return 0;
		}

		/// <summary>
		/// ユニット編成不変
		/// </summary>
		/// <param name="mode">true:ユニット編成処理を停止 false:ユニット編成処理を実行</param>
		public void UnitUnchanging(bool mode)
		{
			// Only updates a key that already exists; a new game's save holds it, seeded as false.
			if (this._Flg.ContainsKey("unitUnchanging")) this._Flg["unitUnchanging"] = mode;
		}

		/// <summary>
		/// ラスト後 ライバル対象タイトル追加（vbv対応）
		/// </summary>
		public void AddUnitTitleVbv(string none)
		{
			// Each listed heroine slot that has joined grants title 0 to its own id; slots and ids
			// are paired one to one, and AddUnitTitle's result is ignored.
			if (UserDataSet.Save.heroineData[14].joinedAdv) AddUnitTitle("x0", 0);
			if (UserDataSet.Save.heroineData[15].joinedAdv) AddUnitTitle("x1", 0);
			if (UserDataSet.Save.heroineData[16].joinedAdv) AddUnitTitle("x2", 0);
			if (UserDataSet.Save.heroineData[17].joinedAdv) AddUnitTitle("x3", 0);
			if (UserDataSet.Save.heroineData[18].joinedAdv) AddUnitTitle("x4", 0);
			if (UserDataSet.Save.heroineData[50].joinedAdv) AddUnitTitle("x5", 0);
			if (UserDataSet.Save.heroineData[19].joinedAdv) AddUnitTitle("y1", 0);
			if (UserDataSet.Save.heroineData[20].joinedAdv) AddUnitTitle("y2", 0);
			if (UserDataSet.Save.heroineData[21].joinedAdv) AddUnitTitle("y3", 0);
			if (UserDataSet.Save.heroineData[22].joinedAdv) AddUnitTitle("y4", 0);
			if (UserDataSet.Save.heroineData[51].joinedAdv) AddUnitTitle("y5", 0);
			if (UserDataSet.Save.heroineData[52].joinedAdv) AddUnitTitle("y6", 0);
		}

		/// <summary>
		/// ラスト後 ライバル対象タイトル追加（vbs対応）
		/// </summary>
		public void AddUnitTitleVbs(string none)
		{
			// Several slots can lead to one id, and any one joined slot is enough. Example: slot
			// 44 alone joined still grants "k" its title.
			if (UserDataSet.Save.heroineData[10].joinedAdv || UserDataSet.Save.heroineData[44].joinedAdv || UserDataSet.Save.heroineData[45].joinedAdv) AddUnitTitle("k", 0);
			if (UserDataSet.Save.heroineData[12].joinedAdv || UserDataSet.Save.heroineData[47].joinedAdv) AddUnitTitle("m", 0);
			if (UserDataSet.Save.heroineData[13].joinedAdv || UserDataSet.Save.heroineData[48].joinedAdv || UserDataSet.Save.heroineData[49].joinedAdv) AddUnitTitle("n", 0);
			if (UserDataSet.Save.heroineData[22].joinedAdv|| UserDataSet.Save.heroineData[57].joinedAdv) AddUnitTitle("y1", 0);
			if (UserDataSet.Save.heroineData[23].joinedAdv) AddUnitTitle("y2", 0);
			if (UserDataSet.Save.heroineData[24].joinedAdv) AddUnitTitle("y3", 0);
			if (UserDataSet.Save.heroineData[25].joinedAdv || UserDataSet.Save.heroineData[58].joinedAdv) AddUnitTitle("y4", 0);
		}

		public void unitflagset(int id, bool value)
		{
			// id indexes heroineData directly and must be in range.
			UserDataSet.Save.heroineData[id].lockMode = value;
		}

		/// <summary>
		/// For each listed slot whose lockMode is false its base id and variants are removed;
		/// RemoveSlgUnit skips everything while the roster is frozen.
		/// </summary>
		public void unitnormalroute(string none)
		{
			if (!UserDataSet.Save.heroineData[0].lockMode)
			{
				this.RemoveSlgUnit("a");
				this.RemoveSlgUnit("a1");
				this.RemoveSlgUnit("a2");
			}
			if (!UserDataSet.Save.heroineData[1].lockMode)
			{
				this.RemoveSlgUnit("b");
				this.RemoveSlgUnit("b1");
				this.RemoveSlgUnit("b2");
			}
			if (!UserDataSet.Save.heroineData[2].lockMode)
			{
				this.RemoveSlgUnit("c");
				this.RemoveSlgUnit("c1");
				this.RemoveSlgUnit("c2");
			}
			if (!UserDataSet.Save.heroineData[3].lockMode)
			{
				this.RemoveSlgUnit("d");
				this.RemoveSlgUnit("d1");
				this.RemoveSlgUnit("d2");
			}
			if (!UserDataSet.Save.heroineData[4].lockMode)
			{
				this.RemoveSlgUnit("e");
				this.RemoveSlgUnit("e1");
				this.RemoveSlgUnit("e2");
			}
			if (!UserDataSet.Save.heroineData[5].lockMode)
			{
				this.RemoveSlgUnit("f");
				this.RemoveSlgUnit("f1");
				this.RemoveSlgUnit("f2");
			}
			if (!UserDataSet.Save.heroineData[6].lockMode)
			{
				this.RemoveSlgUnit("g");
				this.RemoveSlgUnit("g1");
				this.RemoveSlgUnit("g2");
			}
			if (!UserDataSet.Save.heroineData[7].lockMode)
			{
				this.RemoveSlgUnit("h");
				this.RemoveSlgUnit("h1");
				this.RemoveSlgUnit("h2");
			}
			if (!UserDataSet.Save.heroineData[8].lockMode)
			{
				this.RemoveSlgUnit("i");
				this.RemoveSlgUnit("i1");
			}
			if (!UserDataSet.Save.heroineData[9].lockMode)
			{
				this.RemoveSlgUnit("j");
				this.RemoveSlgUnit("j1");
				this.RemoveSlgUnit("j2");
			}
			if (!UserDataSet.Save.heroineData[10].lockMode)
			{
				this.RemoveSlgUnit("k");
				this.RemoveSlgUnit("k1");
			}
			if (!UserDataSet.Save.heroineData[13].lockMode)
			{
				this.RemoveSlgUnit("n");
				this.RemoveSlgUnit("n1");
			}
			// These six ids are removed on every call, whatever the lock flags hold.
			this.RemoveSlgUnit("x0");
			this.RemoveSlgUnit("y1");
			this.RemoveSlgUnit("y2");
			this.RemoveSlgUnit("y3");
			this.RemoveSlgUnit("y4");
			this.RemoveSlgUnit("x2");
		}

		public void unitflagsuball(string none)
		{
			// For slots 10, 12 and 13 with lockModeInt 1 the variant unit is added first and only
			// then is the slot's lockMode set to true.
			if (UserDataSet.Save.heroineData[10].lockModeInt == 1)
			{
				this.AddSlgUnit("k1");
				UserDataSet.Save.heroineData[10].lockMode = true;
			}
			if (UserDataSet.Save.heroineData[12].lockModeInt == 1)
			{
				this.AddSlgUnit("m1");
				UserDataSet.Save.heroineData[12].lockMode = true;
			}
			if (UserDataSet.Save.heroineData[13].lockModeInt == 1)
			{
				this.AddSlgUnit("n1");
				UserDataSet.Save.heroineData[13].lockMode = true;
			}
		}
		#endregion
	}
}
