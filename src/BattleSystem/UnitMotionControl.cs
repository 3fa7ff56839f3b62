/*
 * Drives one battle unit's sprite on screen. It places the unit for an action or a standby lineup
 * and runs looping idle scale tweens. It plays short reaction motions, death and revival
 * sequences, and spawns damage numbers, skill plates, ailment particles and effect particles.
 * Reaction motions raise the shared view.isAction counter and lower it when their tween completes.
 * ClickSkip polls input while that counter is above zero, completes tweens early and sets isSkip,
 * which the waits in Dead and Resuscitation read. ActionInit must run before Panel, ViewPanels or
 * Recovery plates, because those read actionCode. ActionInit also starts WaitClick, which later
 * hides the unit and destroys its spawned particles.
 */
using CoreSystem;
using CoreSystem.SoundManager;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;


namespace BattleSystem
{

    // //戦闘ユニット用制御モジュール
    public class UnitMotionControl : MonoBehaviour
    {
        /// <summary>
        /// Division (group) index, set from btldiv in CtrlInit or ac.division in ActionInit and
        /// exposed as D; it is combined with U as D * 6 + U to index the damage and plate views.
        /// </summary>
        private int divs;

        /// <summary>
        /// Slot inside the division. ActionInit folds it into 0 to 5, and it indexes order,
        /// multiPos and the legion and layerOrder lists of UnitSpriteControl.
        /// </summary>
        private int unit;

        /// <summary>
        /// Copied from ud.unitDatas.size in CtrlInit and read only through S.
        /// </summary>
        private int size;

        // //ユニット画像表示用コントロール
        public UnitSpriteControl ctrlSprite;

        // //射点を見るのが基本の射線（非表示設定可）
        public GameObject guideBeacon;

        // //ダメージ表示用のプレファブ
        public List<GameObject> damageTextPrefab;

        // //スキル名表示用のプレファブ
        public GameObject skillPanelPrefab;

        // //ユニットデータ
        public DataSet.UnitData unitdata;

        // //状態変移を映すモーションコントロールスプライト
        [HideInInspector]
        public UnitSpriteCode _code;

        // //各射点用座標一覧
        public List<Transform> guideBeacons;

        // //各状態異常パーティクル一覧
        public List<GameObject> ailmentPrefab;

        // //表示中の状態異常パーティクル
        private List<GameObject> ailment;

        private List<GameObject> effect;

        /// <summary>
        /// Handle to a pending TweenStop coroutine, kept so Normal can cancel it before queuing
        /// another.
        /// </summary>
        private Coroutine tweenStop;

        [HideInInspector]
        public int isMode;

        // //最大拡大率
        [SerializeField]
        private Vector2 _max = new Vector2(0.95f, 1.05f);

        // //対象最短速度（通常）
        [SerializeField]
        private float _timemin = 2.5f;

        // //対象最長速度（通常）
        [SerializeField]
        private float _timemax = 3.5f;

        // //処理中のモーションのタイプ
        [SerializeField]
        private string state;

        // //戦闘中画面のコントロール
        public BattleView view;

        // //効果
        [SerializeField]
        private List<GameObject> effectList;

        //戦闘計算結果コントロール
        public BattleCalc calc;

        /// <summary>
        /// Renderer that every motion works on: tweens move and scale sprite.transform, while
        /// placement code moves this.transform; material, sortingOrder and flipX are also switched
        /// per state.
        /// </summary>
        public SpriteRenderer sprite;

        // //行動情報
        private ActionCode actionCode;

        // //開幕時標準位置
        public Vector3 defaultStandbyPosition;

        // //単体位置(base)
        private List<Vector3> singlePos;

        // //全体位置(base)
        private List<Vector3> multiPos;

        // //表示位置設定
        private Vector3 defaultPosition;

        // //表示優先度基準
        private List<int> order;

        // //待機状態設定
        public bool isClick;

        // //共通モーションコルーチン処理
        private Coroutine unitMotion;

        /// <summary>
        /// Set true when Recovery finishes; within this class it is otherwise only written to the
        /// log.
        /// </summary>
        [HideInInspector]
        public bool recoveryEvent;

        private List<GameObject> plates = new List<GameObject>();

        // //待機状態設定（指示用）
        [HideInInspector]
        public bool waiting = true;

        // //モーション中かどうか
        [HideInInspector]
        public bool isMotion;

        // //アニメーションクリックスキップコルーチン処理
        private Coroutine clickskip;

        // //スキップ状態
        private bool isSkip;

        // //エンカウント～開始演出パーティクル表示用
        public Transform standbyScriptBeacon;

        // //エンカウント～開始演出共通ボード
        private GameObject attackerBoard;

        // //状態異常IDとパーティクル番号の対応
        private Dictionary<string, int> enumAilment = new Dictionary<string, int>
    {
      {
        "H103",
        0
      },
      {
        "H104",
        1
      },
      {
        "H105",
        2
      },
      {
        "H106",
        3
      },
      {
        "H107",
        4
      },
      {
        "H108",
        5
      },
      {
        "H109",
        6
      },
      {
        "H110",
        7
      },
      {
        "H111",
        8
      },
      {
        "H112",
        9
      },
      {
        "H114",
        10
      },
      {
        "H115",
        11
      }
    };

        /// <summary>
        /// Read-only views of divs, unit and size. For example, division 1, unit 2 gives the flat
        /// index 1 * 6 + 2 = 8 passed to DamageView.Init and PlateView.Init.
        /// </summary>
        public int D => this.divs;

        public int U => this.unit;

        public int S => this.size;

        /// <summary>
        /// Gives fresh ailment and effectList lists and replaces standbyScriptBeacon with the child
        /// named "SkillPanel". StandbyScriptView reads that transform's position, so it needs Start
        /// to have run and the child to exist.
        /// </summary>
        private void Start()
        {
            this.ailment = new List<GameObject>();
            this.effectList = new List<GameObject>();
            this.standbyScriptBeacon = this.transform.Find("SkillPanel");
        }


