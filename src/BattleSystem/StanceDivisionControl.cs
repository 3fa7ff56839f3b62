/*
 * Displays a division's stance: a row of icons plus a policy panel and an alignment panel, each
 * with an image, a label and a description. SetComment must run before CreatePolicy or
 * CreateAlignment, because they read the description lists it fills. SetPositon moves the whole
 * panel to one of three preset heights.
 */
using CoreSystem;
using DataSet;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem
{
    public class StanceDivisionControl : MonoBehaviour
    {
        //インスペクタからの設定項目
        public List<Image> icons;
        public List<Sprite> policyImage;
        public List<Sprite> alignmentImage;
        private List<string> policyComm;
        private List<string> alignmentComm;
//----------
        public List<Image> icon;
        public List<TextMeshProUGUI> lavel;
        public List<TextMeshProUGUI> comment;
        /// <summary>
        /// Preset heights for SetPositon: index 0 is 0, index 1 is -128 and index 2 is 128.
        /// </summary>
        private List<int> y = new List<int>() {
            0,
            -128,
            128,
        };

        //基本特性のコメント
        public void SetComment()
        {
            // Policy descriptions share their index with policyImage and STR_UNITDATASET_POLICY.
            policyComm = new List<string>
            {
                "師団内ユニットの攻撃値上昇/計略タイプ師団への与ダメージ+25％", 
                "師団内ユニットの防御値上昇/進撃タイプ師団への与ダメージ+25％", 
                "師団内ユニットの速度値知力値上昇/防備タイプ師団への与ダメージ+25％", 
                "師団内ユニットの全ステータス上昇",
            };

            alignmentComm = new List<string>
            {
                "混沌勢力師団と敵対し、混沌タイプ師団への与ダメージ+25％",
                "秩序勢力師団と敵対し、秩序タイプ師団への与ダメージ+25％",
                "秩序と混沌勢力師団に優位であり、秩序・混沌タイプ師団への与ダメージ+25％",
                "破滅勢力師団に優位であり、破滅タイプ師団への与ダメージ+25％"
            };
        }

        //基本特性のY座標
        public void SetPositon(int n)
        {
            Vector2 v = GetComponent<RectTransform>().localPosition;
            v.y = y[n];
            GetComponent<RectTransform>().localPosition = v;
        }

        //態勢機能の生成
        public void CreateIcons(List<Sprite> p)
        {
            // p needs at least as many entries as icons. A null sprite hides that icon instead of
            // showing an empty image.
            for (int i = 0; i < icons.Count; i++)
            {
                if (p[i].IsNull())
                {
                    icons[i].enabled = false;
                }
                else
                {
                    icons[i].sprite = p[i];
                }

            }
        }
        //下付の生成
        public void CreatePolicy(int i)
        {
            // A negative index leaves the policy slot, element 0 of icon, lavel and comment,
            // unchanged.
            if (i > -1)
            {
                icon[0].sprite = policyImage[i];
                lavel[0].text = DataSetDef.STR_UNITDATASET_POLICY[i];
                comment[0].text = policyComm[i];
            }
        }

        //上付の生成
        public void CreateAlignment(int i)
        {
            // Alignment works the same way but uses slot 1.
            if (i > -1)
            {
                icon[1].sprite = alignmentImage[i];
                lavel[1].text = DataSetDef.STR_UNITDATASET_ALIGNMENT[i];
                comment[1].text = alignmentComm[i];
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
