/*
 * Shows a battle result in a window found or created under this object and keeps it as the modal
 * until it is closed. Build finds the window's parts once and pads the image list. View writes
 * every text from a ResultCode, then activates the window, sets IsShow and opens it as the modal.
 * A click, Return or Space goes to Close, which clears IsShow, hides the window and restores the
 * modal.
 */
using System.Collections;
using System.Collections.Generic;
using CoreSystem;
using DataSet;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem
{
    /// <summary>
    /// The battle result window. View shows a ResultCode (the result, what was won and lost, each division's
    /// HP and a unit of the winning side with its comment) and opens as the modal on top; IsShow holds
    /// from View until a click (or Close, the continue button) closes it. BattleControl ends the battle
    /// once it is closed.
    /// </summary>
    public class ResultControl : ControlBase
    {
        /// <summary>The result pictures, by ResultImage.</summary>
        [SerializeField]
        private List<Sprite> images;

        private GameObject _window;
        private Image _image;
        private TextMeshProUGUI _result;
        private TextMeshProUGUI _record;
        private TextMeshProUGUI _reward;
        private TextMeshProUGUI _items;
        private TextMeshProUGUI _divisions;
        private TextMeshProUGUI _unit;
        private TextMeshProUGUI _comment;
        private TextMeshProUGUI _next;

        private void Awake()
        {
            Build();
            // Hidden until View; by this point Build has made the window if the scene lacked one.
            _window.SetActive(false);
        }

        private void Build()
        {
            if (_window != null)
            {
                return;
            }
            Transform w = PanelParts.Child(transform, "Window");
            _window = w.gameObject;
            _image = PanelParts.Part(w, _image, "Image");
            _result = PanelParts.Part(w, _result, "Result");
            _record = PanelParts.Part(w, _record, "Record");
            _reward = PanelParts.Part(w, _reward, "Reward");
            _items = PanelParts.Part(w, _items, "Items");
            _divisions = PanelParts.Part(w, _divisions, "Divisions");
            _unit = PanelParts.Part(w, _unit, "Unit");
            _comment = PanelParts.Part(w, _comment, "Comment");
            _next = PanelParts.Part(w, _next, "Next");
            // For each ResultImage value whose number is not below the list's count, a blank
            // sprite named after that value is appended, so a short inspector list still gives
            // those values an entry.
            if (images == null)
            {
                images = new List<Sprite>();
            }
            foreach (ResultImage r in System.Enum.GetValues(typeof(ResultImage)))
            {
                if (images.Count <= (int)r)
                {
                    images.Add(PanelParts.BlankSprite(r.ToString()));
                }
            }
        }

        public void View(ResultCode code)
        {
            Build();
            // An image index outside the list leaves no sprite.
            _image.sprite = code.image >= 0 && code.image < images.Count ? images[code.image] : null;
            _result.text = code.text;
            _record.text = $"戦果 {code.result}　損害 {code.damage}　経験値 {code.exp}　資金 {code.gold}　スコア {code.score}";
            _reward.text = code.reward.Count > 0 ? "支払報酬 " + string.Join("/", code.reward) : "";
            _items.text = Items(code);
            _divisions.text = Divisions(code);
            // Trim drops the space when title or unique is empty.
            _unit.text = (code.title + " " + code.unique).Trim();
            _comment.text = code.comment;
            _next.text = "クリックで次へ";
            // The window is made active before it is passed to the modal control.
            gameObject.SetActive(true);
            _window.SetActive(true);
            IsShow = true;
            CoreModalControl.Instance.ActiveModal(gameObject);
        }

        private static string Items(ResultCode code)
        {
            var names = new List<string>();
            // Equips are listed before materials, and an id not found in the item data is shown as
            // the raw id.
            foreach (string id in code.equips)
            {
                names.Add(ItemName(id));
            }
            foreach (string id in code.materials)
            {
                names.Add(ItemName(id));
            }
            return names.Count > 0 ? "戦利品 " + string.Join("、", names) : "";
        }

        private static string ItemName(string id)
        {
            ItemDataSet item = UserDataSet.itemDataSet.Find(a => a.id == id);
            return item != null ? item.name : id;
        }

        private static string Divisions(ResultCode code)
        {
            var lines = new List<string>();
            for (int i = 0; i < code.maxHP.Count; i++)
            {
                // Slots with a maxHP of 0 or less are left out. Slots 0-2 are the player's and 3-5
                // the enemy's, numbered i % 3 + 1: slot 4 with HP 50/200 and difference 30 gives
                // "敵軍2 HP 50/200 (-30)".
                if (code.maxHP[i] > 0)
                {
                    string side = i < 3 ? "自軍" : "敵軍";
                    int lost = i < code.difference.Count ? code.difference[i] : 0;
                    lines.Add($"{side}{i % 3 + 1} HP {code.HP[i]}/{code.maxHP[i]} (-{lost})");
                }
            }
            return string.Join("\n", lines);
        }

        /// <summary>The continue button: closes the window.</summary>
        public void Close()
        {
            // The guard means a second Close, such as a click and a key in the same frame, does
            // nothing.
            if (!IsShow)
            {
                return;
            }
            IsShow = false;
            _window.SetActive(false);
            CoreModalControl.Instance.RestorModal(gameObject, true);
        }

        public override IEnumerator OnOpen()
        {
            // Input is unlocked only if the window is up. If the window is hidden, IsShow stays as
            // it was.
            if (_window.activeSelf)
            {
                IsShow = true;
                OnUnlockInputFirst();
            }
            yield break;
        }

        public override IEnumerator OnClose()
        {
            IsShow = false;
            _window.SetActive(false);
            OnlockInput();
            yield break;
        }

        public override void OnClick()
        {
            Close();
        }

        public override void OnKeyUpdate()
        {
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Space))
            {
                Close();
            }
        }
    }
}
