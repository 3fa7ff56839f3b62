/*
 * Shows a damage number that pops up, moves and then destroys itself. Init or InitView runs first,
 * SetDamage stores the value, and Play shows the plate, waits and then deletes it.
 */
using System.Collections;
using UnityEngine;
using TMPro;
using CoreSystem.SoundManager;
using DataSet;


namespace BattleSystem
{
	public class DamageView : PanelViewBase
	{
		public TextMeshProUGUI text;

        bool isMove;
        float xWait;
        int _damage;
        int Damage
        {
            get { return _damage; }
            // Stores the magnitude: -120 and 120 both display as 120.
            set { _damage = value < 0 ? -value : value; }
        }

        /// <summary>
        /// mode is ignored; only the value is kept.
        /// </summary>
        public void SetDamage(string mode, int v)
        {
            Damage = v;
        }
        public void Init(int unit, Camera cam, GameObject obj, Transform target, Vector2 offset, BattleView bv, UnitMotionControl umc)
        {
            Init(unit, bv, umc);
            SetCamera(cam, obj);
            OnConvert(target, offset);
            // -1 when clicking is on, otherwise the view's wait factor.
            xWait = view.isClick ? -1f : 1 * view.xWait;
        }
        public void InitView(int u, BattleView bv, UnitMotionControl umc)
        {
            Init(u, bv, umc);
            xWait = view.isClick ? -1f : 1 * view.xWait;
        }
        void ShowDamage(string mode = "")
        {
            OnView();

            this.GetComponent<TextMeshProUGUI>().text = Damage.ToString();

            gameObject.SetActive(true);
            StartCoroutine(ShowDamagePlate(mode));
            CDebug.Logx(CDEnum.BTL, "ShowDamage ダメージオブジェクト(" + this.gameObject.name + ")");
        }
        IEnumerator ShowDamagePlate(string mode = "")
        {
            CDebug.Logx(CDEnum.BTL, "1.ShowDamagePlate ダメージオブジェクト(" + this.gameObject.name + ")");
            isMove = true;
            // Short real-time pause before the plate appears.
            yield return new WaitForSecondsRealtime(0.15f);
			OnView();

			// The move value is 0 for "LastPrayer" and 30 otherwise.
			var page = mode == "LastPrayer" ? 0 : 30;
            gameObject.SetActive(true);
            CDebug.Logx(CDEnum.BTL, "2.ShowDamagePlate ダメージオブジェクト(" + this.gameObject.name + ")");
			MoveDamagePanel(page);

            // Passes -1 instead of view.zWait when clicking is on, with a predicate on
            // view.isClickSkip.
            yield return new WaitForSecondsSkipFunc(view.isClick ? -1f : view.zWait, () => !view.isClickSkip);
            Delete();
        }
        IEnumerator HideDamage()
        {
            CDebug.Logx(CDEnum.BTL, "ダメージオブジェクト消去開始(" + this.gameObject.name + ")");
            CDebug.Logx(CDEnum.BTL, "削除完了(" + this.gameObject.name + ")");
            // Destroy takes effect at the end of the frame, so OnClose and the flag reset still
            // run.
            Destroy(this.gameObject);
            OnClose();
            isMove = false;
            yield break;
        }

        public void Play(string mode = "")
        {
            ShowDamage(mode);
        }

        public void Delete()
        {
            CDebug.Logx(CDEnum.BTL, "damage:消去スタートコルーチン");
            StartCoroutine(HideDamage());
        }
    }
}