        /// <summary>
        /// Clones board under parent and keeps it inactive while it is set up and renamed. It then
        /// moves it to sibling index 0, so it sits first among parent's children, and starts its
        /// EncountView coroutine on this component. That coroutine stops if this object is disabled
        /// or destroyed. script needs at least one entry, because script[0] names the board.
        /// </summary>
        public void StandbyScriptView(GameObject board, GameObject parent, Camera viewCamera, List<string> script)
        {
            this.attackerBoard = UnityEngine.Object.Instantiate<GameObject>(board, parent.transform);
            this.attackerBoard.SetActive(false);
            CDebug.Logx(CDEnum.BTL, "standbyScriptBeacon(" + this.gameObject.name + ")=" + this.standbyScriptBeacon.transform.position.ToString());
            this.attackerBoard.GetComponent<AttackScript>().Init(viewCamera, parent, this.standbyScriptBeacon, new Vector2(0.0f, 25f), this.view);
            // Format is given no arguments, so the name is the literal "ES :" followed by
            // script[0].
            this.attackerBoard.GetComponent<AttackScript>().name = string.Format("ES :" + script[0], Array.Empty<object>());
            this.attackerBoard.transform.SetSiblingIndex(0);
            this.attackerBoard.gameObject.SetActive(true);
            StartCoroutine(this.attackerBoard.GetComponent<AttackScript>().EncountView(script));
        }

        private void Update()
        {
        }

        public void SetMaterial(Material mat)
        {
            this.sprite.material = mat;
        }

        /// <summary>
        /// Stores the view and calc references and the unit's identity. unit comes from ud.location
        /// without a range check, so it must be a valid index for the legion and layerOrder lists
        /// that StandbyInit reads.
        /// </summary>
        public void CtrlInit(
            int btldiv,
            DataSet.UnitData ud,
            Sprite sp,
            UnitSpriteControl upc,
            BattleView bv,
            BattleCalc bc)
        {
            this.view = bv;
            this.calc = bc;
            this.divs = btldiv;
            this.unit = ud.location;
            this.size = ud.unitDatas.size;
            this.unitdata = ud;
            this.sprite.sprite = sp;
        }

        /// <summary>
        /// Rebuilds the action layout tables on each call. singlePos[0] is the spot for a single
        /// placement and singlePos[1] the spot for a protect placement. multiPos holds six slots in
        /// two columns: slots 0 to 2 at x 3 to 5, and slots 3 to 5 at x 7 to 9, each stepping y
        /// from 3 down to -1. In order, lower rows get higher sorting values and so draw in front,
        /// and the second column sits 10 above the first column on the same row.
        /// </summary>
        private void SetPositon()
        {
            this.singlePos = new List<Vector3>()
      {
        new Vector3(2.5f, 0.0f, -4f),
        new Vector3(5.5f, 0.0f, -3f)
      };
            this.multiPos = new List<Vector3>()
      {
        new Vector3(3f, 3f, 0.0f),
        new Vector3(4f, 1f, 0.0f),
        new Vector3(5f, -1f, 0.0f),
        new Vector3(7f, 3f, 0.0f),
        new Vector3(8f, 1f, 0.0f),
        new Vector3(9f, -1f, 0.0f)
      };
            this.order = new List<int>()
      {
        -60,
        -40,
        -20,
        -50,
        -30,
        -10
      };
        }

