/*
 * Draws one title row or current-title block: medal icon, position markers, name, four status
 * powers, tribe, special text, divine icon, attached skill, and a check button whose index is the
 * title's index. The row keeps the last title drawn, so hovering (OnButtonComment) and clicking
 * (OnSetButton) reach MedalCanvasControl with it.
 */
using System;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using FunctionSets;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace EmployScene
{
    public class TitlelistsBlockHandler : CoreMonoBehaviour
    {
        [SerializeField]
        [SetComponent("panel")]
        private GameObject _panel;

        [SerializeField]
        [SetComponent("panel/medal")]
        private Image _medal;

        [SerializeField]
        [SetComponent("panel/pos/prefix")]
        private GameObject _prefix;

        [SerializeField]
        [SetComponent("panel/pos/suffix")]
        private GameObject _suffix;

        [SerializeField]
        [SetComponent("panel/name")]
        private ValueControl _name;

        [SerializeField]
        [SetComponent("panel/status{0}", 4)]
        private ValueControl[] _status;

        [SerializeField]
        [SetComponent("panel/tribe")]
        private ValueControl _tribe;

        [SerializeField]
        [SetComponent("panel/special")]
        private ValueControl _special;

        [SerializeField]
        [SetComponent("panel/divine")]
        private Image _divine;

        [SerializeField]
        [SetAsset("DivineImageObjects")]
        private DivineImageObject _divines;

        [SerializeField]
        [SetComponent("panel/attach")]
        private ValueControl _attach;

        [SerializeField]
        [SetComponent("panel/Button")]
        private ButtonExpander _button;

        [SerializeField]
        private MedalCanvasControl _medalCanvas;

        /// <summary>
        /// Title from the last SetData call; ResetDraw leaves it in place.
        /// </summary>
        private TitleDataSet titles;

        private void Start()
        {
        }

        private void Update()
        {
        }

        /// <summary>
        /// b sets the button's check state, and im supplies the medal icon; without im the icon is
        /// hidden. The icon path is built from the part of the item id before the first '-' and the
        /// whole id.
        /// </summary>
        public void SetData(TitleDataSet d, bool b, ItemData im = null)
        {
            if (_medal != null)
            {
                if (im != null)
                {
                    string path = "itemresource@{0}:{1}".Params(im.id.Split('-')[0], im.id);
                    _medal.sprite = AssetLoad.Load<Sprite>(path);
                    _medal.enabled = true;
                }
                else
                {
                    _medal.enabled = false;
                }
            }
            // Position 1 shows only the prefix marker, 2 only the suffix marker, 0 both, and any
            // other value neither.
            _prefix.SetActive(d.pos == 0 || d.pos == 1);
            _suffix.SetActive(d.pos == 0 || d.pos == 2);
            _name.text = d.name;
            // Four status entries are read, so d.status must hold at least four.
            _status[0].value1 = d.status[0].power;
            _status[1].value1 = d.status[1].power;
            _status[2].value1 = d.status[2].power;
            _status[3].value1 = d.status[3].power;
            _tribe.text = d.tribe;
            _special.text = d.special;
            // A divine of -1 or lower hides the icon; any other value indexes the sprite list
            // directly.
            if (d.divine > -1)
            {
                _divine.enabled = true;
                _divine.sprite = _divines.sprites[d.divine];
            }
            else
            {
                _divine.enabled = false;
            }
            if (!d.attach.name.IsEmpty())
            {
                _attach.text = SetSkillBlock(d.attach.name, d.attach.power);
            }
            else
            {
                _attach.text = "";
            }
            titles = d;
            // The button index is the title's index, which MedalCanvasControl.OnSetTitle uses to
            // find the title in TitlelistsHandler.titles.
            _button.buttonIndex = d.index;
            _button.SetActiveCheck(b);
            _panel.SetActive(true);
        }

        /// <summary>
        /// Returns the name followed by the power when the power is below 1000, and the name alone
        /// from 1000 up; an empty name gives an empty string. For example, power 50 is shown and
        /// power 1000 is not.
        /// </summary>
        public string SetSkillBlock(string nm, int pw)
        {
            string text = "";
            if (!nm.IsEmpty())
            {
                if (pw < 1000)
                {
                    text = "{0} {1}".Params(nm, pw);
                }
                else
                {
                    text = "{0}".Params(nm);
                }
            }
            return text;
        }

        /// <summary>
        /// Unchecks and hides the row.
        /// </summary>
        public void ResetDraw()
        {
            _button.SetActiveCheck(b: false);
            _panel.SetActive(false);
        }

        public void SetButton(bool b)
        {
            _button.SetActiveCheck(b);
        }

        public void SetButtonEnable(bool b)
        {
            _button.SetInteractable(b);
        }

        public void OnSetButton(ButtonEventData e)
        {
            _medalCanvas.OnSetTitle(e);
        }

        /// <summary>
        /// e is not used, which is why TitlelistsBlockCommentHandler can pass null.
        /// </summary>
        public void OnButtonComment(ButtonEventData e)
        {
            _medalCanvas.OnTitlesEnter(titles);
        }
    }
}
