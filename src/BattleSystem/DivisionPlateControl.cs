/*
 * Shows a division's name and tactics skill on a plate; its button either clears the skill or
 * opens the tactical screen for that division.
 */
using CoreSystem;
using DataSet;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Assertions;

namespace BattleSystem
{
    public class DivisionPlateControl : MonoBehaviour
	{
		[HideInInspector] public BattleCalc calc;
		public TextMeshProUGUI skillname;
		public TextMeshProUGUI diviName;
		public DivisionData divi;

		public void SetDiviData(DivisionData dd, BattleCalc _c)
		{
			divi = dd;
			calc = _c;
		}

		public void SetSize()
		{
			skillname.fontSize = 16.0f;
			skillname.GetComponent<RectTransform>().sizeDelta = new Vector2(208, 22);
		}
		/// <summary>
		/// Expects at least two entries: the division name, then the skill name.
		/// </summary>
		public void SetName(List<string> n)
		{
			diviName.text = n[0];
			skillname.text = n[1];
		}
		public void SetSkill(string n)
		{
			skillname.text = n;
		}
		public void DelSkill()
		{
			skillname.text = null;
			Debug.Log("戦術スキル解除");
		}
		public void DivisonPlateDelete()
		{
			// TacticsSkillClear decides the branch: true clears the label, false opens the
			// tactical view at the division's location.
			if (calc.TacticsSkillClear(divi))
			{
				//表示を消す
				DelSkill();
			}
			else
			{
				calc.HANDL.OpenTactical(calc.GetDivisionLocation(divi));
			}
		}

		//ボタンの"onClick"から使用
		public void DivisonPlateButton()
		{
            // Only divisions with dominion 0 react, and nothing happens while the saved atheist
            // flag is set.
            if (divi.dominion != 0)
            {
				return;
            }
            if (UserDataSet.Save.gameData.atheist)
                return;
			DivisonPlateDelete();
		}
		// Use this for initialization
		void Start()
		{

		}

		// Update is called once per frame
		void Update()
		{

		}

	}
}
