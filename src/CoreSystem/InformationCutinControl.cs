/*
 * Queues cut-in entries by id and plays them in a coroutine. QueueInfoNow or SetDialogId marks one
 * id as showing and opens this object as a modal. OnOpen then takes that id's entries in queue
 * order and shows each on a panel until its time runs out or OnClick is called. After that it
 * restores the modal and runs the gathered end callbacks. Only one id shows at a time, and entries
 * for other ids stay queued until their own SetDialogId.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CoreSystem.SoundManager;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem
{
    /// <summary>
    /// Information cut-ins (kept across scenes): messages queued under an id (a scene or moment: MODE) and
    /// shown by SetDialogId as a modal over the screen, one after another, each for its seconds or until a
    /// click. When the last one closes the modal is restored, so the screen below unlocks its input again.
    /// A queued entry is "message,seconds,image,sound"; the cut name picks the panel it shows on.
    /// </summary>
    public class InformationCutinControl : ControlBase
    {
        public enum MODE
        {
            開始 = 0,
        }

        private class Info
        {
            public int id;
            public string text;
            public float time;
            public string image;
            public string sound;
            public string cut;
        }

        /// <summary>
        /// Created on first use of Instance, on a new object with a Canvas that is kept across
        /// scene loads.
        /// </summary>
        private static InformationCutinControl _instance;

        private readonly List<Info> _queue = new List<Info>();
        private readonly Dictionary<string, GameObject> _panels = new Dictionary<string, GameObject>();
        private int _showId;
        private bool _active;
        /// <summary>
        /// Set by OnClick and cleared before each entry, so only a click during that entry ends it.
        /// </summary>
        private bool _next;
        private Action _onEnd;

        public static InformationCutinControl Instance
        {
            get
            {
                if (_instance == null)
                {
                    var go = new GameObject("InformationCutinCanvas");
                    DontDestroyOnLoad(go);
                    go.AddComponent<Canvas>();
                    _instance = go.AddComponent<InformationCutinControl>();
                }
                return _instance;
            }
        }

        /// <summary>Queues the entry under id and shows that id's cut-ins now.</summary>
        public static void QueueInfoNow(int id, string data, string cut)
        {
            InformationCutinControl c = Instance;
            c._queue.Add(Parse(id, data, cut));
            c.SetDialogId(id);
        }

        /// <summary>
        /// Counts entries still waiting under id; Take removes shown entries, so the count falls to
        /// 0 as the cut-ins play.
        /// </summary>
        public int IsDialogingCount(int id)
        {
            return _queue.FindAll(a => a.id == id).Count;
        }

        public int IsDialogingCount(MODE mode)
        {
            return IsDialogingCount((int)mode);
        }

        /// <summary>Shows the cut-ins queued under id; onEnd runs after the last (at once when there is none).</summary>
        public void SetDialogId(int id, Action onEnd = null)
        {
            // While a run is active, the callback is only chained: it fires when the current run
            // ends, even when id differs, and that id's entries wait for a later call.
            if (_active)
            {
                _onEnd += onEnd;
                return;
            }
            if (IsDialogingCount(id) == 0)
            {
                onEnd?.Invoke();
                return;
            }
            _active = true;
            _showId = id;
            _onEnd = onEnd;
            CoreModalControl.Instance.ActiveModal(gameObject);
        }

        public void SetDialogId(MODE mode, Action onEnd = null)
        {
            SetDialogId((int)mode, onEnd);
        }

        public override IEnumerator OnOpen()
        {
            IsShow = true;
            OnUnlockInputFirst();
            // Take runs again after each entry, so entries queued under the same id while this
            // plays are shown in the same run.
            for (Info info = Take(); info != null; info = Take())
            {
                GameObject panel = Panel(info.cut);
                panel.GetComponentInChildren<TextMeshProUGUI>(true).text = info.text;
                AssetLoad.UpdateImage(panel.GetComponentInChildren<Image>(true), info.image);
                if (!string.IsNullOrEmpty(info.sound))
                {
                    SoundManager5.Instance.PlaySound("", info.sound);
                }
                panel.SetActive(true);
                _next = false;
                float end = Time.time + info.time;
                while (!_next && Time.time < end)
                {
                    yield return null;
                }
                panel.SetActive(false);
            }
            // _active is cleared and the callback taken before the modal is restored, so an onEnd
            // that calls SetDialogId starts a new run instead of being chained to the finished
            // one.
            _active = false;
            Action onEnd = _onEnd;
            _onEnd = null;
            CoreModalControl.Instance.RestorModal(gameObject, true);
            onEnd?.Invoke();
        }

        /// <summary>A click shows the next cut-in.</summary>
        public override void OnClick()
        {
            _next = true;
        }

        private Info Take()
        {
            // FindIndex takes the earliest matching entry, which keeps queue order within an id.
            int i = _queue.FindIndex(a => a.id == _showId);
            if (i < 0)
            {
                return null;
            }
            Info info = _queue[i];
            _queue.RemoveAt(i);
            return info;
        }

        private GameObject Panel(string cut)
        {
            string name = string.IsNullOrEmpty(cut) ? "cut" : cut;
            // Panels are cached by cut name (a blank name uses "cut") and rebuilt if destroyed; a
            // new panel gets an image child and a text child and starts hidden.
            if (!_panels.TryGetValue(name, out GameObject panel) || panel == null)
            {
                panel = new GameObject(name);
                panel.transform.SetParent(transform, false);
                var image = new GameObject("image");
                image.transform.SetParent(panel.transform, false);
                image.AddComponent<Image>();
                var text = new GameObject("text");
                text.transform.SetParent(panel.transform, false);
                text.AddComponent<TextMeshProUGUI>();
                panel.SetActive(false);
                _panels[name] = panel;
            }
            return panel;
        }

        /// <summary>"message,seconds,image,sound"; the message may hold commas.</summary>
        private static Info Parse(int id, string data, string cut)
        {
            var info = new Info { id = id, text = data ?? "", time = 2f, image = "", sound = "", cut = cut };
            // Only the last three fields are split off, e.g. "Hi, all,3,icon,se" gives text "Hi,
            // all", 3 seconds, image "icon" and sound "se". With fewer than four fields the whole
            // data is the text and the time stays 2 seconds, as it also does for a time that is
            // not a positive number.
            string[] f = info.text.Split(',');
            if (f.Length >= 4)
            {
                info.text = string.Join(",", f, 0, f.Length - 3);
                if (float.TryParse(f[f.Length - 3], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float t) && t > 0f)
                {
                    info.time = t;
                }
                info.image = f[f.Length - 2];
                info.sound = f[f.Length - 1];
            }
            return info;
        }
    }
}
