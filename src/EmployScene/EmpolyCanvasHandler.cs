/*
 * Renders the hiring screen from the shared hire data at FunctionSet.Instance.employ.employData.
 * That data covers the chosen unit's button icon and status panel, the two medal/title slots, the
 * medal, life-point and currency costs checked against what the player holds, and the unit's
 * current mother. DrawUpdate reads that object top to bottom and writes into UI fields bound by
 * hierarchy path or asset name through the SetComponent/SetAsset attributes. It keeps no state of
 * its own, so callers change the hire data first and then call DrawUpdate. SetUnique writes a name
 * into the shared data, and GetUnique reads it back from the input field.
 */
using CoreSystem;
using CoreSystem.Expander;
using CoreSystem.UI;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace EmployScene
{
    // 雇用する内容。お母さん、ユニットを指定
    public class EmpolyCanvasHandler : CoreMonoBehaviour
    {
        // 「buttonplate/mother/icon」 
        [SerializeField, SetComponent("buttonplate/mother/icon")]
        private Image _mother;

        // 「unit/panel/Image」		
        [SerializeField, SetComponent("unit/panel/Image")]
        private Image _nowmother;

        // 「buttonplate/unit/icon」
        [SerializeField, SetComponent("buttonplate/unit/icon")]		
        private Image _unit;
		
		// 「buttonplate/medal{0}/icon」 * 2
        [SerializeField, SetComponent("buttonplate/medal{0}/icon", 2)]
        private Image[] _medal;

        // 「buttonplate/cost/medal{0}」 * 14
        [SerializeField, SetComponent("buttonplate/cost/medal{0}", 14)]
        private ValueControl[] _costmedal;

        // 「buttonplate/cost/addmedal」
        [SerializeField, SetComponent("buttonplate/cost/addmedal")]
        private ValueControl _addmedal;

        // 「buttonplate/cost/addpay{0}」 * 2
        [SerializeField, SetComponent("buttonplate/cost/addpay{0}", 2)]
        private ValueControl[] _addpay;

        // _addpayColor
        [SerializeField]
        private Color[] _addpayColor;

        // PaysImageObject
        [SerializeField, SetAsset("PaysImageObjects")]
        private PaysImageObject _paysImage;
        
        // 「mother/panel」
        [SerializeField, SetComponent("mother/panel")]
        private GameObject _mother_panel;

        // 「mother/panel/Image」
        [SerializeField, SetComponent("mother/panel/Image")]
        private Image _mother_image;

        // 「mother/panel/name」
        [SerializeField, SetComponent("mother/panel/name")]
        private ValueControl _mother_name;

        // 「mother/panel/count」
        [SerializeField, SetComponent("mother/panel/count")]
        private ValueControl _mother_count;

        // 「mother/panel/lp」
        [SerializeField, SetComponent("mother/panel/lp")]
        private ValueControl _mother_lp;

        // 「mother/panel/love」
        [SerializeField, SetComponent("mother/panel/love")]
        private ValueControl _mother_love;

        // 「titles/titlelists{0}」 * 2
        [SerializeField, SetComponent("titles/titlelists{0}", 2)]
        private TitlelistsBlockHandler[] _title_lists;
        
        // 「unit/panel」
        [SerializeField, SetComponent("unit/panel")]
        private GameObject _unit_panel;

        // 「unit/panel/unitstatus/chip_unit」
        [SerializeField, SetComponent("unit/panel/unitstatus/chip_unit")]
        private Image _unit_image;

        // 「unit/panel/unitstatus/origin」
        [SerializeField, SetComponent("unit/panel/unitstatus/origin")]
        private ValueControl _unit_origin;

        // 「unit/panel/unitstatus/divine{0}」 * 2
        [SerializeField, SetComponent("unit/panel/unitstatus/divine{0}", 2)]
        private Image[] _unit_divine;

        // 「unit/panel/unitstatus/job」
        [SerializeField, SetComponent("unit/panel/unitstatus/job")]
        private Image _unit_job;

        // DivineImageObject
        [SerializeField, SetAsset("DivineImageObjects")]
        private DivineImageObject _unit_divine_sprite;

        // 「unit/panel/unitstatus/titles」
        [SerializeField, SetComponent("unit/panel/unitstatus/titles")]
        private ValueControl _unit_titles;

        // 「unit/panel/unitstatus/InputField」
        [SerializeField, SetComponent("unit/panel/unitstatus/InputField")]
        private InputField _unit_unique;

        // 「unit/panel/unitstatus/state/icon」
        [SerializeField, SetComponent("unit/panel/unitstatus/state/icon")]
        private Image _unit_state;

        // 「unit/panel/unitstatus/rank/Text{0}」 * 2
        [SerializeField, SetComponent("unit/panel/unitstatus/rank/Text{0}", 2)]
        private ValueControl[] _unit_rank;

        // EvaluationImageObject
        [SerializeField, SetAsset("EvaluationImageObjects")]
        private EvaluationImageObject _unit_state_sprite;

        // 「unit/panel/unitstatus/pow」
        [SerializeField, SetComponent("unit/panel/unitstatus/pow")]
        private ValueControl _unit_pow;

        // 「unit/panel/unitstatus/pow/next」
        [SerializeField, SetComponent("unit/panel/unitstatus/pow/next")]
        private ValueControl _unit_pow_next;

        // 「unit/panel/unitstatus/def」
        [SerializeField, SetComponent("unit/panel/unitstatus/def")]
        private ValueControl _unit_def;

        // 「unit/panel/unitstatus/def/next」
        [SerializeField, SetComponent("unit/panel/unitstatus/def/next")]
        private ValueControl _unit_def_next;

        // 「unit/panel/unitstatus/spd」
        [SerializeField, SetComponent("unit/panel/unitstatus/spd")]
        private ValueControl _unit_spd;

        // 「unit/panel/unitstatus/spd/next」
        [SerializeField, SetComponent("unit/panel/unitstatus/spd/next")]
        private ValueControl _unit_spd_next;

        // 「unit/panel/unitstatus/wis」
        [SerializeField, SetComponent("unit/panel/unitstatus/wis")]
        private ValueControl _unit_wis;

        // 「unit/panel/unitstatus/wis/next」
        [SerializeField, SetComponent("unit/panel/unitstatus/wis/next")]
        private ValueControl _unit_wis_next;

        // 「unit/panel/unitstatus/special」
        [SerializeField, SetComponent("unit/panel/unitstatus/special")]
        private ValueControl _unit_special;

        // 「unit/panel/unitstatus/cost」
        [SerializeField, SetComponent("unit/panel/unitstatus/cost")]
        private ValueControl _unit_cost;

        // 「unit/panel/unitstatus/pay」	
        [SerializeField, SetComponent("unit/panel/unitstatus/pay")]
        private ValueControl _unit_pay;

        // 「buttonplate/cost/addlp」 
        [SerializeField, SetComponent("buttonplate/cost/addlp")]
        private ValueControl _unit_lp;
        
        /// <summary>
        /// DrawUpdate indexes this array with unit.pay, so the order of these four sprites must
        /// follow the pay values, and pay must stay within 0 to 3.
        /// </summary>
        [SerializeField,SetAssets(new[]
        {
            "resource_パンdwon",
            "resource_魔力dwon",
            "resource_2dwon",
            "resource_金dwon"
        })]
        private Sprite[] _unit_pay_sprite;
        
        // 「unit/panel/Done」
        [SerializeField, SetComponent("unit/panel/Done")]
        private ButtonExpander _donebutton;

        // 「unit/panel/Delete」
        [SerializeField, SetComponent("unit/panel/Delete")]
        private ButtonExpander _delbutton;

        // 「Error」
        [SerializeField, SetComponent("Error")]
        private ValueControl _error;


        // 処理
        #region
        private void Start()
        {

        }

        private void Update()
        {

        }

        /// <summary>
        /// Redraws everything from the current hire data in one pass. The unit, medal, cost and
        /// button sections each read the same em object, so a caller only needs to call this once
        /// after changing the data.
        /// </summary>
        public void DrawUpdate()
        {
            // Every section below reads from this one reference, so the values shown are the ones
            // set just before this call.
            var em = FunctionSet.Instance.employ.employData;

            // ユニット
            if (em.selectUnit != null)
            {
            	// Both unit sprites come from the same bundle key built from image1[0]. The button
            	// icon uses the "bc" entry and the status panel uses the "bs" entry, with the same
            	// value filling both {0} slots.
            	var unit = em.selectUnit;
                string path = string.Format("unitresource@bfs{0}:bc{0}", unit.image1[0]);
                _unit.sprite = AssetLoad.Load<Sprite>(path);
                _unit.enabled = true;
            } 
            else
            {
                // With no unit chosen the icon is hidden rather than cleared, so the old sprite
                // stays assigned but is not drawn.
                _unit.enabled = false;
            }
            

            if (em.selectUnit != null)
            {
                var unit = em.selectUnit;
            	string path = string.Format("unitresource@bfs{0}:bs{0}", unit.image1[0]);
				
                _unit_image.sprite = AssetLoad.Load<Sprite>(path);
                // The origin text is the unit's rank label for the rank the hire will give
                // (em.status.rank), not its current rank.
                _unit_origin.text = unit.GetUnitRank(em.status.rank);
                // divine[0] is used directly as a sprite index, so it must always be a valid
                // index; only the second slot may hold -1.
                _unit_divine[0].sprite = _unit_divine_sprite.sprites[em.status.divine[0]];

                // The -1 check is needed because -1 would be an out-of-range index; the second
                // divine image is also hidden at 236 in that case.
                if(em.status.divine[1] != -1)
                {
                    _unit_divine[1].sprite = _unit_divine_sprite.sprites[em.status.divine[1]];
                }

                _unit_divine[1].gameObject.SetActive(em.status.divine[1] != -1);

                // Joins the names of both title slots with no separator; an empty slot adds an
                // empty string, so one title shows alone and none shows blank.
                string ts = "";
                
                for(int i = 0; i < 2; i++)
                {
                    ts += em.titles[i] != null ? em.titles[i].name : "";
                }

                _unit_titles.text = ts;
                _unit_unique.text = em.unique;
                // The left rank text is the unit's current rank and the right is the rank after
                // hiring, matching the base/next pairs below.
                _unit_rank[0].text = unit.GetUnitRankString();
                _unit_rank[1].text = unit.GetUnitRankString(em.status.rank);

                // Each stat shows the unit's own value next to the value it will have after hiring
                // from em.status.
                _unit_pow.value1 = unit.status.pow;
                _unit_pow_next.value1 = em.status.pow;
                _unit_def.value1 = unit.status.def;
                _unit_def_next.value1 = em.status.def;
                _unit_spd.value1 = unit.status.spd;
                _unit_spd_next.value1 = em.status.spd;
                _unit_wis.value1 = unit.status.wis;
                _unit_wis_next.value1 = em.status.wis;
                _unit_special.text = em.status.special;
                _unit_pay.value1 = em.status.cost;
                // The pay icon is picked by unit.pay from the four sprites declared above, while
                // the amount comes from em.status.cost.
                _unit_pay.targetImage.sprite = _unit_pay_sprite[unit.pay];
            
                _unit_panel.SetActive(true);
            }
            else
            {
                _unit_panel.SetActive(false);
            }

            // メダル


            for (int i = 0; i < 2; i++)
            {
                // Medal slots are drawn independently, so slot 1 can show while slot 0 is empty.
                if(em.medal[i] != null)
                {
                    // The bundle name is the part of the item id before the first '-'. For
                    // example, "E17-01" gives the key "itemresource@E17:E17-01".
                    string path = string.Format("itemresource@{0}:{1}", em.medal[i].id.Split('-')[0], em.medal[i].id);
                    _medal[i].sprite = AssetLoad.Load<Sprite>(path);
                    _medal[i].enabled = true;
                }
                else
                {
                    _medal[i].enabled = false;
                }
			}

            //　称号

            for (int i = 0; i < 2; i++)
            {
                if (em.titles[i] != null)
                {
                    // The title list for slot i gets the medal from the same slot, because
                    // titles[i] and medal[i] are kept as a pair.
                    _title_lists[i].SetData(em.titles[i], false, em.medal[i]);
                }
                else
                {
                    _title_lists[i].ResetDraw();
                }
            }


            //　メダルのコストの描画ぞの処理
            var emoney = UserDataSet.Save.itemData.Find(a => a.id == "E17-01").max;
            // emoney is the held amount (its max field) of item E17-01. The extra medal cost shows
            // needed over held and turns red when the need exceeds what is held.
            _addmedal.value1 = em.cost.addmedal;
            _addmedal.value2 = emoney;
            _addmedal.color = em.cost.addmedal > emoney ? Color.red : Color.white;

            // Only the first 14 cost entries can be shown, because there are 14 slots; unused
            // slots are hidden.
            for (int i = 0; i < 14; i++)
            {
                if (i < em.cost.medals.Count)
                {
                    string path = string.Format("itemresource@{0}:{1}", em.cost.medals[i].id.Split('-')[0], em.cost.medals[i].id);
                    _costmedal[i].targetImage.sprite = AssetLoad.Load<Sprite>(path);
                    _costmedal[i].value1 = em.cost.medals[i].pay;
                    _costmedal[i].value2 = em.cost.medals[i].count;
                    Color color = Color.white;

                    // A medal the player is short of turns green when the shortage can be covered
                    // by the extra medal item and red when it cannot. For example, with pay 3,
                    // count 1, addmedal 2 and emoney 5, it shows green.
                    if (em.cost.medals[i].pay > em.cost.medals[i].count)
                    {
                        color = em.cost.addmedal > emoney ? Color.red : Color.green;
                    }

                    _costmedal[i].TextTarget.color = color;
                    _costmedal[i].SetActive(true);
                }
                else
                {
                    _costmedal[i].SetActive(false);
                }
            }

            // Without a chosen mother the available points count as 0, so any positive addlp cost
            // shows red.
            int sp = em.IsheroineData ? em.heroineData.spawns.pointNow : 0;
            _unit_lp.value1 = em.cost.addlp;
            _unit_lp.value2 = sp;
            _unit_lp.color = em.cost.addlp > sp ? Color.red : Color.white;

            //　通貨のコストのテキスト描画ぞの処理
            var costview = em.cost.GetTotalView();

            // costview is read as pairs of (resource type, amount), with j stepping 0 then 2. A
            // negative type hides the slot. For example, {1, 500, -1, 0} shows one slot for
            // resource 1 costing 500, using pays sprite 1+4=5.
            for (int i = 0, j = 0; i < 2; i++, j += 2)
            {
                if(costview[j] >= 0)
                {
                    _addpay[i].value1 = costview[j+1];
                    // The amount turns red when it is more than the player's current stock of that
                    // resource in forceData.
                    _addpay[i].color = costview[j + 1] > UserDataSet.Save.forceData.resource[costview[j]].now ? Color.red : Color.white;
                    _addpay[i].targetImage.sprite = _paysImage.sprites[costview[j]+4];
                    _addpay[i].SetActive(true);
                }
                else
                {
                    _addpay[i].SetActive(false);
                }
            }
            


            if (em.selectUnit != null)
            {
                // A parent above -1 means the unit already has a mother. Her face is found by
                // matching the heroine whose mother value equals parent, and it is loaded through
                // AssetLoad.Resource rather than from the bundle.
                if(em.selectUnit.parent > -1)
                {
                    var mother = UserDataSet.Save.heroineData.Find(a => a.mother == em.selectUnit.parent);
                    string path = string.Format("chip_face_mam_124:{0}", mother.listImage);
                    _nowmother.sprite = AssetLoad.Resource<Sprite>(path);
                    _nowmother.enabled = true;
                }
                else
                {
                    _nowmother.enabled = false;
                }

                // Delete is only interactable for a unit whose release flag is 1.
                _delbutton.SetInteractableText(em.selectUnit.release == 1);
                // The error line uses the check that covers released units when a unit is chosen,
                // and the general check when none is chosen.
                _error.text = FunctionSet.Instance.employ.ErrorCheckRelease();
            }
            else
            {
                _delbutton.SetInteractableText(false);
                _error.text = FunctionSet.Instance.employ.ErrorCheck();
			}
        }

		
		
		public void SetUnique(string s)
		{
			// Writes straight into the shared data; the next DrawUpdate copies em.unique back into
			// the input field.
			FunctionSet.Instance.employ.employData.unique = s;
		}

        public string GetUnique()
        {
            // Reads the input field itself rather than employData, so text typed but not yet
            // passed to SetUnique is included.
            return _unit_unique.text;
        }
        
        #endregion
    }
}
