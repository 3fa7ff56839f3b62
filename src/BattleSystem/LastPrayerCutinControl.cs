/*
 * Plays a battle cut-in for a LastPrayerCode. CutinUnit stores the code, prepares a portrait and
 * an HP text for each shown member, then starts PlayUnit. PlayUnit fades the titles in, opens the
 * background, slides the texts, holds, and then starts Close, which folds everything away. While
 * isPlay is true, a ClickSkip coroutine lets a mouse release stop PlayUnit, complete the tweens
 * and jump to Close. SetPlay has to come first: it sets isPlay, which ClickSkip polls, and clears
 * allComplete, which Close waits on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using CoreSystem;

namespace BattleSystem
{
    public class LastPrayerCutinControl : MonoBehaviour
    {
        public BattleCalc calc;
        public BattleView view;
        public List<GameObject> title;
        public GameObject cutin;
        public GameObject cutinBG;
        public List<GameObject> images;
        public List<GameObject> texts;
        public List<RawImage> laser;
        public bool isPlay = false;
        /// <summary>
        /// Counts shown members whose text tween has not finished. InitUnit adds one per shown
        /// member and the PlayUnit tween callbacks subtract one each; nothing in this class sets it
        /// back to zero.
        /// </summary>
        public int isMove = 0;
        /// <summary>
        /// Set only by the background's closing tween in Close, and it holds back the rest of Close
        /// until then.
        /// </summary>
        bool allComplete = false;
        LastPrayerCode code;
        List<int> yoffset;

        /// <summary>
        /// These handles let the skip watcher stop the main sequence, and let Close stop the
        /// watcher.
        /// </summary>
        Coroutine clickSkip = null;
        Coroutine playUnit = null;

        public void SetPlay()
        {
            allComplete = false;
            isPlay = true;
            yoffset = new List<int> { };
        }

        public void CutinUnit(LastPrayerCode cc)
        {
            // InitUnit and PlayUnit both index members, mode, images and recHP by the same index,
            // so the code must be stored before either runs.
            code = cc;
            InitUnit();
            playUnit = StartCoroutine(PlayUnit());

        }

        void InitUnit()
        {
            Debug.Log("終の奇跡[" + code.division + "]の準備：");
            for (int i = 0; i < code.members.Count; i++)
            {
                Debug.Log("code.id[" + i + "]=" + code.members[i]);
            }
            Debug.Log(string.Format("code.members.Count: {0}", code.members.Count));
            for (int i = 0; i < code.members.Count; i++)
            {
                Debug.Log(string.Format("[{0}]画像作成: {1} -> {2}", i, code.members[i], code.mode[i]));
                // A member is shown only when its mode is at least 1 and its image path is
                // non-empty. For example, mode 0 or an empty path leaves its slot untouched and
                // isMove unchanged.
                if (code.mode[i] >= 1 && !StringExtensions.IsEmpty(code.images[i]))
                {
                    isMove++;

                    //相手

                    if (code.division > 2)
                    {
                        images[i].transform.localScale = new Vector3(-1, 1, 1);
                        texts[i].transform.localScale = new Vector3(-1, 1, 1);
                    }
                    else
                    {
                        images[i].transform.localScale = new Vector3(1, 1, 1);
                        texts[i].transform.localScale = new Vector3(1, 1, 1);
                    }
                    images[i].GetComponent<Image>().sprite = AssetLoad.Load<Sprite>(code.images[i] ?? "");
                    images[i].GetComponent<Image>().SetNativeSize();
                    images[i].SetActive(true);
                    texts[i].GetComponent<TextMeshProUGUI>().text = code.recHP[i].ToString();
                    // The text starts at y -80 so that PlayUnit's tween to -50 slides it up by 30
                    // units.
                    texts[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -80);
                    texts[i].GetComponent<TextMeshProUGUI>().enabled = true;

                    if (code.division > 2)
                    {
                        laser[0].material.SetFloat("_X_speed", 3.0f);
                    }
                    else
                    {
                        laser[0].material.SetFloat("_X_speed", -3.0f);
                    }
                }
            }

            // The background starts with a Y scale of 0 so that PlayUnit can open it to 1.
            cutinBG.GetComponent<RectTransform>().localScale = new Vector3(1.0f, 0.0f, 1.0f);

            cutin.SetActive(true);
        }

        /// <summary>
        /// n indexes DataSetDef.STR_BATTLE_SOUNDS, and the entry is added after the effectaudio/
        /// path prefix.
        /// </summary>
        void PlaySound(int n)
        {
            //SE
            CoreSystem.SoundManager.SoundManager5.Instance.PlaySound("", "effectaudio/" + DataSetDef.STR_BATTLE_SOUNDS[n], 0f);
            return;
        }

        IEnumerator PlayUnit()
        {

            foreach (GameObject ttl in title)
            {
                ttl.SetActive(true);
            }
            PlaySound(3);

            for (int i = 0; i < title.Count; i++)
            {
                // Each title fades to opaque white over 0.5s, delayed 0.2s per index, so the third
                // title starts at 0.4s.
                title[i].GetComponent<Text>().DOColor(new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f), 0.5f).SetEase(Ease.OutExpo).SetDelay(0.2f * (float)(i));
            }

            Debug.Log("カットイン(Unit[" + code.members.Count + "])開始");
            cutinBG.GetComponent<UVScroll>().Play((code.division > 2) ? 3 : 0);
            float angle = (code.division > 2) ? -25.0f : -25.0f;
            // Durations scale with view.xWait; with an xWait of 2, the rotation takes 0.5s and the
            // opening takes 1s.
            cutinBG.GetComponent<RectTransform>().DOLocalRotate(new Vector3(0, angle, 0), 0.25f * view.xWait);


            cutinBG.GetComponent<RectTransform>().DOScaleY(1.0f, 0.5f * view.xWait);

            for (int i = 0; i < code.members.Count; i++)
            {
                // Tweens run for every member index, including hidden ones, but only a shown
                // member's completion decrements isMove; the wait only checks isMove > 0.
                bool shown = code.mode[i] >= 1 && !StringExtensions.IsEmpty(code.images[i]);
                texts[i].GetComponent<RectTransform>().DOAnchorPosY(-50.0f, 0.5f * view.xWait).SetDelay(0.03f * (float)i).OnComplete(() =>
                {
                    Debug.Log("<color=red>###演出実行終了###</color>");
                    if (shown) isMove--;
                });
            }

            
            // Restarting the watcher here keeps a single ClickSkip polling.
            if (clickSkip != null)
            {
                StopCoroutine(clickSkip);
                clickSkip = null;

            }
            if (clickSkip == null)
            {
                clickSkip = StartCoroutine(ClickSkip());
            }

            yield return new WaitForSecondsSkipFunc(-1f, () => isMove > 0);
            // This extra hold uses realtime seconds, so Time.timeScale does not stretch it.
            yield return new WaitForSecondsRealtime(1.5f * view.zWait);


            StartCoroutine(Close());
            yield break;
        }

        void PlayVoice()
        {
        }

        //立ち絵やメッセージが隠れる終了処理
        public IEnumerator Close()
        {

            for (int i = 0; i < title.Count; i++)
            {
                title[i].GetComponent<Text>().DOColor(new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f, 0.0f / 255.0f), 0.5f).SetEase(Ease.OutExpo).SetDelay(0.2f * (float)(i));
            }
            // allComplete turns true only when this tween finishes, either normally or when a
            // skip's DOTween.CompleteAll forces it.
            cutinBG.GetComponent<RectTransform>().DOScaleY(0.0f, 0.5f * view.xWait).OnComplete(() =>
            {
                allComplete = true;
            });
            Debug.Log("終了処理待機：" + allComplete);

            yield return new WaitForSecondsSkipFunc(-1f, () => !allComplete);
            Debug.Log("<color=red>！終了処理開始！</color>：" + allComplete);
            cutinBG.GetComponent<UVScroll>().Stop();
            cutinBG.GetComponent<RectTransform>().localScale = new Vector3(1.0f, 1.0f, 1.0f);
            // Clearing the rotation matters for the next run, because InitUnit resets the
            // background's scale but not its rotation.
            cutinBG.GetComponent<RectTransform>().localEulerAngles = Vector3.zero;

            // This puts back the speed that InitUnit uses for a division of 2 or below.
            laser[0].material.SetFloat("_X_speed", -3.0f);
            for (int i = 0; i < images.Count; i++)
            {
                images[i].SetActive(false);
            }

            if (clickSkip != null)
            {
                StopCoroutine(clickSkip);
                clickSkip = null;

            }
            cutin.SetActive(false);
            isPlay = false;
            Debug.Log("終の奇跡 カットイン 終了");

        }

        IEnumerator ClickSkip()
        {
            // The loop polls once per frame. Clearing isPlay before Close makes sure this loop
            // does not start again.
            while (isPlay)
            {
                if (Input.GetMouseButtonUp(0))
                {
                    isPlay = false;
                    if (playUnit != null)
                    {
                        StopCoroutine(playUnit);
                        playUnit = null;
                    }
                    Debug.Log("終の奇跡 カットイン スキップ");
                    // CompleteAll finishes every active DOTween tween, not only this cut-in's.
                    // That fires the text callbacks and snaps the titles and background to their
                    // end values.
                    DOTween.CompleteAll();
                    StartCoroutine(Close());
                    break;
                }
                yield return null;
            }

        }

        void Start()
        {

        }

        void Update()
        {

        }

    }
}
