/*
 * Handles an effect-picker dropdown: a selection plays the chosen entry, shows its name on the
 * repeat button and stores a scroll row. The repeat button replays the last entry, and the sort
 * button flips the sort label and then calls Init. CallBackClick opens the list and scrolls to the
 * stored row, and CameraMotion tweens the main camera with DOTween.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using System.Collections;
using DG.Tweening;

namespace BattleSystem
{
	public class DropdownCallback : MonoBehaviour
	{
		[SerializeField]
		public GameObject particle = null;
		[SerializeField]
		public List<GameObject> sprite = null;
		[SerializeField]
		public GameObject repeat = null;
		[SerializeField]
		public GameObject sort = null;
		[SerializeField]
		public GameObject model = null;
		int index=0;
		int posion=0;
		int sorter = 0;
		float ysize = 20f;	// リストの1項目の幅

		List<GameObject> effectList;
		GameObject MainCamera;

		void Start()
		{

		}

		public void Init()
		{

		}



		public void OnValueChanged(int result)
		{
			Play(result);
			repeat.transform.Find("Text").GetComponent<Text>().text = effectList[result].name;
			index = result;
			// Clamps the scroll row near the end: with 30 options, choosing 25 exceeds 9, so
			// posion becomes 8.
			posion = this.GetComponent<Dropdown>().value > this.GetComponent<Dropdown>().options.Count - 21 ? this.GetComponent<Dropdown>().options.Count - 22 : this.GetComponent<Dropdown>().value;
		}

		public void CallBackClick()
		{
			// Callbackにイベントを設定する
			PointerEventData ped = new PointerEventData(EventSystem.current);
			ped.button = PointerEventData.InputButton.Left;
			ExecuteEvents.Execute(gameObject, ped, ExecuteEvents.pointerClickHandler);  // 実行

			// Started by name without stopping an earlier run; each run sets the position once and
			// ends as soon as "Content" is found.
			StartCoroutine("ChangePosition");
		}

		IEnumerator ChangePosition()
		{
			while (true)
			{
				GameObject content;
				if ((content = GameObject.Find("Content")) != null)
				{
					content.transform.localPosition = new Vector3(content.transform.localPosition.x, posion * ysize, content.transform.localPosition.z);
					break; // whileループを抜ける
				}

				yield return 0;
			}
		}

		public void OnRepeat()
		{
			Play(index);
		}

		public void OnSort()
		{
			// sorter alternates between 0 and 1, and the button label follows it: 1 shows
			// Sort(No.), 0 shows Sort(Name).
			if (sorter==0)
			{
				sorter = 1;
				sort.transform.Find("Text").GetComponent<Text>().text = "Sort(No.)";
			}
			else
			{
				sorter = 0;
				sort.transform.Find("Text").GetComponent<Text>().text = "Sort(Name)";
			}
			Init();
		}

		public void Play(int id)
		{


		}

		//-------------------------------------------------
		// カメラ演出
		//-------------------------------------------------
		void CameraMotion(float y, Vector3 r)
		{
			// Moves the camera to height y over 0.5 s and rotates it to r over 0.75 s, both easing
			// out cubically; the method returns without waiting for either tween.
			MainCamera.transform.DOMoveY(y, 0.5f).SetEase(Ease.OutCubic);
			MainCamera.transform.DOLocalRotate(r, 0.75f).SetEase(Ease.OutCubic);
		}

		/// <summary>
		/// Pairs a numeric index with a name.
		/// </summary>
		class ParticleIndex
		{
			public int index;
			public string name;
			public ParticleIndex(int i, string n) { index = i; name = n; }
		}
		List<ParticleIndex> px;
	}
}
