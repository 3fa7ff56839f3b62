using CoreSystem;
using DataSet;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace EmployScene
{
    /// <summary>
    /// 雇用完了演出: shows the hired unit's picture, its name and its mother heroine until a click; with the
    /// effect switched off (direct false) it closes as soon as it opens.
    /// </summary>
    public class EmployUnitEventControl : ControlBase
    {
        [SerializeField, SetComponent("unit")]
        private Image _unitImage;

        [SerializeField, SetComponent("unique")]
        private TextMeshProUGUI _unique;

        [SerializeField, SetComponent("mother")]
        private TextMeshProUGUI _mother;

        private bool _direct;

        public void SetData(string image, string unique, HeroineData heroine, bool direct)
        {
            AssetLoad.UpdateImage(_unitImage, "mainimage/" + image);
            _unique.text = unique;
            _mother.text = heroine != null ? heroine.name : "";
            _direct = direct;
        }

        public override IEnumerator OnOpen()
        {
            yield return base.OnOpen();
            if (!_direct)
            {
                CoreModalControl.Instance.RestorModal();
            }
        }

        public override void OnClick()
        {
            CoreModalControl.Instance.RestorModal();
        }
    }
}
