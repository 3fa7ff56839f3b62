/*
 * Shows one item's details in the equipment screen's info panel, using the ItemData given by the
 * InfoHandlerBase. ViewData fills the icon, name, rarity, prices, stock, four status values, two
 * passive-skill rows, the comment and an optional crafting-material line; ViewClear resets each of
 * these. Skill rows are bound to passive ids through an InfoEventHandler, and OnSkillComment swaps
 * the comment text for a passive's description.
 */
using CoreSystem;
using UnityEngine;
using CoreSystem.Expander;
using DataSet;
using UnityEngine.UI;
using System;

namespace EquipScene
{
    public class EquipInfoHandler : InfoHandlerBase
    {
        [SerializeField]
        [SetComponent("panel/name")]
        private ValueControl _name;
        
        [SerializeField]
        [SetComponent("panel/icon")]
        private Image _icon;
        
        [SerializeField]
        [SetComponent("panel/inf{0}",6)]
        private ValueControl[] _inf;

        [SerializeField]
        [SetAsset("PaysImageObjects")]
        private PaysImageObject _paysImage;

        [SerializeField]
        [SetComponent("panel/sta{0}",4)]
        private ValueControl[] _sta;

        [SerializeField]
        [SetComponent("panel/skillItem{0}",2)]
        private ValueControl[] _skillItem;

        [SerializeField]
        [SetComponent("panel/comment")]
        private ValueControl _comment;

        [SerializeField]
        [SetComponent("panel/material")]
        private ValueControl _material;

        // Use this for initialization
        private void Start()
        {
        }

        // Update is called once per frame
        private void Update()
        {
        }

        public override void ViewData()
        {
            ItemData im = GetData<ItemData>();
            if (im != null)
            {
                string n;
                {
                    string[] strArray = im.id.Split('-');
                    // The icon path joins the id's prefix before its first dash with the full id,
                    // so id "ab-01" gives "itemresource@ab:ab-01".
                    n = "itemresource@{0}:{1}".Params(strArray[0],im.id);
                }
                AssetLoad.UpdateImage(_icon,n);
                _icon.enabled = true;
                _name.text = im.name;
                // Rarity is shown in two places (inf0 and inf5); inf1 is the price, inf2 the sale
                // price, inf3 the stock against its limit, and inf4 the equipped count.
                _inf[0].value1 = im.rare;
                _inf[5].value1 = im.rare;
                _inf[1].value1 = im.price;
                // Equip type id 17 chooses variant 2 of the currency icon; every other type uses
                // variant 3.
                _inf[1].targetImage.sprite = im.equipType.id == 17 ? _paysImage.GetPay(1,2) : _paysImage.GetPay(1,3);
                // Items that can't be sold show a sale price of 0.
                _inf[2].value1 = im.sale ? im.saleprice : 0;
                _inf[2].targetImage.sprite = im.equipType.id == 17 ? _paysImage.GetPay(2,2) : _paysImage.GetPay(2,3);
                _inf[3].value1 = im.max;
                _inf[3].max1 = im.limit;
                _inf[4].value1 = im.equips;

                // A power of -999 is shown as 0.
                _sta[0].value1 = im.status[0].power == -999 ? 0 : im.status[0].power;
                _sta[1].value1 = im.status[1].power == -999 ? 0 : im.status[1].power;
                _sta[2].value1 = im.status[2].power == -999 ? 0 : im.status[2].power;
                _sta[3].value1 = im.status[3].power == -999 ? 0 : im.status[3].power;

                for (int i = 0; i < 2; i++)
                {
                    SetSkillBlock(_skillItem,i,im.attach[i].id,im.attach[i].power);
                }

                _comment.text = im.comment;

                // The material line is optional in the layout, and it stays hidden when the item
                // has no material or the material isn't found in the save data.
                if (_material != null)
                {
                    _material.value1 = 0;
                    _material.value2 = 0;
                    _material.targetImage.enabled = false;
                    _material.TextTarget.color = Color.white;

                    if(!im.material.IsEmpty())
                    {
                        ItemData vs = UserDataSet.Save.itemData.Find((ItemData a)=> { return a.id == im.material; });
                        if(vs != null)
                        {
                            _material.value1 = im.cost;
                            _material.value2 = vs.max;
                            // The cost turns red when it exceeds the owned count, so a cost of 5
                            // with 3 owned shows in red.
                            _material.TextTarget.color = im.cost > vs.max ? Color.red : Color.white;
                            _material.targetImage.enabled = true;
                            {
                                string[] strArray = vs.id.Split('-');
                                _material.targetImage.sprite = CoreSystem.AssetLoad.Load<Sprite>("itemresource@{0}:{1}".Params(strArray[0],vs.id));
                            }
                        }
                    }
                }
            }
        }

        public override void ViewClear()
        {
            _icon.enabled = false;
            _name.text = "";
            _inf[0].value1 = 0;
            _inf[5].value1 = 0;
            _inf[1].value1 = 0;
            _inf[2].value1 = 0;
            _inf[3].value1 = 0;
            _inf[3].max1 = 0;
            _inf[4].value1 = 0;

            _sta[0].value1 = 0;
            _sta[1].value1 = 0;
            _sta[2].value1 = 0;
            _sta[3].value1 = 0;

            for (int i = 0; i < 2; i++)
            {
                // Clearing the id as well stops a cleared row from still opening a skill
                // description.
                _skillItem[i].text = "";
				_skillItem[i].GetComponent<InfoEventHandler>().SetID("");
            }

            _comment.text = "";

            if (_material != null)
            {
                _material.value1 = 0;
                _material.value2 = 0;
                _material.targetImage.enabled = false;
                _material.TextTarget.color = Color.white;
            }
        }

        /// <summary>
        /// Shows the raw id when no passive matches, and then the row gets no InfoEventHandler id.
        /// A matched passive shows its name, with the power appended only when it is between 1 and
        /// 999: pw 50 gives "Name 50", while pw 0 or 1000 gives just "Name".
        /// </summary>
        public void SetSkillBlock(ValueControl v, string id, int pw)
        {
            v.text = id;
			v.GetComponent<InfoEventHandler>().SetID("");

			PassiveDataSet ps = UserDataSet.passiveDataSet.Find((PassiveDataSet a) => { return a.id == id; });
            if (ps != null)
            {
                v.text = ps.name;

                if(pw > 0 && pw < 1000)
                {
                    v.text = "{0} {1}".Params(ps.name,pw);
                }
                else
                {
                    v.text = "{0}".Params(ps.name);
                }

				v.GetComponent<InfoEventHandler>().SetID(id);
            }
        }

        public void SetSkillBlock(ValueControl[] v, int ix, string id, int pw)
        {
            SetSkillBlock(v[ix],id,pw);
        }

        public void OnSkillComment(string id)
        {
            // An unknown id empties the comment and doesn't restore the item's comment.
            string str = "";

            PassiveDataSet ps = UserDataSet.passiveDataSet.Find((PassiveDataSet a) => { return a.id == id; });
            if (ps != null)
            {
                str = ps.comment;
            }

            _comment.text = str;
        }

    }
}
