/*
 * Shows queued message dialogs one at a time on a canvas that is built on first use and kept
 * across scene loads. QueueDialog adds an entry and shows it at once if nothing is on screen.
 * OnYes and OnNo close the current entry, call its callback with the answer, and then show the
 * next entry. The Return and Escape keys act as the two buttons.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem
{
    /// <summary>
    /// The message dialog (kept across scenes). Dialogs queue and show one at a time; the answer (Yes true,
    /// No false; the Check dialog's OK is true) goes to the callback. ';' in a message is a line break.
    /// While one shows, isDialog is true and the modal screens get no input.
    /// </summary>
    public class DialogControl : MonoBehaviour
    {
        public enum Mode
        {
            Check,
            YesNo,
        }

        private class Entry
        {
            public string title;
            public string msg;
            public Action<bool> onClose;
            public Mode mode;
        }

        private static DialogControl _instance;

        private readonly Queue<Entry> _queue = new Queue<Entry>();
        private Entry _current;
        private GameObject _panel;
        private TextMeshProUGUI _title;
        private TextMeshProUGUI _message;
        private Button _yes;
        private Button _no;

        /// <summary>
        /// False until the first dialog creates the instance.
        /// </summary>
        public static bool isDialog => _instance != null && _instance._current != null;

        private static DialogControl Instance
        {
            get
            {
                // Unity's null check also treats a destroyed instance as missing, so a new canvas
                // is built in that case.
                if (_instance == null)
                {
                    var go = new GameObject("DialogCanvas");
                    DontDestroyOnLoad(go);
                    go.AddComponent<Canvas>();
                    _instance = go.AddComponent<DialogControl>();
                    _instance.Build();
                }
                return _instance;
            }
        }

        public static void QueueDialog(string title, string msg, Action<bool> onClose, Mode mode)
        {
            DialogControl d = Instance;
            d._queue.Enqueue(new Entry { title = title, msg = msg, onClose = onClose, mode = mode });
            // Does nothing while another entry is on screen; the new entry waits until Close shows
            // it.
            d.ShowNext();
        }

        /// <summary>Yes (or OK) button.</summary>
        public void OnYes()
        {
            Close(true);
        }

        /// <summary>No button.</summary>
        public void OnNo()
        {
            Close(false);
        }

        private void Update()
        {
            if (_current == null)
            {
                return;
            }
            // Escape answers false even in Check mode, where the No button is hidden.
            if (Input.GetKeyDown(KeyCode.Return))
            {
                OnYes();
            }
            else if (Input.GetKeyDown(KeyCode.Escape))
            {
                OnNo();
            }
        }

        private void Build()
        {
            _panel = Child(transform, "panel");
            _title = Child(_panel.transform, "title").AddComponent<TextMeshProUGUI>();
            _message = Child(_panel.transform, "message").AddComponent<TextMeshProUGUI>();
            _yes = MakeButton("Yes", OnYes);
            _no = MakeButton("No", OnNo);
            _panel.SetActive(false);
        }

        private Button MakeButton(string name, UnityEngine.Events.UnityAction action)
        {
            GameObject go = Child(_panel.transform, name);
            go.AddComponent<Image>();
            Button b = go.AddComponent<Button>();
            b.onClick.AddListener(action);
            // ShowNext sets the button text through this label, which it finds with
            // GetComponentInChildren.
            Child(go.transform, "label").AddComponent<TextMeshProUGUI>();
            return b;
        }

        private static GameObject Child(Transform parent, string name)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            return go;
        }

        private void ShowNext()
        {
            // This guard keeps a single entry on screen at a time.
            if (_current != null || _queue.Count == 0)
            {
                return;
            }
            _current = _queue.Dequeue();
            _title.text = _current.title ?? "";
            _message.text = (_current.msg ?? "").Replace(";", "\n");
            bool yesNo = _current.mode == Mode.YesNo;
            // YesNo mode shows a yes label; Check mode shows "OK" and hides the No button.
            _yes.GetComponentInChildren<TextMeshProUGUI>(true).text = yesNo ? "はい" : "OK";
            _no.GetComponentInChildren<TextMeshProUGUI>(true).text = "いいえ";
            _no.gameObject.SetActive(yesNo);
            _panel.SetActive(true);
        }

        private void Close(bool answer)
        {
            // A second close in the same frame, from a button and a key together, finds nothing on
            // screen and is ignored.
            if (_current == null)
            {
                return;
            }
            Entry e = _current;
            // Cleared before the callback, so isDialog is false inside it, and a dialog the
            // callback queues shows at once. ShowNext after the callback then finds an entry on
            // screen and returns.
            _current = null;
            _panel.SetActive(false);
            e.onClose?.Invoke(answer);
            ShowNext();
        }
    }
}