        /// <summary>
        /// Lays the unit out for one action. It picks the slot, material and position, sets facing
        /// from ac.num and ac.friendlyFire, records defaultPosition, and restarts the WaitClick
        /// reset coroutine. Example: locate 8 folds to unit 2; for a ranged area action that is
        /// placed at multiPos[2] = (5, -1, 0) with sortingOrder -20 + 1 = -19.
        /// </summary>
        public void ActionInit(DataSet.UnitData ud, ActionCode ac, Sprite sp)
        {
            this.SetPositon();
            this.actionCode = ac;
            this.unitdata = ud;
            // Locates 6 to 11 map onto the same slots 0 to 5 as locates 0 to 5.
            this.unit = ac.locate > 5 ? ac.locate - 6 : ac.locate;
            this.divs = ac.division;
            this.sprite.sprite = sp;
            this.sprite.sortingOrder = this.order[this.unit];
            this.sprite.material = this.ctrlSprite.shederMaterialList[0];
            CDebug.Logx(CDEnum.BTL, "開幕継続：" + ac.dawn.ToString());
            // A single placement is used when the action is type 0 or not ranged and dawn is
            // false; all other cases use the slot's multi position.
            if ((ac.type == 0 || !ac.range) && !ac.dawn)
            {
                if (ac.protect)
                {
                    // A protecting unit takes the second single spot at order -100, behind every
                    // slot order in the table.
                    this.transform.position = this.singlePos[1];
                    this.sprite.sortingOrder = -100;
                }
                else
                {
                    this.transform.position = this.singlePos[0];
                    this.sprite.sortingOrder = this.order[this.unit] + 1;
                }
            }
            else
            {
                // The +1 puts the sprite just above its slot's base order.
                this.transform.position = this.multiPos[this.unit];
                this.sprite.sortingOrder = this.order[this.unit] + 1;
            }
            CDebug.Logx(CDEnum.BTL, this.calc.battleDivision[this.divs].unit[this.unit]?.ToString() + "の表示順序：" + this.sprite.sortingOrder.ToString() + "/" + this.order[this.unit].ToString());
            // The string arrays and the reused localScale variable below only build log text;
            // localScale also carries position vectors as scratch.
            CDebugLogset cd12 = CDEnum.BTL;
            string[] strArray1 = new string[6];
            strArray1[0] = "表示位置設定 num=";
            strArray1[1] = ac.num.ToString();
            strArray1[2] = " ac.friendlyFire=";
            strArray1[3] = ac.friendlyFire.ToString();
            strArray1[4] = " Scale.x=";
            string[] strArray2 = strArray1;
            int index1 = 5;
            Vector3 localScale = this.guideBeacon.transform.localScale;
            string str1 = localScale.x.ToString();
            strArray2[index1] = str1;
            string message1 = string.Concat(strArray1);
            CDebug.Logx(cd12, message1);
            // The beacon scale is reset first, so any ScaleFlip below starts from unit scale on
            // every action instead of from the previous action's scale.
            this.guideBeacon.transform.localScale = new Vector3(1f, 1f, 1f);
            // There are four cases. With num above 17 and no friendlyFire, the position and the
            // sprite flip. With num above 17 and friendlyFire, only the guide beacon flips and the
            // sprite stays unflipped. With num of 17 or less and friendlyFire, the position,
            // beacon and sprite all flip. Otherwise nothing flips.
            if (ac.num > 17)
            {
                if (!ac.friendlyFire)
                {
                    this.transform.PositionFlip(true, false, false);
                    this.sprite.flipX = true;
                    CDebug.Logx(CDEnum.BTL, "敵軍側通常攻撃");
                }
                else
                {
                    this.guideBeacon.transform.ScaleFlip(true, false, false);
                    this.sprite.flipX = false;
                    CDebugLogset cd13 = CDEnum.BTL;
                    string message2 = "敵軍側友軍攻撃:";
                    localScale = this.guideBeacon.transform.localScale;
                    string str2 = localScale.x.ToString();
                    string message3 = message2 + str2;
                    CDebug.Logx(cd13, message3);
                }
            }
            else if (ac.friendlyFire)
            {
                this.transform.PositionFlip(true, false, false);
                this.guideBeacon.transform.ScaleFlip(true, false, false);
                this.sprite.flipX = true;
                CDebugLogset cd14 = CDEnum.BTL;
                string message4 = "自軍側友軍攻撃:";
                localScale = this.guideBeacon.transform.localScale;
                string str3 = localScale.x.ToString();
                string message5 = message4 + str3;
                CDebug.Logx(cd14, message5);
            }
            else
            {
                this.sprite.flipX = false;
                CDebug.Logx(CDEnum.BTL, "自軍側通常攻撃");
            }
            // This is captured after the flips, so Dead, Resuscitation and WaitClick return the
            // sprite to its final placed spot.
            this.defaultPosition = this.sprite.transform.position;
            CDebugLogset cd15 = CDEnum.BTL;
            string[] strArray3 = new string[6];
            strArray3[0] = "戦闘ユニット初期化[";
            strArray3[1] = ac.division.ToString();
            strArray3[2] = "組";
            strArray3[3] = this.unit.ToString();
            strArray3[4] = "番] Pos=";
            string[] strArray4 = strArray3;
            int index2 = 5;
            localScale = this.transform.position;
            string str4 = localScale.ToString();
            strArray4[index2] = str4;
            string message6 = string.Concat(strArray3);
            CDebug.Logx(cd15, message6);
            CDebugLogset cd16 = CDEnum.BTL;
            string str5 = "\u3000└─＞ Beacon.Damage.pos=";
            // guideBeacons[0] is the anchor that ViewDamage and RecoveryHeal hand to DamageView.
            localScale = this.guideBeacons[0].position;
            string str6 = localScale.ToString();
            string message7 = str5 + str6;
            CDebug.Logx(cd16, message7);
            // Any earlier WaitClick is stopped, so each unit has at most one pending; the null
            // test that follows therefore always starts a new one.
            if (this.unitMotion != null)
            {
                StopCoroutine(this.unitMotion);
                this.unitMotion = null;
            }
            CDebug.Logx(CDEnum.BTL, "ユニット待機：" + this.unitMotion?.ToString() + " view.isClick=" + this.view.isClick.ToString());
            if (this.unitMotion == null)
                this.unitMotion = StartCoroutine(this.WaitClick());
            this.waiting = false;
        }

        /// <summary>
        /// Dominion 0 keeps the default facing; any other value mirrors both the sprite and the
        /// position.
        /// </summary>
        private void EnemyFlip()
        {
            if (this.unitdata.dominion == 0)
                return;
            this.sprite.flipX = true;
            this.transform.PositionFlip(true, false, false);
        }

        /// <summary>
        /// Places a unit in the standby lineup. leg 2 or 3 picks that legion table, and any other
        /// value falls back to legion1. Unlike ActionInit, it does not record defaultPosition or
        /// start WaitClick.
        /// </summary>
        public void StandbyInit(
            int btldiv,
            DataSet.UnitData ud,
            Sprite sp,
            UnitSpriteControl upc,
            BattleView bv,
            BattleCalc bc,
            int leg)
        {
            CDebug.Logx(CDEnum.BTL, "待機ユニット初期化[" + btldiv.ToString() + "組" + ud.location.ToString() + "番]　名称：" + ud.unique);
            this.CtrlInit(btldiv, ud, sp, upc, bv, bc);
            switch (leg)
            {
                case 2:
                    this.transform.position = upc.legion2[this.unit];
                    break;
                case 3:
                    this.transform.position = upc.legion3[this.unit];
                    break;
                default:
                    this.transform.position = upc.legion1[this.unit];
                    break;
            }
            this.sprite.sortingOrder = upc.layerOrder[this.U];
            this.EnemyFlip();
        }

        public void SetLocate(int locate, bool Intercept)
        {
        }

        /// <summary>
        /// Waits through WaitForSecondsSkipFunc with a -1 duration and a predicate on
        /// view.isAction. It then kills the sprite transform's tweens and resets the scale,
        /// freezing the idle loop that Normal started.
        /// </summary>
        private IEnumerator TweenStop()
        {
            UnitMotionControl unitMotionControl = this;
            yield return new WaitForSecondsSkipFunc(-1f, () => unitMotionControl.view.isAction > 0);
            unitMotionControl.sprite.transform.DOKill();
            unitMotionControl.sprite.transform.localScale = Vector3.one;
            unitMotionControl.state = "Stop";
        }

