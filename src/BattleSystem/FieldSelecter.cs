/*
 * Fills the attached Dropdown with one option per field whose first image yields a sprite, loading
 * one field per frame while a progress bar and percentage are shown. fieldNumbers maps each option
 * index back to its index in FieldData, and every later lookup goes through it. After a pick,
 * OnValueChanged passes the field to battleStarter, swaps the background, rebuilds the effect text
 * and forces day or night to match the field's index range. SetTime works the other way, jumping
 * to the counterpart field 100 or 200 indices away. CallBackClick opens the list and starts
 * ChangePosition, which scrolls it to the row stored in posion.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DataSet;
using CoreSystem;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using static DataSet.DataSetDef;
using static DataSet.UnitDataFieldDef;

namespace BattleSystem
{
    public class FieldSelecter :MonoBehaviour
    {
        public LDGeographDataSet FieldData => UserDataSet.geographDataSet;

        public BattleSelecter battleStarter;
        public Image backs;
        public Text effectText;
        public Text backLoad;
        public Text nowLoading;
        public Image progress;
        public bool LoadEnd;

        #region private
        /// <summary>
        /// Option index to FieldData index; filled in Init in the same order as the dropdown
        /// options, so both lists stay aligned.
        /// </summary>
        List<int> fieldNumbers;
        int posion;
        Coroutine coroutine;
        #endregion

        #region Start / Update
        private void Start()
        {
            Debug.Log("FieldSelecter スタート");

            fieldNumbers = new List<int>();
            StartCoroutine(Init());
            nowLoading.DOFade(0.5f,1.0f).SetLoops(-1,LoopType.Yoyo);
        }
        private void Update() { }
        #endregion

        public IEnumerator Init()
        {
            // Holds the coroutine on the geograph data check, so that nothing below reads
            // FieldData before the data set is there.
            yield return new WaitForSecondsSkipFunc(-1, () => FieldData.IsNull());
            Debug.Log("Init 開始");

            // Clearing first makes option indices start at zero and line up with fieldNumbers.
            GetComponent<Dropdown>().options.Clear();
            Debug.Log("fieldData.Count=" + FieldData.Count);

            // Counts fields whose sprite failed to build; they are taken out of the progress
            // denominator. Example: 10 fields, 2 failed, 4 added gives 4/(10-2) = 50%.
            int count = 0;
            for(int i=0 ; i<FieldData.Count;i++)
            {
                if(!FieldData[i].image[0].IsEmpty())
                {
                    Sprite sprite = battleStarter.CreateSprite(FieldData[i].image[0]);
                    if(sprite.IsNull())
                    {
                        count++;
                        continue;
                    }
                    // Label such as "[007]name (image)", with the field index padded to three
                    // digits.
                    GetComponent<Dropdown>().options.Add(new Dropdown.OptionData($"[{i:000}]{FieldData[i].name} ({FieldData[i].image[0]})", sprite));
                    fieldNumbers.Add(i);
                    backLoad.text = $"[{(int)((float)fieldNumbers.Count / (float)(FieldData.Count - count) * 100)}%]";
                    progress.fillAmount = (float)fieldNumbers.Count / (float)(FieldData.Count - count);
                    // The sprite already exists, so the asset bundle for this background is
                    // unmounted right away rather than kept for every field.
                    AssetLoad.AssetBundleUnMount($"backimage/{FieldData[i].image[0]}", false);
                }
                // Yields once per field, whether or not it was added, so the loading fade keeps
                // animating during a long list.
                yield return null;
            }

            Debug.unityLogger.logEnabled = true;
            GetComponent<Dropdown>().RefreshShownValue();
            backs.sprite = battleStarter.CreateSprite(FieldData[0].image[0]);
            effectText.text = GetDivisionUnitList(fieldNumbers[0]);
            LoadEnd = true;
            // Kills the endless yoyo fade begun in Start before fading the loading texts and bar
            // out.
            nowLoading.DOKill();
            nowLoading.DOFade(0.0f, 1.0f).SetDelay(0.5f);
            backLoad.DOFade(0.0f, 1.0f).SetDelay(0.5f);
            progress.DOFade(0.0f, 1.0f).SetDelay(0.5f);

            Debug.Log("処理終了");
        }

        #region main

        //-----------------------
        // ドロップダウン変更
        //-----------------------
        public void OnValueChanged(int result)
        {
            Debug.Log("戦場選択結果(" + FieldData[fieldNumbers[result]].image[0] + "/" + FieldData[fieldNumbers[result]].name + ")：" + result.ToString());

            // result is a dropdown option index, not a field index, so it is translated through
            // fieldNumbers.
            battleStarter.fieldNumber = fieldNumbers[result];
            backs.sprite = battleStarter.CreateSprite(FieldData[fieldNumbers[result]].image[0]);
            effectText.text = GetDivisionUnitList(fieldNumbers[result]);

            Debug.Log("現在時刻：" + (battleStarter.times == 0 ? "昼" : "夜"));
            // Field indices below the night offset (100, or 200 with more than 200 fields) count as
            // day fields and from the offset up as night fields; the time selector is forced to match.
            int border = FieldData.Count > 200 ? 200 : 100;
            if (fieldNumbers[result] < border && battleStarter.times == 1)
            {
                Debug.Log("　時間変更：夜 => 昼");
                battleStarter.fieldTimeFlag = false;
                battleStarter.time.value = battleStarter.times = 0;
            }
            if (fieldNumbers[result] >= border && battleStarter.times == 0)
            {
                Debug.Log("　時間変更：昼 => 夜");
                battleStarter.fieldTimeFlag = false;
                battleStarter.time.value = battleStarter.times = 1;
            }

            // ポジション表示位置判定
            posion = GetComponent<Dropdown>().value > (GetComponent<Dropdown>().options.Count - 7) ? GetComponent<Dropdown>().options.Count - 6 : GetComponent<Dropdown>().value;
        }

        //-----------------------
        // 昼夜変更
        //-----------------------
        public void SetTime(int time)
        {
            // Offset to the counterpart field: day (0) looks 100 or 200 lower, night looks higher.
            // Example: 150 fields, field 105, time 0 looks for field 5. If that field is not
            // listed, IndexOf returns -1 and the selection stays.
            int temp;
            if (FieldData.Count > 200)
            {
                temp = time == 0 ? -200 : 200;
            }
            else
            {
                temp = time == 0 ? -100 : 100;
            }
            int index = fieldNumbers.IndexOf(battleStarter.fieldNumber + temp);
            if (index >= 0) GetComponent<Dropdown>().value = index;
        }

        //-----------------------
        // 地形効果・分類リスト生成
        //-----------------------
        string GetDivisionUnitList(int n)
        {
            // Effect name to value, keeping only non-zero effects; names come from STR_TRIBE at
            // the same index as the effect.
            Dictionary<string, int> divisions = new Dictionary<string, int>();

            // Header line: id, name in a larger size, then both image names.
            string str = $"No.{FieldData[n].id}<size=24>【{FieldData[n].name}】</size>　{FieldData[n].image[0]} / {FieldData[n].image[1]}\n";

            for (int i = 0; i < FieldData[n].effect.Count; i++)
            {
                if (FieldData[n].effect[i] != 0)
                {
                    divisions.Add(STR_TRIBE[i], FieldData[n].effect[i]);
                }
            }

            // A line break is added after every 10 entries (cnt 10, 20, ...). Zero values were
            // filtered out, so each entry gets either the blue positive or the red negative
            // colour.
            int cnt = 0, line = 1;
            foreach (var x in divisions)
            {
                if (x.Value > 0)
                {
                    str += $"[{x.Key}:<color=#C1D0FFFF>{x.Value}</color>] ";
                }
                if (x.Value < 0)
                {
                    str += $"[{x.Key}:<color=#FFC1C1FF>{x.Value}</color>] ";
                }
                if (++cnt == 10 * line)
                {
                    str += "\n";
                    line++;
                }
            }
            return str;
        }
        #endregion

        #region view

        //-----------------------
        // ボタンアニメ
        //-----------------------
        public void CallBackClick()
        {
            // Sends a synthetic left click to this object so the dropdown handles it as a real
            // click.
            PointerEventData data = new PointerEventData(EventSystem.current);
            data.button = PointerEventData.InputButton.Left;
            ExecuteEvents.Execute( gameObject , data, ExecuteEvents.pointerClickHandler );

            // Stops any earlier ChangePosition first, so only one loop is polling at a time;
            // stopping by name works because it was started by name.
            if (!coroutine.IsNull())
            {
                StopCoroutine("ChangePosition");
                coroutine = null;
            }
            coroutine = StartCoroutine("ChangePosition");
        }
        /// <summary>
        /// Polls each frame until an object named "Content" exists, then sets its local y to posion
        /// * ysize once. Example: posion 3 gives y = 60.
        /// </summary>
        public IEnumerator ChangePosition()
        {
            GameObject content;
            while (true)
            {
                if ((content = GameObject.Find("Content")) != null)
                {
                    content.transform.localPosition = new Vector3(content.transform.localPosition.x, posion * ysize, content.transform.localPosition.z);
                    Debug.Log(content.gameObject.name + ".localPosition=" + content.transform.localPosition);
                    break;
                }
                yield return 0;
            }
            Debug.Log("コルーチン終了");
        }
        #endregion

        /// <summary>
        /// Vertical step per row used by ChangePosition.
        /// </summary>
        float ysize = 20f;
    }
}
