/*
 * Builds a dropdown of division data for one side of a battle setup. The list is filtered by side,
 * by a dominion chosen on a slider and, optionally, by a test-only toggle. Start clears the text
 * panels and runs Init, which waits for battleStarter to finish, loads the dataset for difficulty
 * D1 and fills the dropdown, keeping divisionNumbers in step with the options after the first.
 * Choosing an option registers the division with battleStarter and writes its unit summary into
 * the returned slot. It then shows either the assist-unit dropdown (side 0) or the assist-use
 * toggle (other sides). CallBackClick opens the list and scrolls it to the row held in posion.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
using CoreSystem;
using DataSet;

namespace BattleSystem
{
	public class DivisionSelecter : MonoBehaviour
	{
		[SerializeField]
		public List<Text> diviText = null;
		[SerializeField]
		public BattleSelecter battleStarter = null;
		[SerializeField]
		public int location = 0;
		[SerializeField]
		public int side = 0;   // 0：味方 / 1：敵

		/// <summary>
		/// 援護管理系
		/// </summary>
		[HideInInspector]
		public List<int> assistNumber = DataSetDef.SetInitialize<int>(3, -1);
		[HideInInspector]
		public List<bool> enemyUseAssist = DataSetDef.SetInitialize<bool>(3, false);
		[SerializeField]
		public List<Dropdown> assistSelect = null;
		[SerializeField]
		public List<Toggle> assistUse = null;

        [SerializeField]
        public Toggle testDivisionOnly;


		[SerializeField]
		public Slider armyNumbers = null;
		[SerializeField]
		public Text armyNumbersName = null;
		/// <summary>
		/// Dominion filter taken from the slider; 0 lists every dominion, and the value also
		/// indexes dominions for the label.
		/// </summary>
		int armyNumber = 0;

		/// <summary>
		/// Division index for each dropdown option after the prompt, so option n maps to
		/// divisionNumbers[n-1]; Start rebuilds it.
		/// </summary>
		List<int> divisionNumbers = null;

		LDDivisionDataSet division = null;

		List<string> dominions = new List<string>()
		{ "全軍", "アルトン公国", "クシナダ公国", "ニヴェルネ公国", "神聖メスキア公国", "機国デルピュネ",
				"理国ディアボロス", "魔国バシュトラ", "ヴァーレ公国ガンダルファ", "覇国ネフェティス", "骸獣", "機械神メルトセゲル", "所属不明"	};
		/// <summary>
		/// Dropdown row that ChangePosition scrolls to, multiplied by ysize, the row height.
		/// </summary>
		int posion = 0;
		float ysize = 20f;
		Coroutine coroutine = null;

		public void Start()
		{
			// A fresh list here lets OnChangeArmyNumber rerun Start with a new filter without
			// leaving stale entries behind.
			divisionNumbers = new List<int>();
			for (int i = 0; i < diviText.Count; i++)
			{
				diviText[i].text = "";
			}
			StartCoroutine(Init());
		}

		public IEnumerator Init()
		{
			// Waits until battleStarter.initializeEnd is true, because D1 is read right after.
			yield return new WaitForSecondsSkipFunc(-1, () => { return !battleStarter.initializeEnd; });
			Debug.Log("難易度：" + battleStarter.D1.ToString());
			division = CoreSystem.AssetLoad.ReadDataSet<LDDivisionDataSet>("dataset/LDDivisionDataSet_" + battleStarter.D1.ToString());
			GetComponent<Dropdown>().options.Clear();
			// Option 0 is a prompt, which OnValueChanged ignores and which shifts every division
			// option up by one.
			GetComponent<Dropdown>().options.Add(new Dropdown.OptionData("<難:" + battleStarter.D1.ToString() + ">選択してください"));
			for (int i = 0; i < division.Count; i++)
			{
                // With the test toggle on, only divisions whose troops match the test-army name
                // pass; the slider filter and then CheckDominion apply after that.
                if (testDivisionOnly.isOn && division[i].troops!="テスト軍")
				{
                    continue;
                }
				if (armyNumber>0&&division[i].dominion!=armyNumber)
				{
					continue;
				}
				if(!CheckDominion(side,division[i].dominion))
				{
					continue;
				}
				GetComponent<Dropdown>().options.Add(new Dropdown.OptionData(string.Format("[{0:000}]{1}", division[i].index, division[i].unique)));
				divisionNumbers.Add(division[i].index);
			}
			GetComponent<Dropdown>().RefreshShownValue();
			Debug.Log("師団データ読み込み：" + string.Join("/", division.ConvertAll(a => a.unique).ToArray()));
		}

		/// <summary>
		/// 所属勢力と師団データの勢力が等しいかどうかを判定する
		/// </summary>
		/// <param name="side">0=Player,1=CPU</param>
		/// <param name="dominion">師団データの勢力値</param>
		/// <returns></returns>
		bool CheckDominion(int side, int dominion)
		{
			// Side 0 accepts only dominion 0, and any other side accepts only dominions above 0,
			// so a negative dominion never passes.
			if(side==0)
			{
				if(dominion==0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				if(dominion > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}

		public void OnChangeArmyNumber()
		{
			// The slider value is cast and used directly as an index into dominions, so it has to
			// stay within 0 to 12 for the 13 names.
			armyNumber = (int)armyNumbers.value;
			// Rerunning Start clears the texts and rebuilds divisionNumbers, then Init refills the
			// options with the new filter.
			Start();
			armyNumbersName.text = armyNumber.ToString() + "." + dominions[armyNumber];
		}

		public void OnValueChanged(int result)
		{
			Debug.Log("--OnValueChanged(" + result + ")");
			if (result == 0)
			{
				return;
			}
			// AddDivision returns the panel slot, or -1 when nothing should be shown; the list
			// index is result-1 because of the prompt option.
			int loc = battleStarter.AddDivision(side, divisionNumbers[result-1]);
			if (loc == -1)
			{
				return;
			}
			Debug.Log("テキスト作成(loc="+ loc + ")[削除フラグ：" + battleStarter.diviDelete + "]：");
			// While battleStarter.diviDelete is set, the panel is left untouched; the flag is
			// cleared below either way.
			if (loc>-1&&!battleStarter.diviDelete)
			{
				diviText[loc].text = GetDivisionUnitList(divisionNumbers[result-1]);
				if (side==0)
				{
					// Player divisions get the assist-unit dropdown with the division's own
					// default (-1); other sides only get the assist-use toggle.
					AssistSelecter(loc, division[divisionNumbers[result - 1]], -1);
				}
				else
				{
					AssistUserLicense(loc, division[divisionNumbers[result - 1]]);
				}
			}
			battleStarter.diviDelete = false;
			// Keeps the scroll row from running past the end. With 20 options, choosing 15 exceeds
			// 13, so posion becomes 14 (y = 280); choosing 5 gives 5.
			posion = this.GetComponent<Dropdown>().value > this.GetComponent<Dropdown>().options.Count - 7 ? 
				this.GetComponent<Dropdown>().options.Count - 6 : this.GetComponent<Dropdown>().value;
		}

		/// <summary>
		/// 敵の援護要請受け入れ状態を選択する
		/// </summary>
		/// <param name="d"></param>
		public void AssistSelectEnemy(int d)
		{
			Debug.Log("[" + d + "]アシスト使用許諾[" + d + "]：" + enemyUseAssist[d]);
			// Flips the flag for group d; the log above shows the value from before the flip.
			enemyUseAssist[d] = enemyUseAssist[d] ? false : true;
		}

		/// <summary>
		/// アシスト使用状態
		/// </summary>
		/// <param name="d">グループNo.</param>
		public void AssistSelectValue(int d)
		{
			Debug.Log("[" + d + "]アシスト選択：" + (assistSelect[d].value - 1));
            // Option 0 is the no-assist entry, so it stores -1, and option k stores unit slot k-1.
            assistNumber[d] = assistSelect[d].value - 1;
		}

		/// <summary>
		/// アシスト使用標記
		/// </summary>
		/// <param name="d"></param>
		/// <param name="div"></param>
		public void AssistUserLicense(int d, DivisionDataSet div)
		{
			if (div.IsNull())
			{
				return;
			}
			// Only makes the toggle visible; it does not change enemyUseAssist.
			assistUse[d].gameObject.SetActive(true);
		}

		/// <summary>
		/// アシスト編成・所属選択
		/// </summary>
		/// <param name="d"></param>
		/// <param name="div"></param>
		/// <param name="def"></param>
		public void AssistSelecter(int d, DivisionDataSet div, int def)
		{
			// Options are cleared before the null check, so a missing division leaves this
			// dropdown empty.
			assistSelect[d].options.Clear();
			if (div.IsNull())
			{
				return;
			}
			assistSelect[d].gameObject.SetActive(true);
			assistSelect[d].options.Add(new Dropdown.OptionData("#.アシスト不使用"));
			// Option i+1 stands for unit slot i; empty slots are still listed as "----" so the
			// numbering holds.
			for(int i=0;i<div.divs.Count;i++)
			{
				if(!div.divs[i].id.IsEmpty())
				{
					assistSelect[d].options.Add(new Dropdown.OptionData(string.Format("{0}.{1}", i, UserDataSet.unitDataSet.Find(a => a.id == div.divs[i].id).name)));
				}
				else
				{
					assistSelect[d].options.Add(new Dropdown.OptionData(string.Format("{0}.{1}", i, "----")));
				}
			}
			if (def==-1)
			{
                // With def -1 the division decides: when useAssist is 1 the leader's slot is
                // preselected (leader 2 gives option 3), otherwise option 0, no assist.
                assistSelect[d].value = div.useAssist == 1 ? div.leader+1 : 0;
			}
			else
			{
				assistSelect[d].value = def + 1;
			}
			assistSelect[d].RefreshShownValue();
			Debug.Log("アシスト選択用所属ユニット読み込み：" + string.Join("/", assistSelect[d].options.ConvertAll(a => a.text).ToArray()));
		}

		public string GetDivisionUnitList(int result)
		{
			// Takes a division index from divisionNumbers and builds a rich-text header with the
			// index, unique name, name and script number, or "--" when script is -1.
			string des = "[" + (division[result].index).ToString("000") + "] " + "\n";
			des += division[result].unique + "\n";
			des += "<size=12>("+division[result].name +":SED "+ (division[result].script==-1?"--" : division[result].script.ToString())+ ")</size>\n";
			des += "\n";
			List<string> names = new List<string>();
			// Reads exactly six slots. An empty slot shows only its number, and a unit id not
			// found in unitDataSet adds nothing.
			for (int i = 0; i < 6; i++)
			{
				if(division[result].divs[i].id.IsEmpty())
				{
					names.Add(string.Format("{0}.\n\n",i));
				}
				else
				{
					string title = "";
					// The leader's slot gets a yellow star before its stat line; the others get a
					// full-width space to keep the columns aligned.
					if(division[result].leader==i)
					{
						title = "<color=#ffff7f>★</color>";
					}
					else
					{
						title = "　";
					}
					var unit = UserDataSet.unitDataSet.Find(a => a.id == division[result].divs[i].id);
					if (unit != null)
					{
						UnitData data = new UnitData(unit);
						// Divisions with dominion above 0, which CheckDominion gives to the
						// non-player side, get their growth set to the maximum rank before the
						// level is applied.
						if(division[result].dominion > 0)
						{
							data.levelData.SetGrowthExp(DataSetDef.MAX_LEVELDATA_RANK);
						}
						// The stored level is raised by playerAddLevel for dominion 0 and by
						// enemyAddLevel otherwise; CalcStatus then derives LEVEL, MAXHP and the
						// four stats shown.
						data.levelData.SetExp(division[result].divs[i].level + (division[result].dominion==0? battleStarter.playerAddLevel : battleStarter.enemyAddLevel));
						data.CalcStatus();
						// Each found unit adds four lines: slot, level and HP; name; star and
						// POW/DEF/SPD/WIS; and its first assist's name and power.
						names.Add(string.Format("{0}<size=12> Lv.{2}<color=#88FF88> HP:{3}</color></size>\n", i, unit.id, data.LEVEL, data.MAXHP));
						names.Add(string.Format("{0}\n", unit.name));
						names.Add(string.Format("<size=12>{0}<color=#FF0000FF>{1}</color>/<color=#FFAE00FF>{2}</color>/<color=#33FF00FF>{3}</color>/<color=#00C0FFFF>{4}</color></size>\n", title, data.POW, data.DEF, data.SPD, data.WIS));
						names.Add(string.Format("　<size=12>ｱｼｽﾄ:{0}[{1}]</size>\n", unit.assist[0].name, unit.assist[0].power));
					}
				}
			}
			return des + string.Join("", names.ToArray());
		}


		public void CallBackClick()
		{
			// Callbackにイベントを設定する
			PointerEventData ped = new PointerEventData(EventSystem.current);
			ped.button = PointerEventData.InputButton.Left;
			// Sends a synthetic left click so the Dropdown opens its list as if the user had
			// clicked it.
			ExecuteEvents.Execute(gameObject, ped, ExecuteEvents.pointerClickHandler);  // 実行
			// Any running scroll coroutine is stopped first, so two runs never set the list
			// position against each other.
			if (!coroutine.IsNull())
            {
				StopCoroutine("ChangePosition");
				coroutine = null;
            }
			coroutine = StartCoroutine("ChangePosition");
		}

		public IEnumerator ChangePosition()
		{
			// The list object does not exist until the dropdown has built it, so this polls once
			// per frame until a GameObject named "Content" appears, sets its y once and ends.
			while (true)
			{
				GameObject content;
				if ((content = GameObject.Find("Content")) != null)
				{
					content.transform.localPosition = new Vector3(content.transform.localPosition.x, posion * ysize, content.transform.localPosition.z);
					Debug.Log(content.gameObject.name + ".localPosition=" + content.transform.localPosition.ToString());
					break; // whileループを抜ける
				}
				yield return 0;
			}
			Debug.Log("コルーチン終了");
		}
	}
}
