/*
 * Plays two kinds of battle cut-in: a unit cut-in that slides a character sprite and a line of
 * script across a rotating panel, and a graphic cut-in that zooms and fades a full sprite with
 * animated text and particles. Each kind runs an Init method first, which stores the voice, text
 * and position data in shared fields, then a coroutine that builds DOTween sequences whose
 * durations scale with view.xWait. Both coroutines start ClickSkip, which polls for a mouse
 * release while isPlay is true and jumps everything to its end. Close runs from the last tween
 * callback or from a skip; it resets every object to its start pose, stops effects and clears
 * isPlay.
 */
using CoreSystem.SoundManager;
using DG.Tweening;
using FieldSystem;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace BattleSystem
{
	public class CutinControl : MonoBehaviour
	{
		public BattleCalc calc;
		public GameObject cutinGrp;
		public GameObject cutinUnit;//HOTELのゲームオブジェクト
		public GameObject cutinBG;
		public GameObject line;
		public GameObject image;//HOTEL CGイメージ
		public GameObject title;//テキストひな型
		public GameObject text;//テキストひな型
		public GameObject text2;
		public GameObject particle;
		public BattleView view;
		
		public List<RawImage> laser;
		/// <summary>
		/// Filled elsewhere; Close destroys each live entry at the end of a cut-in.
		/// </summary>
		[HideInInspector] public List<GameObject> images;
		[HideInInspector] public List<GameObject> scripts;
		/// <summary>
		/// Set true by SetPlay and by either Init method, and set false only by a click skip or at
		/// the end of Close; ClickSkip keeps polling while it is true.
		/// </summary>
		public bool isPlay;

		/// <summary>
		/// Second value from CutinOffset.GetOffset, used as the y coordinate of the unit sprite's
		/// whole path.
		/// </summary>
		private int yoffset;
		/// <summary>
		/// Set by either Init method just before PlayVoice reads it.
		/// </summary>
		private string voice;
		private CutinScriptData script;
		private CutinUnitData unit;

		/// <summary>
		/// Handle of the running ClickSkip coroutine, so that a new cut-in or Close can stop it and
		/// at most one click watcher runs.
		/// </summary>
		private Coroutine clickSkip;
		/// <summary>
		/// Set only when a graphic cut-in starts; Close logs the real time elapsed since then.
		/// </summary>
		private float exec_time;

		public void SetPlay()
		{
			isPlay = true;
		}
		//ユニットカットイン
		public void CutinUnit(CutinCode cc)
		{
			// Init must run first because PlayUnit's tweens read the unit and script position data
			// it creates.
			InitUnit(cc);
			StartCoroutine(PlayUnit(cc));
		}
		//ユニットカットインの場合の初期化
		private void InitUnit(CutinCode cc)
		{
			Debug.Log("カットイン(Unit)準備：" + cc.unit);
			isPlay = true;

			var type = cc.type;
			var img = cc.image;
			// Looked up by cc.id; only the y offset is used here.
			var d = CutinOffset.GetOffset(cc.id);
			yoffset = d[1];
			var t = cc.text;
			voice = cc.voice;

			Debug.Log("Yoffset=" + yoffset);

			StartCoroutine(PlayVoice());
			//パネルサイズ拡大
			cutinBG.GetComponent<RectTransform>().localScale = new Vector3(1.0f, 1.0f, 1.0f);
			//ＨＯＴＥＬオブジェクト
			//キャラ初期化
			unit = new CutinUnitData(cc.divi, yoffset);

			// flip is 1 or -1, so divisions of 3 and above show the sprite mirrored horizontally.
			image.transform.localScale = new Vector3(unit.flip, 1.0f, 1.0f);
			image.GetComponent<RectTransform>().anchoredPosition = unit.start;
			image.GetComponent<Image>().sprite = CoreSystem.AssetLoad.Load<Sprite>(BattleCalc.GetUnitImage(
				calc.battleDivision[cc.divi].unit[cc.unit].unitDatas.image1[0], "bf") ?? "");
			// After native sizing, the pivot below is the sprite's own pivot divided by its rect
			// size, e.g. pivot (128, 0) on a 256 by 512 sprite gives (0.5, 0), so positions place
			// the character by that point.
			image.GetComponent<Image>().SetNativeSize();

			//キャラの中心位置指定
			image.GetComponent<RectTransform>().pivot
				= new Vector2(image.GetComponent<Image>().sprite.pivot.x / image.GetComponent<Image>().sprite.rect.width
				, image.GetComponent<Image>().sprite.pivot.y / image.GetComponent<Image>().sprite.rect.height);
			//キャラ終了

			//テキストオブジェクト
			//初期化
			script = new CutinScriptData(t, cc.divi);

			text.GetComponent<TextMeshProUGUI>().text = script.script;
			text.GetComponent<RectTransform>().anchoredPosition = script.start;

			// Laser texture scrolls one way for divisions below 3 and the other way otherwise;
			// Close sets it back to -3.
			if (cc.divi < 3)
				laser[0].material.SetFloat("_X_speed", -3f);
			else
				laser[0].material.SetFloat("_X_speed", 3f);

		}
		//ユニットカットイン
		//コルーチン
		private IEnumerator PlayUnit(CutinCode cc)
		{
			Debug.Log("カットイン(Unit)開始：" + cc.unit);

			//ＨＯＴＥＬオブジェクト
			//画像移動
			yield return new WaitForSeconds(0.5f);

			// Waits half a second first, then starts the background scroll with the division
			// index.
			cutinBG.GetComponent<UVScroll>().Play(cc.divi);

			title.SetActive(true);
			cutinUnit.SetActive(true);

			// Title animator 0 plays the entry, and TitleEnd later plays animator 1 as the exit.
			title.GetComponents<TypefaceAnimator>()[0].duration = 1.5f * view.xWait;
			title.GetComponents<TypefaceAnimator>()[0].delay = 0.5f * view.xWait;
			title.GetComponents<TypefaceAnimator>()[0].Play();

			SoundManager5.Instance.PlaySound("", @"effectaudio/" + DataSetDef.STR_BATTLE_SOUNDS[2], 0);

			// The panel and title turn 25 degrees about Y for divisions below 3 and -25 otherwise.
			var degree = cc.divi < 3 ? 25 : -25;
			cutinBG.GetComponent<RectTransform>().DOLocalRotate(new Vector3(0, degree, 0), 0.25f * view.xWait, RotateMode.Fast);
			title.GetComponent<RectTransform>().DOLocalRotate(new Vector3(0, degree, 0), 0.25f * view.xWait, RotateMode.Fast);

			int b = cc.divi < 3 ? -500 : 500;
			// The title drifts to x -500 or 500 over the whole cut-in and eases out.
			title.GetComponent<RectTransform>().DOAnchorPos3D(new Vector3(b, 220.0f, 260.0f), 3.75f * view.xWait).SetEase(Ease.OutCubic);
			// The panel's Y scale grows from 0 while the sprite moves to the centre, then drifts
			// to xoffset, then exits fast. For division 1 the sprite x goes 640, 0, -200, -1792.
			DOTween.Sequence()
				.Append(cutinBG.GetComponent<RectTransform>().DOScaleY(0.0f, 0.5f * view.xWait).From())
				.Join(image.GetComponent<RectTransform>().DOAnchorPosX(unit.middle.x, 0.5f * view.xWait))
				.Append(image.GetComponent<RectTransform>().DOAnchorPosX(unit.xoffset, 2.0f * view.xWait).SetDelay(0.4f))
				.Append(image.GetComponent<RectTransform>().DOAnchorPosX(unit.end.x, 1.0f * view.xWait).SetEase(Ease.InExpo))
				.AppendInterval(0.1f)
				.AppendCallback(() =>
				{
					TitleEnd(title);
				});

			// The text follows a second after the sprite: for division 1 x goes 960, 0, -200,
			// -2560. When it leaves, the panel collapses to zero height and Close runs.
			DOTween.Sequence()
				.Append(text.GetComponent<RectTransform>().DOAnchorPosX(script.middle.x, 0.5f * view.xWait).SetDelay(1f * view.xWait))
				.Append(text.GetComponent<RectTransform>().DOAnchorPosX(script.xoffset, 2.0f * view.xWait).SetDelay(0.4f * view.xWait))
				.Append(text.GetComponent<RectTransform>().DOAnchorPosX(script.end.x, 1.0f * view.xWait).SetEase(Ease.InExpo))
				.AppendInterval(0.5f)
				.Append(cutinBG.GetComponent<RectTransform>().DOScaleY(0.0f, 0.5f * view.xWait)
					.OnComplete(() =>
					{
						// パネルを閉じる
						Debug.Log("<color=red>###終了実行###</color>");
						StartCoroutine(Close());
					}));
			// 画面クリックでスキップ
			if (clickSkip != null)
			{
				// Any earlier watcher is stopped before a new one starts.
				StopCoroutine(clickSkip);
				clickSkip = null;
			}

			if (clickSkip == null)
			{
				clickSkip = StartCoroutine(ClickSkip());
			}

		}

		//グラフィックカットイン
		public void CutinGrap(CutinCode cc, Sprite sp)
		{
			InitGraphic(cc, sp);
			StartCoroutine(playGraphic(cc));
		}
		//グラフィックカットインの場合の初期化
		private void InitGraphic(CutinCode cc, Sprite sp)
		{
			// Unlike the unit cut-in, this path takes its sprite from the caller and uses no
			// offset data.
			Debug.Log("カットイン(Grap)準備：" + cc.unit + " 画像:" + cc.image + " 音声:" + cc.voice);

			isPlay = true;

			var type = cc.type;
			voice = cc.voice;

			//テキストオブジェクト
			//初期化
			text2.GetComponent<Text>().text = cc.text;

			StartCoroutine(PlayVoice());
			//パネルサイズ拡大
			cutinGrp.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			//ＨＯＴＥＬオブジェクト
			//キャラ初期化
			cutinGrp.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;

			// Position is reset to the centre before the sprite is shown.
			cutinGrp.GetComponent<Image>().sprite = sp;
		}
		//グラフィックカットイン
		//コルーチン
		private IEnumerator playGraphic(CutinCode cc)
		{
			Debug.Log("<color=#008844>＋カットイン処理時間計速開始--</color>");
			// Read by Close for the elapsed time log.
			exec_time = Time.realtimeSinceStartup; // 処理実行前の時間を記録

			cutinGrp.SetActive(true);

			// text2's animator 0 types the text in, and animator 1 plays after the zoom ends.
			text2.GetComponents<TypefaceAnimator>()[0].duration = 2.5f * view.xWait;
			text2.GetComponents<TypefaceAnimator>()[0].Play();

			SoundManager5.Instance.PlaySound("", @"effectaudio/" + DataSetDef.STR_BATTLE_SOUNDS[2], 0);

			#region 黒幕画像が中央から奥へフェードアウトで砕けるように描く設定
			// The sprite fades in from transparent, moves to x 25 and shrinks from three times its
			// size together, with particles starting as the move starts. It then holds for
			// view.zWait, fades out over one xWait and calls Close.
			DOTween.Sequence()
				.Append(cutinGrp.GetComponent<Image>().DOFade(0.0f, 0.5f * view.xWait).From().SetEase(Ease.InExpo))
				.Join(cutinGrp.GetComponent<RectTransform>().DOAnchorPosX(25.0f, 2.5f * view.xWait).OnStart(() =>
				{
					particle.GetComponent<ParticleSystem>().Play();
				}).OnComplete(() =>
				{
					text2.GetComponents<TypefaceAnimator>()[1].Play();
				}).SetEase(Ease.OutExpo))
				.Join(cutinGrp.GetComponent<RectTransform>().DOScale(new Vector3(3, 3, 1), 2.5f * view.xWait).From().SetEase(Ease.OutExpo))
				.AppendInterval(view.zWait)
				.Append(cutinGrp.GetComponent<Image>().DOFade(0.0f, 1.0f * view.xWait).SetEase(Ease.OutExpo))
				.AppendCallback(() =>
				{
					StartCoroutine(Close());
				});
			#endregion

			// 画面クリックでスキップ
			if (clickSkip != null)
			{
				StopCoroutine(clickSkip);
				clickSkip = null;
			}

			if (clickSkip == null)
			{
				clickSkip = StartCoroutine(ClickSkip());
			}
			// All work is set up on the first step; the tweens and ClickSkip carry the rest.
			yield break;
		}

		private IEnumerator PlayVoice()
		{
			// Nothing is loaded or played when no voice name is set.
			if (!voice.IsEmpty())
			{
				Debug.Log("カットイン音声再生：" + voice);
				AudioClip clip = CoreSystem.AssetLoad.Load<AudioClip>("voiceaudio/" + voice);
				SoundManager5.Instance.PlayVoice(clip, voice);
			}
			yield break;
		}

		private void TitleEnd(GameObject obj)
		{
			Debug.Log("タイトルエンド処理:=" + obj);
			// Skipped when the title is gone or already hidden, e.g. after a skip or Close has
			// deactivated it.
			if (obj!=null && obj.activeSelf)
			{
				obj.GetComponents<TypefaceAnimator>()[0].duration = 1.5f * view.xWait;
				obj.GetComponents<TypefaceAnimator>()[1].Play();
			}
		}
		//カットイン終了
		//コルーチン
		public IEnumerator Close()
		{
			// Passes -1 and a predicate on whether the title's exit animator is still playing.
			yield return new WaitForSecondsSkipFunc(-1f, () => title.GetComponents<TypefaceAnimator>()[1].isPlaying);
			particle.GetComponent<ParticleSystem>().Stop();
			cutinBG.GetComponent<UVScroll>().Stop();

			//タイトル
			//色を戻します
			title.GetComponent<Text>().color = Color.white;
			//処理を初期化
			title.GetComponents<TypefaceAnimator>()[0].progress = 0.0f;
			// Both title animators go back to zero progress so the next cut-in replays them from
			// the start.
			title.GetComponents<TypefaceAnimator>()[1].progress = 0.0f;
			//ポディじょんを開始位置に
			title.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0.0f, 220.0f, 0.0f);
			// Undoes PlayUnit's collapse of the panel to zero height and its Y rotation.
			cutinBG.GetComponent<RectTransform>().localScale = new Vector3(1.0f, 1.0f, 1.0f);
			cutinBG.GetComponent<RectTransform>().localEulerAngles = Vector3.zero;
			//画像
			cutinGrp.GetComponent<Image>().color = Color.white;
			//開始位置をセンターに
			cutinGrp.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0.0f, 0.0f, 50.0f);
			text2.GetComponents<TypefaceAnimator>()[0].progress = 0.0f;
			text2.GetComponents<TypefaceAnimator>()[1].progress = 0.0f;

			// Laser speed goes back to -3, the value for divisions below 3. In the loops that
			// follow, image and script are the list elements, which shadow the fields of the same
			// names, and entries already destroyed are skipped.
			laser[0].material.SetFloat("_X_speed", -3f);

			//黒幕パネルイメージを消したい
			if (images != null)
				foreach (var image in images)
					if (image)
						Destroy(image);

			//スクリプトＢＯＸを消したい
			if (scripts != null)
				foreach (var script in scripts)
					if (script)
						Destroy(script);

			// スキップ コルーチン停止
			if (clickSkip != null)
			{
				// Stopped here so a watcher left from this cut-in cannot start Close again.
				StopCoroutine(clickSkip);
				clickSkip = null;
			}

			cutinUnit.SetActive(false);
			cutinGrp.SetActive(false);
			title.SetActive(false);

			// Cleared only after every reset, so the next cut-in starts from the initial pose.
			isPlay = false;

			float exec_val = Time.realtimeSinceStartup - exec_time;
			Debug.Log("<color=#008844>＋カットイン終了--[処理時間：" + exec_val.ToString("0.00000") + "]</color>");

		}

		// クリックスキップ
		private IEnumerator ClickSkip()
		{
			// Checks once per frame; the loop ends by itself if Close clears isPlay first.
			while (isPlay)
			{
				// クリックチェック
				if (Input.GetMouseButtonUp(0))
				{
					isPlay = false;
					Debug.Log("カットイン クリック スキップ");
					// Jumps every running DOTween tween to its end, not only this component's.
					DOTween.CompleteAll();

					// Only active text has its animators forced to full progress.
					if (title.activeSelf)
					{
						title.GetComponents<TypefaceAnimator>()[0].progress = 1.0f;
						title.GetComponents<TypefaceAnimator>()[1].progress = 1.0f;
					}

					if (text2.activeSelf)
					{
						text2.GetComponents<TypefaceAnimator>()[0].progress = 1.0f;
						text2.GetComponents<TypefaceAnimator>()[1].progress = 1.0f;
					}
					StartCoroutine(Close());
					break;
				}
				yield return null;
			}
		}

		// Use this for initialization
		void Start()
		{

		}

		// Update is called once per frame
		void Update()
		{

		}

		/// <summary>
		/// Start, centre and exit x of the script text for a division, mirrored across x = 0 for
		/// divisions of 3 and above.
		/// </summary>
		private class CutinScriptData
		{
			public string script;
			public Vector2 start; //開始ポジション
			public Vector2 middle; //ストッピングポジション
			public Vector2 end; //終了ポジション
			public int xoffset;//x軸の変化量

			public CutinScriptData(string s, int d)
			{
				script = s;
				if (d < 3)
				{
					start = new Vector2(960, -88);
					middle = new Vector2(0, -88);
					end = new Vector2(-2560, -88);
					xoffset = -200;
				}
				else
				{
					start = new Vector2(-960, -88);
					middle = new Vector2(0, -88);
					end = new Vector2(2560, -88);
					xoffset = 200;
				}
			}
		}

		//画像データ以外の情報を集約
		private class CutinUnitData
		{
			/// <summary>
			/// 1 keeps the sprite as drawn; -1 mirrors it.
			/// </summary>
			public int flip; //画像の左右判定
			public Vector2 start; //開始ポジション
			public Vector2 middle; //ストッピングポジション
			public Vector2 end; //終了ポジション
			public int xoffset;//x軸の変化量

			public CutinUnitData(int d, int y)
			{
				SetPosition(d, y);
			}

			private void SetPosition(int d, int yo)
			{
				// Divisions below 3 enter from the right and leave left; the others enter from the
				// left and leave right, at the same y yo throughout.
				if (d < 3)
				{
					flip = 1;
					start = new Vector2(640, yo);
					middle = new Vector2(0, yo);
					end = new Vector2(-1792, yo);
					xoffset = -200;
				}
				else
				{
					flip = -1;
					start = new Vector2(-640, yo);
					middle = new Vector2(0, yo);
					end = new Vector2(1792, yo);
					xoffset = 200;
				}
			}
		}
	}
}