        /// <summary>
        /// Starts the idle breathing loop and picks a state material. Tweens are created only when
        /// state is not already "Normal", so repeated calls do not stack loops. Each call draws one
        /// random duration between _timemin and _timemax, for example 3.0 s, which drives X toward
        /// 0.95 and Y toward 1.05 with an endless yoyo.
        /// </summary>
        public void Normal(bool fear = false)
        {
            CDebug.Logx(CDEnum.BTL, "通常待機モーション：" + this.unitdata.unique);
            if (this.state != "Normal")
            {
                CDebug.Logx(CDEnum.BTL, "ノーマルモーション");
                float duration = UnityEngine.Random.Range(this._timemin, this._timemax);
                this.sprite.transform.localScale = Vector3.one;
                this.sprite.transform.DOScaleX(this._max.x, duration).SetEase<Tweener>(Ease.InOutQuad).SetLoops<Tweener>(-1, LoopType.Yoyo);
                this.sprite.transform.DOScaleY(this._max.y, duration).SetEase<Tweener>(Ease.InOutSine).SetLoops<Tweener>(-1, LoopType.Yoyo);
                this.state = "Normal";
            }
            // Materials are chosen in priority order. H115 or calc.theWorld uses 7 and also queues
            // a freeze. Then H114 uses 6, H106_2 uses 5, H104_2 uses 4 and H103 uses 8. If none
            // applies, the base material 0 is used unless fear is set, in which case the current
            // material, such as Crisis's 9, is kept.
            if (this.unitdata.work.CHECK_H115 || this.calc.theWorld)
            {
                this.sprite.material = this.ctrlSprite.shederMaterialList[7];
                // The pending freeze is cancelled first, so only one TweenStop waits at a time.
                if (!this.tweenStop.IsNull())
                {
                    this.StopCoroutine(this.tweenStop);
                    this.tweenStop = null;
                }
                this.tweenStop = this.StartCoroutine(this.TweenStop());
            }
            else if (this.unitdata.work.CHECK_H114)
                this.sprite.material = this.ctrlSprite.shederMaterialList[6];
            else if (this.unitdata.work.CHECK_H106_2)
                this.sprite.material = this.ctrlSprite.shederMaterialList[5];
            else if (this.unitdata.work.CHECK_H104_2)
                this.sprite.material = this.ctrlSprite.shederMaterialList[4];
            else if (this.unitdata.work.CHECK_H103)
                this.sprite.material = this.ctrlSprite.shederMaterialList[8];
            else if (!fear)
                this.sprite.material = this.ctrlSprite.shederMaterialList[0];
        }

        public void Stop()
        {
            CDebug.Logx(CDEnum.BTL, "停止モーション：" + this.unitdata.unique);
            // This kills tweens targeting the sprite's transform; the scale is then reset directly
            // below.
            DOTween.Kill(this.sprite.transform);
            this.sprite.transform.localScale = Vector3.one;
            this.state = "Stop";
        }

        /// <summary>
        /// Shakes the sprite for time seconds while isAction is held raised. Separately, a color
        /// sequence tints the sprite red for 0.1 s, holds it for time, and then fades it back to
        /// white over 0.1 s; that sequence is not counted in isAction. The ClickSkip poller is
        /// restarted, so each unit has one.
        /// </summary>
        public void Hit(float time)
        {
            CDebug.Logx(CDEnum.BTL, "ヒットモーション：" + this.unitdata.unique);
            this.state = "Hit";
            this.isSkip = false;
            ++this.view.isAction;
            // The OnComplete decrement balances the increment above. ClickSkip's DOComplete
            // finishes the shake and fires it, so a skipped hit still releases the counter.
            this.sprite.transform.DOShakePosition(time, 0.1f, 50, 120f).OnComplete<Tweener>(() => --this.view.isAction);
            DOTween.Sequence().Append(this.sprite.DOColor(new Color(1f, 0.0f, 0.0f), 0.1f)).AppendInterval(time).Append(this.sprite.DOColor(new Color(1f, 1f, 1f), 0.1f));
            if (!this.clickskip.IsNull())
                this.StopCoroutine(this.clickskip);
            this.clickskip = this.StartCoroutine(this.ClickSkip(false));
        }

        /// <summary>
        /// Records the current spot as defaultPosition. It then slides the sprite by move on x
        /// relative to where it is, easing out over time, with the parry sound and, when particles
        /// are enabled, commonPrefab[0] at the Hit beacon.
        /// </summary>
        public void Parrying(float time, float move)
        {
            this.defaultPosition = this.sprite.transform.position;
            CDebug.Logx(CDEnum.BTL, "パリング(ブロック)モーション：" + this.unitdata.unique + " 移動値：" + move.ToString());
            this.state = "Parry";
            this.isSkip = false;
            ++this.view.isAction;
            SoundManager5.Instance.PlaySound(string.Empty, "effectaudio/" + DataSetDef.STR_BATTLE_SOUNDS[6]);
            if (this.view.particle)
                this.StartCoroutine(this.PlayParticle(this.ctrlSprite.commonPrefab[0], string.Empty, Beacon.Hit));
            this.sprite.transform.DOMoveX(move, time, false).SetRelative<TweenerCore<Vector3, Vector3, VectorOptions>>().SetEase<TweenerCore<Vector3, Vector3, VectorOptions>>(Ease.OutQuart).OnComplete<TweenerCore<Vector3, Vector3, VectorOptions>>(() => --this.view.isAction);
            if (!this.clickskip.IsNull())
                this.StopCoroutine(this.clickskip);
            this.clickskip = this.StartCoroutine(this.ClickSkip(false));
        }

        /// <summary>
        /// Records the spot, plays the evade sound and shakes only along x with strength 0.25. The
        /// particle prefab depends on the side: a unit at x &gt; 0 uses commonPrefab[1], otherwise
        /// commonPrefab[2].
        /// </summary>
        public void Evade(float time)
        {
            this.defaultPosition = this.sprite.transform.position;
            CDebug.Logx(CDEnum.BTL, "イベイドモーション：" + this.unitdata.unique);
            this.state = "Avoid";
            this.isSkip = false;
            ++this.view.isAction;
            SoundManager5.Instance.PlaySound(string.Empty, "effectaudio/" + DataSetDef.STR_BATTLE_SOUNDS[5]);
            if (this.view.particle)
                this.StartCoroutine(this.PlayParticle(this.ctrlSprite.commonPrefab[this.transform.position.x > 0.0f ? 1 : 2], string.Empty, Beacon.Hit));
            this.sprite.transform.DOShakePosition(time, new Vector3(0.25f, 0.0f, 0.0f), 50, 90f).OnComplete<Tweener>(() => --this.view.isAction);
            if (!this.clickskip.IsNull())
                this.StopCoroutine(this.clickskip);
            this.clickskip = this.StartCoroutine(this.ClickSkip(false));
        }

