/*
 * Adjusts adventure data at load time according to which heroines in the save data have joined.
 * OnLoadEvent logs the call and hands the model to OnLoadEventExec, which runs SetExchange.
 * SetExchange checks nine heroine slots in UserDataSet.Save and, for each one, registers a name
 * patch on the shared advDataControlUser xmlbase. When the heroine has joined, it also swaps one
 * main-image background in the model's cut data. A patch entry for every one of the nine names is
 * written on each load, either the 覚醒-prefixed variant or the name mapped to itself.
 */
namespace CoreSystem.AdvSystem.Events
{
    /// <summary>
    /// Holds no state; every decision is read fresh from the save data on each load.
    /// </summary>
    internal class AdvEvents
	{
		public AdvEvents()
		{
		}

		/// <summary区間>
		/// 読み込み時に呼ばれるイベント
		/// </summary区間
		/// <param name="adm">admデータ</param>
		public void OnLoadEvent(AdventureDataModel adm)
		{
			CDebug.Logx(CDEnum.ADV, "Call OnLoadEvent");

			// ここでテキストを上書き出来ます

			OnLoadEventExec(adm);
		}

		/// <summary区間>
		/// 読み込み時に呼ばれるイベントの実施
		/// </summary区間
		/// <param name="adm">admデータ</param>
		void OnLoadEventExec(AdventureDataModel adm)
		{
			SetExchange(adm);
		}

		/// <summary区間>
		/// 冒険者置き換えの状況設定
		/// </summary区間
		/// <param name="adm">admデータ</param>
		void SetExchange(AdventureDataModel adm)
		{
			// Slot 26 joined: the name is patched to its 覚醒-prefixed form and the background cx_a0
			// is replaced by cx_a1. The blocks below repeat this for slots 28, 30, 32, 34, 36, 38,
			// 40 and 44, with the letters b to h and then j.
			if (UserDataSet.Save.heroineData[26].joinedAdv)
			{
				GameDataSaveSet.Instance.advDataControlUser.xmlbase.SetPatch("リーンフォルテ", "覚醒リーンフォルテ");
				adm.cutdata.ReplaceBgImage("mainimage/cx_a0", "mainimage/cx_a1");
			} else
			{
				// Not joined: the name is patched to itself and no background is replaced, so the
				// cut data keeps its *0 image.
				GameDataSaveSet.Instance.advDataControlUser.xmlbase.SetPatch("リーンフォルテ", "リーンフォルテ");
			}

			if (UserDataSet.Save.heroineData[28].joinedAdv)
			{
				GameDataSaveSet.Instance.advDataControlUser.xmlbase.SetPatch("オルトリーファ", "覚醒オルトリーファ");
				adm.cutdata.ReplaceBgImage("mainimage/cx_b0", "mainimage/cx_b1");
			} else
			{
				GameDataSaveSet.Instance.advDataControlUser.xmlbase.SetPatch("オルトリーファ", "オルトリーファ");
			}

			if (UserDataSet.Save.heroineData[30].joinedAdv)
			{
				GameDataSaveSet.Instance.advDataControlUser.xmlbase.SetPatch("グンヒルド", "覚醒グンヒルド");
				adm.cutdata.ReplaceBgImage("mainimage/cx_c0", "mainimage/cx_c1");
			} else
			{
				GameDataSaveSet.Instance.advDataControlUser.xmlbase.SetPatch("グンヒルド", "グンヒルド");
			}

			if (UserDataSet.Save.heroineData[32].joinedAdv)
			{
				GameDataSaveSet.Instance.advDataControlUser.xmlbase.SetPatch("プラティエ", "覚醒プラティエ");
				adm.cutdata.ReplaceBgImage("mainimage/cx_d0", "mainimage/cx_d1");
			} else
			{
				GameDataSaveSet.Instance.advDataControlUser.xmlbase.SetPatch("プラティエ", "プラティエ");
			}

			if (UserDataSet.Save.heroineData[34].joinedAdv)
			{
				GameDataSaveSet.Instance.advDataControlUser.xmlbase.SetPatch("オーディン", "覚醒オーディン");
				adm.cutdata.ReplaceBgImage("mainimage/cx_e0", "mainimage/cx_e1");
			} else
			{
				GameDataSaveSet.Instance.advDataControlUser.xmlbase.SetPatch("オーディン", "オーディン");
			}

			if (UserDataSet.Save.heroineData[36].joinedAdv)
			{
				GameDataSaveSet.Instance.advDataControlUser.xmlbase.SetPatch("ギュルヴィ", "覚醒ギュルヴィ");
				adm.cutdata.ReplaceBgImage("mainimage/cx_f0", "mainimage/cx_f1");
			} else
			{
				GameDataSaveSet.Instance.advDataControlUser.xmlbase.SetPatch("ギュルヴィ", "ギュルヴィ");
			}

			if (UserDataSet.Save.heroineData[38].joinedAdv)
			{
				GameDataSaveSet.Instance.advDataControlUser.xmlbase.SetPatch("ヒュンドラ", "覚醒ヒュンドラ");
				adm.cutdata.ReplaceBgImage("mainimage/cx_g0", "mainimage/cx_g1");
			} else
			{
				GameDataSaveSet.Instance.advDataControlUser.xmlbase.SetPatch("ヒュンドラ", "ヒュンドラ");
			}

			if (UserDataSet.Save.heroineData[40].joinedAdv)
			{
				GameDataSaveSet.Instance.advDataControlUser.xmlbase.SetPatch("アルティラ", "覚醒アルティラ");
				adm.cutdata.ReplaceBgImage("mainimage/cx_h0", "mainimage/cx_h1");
			} else
			{
				GameDataSaveSet.Instance.advDataControlUser.xmlbase.SetPatch("アルティラ", "アルティラ");
			}

			if (UserDataSet.Save.heroineData[44].joinedAdv)
			{
				GameDataSaveSet.Instance.advDataControlUser.xmlbase.SetPatch("ウートガルザ", "覚醒ウートガルザ");
				adm.cutdata.ReplaceBgImage("mainimage/cx_j0", "mainimage/cx_j1");
			} else
			{
				GameDataSaveSet.Instance.advDataControlUser.xmlbase.SetPatch("ウートガルザ", "ウートガルザ");
			}
		}
	}
}
