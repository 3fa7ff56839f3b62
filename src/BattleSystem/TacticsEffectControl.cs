/*
 * Shows tactic effect badges for each side of the battle view. CreateTacticsEffectIcon spawns a
 * badge from the prefab under the side's parent, mirrors the enemy side, and fills it through
 * TacticsEffectIconControl; effects tracks the badges so DeleteAll can destroy them. GetIcons
 * turns a symbol string into the index that CreateTacticsEffectIcon uses with images.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.Rendering;
using UnityEngine.Rendering.PostProcessing;
using System.Collections.Generic;
using CoreSystem;
using DataSet;
using CDebugEnum;
using DG.Tweening;
using TMPro;

namespace BattleSystem
{
    public class TacticsEffectControl : MonoBehaviour
    {
		public BattleView view;

        public GameObject TacticsEffectPrefab;

        public List<Sprite> images;
        public List<GameObject> sideParent;

        public List<GameObject> effects;

        /// <summary>
        /// A symbol's position in this list is its index into images, so images must follow the
        /// same order of 28 entries.
        /// </summary>
        private List<string> icons = new List<string>()
        {
            "男","女","人","魔","神","獣","樹","海","器","竜" ,
            "死","蟲","炎","雷","氷","毒","飛","騎","夜","超" ,
            "全","愚","攻","防","速","知","治","星"          ,
        };

        public void CreateTacticsEffectIcon(int side, int icon, string text)
        {
            var tmp = Instantiate(TacticsEffectPrefab, sideParent[side].transform);
            if (side == 1)
            {
                // Flipping x makes enemy badges mirror the player ones.
                tmp.GetComponent<RectTransform>().localScale = new Vector3(-1, 1, 1);
            }
            tmp.GetComponent<TacticsEffectIconControl>().CreateIcon(images[icon]);
            tmp.GetComponent<TacticsEffectIconControl>().CreateText(text);
            // Names are P or E followed by the sprite name.
            tmp.name = (side == 0 ? "P" : "E") + images[icon].name;

            effects.Add(tmp);
        }

        public int GetIcons(string s) => icons.IndexOf(s);

        public void SetPosition()
        {
            // Both parents keep their x and move to y -155 when statusMode is 0, otherwise to
            // -180.
            if (view.statusMode == 0)
            {
                sideParent[0].GetComponent<RectTransform>().localPosition = new Vector2(sideParent[0].GetComponent<RectTransform>().localPosition.x, -155);
                sideParent[1].GetComponent<RectTransform>().localPosition = new Vector2(sideParent[1].GetComponent<RectTransform>().localPosition.x, -155);
            }
            else
            {
                sideParent[0].GetComponent<RectTransform>().localPosition = new Vector2(sideParent[0].GetComponent<RectTransform>().localPosition.x, -180);
                sideParent[1].GetComponent<RectTransform>().localPosition = new Vector2(sideParent[1].GetComponent<RectTransform>().localPosition.x, -180);
            }
        }

        public void Delete(int i)
        {
            // Removes the entry without destroying its GameObject, so DeleteAll no longer reaches
            // it.
            effects.RemoveAt(i);
        }

        public void DeleteAll()
        {
            foreach (var effect in effects)
            {
                Destroy(effect);
            }
            effects.Clear();
        }


        #region ユニティ呼び出し

        // Start is called before the first frame update
        void Start()
        {
        
        }

        // Update is called once per frame
        void Update()
        {
        
        }

        #endregion
    }
}