        /// <summary>
        /// Material 9 stays on the sprite after the shake ends. A later Normal(fear: true) with no
        /// ailment flags keeps it instead of restoring material 0.
        /// </summary>
        public void Crisis(float time)
        {
            this.defaultPosition = this.sprite.transform.position;
            CDebug.Logx(CDEnum.BTL, "恐慌モーション：" + this.unitdata.unique);
            this.state = "Crisis";
            this.isSkip = false;
            ++this.view.isAction;
            this.sprite.material = this.ctrlSprite.shederMaterialList[9];
            SoundManager5.Instance.PlaySound(string.Empty, "effectaudio/" + DataSetDef.STR_BATTLE_SOUNDS[15]);
            if (this.view.particle)
                this.StartCoroutine(this.PlayParticle(this.ctrlSprite.commonPrefab[3], string.Empty, Beacon.Hit));
            this.sprite.transform.DOShakePosition(time, 0.05f, 50, 120f).OnComplete<Tweener>(() => --this.view.isAction);
            if (!this.clickskip.IsNull())
                this.StopCoroutine(this.clickskip);
            this.clickskip = this.StartCoroutine(this.ClickSkip(false));
        }

        /// <summary>
        /// Starts the same kind of scale loop as Normal, but without resetting the scale or
        /// checking state, and without touching isAction. Because state becomes "Heal", the next
        /// Normal call will create its own tweens again.
        /// </summary>
        public void Heal()
        {
            CDebug.Logx(CDEnum.BTL, "回復モーション：" + this.unitdata.unique);
            this.state = "Heal";
            float duration = UnityEngine.Random.Range(this._timemin, this._timemax);
            this.sprite.transform.DOScaleX(this._max.x, duration).SetEase<Tweener>(Ease.InOutQuad).SetLoops<Tweener>(-1, LoopType.Yoyo);
            this.sprite.transform.DOScaleY(this._max.y, duration).SetEase<Tweener>(Ease.InOutSine).SetLoops<Tweener>(-1, LoopType.Yoyo);
        }

        /// <summary>
        /// Death sequence scaled by view.xWait; with xWait 1 it is a 0.5 s pause, a 1 s tint fade,
        /// then a 1.5 s shake, squash and dissolve, about 3 s in all. It starts a full ClickSkip,
        /// which completes every running DOTween tween when a key is pressed, and each wait is
        /// given a predicate on isSkip.
        /// </summary>
        public IEnumerator Dead()
        {
            UnitMotionControl unitMotionControl = this;
            CDebug.Logx(CDEnum.BTL, "死亡モーション：" + unitMotionControl.unitdata.unique);
            unitMotionControl.isSkip = false;
            unitMotionControl.state = "Dead";
            if (!unitMotionControl.clickskip.IsNull())
                unitMotionControl.StopCoroutine(unitMotionControl.clickskip);
            unitMotionControl.clickskip = unitMotionControl.StartCoroutine(unitMotionControl.ClickSkip(true));
            yield return new WaitForSecondsSkipFunc(0.5f * unitMotionControl.view.xWait, () => !unitMotionControl.isSkip);
            unitMotionControl.sprite.material = unitMotionControl.ctrlSprite.shederMaterialList[2];
            unitMotionControl.sprite.material.DOFloat(1f, "_StrongTintFade", 1f * unitMotionControl.view.xWait);
            yield return new WaitForSecondsSkipFunc(1f * unitMotionControl.view.xWait, () => !unitMotionControl.isSkip);
            SoundManager5.Instance.PlaySound(string.Empty, "effectaudio/" + DataSetDef.STR_BATTLE_SOUNDS[8]);
            unitMotionControl.sprite.transform.DOShakePosition(1f * unitMotionControl.view.xWait, 0.1f, 35, 120f);
            unitMotionControl.sprite.transform.DOScaleY(0.1f, 1.25f * unitMotionControl.view.xWait).SetEase<Tweener>(Ease.OutQuad);
            unitMotionControl.sprite.material.DOFloat(0.0f, "_SourceGlowDissolveFade", 1f * unitMotionControl.view.xWait);
            yield return new WaitForSecondsSkipFunc(1.5f * unitMotionControl.view.xWait, () => !unitMotionControl.isSkip);
            // Any unfinished transform tweens are forced to their end here, so they cannot
            // overwrite the position and scale reset below.
            unitMotionControl.sprite.transform.DOComplete();
            // Ailment particles are only deactivated, not destroyed, so Resuscitation can switch
            // the same objects back on.
            foreach (GameObject gameObject in unitMotionControl.ailment)
                gameObject.SetActive(false);
            unitMotionControl.sprite.enabled = false;
            unitMotionControl.sprite.transform.position = unitMotionControl.defaultPosition;
            unitMotionControl.sprite.transform.localScale = Vector3.one;
        }

