using System;
using System.Collections;
using System.Collections.Generic;
using CoreSystem.SoundManager;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem.AdvSystem
{
    /// <summary>
    /// Plays a scenario script: the stage images (Images/bg_n, Images/sprite_n), the message window
    /// (Window/Name, Window/Text, Window/Face), the choices (Choices/choice_n) and the sounds of each cut.
    /// A click (OnClick, or Next) goes on; Select(n) picks a choice. It plays `scenario`, or the one asked
    /// for by Request before the scene was loaded; at the end the root flow goes on to the node `nextScene`
    /// when there is one (a mission, or a scene of that name).
    /// </summary>
    public class AdvScene : ControlBase
    {
        public string scenario;

        public string nextScene;

        /// <summary>
        /// These are static so a request survives the scene load. Start consumes it once.
        /// </summary>
        private static string _requestScenario;
        private static string _requestNext;

        private AdventureDataModel _model;

        private Transform _images;
        private GameObject _window;
        private Text _name;
        private Text _text;
        private Image _face;
        private Transform _choices;

        private readonly Dictionary<string, Image> _slots = new Dictionary<string, Image>();
        private readonly List<Button> _choiceButtons = new List<Button>();

        public AdventureDataModel model
        {
            get { return _model; }
        }

        /// <summary>Asks the next AdvScene that starts to play scenario, then to go to nextScene.</summary>
        public static void Request(string scenario, string nextScene)
        {
            _requestScenario = scenario;
            _requestNext = nextScene;
        }

        void Awake()
        {
            // Awake builds the parts as new child objects instead of finding existing ones.
            _images = Child(transform, "Images").transform;
            _window = Child(transform, "Window");
            _name = Child(_window.transform, "Name").AddComponent<Text>();
            _text = Child(_window.transform, "Text").AddComponent<Text>();
            _face = Child(_window.transform, "Face").AddComponent<Image>();
            _choices = Child(transform, "Choices").transform;
            _window.SetActive(false);
        }

        void Start()
        {
            // A pending request overrides the inspector values. It is then cleared so only one
            // AdvScene takes it.
            if (_requestScenario != null)
            {
                scenario = _requestScenario;
                nextScene = _requestNext;
                _requestScenario = null;
                _requestNext = null;
            }
            // Opening the modal leads to OnOpen, which starts the play.
            CoreModalControl.Instance.ActiveModal(gameObject);
        }

        public override IEnumerator OnOpen()
        {
            yield return base.OnOpen();
            // The play starts only if nothing is loaded, so reopening the modal does not restart
            // the script.
            if (_model == null && !string.IsNullOrEmpty(scenario))
            {
                Play(scenario);
            }
        }

        public override void OnClick()
        {
            Next();
        }

        /// <summary>Loads the script and shows its first cut.</summary>
        public void Play(string name)
        {
            scenario = name;
            _model = AdventureDataModel.Load(name);
            Show(_model.Start());
        }

        /// <summary>Goes on, as a click: the running moves end at once, then the next cut shows. Choices wait for Select.</summary>
        public void Next()
        {
            // During a choice cut, clicks are ignored and only Select goes on.
            if (_model == null || _model.IsEnd || _model.IsSelect)
            {
                return;
            }
            // Running tweens are completed first, because Move takes the slot's current position
            // and scale as its targets. A tween left half done would give half-way targets.
            CompleteMoves();
            Show(_model.Next());
        }

        /// <summary>Picks the choice n (its index among the cut's choices).</summary>
        public void Select(int n)
        {
            // A choice the model rejects changes nothing.
            if (_model == null || !_model.Select(n))
            {
                return;
            }
            CompleteMoves();
            // After a choice, model.current is the cut to show.
            Show(_model.current);
        }

        private void Show(ViewControlData cut)
        {
            // A null cut is the end of the script.
            if (cut == null)
            {
                OnEnd();
                return;
            }
            ShowImages("bg_", cut.bgimage, cut.trans);
            ShowImages("sprite_", cut.mainimage, cut.trans);
            // Moves run after the images are placed, since each move tweens back to the placed
            // values.
            foreach (ViewMotionData m in cut.motion)
            {
                Move(m);
            }
            ShowWindow(cut);
            ShowChoices(cut);
            PlayAudio(cut.audio);
        }

        private void OnEnd()
        {
            _window.SetActive(false);
            ShowChoices(null);
            // Without nextScene the scene stays on its last state.
            if (!string.IsNullOrEmpty(nextScene))
            {
                CoreModalControl.Instance.RestorModalGoNode(nextScene);
            }
        }

        private void ShowImages(string prefix, List<ViewImageData> images, float trans)
        {
            // Slots of this prefix missing from the cut are hidden afterwards. Nested "/face"
            // slots are skipped there and follow their parent.
            var shown = new HashSet<string>();
            foreach (ViewImageData data in images)
            {
                string key = prefix + data.id;
                shown.Add(key);
                Image image = Slot(key);
                // Only an image that was hidden and now shows fades in.
                bool was = image.gameObject.activeSelf;
                image.gameObject.SetActive(data.enable && !string.IsNullOrEmpty(data.image));
                image.sprite = AssetLoad.Load<Sprite>(data.image);
                Place(image.transform, data.transform);
                image.color = data.color;
                Image add = Slot(key + "/face");
                // Only the first addimage entry is used, as the face overlay.
                add.gameObject.SetActive(!string.IsNullOrEmpty(data.addimage[0]));
                add.sprite = AssetLoad.Load<Sprite>(data.addimage[0]);
                if (!was && image.gameObject.activeSelf && trans > 0f)
                {
                    Color c = data.color;
                    // The fade starts transparent and goes to the cut's alpha, keeping its RGB.
                    image.color = new Color(c.r, c.g, c.b, 0f);
                    image.DOFade(c.a, trans);
                }
            }
            foreach (KeyValuePair<string, Image> slot in _slots)
            {
                if (slot.Key.StartsWith(prefix) && !slot.Key.Contains("/") && !shown.Contains(slot.Key))
                {
                    slot.Value.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>The image of a slot ("sprite_0", "sprite_0/face"), made on first use.</summary>
        private Image Slot(string key)
        {
            Image image;
            if (!_slots.TryGetValue(key, out image))
            {
                // A key with '/' is nested. Example: "sprite_0/face" gets or makes "sprite_0"
                // first and puts "face" under it.
                int cut = key.LastIndexOf('/');
                Transform parent = cut < 0 ? _images : Slot(key.Substring(0, cut)).transform;
                image = Child(parent, cut < 0 ? key : key.Substring(cut + 1)).AddComponent<Image>();
                _slots[key] = image;
            }
            return image;
        }

        private static void Place(Transform t, ViewTransformData data)
        {
            t.localPosition = data.position;
            t.localEulerAngles = data.rotation;
            t.localScale = data.scale;
        }

        /// <summary>A SpriteM move: the slot starts from the move's values and goes to its own ("shake" shakes it by pos).</summary>
        private void Move(ViewMotionData m)
        {
            Image image = Slot("sprite_" + m.id);
            Transform t = image.transform;
            if (m.ease == "shake")
            {
                // A shake uses position as its strength and returns without changing scale or
                // color.
                t.DOShakePosition(m.time, m.position, 10, 90f).SetDelay(m.delay);
                return;
            }
            Ease ease = EaseOf(m.ease);
            // The placed values become the targets, and the slot jumps to the move's values.
            // Adding an Image gave the slot a RectTransform, so the cast below holds.
            Vector3 pos = t.localPosition;
            Vector3 scale = t.localScale;
            t.localPosition = m.position;
            t.localScale = m.scale;
            ((RectTransform)t).DOAnchorPos3D(pos, m.time).SetEase(ease).SetDelay(m.delay);
            t.DOScale(scale, m.time).SetEase(ease).SetDelay(m.delay);
            if (m.color_enable)
            {
                // The fade goes from the move's alpha back to the current alpha.
                float alpha = image.color.a;
                Color c = image.color;
                image.color = new Color(c.r, c.g, c.b, m.color.a);
                image.DOFade(alpha, m.time).SetEase(ease).SetDelay(m.delay);
            }
        }

        /// <summary>"easeOutQuart" as Ease.OutQuart; an unknown name is linear.</summary>
        private static Ease EaseOf(string name)
        {
            // Example: "easeOutQuart" becomes "OutQuart", which is Ease.OutQuart, matched ignoring
            // case. An unknown name falls back to Linear.
            string s = name.StartsWith("ease") ? name.Substring(4) : name;
            Ease ease;
            return Enum.TryParse(s, true, out ease) ? ease : Ease.Linear;
        }

        private void CompleteMoves()
        {
            foreach (Image image in _slots.Values)
            {
                // DOKill(true) completes the tweens, so both the transform and the color tweens
                // end at their final values.
                image.transform.DOKill(true);
                image.DOKill(true);
            }
        }

        private void ShowWindow(ViewControlData cut)
        {
            // The window also shows for choices when window_enable is off.
            _window.SetActive(cut.window_enable || cut.select_enable);
            _name.text = cut.window.name;
            _text.text = cut.window.text;
            ViewImageData face = cut.window.face;
            _face.gameObject.SetActive(cut.window.faceimage_enable && !string.IsNullOrEmpty(face.image));
            _face.sprite = AssetLoad.Load<Sprite>(face.image);
            Place(_face.transform, face.transform);
        }

        private void ShowChoices(ViewControlData cut)
        {
            int count = cut == null ? 0 : cut.select.Count;
            // Buttons are made on demand and reused. They are never removed, and extra ones are
            // hidden.
            while (_choiceButtons.Count < count)
            {
                // n is copied so each button selects its own index.
                int n = _choiceButtons.Count;
                GameObject go = Child(_choices, "choice_" + n);
                Button button = go.AddComponent<Button>();
                Child(go.transform, "Text").AddComponent<Text>();
                button.onClick.AddListener(() => Select(n));
                _choiceButtons.Add(button);
            }
            for (int i = 0; i < _choiceButtons.Count; i++)
            {
                bool show = i < count && cut.select[i].enable;
                _choiceButtons[i].gameObject.SetActive(show);
                if (show)
                {
                    _choiceButtons[i].GetComponentInChildren<Text>().text = cut.select[i].text;
                }
            }
        }

        private static void PlayAudio(ViewAudioData audio)
        {
            SoundManager5 sound = SoundManager5.Instance;
            if (!string.IsNullOrEmpty(audio.voice.file))
            {
                sound.PlayVoice(AssetLoad.Load<AudioClip>(audio.voice.file), audio.voice.tag, true, audio.voice.channel);
            }
            if (!string.IsNullOrEmpty(audio.voiceback.file))
            {
                // The back voice plays on the channel after the main voice's channel.
                sound.PlayVoice(AssetLoad.Load<AudioClip>(audio.voiceback.file), "", false, audio.voice.channel + 1);
            }
            foreach (ViewSoundData s in audio.sound)
            {
                if (!string.IsNullOrEmpty(s.file))
                {
                    sound.PlaySound("", s.file);
                }
            }
            if (!string.IsNullOrEmpty(audio.atoms.file))
            {
                sound.PlayAtoms(audio.atoms.file);
            }
            if (!string.IsNullOrEmpty(audio.systemsound.file))
            {
                sound.PlaySystem("", audio.systemsound.file, 0f);
            }
            if (!string.IsNullOrEmpty(audio.bgm.file))
            {
                sound.PlayBgm(AssetLoad.Load<AudioClip>(audio.bgm.file), audio.bgm.file, 2);
            }
        }

        private static GameObject Child(Transform parent, string name)
        {
            // Each call makes a new object, so repeated calls with one name give duplicate
            // children.
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            return go;
        }
    }
}
