/*
 * Fills one tactic badge: CreateIcon sets its sprite and CreateText its label.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.Rendering;
using UnityEngine.Rendering.PostProcessing;
using CoreSystem;
using DataSet;
using CDebugEnum;
using DG.Tweening;
using TMPro;

namespace BattleSystem
{
    public class TacticsEffectIconControl : MonoBehaviour
    {
        public Image icon;
        public TextMeshProUGUI text;

        public void CreateIcon(Sprite p)
        {
            icon.sprite = p;
        }
        public void CreateText(string s)
        {
            // Swaps three characters before display: the full-width equals sign becomes =, the
            // middle dot becomes /, and & becomes #.
            text.text = s.Replace("＝", "=").Replace("・", "/").Replace("&", "#");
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