        /// <summary>
        /// Revival sequence. The sprite starts at half height and hidden, reappears after 0.25 *
        /// xWait, and gets the heal-circle particle with sound 3 at the Bottom beacon. It switches
        /// to material 3 and grows back to full height, and the coroutine waits for that tween to
        /// finish before jumping and fading the glow. It ends back on material 0 at defaultPosition
        /// with ailment particles active.
        /// </summary>
        public IEnumerator Resuscitation()
        {
            UnitMotionControl unitMotionControl = this;
            CDebug.Logx(CDEnum.BTL, "蘇生モーション：" + unitMotionControl.unitdata.unique);
            unitMotionControl.sprite.transform.localScale = new Vector3(1f, 0.5f, 1f);
            unitMotionControl.isSkip = false;
            unitMotionControl.state = "Resuscitation";
            if (!unitMotionControl.clickskip.IsNull())
                unitMotionControl.StopCoroutine(unitMotionControl.clickskip);
            unitMotionControl.clickskip = unitMotionControl.StartCoroutine(unitMotionControl.ClickSkip(true));
            // The effect asset is loaded before the first wait; when particles are off it is
            // loaded but not used.
            GameObject obj = AssetLoad.Load<GameObject>("particle@PRIVORA_healCircle");
            yield return new WaitForSecondsSkipFunc(0.25f * unitMotionControl.view.xWait, () => !unitMotionControl.isSkip);
            unitMotionControl.sprite.enabled = true;
            if (unitMotionControl.view.particle)
                unitMotionControl.StartCoroutine(unitMotionControl.PlayParticle(obj, DataSetDef.STR_BATTLE_SOUNDS[3], Beacon.Bottom));
            unitMotionControl.sprite.material = unitMotionControl.ctrlSprite.shederMaterialList[3];
            yield return unitMotionControl.sprite.transform.DOScaleY(1f, 0.5f * unitMotionControl.view.xWait).SetEase<Tweener>(Ease.OutQuad).WaitForCompletion();
            // A single jump of height 1 that lands where it started; its 0.4 s length is not
            // scaled by xWait.
            unitMotionControl.sprite.transform.DOJump(unitMotionControl.sprite.transform.position, 1f, 1, 0.4f).SetEase<Sequence>(Ease.Linear);
            unitMotionControl.sprite.material.DOFloat(3f, "_DirectionalGlowFadeFade", 1.25f * unitMotionControl.view.xWait);
            yield return new WaitForSecondsSkipFunc(1.5f * unitMotionControl.view.xWait, () => !unitMotionControl.isSkip);
            unitMotionControl.sprite.transform.DOComplete();
            unitMotionControl.sprite.material = unitMotionControl.ctrlSprite.shederMaterialList[0];
            unitMotionControl.sprite.transform.position = unitMotionControl.defaultPosition;
            foreach (GameObject gameObject in unitMotionControl.ailment)
                gameObject.SetActive(true);
        }

        /// <summary>
        /// Plays Dead and then Resuscitation as nested coroutines, each awaited in full, and then
        /// shows a plate and a heal number. The plate goes through ViewPanels, which reads
        /// actionCode.range, so ActionInit must have run first.
        /// </summary>
        public IEnumerator Recovery(
            int type,
            int val,
            Camera cam,
            GameObject dammageParent,
            GameObject panelParent,
            string life)
        {
            UnitMotionControl unitMotionControl = this;
            CDebug.Logx(CDEnum.BTL, "再生モーション：" + unitMotionControl.unitdata.unique + " / recoveryEvent=" + unitMotionControl.recoveryEvent.ToString());
            yield return unitMotionControl.StartCoroutine(unitMotionControl.Dead());
            yield return new WaitForSecondsSkipFunc(0.25f * unitMotionControl.view.xWait, () => !unitMotionControl.isSkip);
            yield return unitMotionControl.StartCoroutine(unitMotionControl.Resuscitation());
            CDebug.Logx(CDEnum.BTL, "再生モーション終了：" + unitMotionControl.unitdata.unique);
            unitMotionControl.recoveryEvent = true;
            if (unitMotionControl.view.viewPlate)
            {
                // "Revive" shows plate J022 and any other life shows J021, both in the defense
                // group (m 1). c is -1, so the offset is negative, for example -30 when not
                // ranged.
                if (life == "Revive")
                    unitMotionControl.ViewPanels(type, "J022", -1, 1, cam, panelParent);
                else
                    unitMotionControl.ViewPanels(type, "J021", -1, 1, cam, panelParent);
            }
            unitMotionControl.RecoveryHeal(val, cam, dammageParent);
        }

        /// <summary>
        /// Polls input once per frame while view.isAction is above zero. On the first key or click,
        /// full completes every DOTween tween with callbacks; otherwise it completes only this
        /// sprite's transform tweens. It then sets isSkip and ends. It also ends without skipping
        /// as soon as the counter reaches zero.
        /// </summary>
        public IEnumerator ClickSkip(bool full = false)
        {
            UnitMotionControl unitMotionControl = this;
            while (unitMotionControl.view.isAction > 0)
            {
                if (UnityEngine.Input.anyKeyDown)
                {
                    CDebug.Logx(CDEnum.BTL, "<b>" + unitMotionControl.unitdata.unique + "のクリック スキップ！！</b> full=" + full.ToString());
                    if (full)
                        DOTween.CompleteAll(true);
                    else
                        unitMotionControl.sprite.transform.DOComplete();
                    unitMotionControl.isSkip = true;
                    break;
                }
                yield return null;
            }
        }

