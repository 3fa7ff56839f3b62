/*
 * Drives an effect test screen. Init lists every particle prefab file in StreamingBundles/particle
 * in the effect dropdown, and a selection stores its index in current[0] and can play it at once.
 * OnPlayEffect reads the range and display toggles and hands the effect name to the battle control
 * to resume its procedure. particles keeps file names in the same order as the dropdown options,
 * so an option value is also a particles index. Start switches the whole object off when
 * RootManager.isStart is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
using CoreSystem;
using System.IO;

namespace BattleSystem
{
	public class EffectTestController : MonoBehaviour
	{
		[SerializeField]
		public BattleView view = null;
		[SerializeField]
		public BattleControl ctrl = null;
		[SerializeField]
		public TagTestController tagTest = null;
		[SerializeField]
		public Dropdown effectSelecter = null;
		[SerializeField]
		public List<Toggle> rangeTarget = null;
		[SerializeField]
		public List<Toggle> displayType = null;
		[SerializeField]
		public Text effectText = null;
		[SerializeField]
		public Toggle autoStart = null;
		[HideInInspector]
		public int[] current = null;
		[HideInInspector]
		public int display = 0;
		[HideInInspector]
		public int range = 1;
		[HideInInspector]
		public bool protection = false;

		[HideInInspector]
		public string[] particleFiles;
		[HideInInspector]
		public string[] soundFiles;
		[HideInInspector]
		public int posion = 0;
		List<string> particles = new List<string>();
		List<string> sound = new List<string>();

		float ysize = 20f;	// リストの1項目の幅

		Coroutine coroutine = null;

		// Use this for initialization
		void Start()
		{
			// Two slots; of these, only current[0] is written in this class, by OnValueChanged.
			current = new int[2];
			if (CoreSystem.RootManager.RootManager.isStart)
			{
				base.gameObject.SetActive(false);
			}
		}

		public IEnumerator Init()
		{
			float timeStamp = Time.realtimeSinceStartup;
			// Reads the folder under the application data path directly; GetFiles returns only the
			// top-level files matching *.prefab.
			DirectoryInfo dir = new DirectoryInfo(@Application.dataPath + "/StreamingBundles/particle/");            // ディレクトリ情報を格納する
			FileInfo[] info = dir.GetFiles("*.prefab");
			Debug.Log("info.Length="+info.Length);
			effectSelecter.GetComponent<Dropdown>().options.Clear();
			int i = 0;
			// ディレクトリ情報からファイル１つずつを「fileInformation」に格納する
			foreach (FileInfo fileInformation in info)
			{
				// ファイル情報を表示する
				Dropdown.OptionData od = new Dropdown.OptionData(i++.ToString("000") + "." + fileInformation.Name);
				effectSelecter.GetComponent<Dropdown>().options.Add(od);
				particles.Add(fileInformation.Name);
			}
			effectSelecter.GetComponent<Dropdown>().RefreshShownValue();
			timeStamp = Time.realtimeSinceStartup - timeStamp;
			Debug.Log("Load Particle check time : " + timeStamp.ToString("0.00000"));
			Debug.Log("戦闘中フラグ：" + ctrl.isBattling);
			yield break;
		}

		public void OnPlayEffect()
		{
			GetRangeValue();
			GetDisplayType();
			Debug.Log("エフェクト再生(Range=" + range + "/protection=" + protection + "):" + particles[current[0]].Split('.')[0]);
			// Both entries get the file name before its first dot, so "fire.prefab" becomes
			// "fire".
			particleFiles = new string[2] { particles[current[0]].Split('.')[0], particles[current[0]].Split('.')[0] };
			soundFiles = new string[2] { "", "" };
			view.isClick = false;   // アニメーションはクリックされるまで終了しないので
			ctrl.procWaitSwitch = 4;    // プロシージャ再開
		}

		void GetDisplayType()
		{
			// Later toggles override earlier ones: with both on, display ends as 2; with neither
			// on, it stays 0.
			display = 0;
			if (displayType[0].isOn)
			{
				display = 1;   // 前面
			}
			if (displayType[1].isOn)
			{
				display = 2;   // 後面
			}
		}

		void GetRangeValue()
        {
			// Checked in order, so the last toggle that is on wins; toggles 1 and 3 on gives range
			// 6, and toggle 4 sets range 2 with protection.
			range = 1;
			protection = false;
			if(rangeTarget[0].isOn)
            {
				range = 2;
            }
			if (rangeTarget[1].isOn)
			{
				range = 3;
			}
			if (rangeTarget[2].isOn)
			{
				range = 4;
			}
			if (rangeTarget[3].isOn)
			{
				range = 6;
			}
			if (rangeTarget[4].isOn)
			{
				range = 2;
				protection = true;
			}
		}


		public void CallBackClick()
		{
			// Callbackにイベントを設定する
			PointerEventData ped = new PointerEventData(EventSystem.current);
			ped.button = PointerEventData.InputButton.Left;
			// The click targets effectSelecter rather than this object, so that dropdown's list is
			// the one that opens.
			ExecuteEvents.Execute(effectSelecter.gameObject, ped, ExecuteEvents.pointerClickHandler);  // 実行
			if (!coroutine.IsNull())
            {
				base.StopCoroutine("ChangePosition");
				coroutine = null;
            }
			coroutine = base.StartCoroutine("ChangePosition");
		}

		public IEnumerator ChangePosition()
		{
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

        public void OnValueChanged(int result)
		{
			// Same end clamp as the other lists: with 20 options, value 15 gives posion 14.
			posion = effectSelecter.value > effectSelecter.options.Count - 7 ?
				effectSelecter.options.Count - 6 : effectSelecter.value;
			current[0] = result;
			effectText.text = "エフェクト選択　（" + current[0].ToString("000") + "." + particles[current[0]] + "）";
			// With autoStart on, the effect plays right away using the toggle states at that
			// moment.
			if (autoStart.isOn)
			{
				OnPlayEffect();
			}
		}

		void Update()
		{
			if (Input.GetKeyUp(KeyCode.Delete))
			{
			}
		}
	}
}
