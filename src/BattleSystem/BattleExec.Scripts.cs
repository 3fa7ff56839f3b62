/*
 * Builds the lines and sounds used during battle. It picks a unit's fear or attack line, chooses a
 * random living player unit and encodes its encounter line, maps a tribe string to a scream sound
 * path, and loads then plays a sound from the effect audio bundle. These methods read shared state
 * from calc, such as the player groups and the current attack count. The constructor fills the
 * ailment ID list.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;



namespace BattleSystem
{



    public partial class BattleExec : MonoBehaviour
    {



        /// <summary>
        /// Returns a two-entry list: the line at attack[n] and an empty second entry. A dead unit,
        /// or one with Recoverys above zero, gets attack[4] instead.
        /// </summary>
        private List<string> GetFearScript(DataSet.UnitData ud, int n)
        {
            List<string> list = new List<string>();
            list.Add(ud.attack[n]);
            list.Add("");
            List<string> result = list;
            if (ud.DEATH || (!ud.DEATH && ud.work.Recoverys > 0))
            {
                result[0] = ud.attack[4];
                result[1] = "";
            }
            return result;
        }


        private List<string> GetAttackScript(DataSet.UnitData ud)
        {
            List<string> list = new List<string>();
            list.Add(ud.attack[0]);
            list.Add("");
            List<string> result = list;
            // A positive criticalDamageUP switches to attack[1], but the death and recovery check
            // below runs afterwards and overrides it. For example, a dead unit with a critical
            // boost still gets attack[4].
            if (ud.work.criticalDamageUP > 0)
            {
                result[0] = ud.attack[1];
            }
            if (ud.DEATH || (!ud.DEATH && ud.work.Recoverys > 0))
            {
                result[0] = ud.attack[4];
                result[1] = "";
            }
            return result;
        }


        public string CreateEncountScript()
        {
            List<int> list = new List<int>();
            // Gathers a global location for each living unit across all player groups. This needs
            // at least one living unit for the random pick below.
            for (int i = 0; i < calc.BTL_Player.Count; i++)
            {
                for (int j = 0; j < calc.BTL_Player[i].unit.Count; j++)
                {
                    if (calc.BTL_Player[i].CheckAlive(j))
                    {
                        list.Add(calc.ConvertGlobalLocation(i, j));
                    }
                }
            }
            EncountScript encountScript = new EncountScript();
            // Random.Range with int bounds excludes the upper bound, so index lies in 0 to
            // Count-1.
            int index = Random.Range(0, list.Count);
            encountScript.num = list[index];
            // Turns the global number back into a pair of group index and unit index, which is
            // used to read that unit's unique line and info line.
            List<int> list2 = calc.ConvertLocalLocation(list[index], false);
            encountScript.script.Add(calc.BTL_Player[list2[0]].unit[list2[1]].unique);
            encountScript.script.Add(calc.BTL_Player[list2[0]].unit[list2[1]].GetInfoScript());
            CDebug.Logx(CDEnum.BTL, string.Concat(new string[]
            {
                "[uds[",
                index.ToString(),
                "]=",
                list[index].ToString(),
                " == sc.num:",
                encountScript.num.ToString(),
                "][",
                list2[0].ToString(),
                ",",
                list2[1].ToString(),
                "]エンカウント用セリフ取得：",
                string.Join("/", encountScript.script.ConvertAll(delegate (string a)
                {
                    return a;
                }).ToArray<string>())
            }), new object[0]);
            return encountScript.Encode();
        }


        private string GetScream(string tribe)
        {
            // Each match overwrites the earlier one, so the last match in check order wins. For
            // example, a tribe containing both 獣 and 男 gets scream02. With no match, the result
            // stays empty.
            string text = "";
            if (tribe.IndexOf("蟲") != -1)
            {
                text = "effectaudio/SE1001_scream06";
            }
            if (tribe.IndexOf("竜") != -1)
            {
                text = "effectaudio/SE1001_scream05";
            }
            if (tribe.IndexOf("獣") != -1)
            {
                text = "effectaudio/SE1001_scream04";
            }
            if (tribe.IndexOf("器") != -1)
            {
                text = "effectaudio/SE1001_scream03";
            }
            if (tribe.IndexOf("男") != -1)
            {
                text = "effectaudio/SE1001_scream02";
            }
            if (tribe.IndexOf("女") != -1)
            {
                text = "effectaudio/SE1001_scream01";
            }
            CDebug.Logx(CDEnum.BTL, "SetScream.悲鳴ファイル＝" + text, new object[0]);
            return text;
        }


        private IEnumerator EncountedPlaySound(string fn)
        {
            // Waits for the bundle to mount before playing, so the clip can be loaded.
            yield return CoreSystem.AssetLoad.AssetBundleMount("effectaudio/" + fn);
            CoreSystem.SoundManager.SoundManager5.Instance.PlaySound("", "effectaudio/" + fn, 0f);
            yield break;
        }


        public BattleExec()
        {
            // Holds twelve codes from H103 to H115, without H113.
            tacticalEffects = new List<string>();
            List<string> list = new List<string>();
            list.Add("H103");
            list.Add("H104");
            list.Add("H105");
            list.Add("H106");
            list.Add("H107");
            list.Add("H108");
            list.Add("H109");
            list.Add("H110");
            list.Add("H111");
            list.Add("H112");
            list.Add("H114");
            list.Add("H115");
            ailmentID = list;
        }


        private bool IsCurrentAttackCountCode(string a)
        {
            // Matches the code "I013;" followed by the current attack count. For example, an
            // attack count of 3 matches "I013;3".
            return a == "I013;" + calc.attackCount.ToString();
        }
    }
}