        /// <summary>
        /// Spawns obj as a child of this unit, holds it for its particle duration and then destroys
        /// it. The wait defaults to 3 s and is replaced by the main duration of a ParticleSystem on
        /// the root, or else of the first one found in its children. The wait is in real time
        /// scaled by xWait, so duration 2 with xWait 0.5 holds it for 1 s.
        /// </summary>
        public IEnumerator PlayParticle(
            GameObject obj,
            string sound,
            Beacon beacon,
            Transform vec = null)
        {
            UnitMotionControl unitMotionControl = this;
            // Unity's bool conversion treats a destroyed object like null, so a missing prefab
            // just ends the coroutine.
            if (!(bool)obj)
                yield break;
            else
            {
                CDebug.Logx(CDEnum.BTL, "//パーティクル再生:" + obj.name + " 効果音：" + sound + " 位置：" + vec?.ToString());
                GameObject eff = UnityEngine.Object.Instantiate<GameObject>(obj, unitMotionControl.gameObject.transform);
                float wait = 3f;
                if ((bool)eff.GetComponent<ParticleSystem>())
                {
                    CDebug.Logx(CDEnum.BTL, "ルートにParticleSystemあり:" + eff.name);
                    wait = eff.GetComponent<ParticleSystem>().main.duration;
                }
                else
                {
                    CDebug.Logx(CDEnum.BTL, "ルートにParticleSystem無し:" + eff.name);
                    if ((bool)eff.GetComponentInChildren<ParticleSystem>())
                    {
                        CDebug.Logx(CDEnum.BTL, "子にParticleSystemあり");
                        wait = eff.GetComponentInChildren<ParticleSystem>().main.duration;
                    }
                }
                // An explicit vec transform overrides the beacon; otherwise the beacon enum value
                // indexes guideBeacons.
                if (vec == null)
                    eff.transform.position = unitMotionControl.guideBeacons[(int)beacon].transform.position;
                else
                    eff.transform.position = vec.position;
                EffectData.SetSortingOrder(unitMotionControl.U, eff);
                // Tracking in effectList lets WaitClick destroy the effect if the unit is reset
                // before the wait ends.
                unitMotionControl.effectList.Add(eff);
                if (!string.IsNullOrEmpty(sound))
                    SoundManager5.Instance.PlaySound(string.Empty, "effectaudio/" + sound);
                // The measured elapsed time is only written to the log.
                float nextTime = Time.realtimeSinceStartup;
                yield return new WaitForSecondsRealtime(wait * unitMotionControl.view.xWait);
                nextTime = Time.realtimeSinceStartup - nextTime;
                CDebug.Logx(CDEnum.BTL, "--[<" + obj.name + ">パーティクル再生待ち時間(" + wait.ToString() + ")：" + nextTime.ToString("0.00000") + "]");
                unitMotionControl.effectList.Remove(eff);
                // WaitClick may already have destroyed eff, so it is checked before Destroy.
                if ((bool)eff)
                    Destroy(eff);
            }
        }

        /// <summary>
        /// Shows or hides the current ailment particles without destroying them; it does nothing
        /// before the list exists.
        /// </summary>
        public void SwitchAilmentParticle(bool b)
        {
            if (this.ailment.IsNull())
                return;
            foreach (GameObject gameObject in this.ailment)
                gameObject.SetActive(b);
        }

        /// <summary>
        /// Spawns a heal number using prefab 2, the same entry ViewDamage uses for mode "Heal". It
        /// is kept inactive until DamageView is set up, and is anchored 50 units above the damage
        /// beacon. view.damageObjects receives it, so the view can reach every spawned number.
        /// </summary>
        private void RecoveryHeal(int v, Camera cam, GameObject obj)
        {
            CDebug.Logx(CDEnum.BTL, "UnitMotionControl.RecoveryHeal() ++数値表示++");
            GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.damageTextPrefab[2], obj.transform);
            gameObject.name = string.Format("{0}組-{1}番 DM={2}", this.D, this.U, v);
            gameObject.SetActive(false);
            DamageView component = gameObject.GetComponent<DamageView>();
            CDebug.Logx(CDEnum.BTL, "guideBeacons[( int )Beacon.Damage]=" + this.guideBeacons[0]?.ToString());
            // D * 6 + U gives the unit's flat index across divisions.
            component.Init(this.D * 6 + this.U, cam, obj, this.guideBeacons[0], new Vector2(0.0f, 50f), this.view, this);
            string damage = v.ToString();
            component.SetDamage("Heal", int.Parse(damage));
            gameObject.SetActive(true);
            component.Play(string.Empty);
            this.view.damageObjects.Add(gameObject);
        }

        /// <summary>
        /// Coroutine wrapper that spawns the number at once and finishes on its first step, so
        /// callers can yield on it like the other motions.
        /// </summary>
        public IEnumerator Damage(ActionCode _ac, Camera cam, GameObject obj)
        {
            this.ViewDamage(_ac, cam, obj);
            yield break;
        }

