/*
 * Fills the stance window's text parts from the saved battle data and calc's division lists. It
 * writes one line for the two sides, one for each division up to six, and one for the terrain. The
 * three static helpers turn raw values into text. Each answers an index outside its list with an
 * empty string, so missing data leaves a blank rather than an error.
 */
using System.Collections.Generic;
using DataSet;
using TMPro;
using UnityEngine;

namespace BattleSystem
{
    /// <summary>
    /// The stance window shown once the field is set up: which side attacks and which defends with how many
    /// divisions (legions), each division's policy and alignment, and the field's terrain effects by tribe.
    /// </summary>
    public class StanceInterfaceControl : MonoBehaviour
    {
        [SerializeField]
        private BattleCalc calc;

        public void CreateWindow()
        {
            Transform window = PanelParts.Child(transform, "Window");
            window.gameObject.SetActive(true);
            BattleData battle = UserDataSet.Save.gameData.battleData;
            // An attacker of 0 puts the player's side and BTL_Player first; any other value makes
            // the enemy the attacker.
            string attacker = battle.attacker == 0 ? "自軍" : "敵軍";
            string defender = battle.attacker == 0 ? "敵軍" : "自軍";
            PanelParts.Part<TextMeshProUGUI>(window, null, "Stance").text =
                $"攻撃 {attacker} {Legions(battle.attacker == 0 ? calc.BTL_Player : calc.BTL_Enemy)}　防衛 {defender} {Legions(battle.attacker == 0 ? calc.BTL_Enemy : calc.BTL_Player)}";
            // Only Division0 to Division5 are written, even when battleDivision holds more
            // entries.
            for (int i = 0; i < calc.battleDivision.Count && i < 6; i++)
            {
                DivisionData d = calc.battleDivision[i];
                // A disabled division gets empty text. Trim drops the trailing spaces left when a
                // policy or alignment index has no name.
                PanelParts.Part<TextMeshProUGUI>(window, null, "Division" + i).text = d.ENABLE ? $"{d.unique} {Name(DataSetDef.STR_UNITDATASET_POLICY, d.policy)} {Name(DataSetDef.STR_UNITDATASET_ALIGNMENT, d.alignment)}".Trim() : "";
            }
            PanelParts.Part<TextMeshProUGUI>(window, null, "Terrain").text = Terrain(battle.battleField);
        }

        private static string Legions(List<DivisionData> side)
        {
            // Counts only non-null, enabled divisions, so 4 enabled out of 6 gives 4.
            return side.FindAll(d => d != null && d.ENABLE).Count + "師団";
        }

        private static string Name(List<string> names, int n)
        {
            return n >= 0 && n < names.Count ? names[n] : "";
        }

        private static string Terrain(int field)
        {
            if (field < 0 || field >= UserDataSet.geographDataSet.Count)
            {
                return "";
            }
            GeographDataSet geograph = UserDataSet.geographDataSet[field];
            var effects = new List<string>();
            for (int i = 0; i < geograph.effect.Count && i < DataSetDef.STR_TRIBE.Count; i++)
            {
                if (geograph.effect[i] != 0)
                {
                    // The format always shows a sign: 5 becomes +5 and -3 stays -3. Zero effects
                    // never get here.
                    effects.Add(DataSetDef.STR_TRIBE[i] + geograph.effect[i].ToString("+0;-0"));
                }
            }
            return (geograph.name + " " + string.Join(" ", effects)).Trim();
        }
    }
}
