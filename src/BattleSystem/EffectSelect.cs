/*
 * Opens its own dropdown with a synthetic click and then scrolls the list to row posion, which
 * other components such as EffectTagSelect set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
using CoreSystem;
using DataSet;

namespace BattleSystem
{
	public class EffectSelect : MonoBehaviour
	{
		[SerializeField]
		public EffectTestController ctrl = null;
		int index = 0;
		[HideInInspector]
		public int posion = 0;
		float ysize = 20f;	// リストの1項目の幅
		public void OnValueChanged(int result)
		{
		}

		public void CallBackClick()
		{
			// Callbackにイベントを設定する
			PointerEventData ped = new PointerEventData(EventSystem.current);
			ped.button = PointerEventData.InputButton.Left;
			ExecuteEvents.Execute(gameObject, ped, ExecuteEvents.pointerClickHandler);  // 実行

			StartCoroutine("ChangePosition");
		}

		public IEnumerator ChangePosition()
		{
			GameObject rtf = this.gameObject;
			while (true)
			{
				Transform content;
				// Searches only under this object's own list path rather than by a global name, so
				// no other dropdown's Content is moved; it polls each frame until the list has
				// been built.
				if ((content = rtf.transform.Find("Dropdown List/Viewport/Content")) != null)
				{
					content.localPosition = new Vector3(content.localPosition.x, posion * ysize, content.localPosition.z);
					Debug.Log(content.gameObject.name + ".localPosition=" + content.localPosition.ToString());
					break; // whileループを抜ける
				}
				yield return 0;
			}
		}
	}
}