        /// <summary>
        /// Spawns one damage or heal number for an action; it returns without spawning when
        /// _ac.value is null.
        /// </summary>
        private void ViewDamage(ActionCode _ac, Camera cam, GameObject obj)
        {
            CDebug.Logx(CDEnum.BTL, "UnitMotionControl.ViewDamage() ++数値表示++");
            if (_ac.value.IsNull())
                return;
            // The prefab is chosen this way: mode "Heal" uses prefab 2, otherwise type 0 uses
            // prefab 1 and any other type uses prefab 0.
            int index = _ac.type == 0 ? 1 : 0;
            int num = _ac.mode == "Heal" ? 2 : index;
            GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.damageTextPrefab[num], obj.transform);
            gameObject.name = string.Format("{0}組-{1}番 DM={2}", this.D, this.U, _ac.value);
            gameObject.SetActive(false);
            DamageView component = gameObject.GetComponent<DamageView>();
            CDebug.Logx(CDEnum.BTL, "guideBeacons[( int )Beacon.Damage]=" + this.guideBeacons[0]?.ToString());
            component.Init(this.D * 6 + this.U, cam, obj, this.guideBeacons[0], new Vector2(), this.view, this);
            // Trailing marker characters (&, !, #, $, %) are stripped before parsing, so "120!"
            // shows 120. Any other non-digit text makes int.Parse throw FormatException.
            string damage = _ac.value.TrimEnd('&', '!', '#', '$', '%');
            component.SetDamage(_ac.mode, int.Parse(damage));
            gameObject.SetActive(true);
            component.Play(string.Empty);
            this.view.damageObjects.Add(gameObject);
        }

        /// <summary>
        /// Shows skill plates in three groups, one frame per group: attack list (m 0), defense list
        /// (m 1), then environment list (m 2). Within a group, the first empty ID stops the rest of
        /// that group. The index is passed on so plates stack by position.
        /// </summary>
        public IEnumerator Panel(ActionCode ac, Camera cam, GameObject parent)
        {
            CDebug.Logx(CDEnum.BTL, "パネル表示[" + this.D.ToString() + "," + this.U.ToString() + "] ");
            for (int i = 0; i < 3; ++i)
            {
                List<string> panels;
                switch (i)
                {
                    case 1:
                        panels = ac.panels.def;
                        break;
                    case 2:
                        panels = ac.panels.env;
                        break;
                    default:
                        panels = ac.panels.att;
                        break;
                }
                CDebug.Logx(CDEnum.BTL, string.Format("\u3000\u3000＋パネル数：[{0}] ", panels.Count));
                for (int index = 0; index < panels.Count; ++index)
                {
                    CDebug.Logx(CDEnum.BTL, string.Format("\u3000\u3000＋[{0}] パネルID[{1}] ", index, panels[index]));
                    if (string.IsNullOrEmpty(panels[index]))
                        break;
                    this.ViewPanels(ac.type, panels[index], index, i, cam, parent);
                }
                yield return null;
            }
        }

        /// <summary>
        /// Places one plate by group. Attack plates go on beacon 1 and stack downward by 36 per
        /// index. Defense plates go on beacon 2 with a step of 24 when ranged, else 30. Environment
        /// plates go on beacon 3 with a step of 20 when ranged, else 30. For example, the third
        /// ranged defense plate (c = 2) is offset by 48. An empty ID spawns nothing.
        /// </summary>
        private void ViewPanels(int type, string fn, int c, int m, Camera cam, GameObject parent)
        {
            if (string.IsNullOrEmpty(fn))
                return;
            List<int> intList = new List<int>()
      {
        30,
        24,
        20
      };
            string str1 = "";
            Vector2 vector2;
            Transform transform;
            switch (m)
            {
                case 1:
                    transform = this.guideBeacons[2];
                    vector2 = new Vector2(0.0f, (float)(intList[this.actionCode.range ? 1 : 0] * c));
                    str1 = "防御(" + intList[this.actionCode.range ? 1 : 0].ToString() + ")";
                    break;
                case 2:
                    transform = this.guideBeacons[3];
                    vector2 = new Vector2(0.0f, (float)(intList[this.actionCode.range ? 2 : 0] * c));
                    str1 = "環境(" + intList[this.actionCode.range ? 2 : 0].ToString() + ")";
                    break;
                default:
                    transform = this.guideBeacons[1];
                    vector2 = new Vector2(0.0f, (float)(-36 * c));
                    str1 = "攻撃";
                    break;
            }
            CDebug.Logx(CDEnum.BTL, "[" + str1 + "]パネル表示開始[" + c.ToString() + "]->位置：" + transform.position.ToString());
            GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.skillPanelPrefab, parent.transform);
            gameObject.SetActive(true);
            gameObject.name = string.Format("パネル {0}組-{1}番　pv={2}", this.D, this.U, fn);
            PlateView component = gameObject.GetComponent<PlateView>();
            // For type 1 actions, the plate is told the defense and environment spacing index (1
            // and 2 when ranged, 0 when not) before Init.
            if (type == 1)
            {
                component.multipleDef = this.actionCode.range ? 1 : 0;
                component.multipleEnv = this.actionCode.range ? 2 : 0;
            }
            component.Init(this.D * 6 + this.U, cam, parent, transform, vector2, this.view, this);
            component.SetPlate(fn);
            component.Play(0.05f, this.D, this.U, c, m);
        }

        /// <summary>
        /// Replaces the unit's ailment particles with one per listed ID. Everything is cleared
        /// first, so the list is the full new set. Empty IDs are skipped, while an ID missing from
        /// enumAilment throws KeyNotFoundException. With standby set, particles sort one above the
        /// sprite's current order.
        /// </summary>
        public void SetAilment(List<string> id, bool standby = false)
        {
            CDebug.Logx(CDEnum.BTL, this.unitdata.unique + "<standby:" + standby.ToString() + ">(UnitOrder:" + this.sprite.sortingOrder.ToString() + ").状態異常[" + this.D.ToString() + "," + this.U.ToString() + "]:" + string.Join("/", id.ToArray()));
            this.ClearAilment();
            for (int index = 0; index < id.Count; ++index)
            {
                if (!string.IsNullOrEmpty(id[index]) && !this.ailment.Contains(this.ailmentPrefab[this.enumAilment[id[index]]]))
                {
                    GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.ailmentPrefab[this.enumAilment[id[index]]], this.transform);
                    if (standby)
                        EffectData.SetSortingOrder(this.U, gameObject, this.sprite.sortingOrder + 1);
                    else
                        EffectData.SetSortingOrder(this.U, gameObject);
                    this.ailment.Add(gameObject);
                }
            }
        }

        /// <summary>
        /// Creates the list if needed, so it is callable before Start. It then destroys every
        /// spawned ailment particle and empties the list.
        /// </summary>
        public void ClearAilment()
        {
            if (this.ailment.IsNull())
                this.ailment = new List<GameObject>();
            foreach (GameObject @object in this.ailment)
            {
                CDebug.Logx(CDEnum.BTL, "パーティクル消去：" + @object.name);
                Destroy(@object);
            }
            this.ailment.Clear();
        }

        /// <summary>
        /// Started by ActionInit. Once its wait on view.isClickSkip ends, it resets the unit: hides
        /// the sprite, destroys tracked effect particles, clears ailments and returns the sprite to
        /// defaultPosition.
        /// </summary>
        private IEnumerator WaitClick()
        {
            UnitMotionControl unitMotionControl = this;
            yield return new WaitForSecondsSkipFunc(-1f, () => !unitMotionControl.view.isClickSkip);
            unitMotionControl.isClick = false;
            unitMotionControl.sprite.enabled = false;
            // Entries may already have been destroyed by PlayParticle, so each is checked first.
            foreach (GameObject @object in unitMotionControl.effectList)
            {
                if (!@object.IsNull())
                    Destroy(@object);
            }
            unitMotionControl.ClearAilment();
            unitMotionControl.effectList.Clear();
            unitMotionControl.sprite.transform.position = unitMotionControl.defaultPosition;
            CDebug.Logx(CDEnum.BTL, "※MotionCtrl:クリック待機通過：" + unitMotionControl.gameObject.name);
        }

        /// <summary>
        /// Removes the given object from plates; nothing happens if it is not listed.
        /// </summary>
        public void DelPlateList(GameObject obj) => this.plates.Remove(obj);
    }
}
