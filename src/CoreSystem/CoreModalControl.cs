using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace CoreSystem
{
    /// <summary>
    /// The modal stack. ActiveModal puts an object on top and runs its control's OnPreOpen and OnOpen;
    /// RestorModal takes it off, runs its OnClose and opens the one below again (its OnOpen, which finds
    /// IsShow still set). Opens and closes run one after another. Input (keys, left and right click) goes
    /// to the control on top only, while its input is unlocked and no dialog is shown.
    /// </summary>
    public class CoreModalControl : MonoBehaviour
    {
        private class Modal
        {
            public GameObject go;
            public ControlBase ctrl;
        }

        private static CoreModalControl _instance;

        private readonly List<Modal> _modals = new List<Modal>();

        private readonly Queue<IEnumerator> _steps = new Queue<IEnumerator>();

        private bool _running;

        /// <summary>Raised by RestorModalGoNode with the node to go to (the root flow's graph).</summary>
        public static event Action<string> NodeRequested;

        public static CoreModalControl Instance
        {
            get
            {
                if (_instance == null)
                {
                    var go = new GameObject("CoreModalControl");
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<CoreModalControl>();
                }
                return _instance;
            }
        }

        /// <summary>The object on top of the stack.</summary>
        public GameObject avtiveGameObject
        {
            get
            {
                Modal top = Top();
                return top?.go;
            }
        }

        private void OnEnable()
        {
            SceneManager.sceneLoaded += OnSceneLoaded;
        }

        private void OnDisable()
        {
            SceneManager.sceneLoaded -= OnSceneLoaded;
        }

        private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            Purge();
        }

        private void Update()
        {
            if (DialogControl.isDialog)
            {
                return;
            }
            Modal top = Top();
            if (top == null || top.ctrl == null || !top.ctrl.isActiveAndEnabled || !top.ctrl.IsInputEnabled)
            {
                return;
            }
            top.ctrl.OnKeyUpdate();
            if (Input.GetMouseButtonUp(0))
            {
                top.ctrl.OnClick();
            }
            if (Input.GetMouseButtonUp(1))
            {
                top.ctrl.OnRightClick();
            }
        }

        public void ActiveModal(string name)
        {
            GameObject go = FindObject(name);
            if (go == null)
            {
                Debug.LogError("ActiveModal: no object " + name);
                return;
            }
            ActiveModal(go);
        }

        public void ActiveModal(GameObject go)
        {
            if (go == null)
            {
                return;
            }
            if (!go.activeSelf)
            {
                go.SetActive(true);
            }
            Modal prev = Top();
            if (prev != null && prev.go == go)
            {
                Enqueue(Open(prev, null, false));
                return;
            }
            var modal = new Modal { go = go, ctrl = go.GetComponent<ControlBase>() };
            _modals.Add(modal);
            Enqueue(Open(modal, prev?.go, true));
        }

        /// <summary>Closes the modal on top and opens the one below again.</summary>
        public void RestorModal()
        {
            Purge();
            if (_modals.Count < 2)
            {
                Debug.Log("RestorModal: no modal above the screen");
                return;
            }
            Restore(_modals.Count - 1, true);
        }

        /// <summary>
        /// Closes go (and any modal above it). With required false go may be absent, and the modal below
        /// is made active without being opened again (its input stays as it is).
        /// </summary>
        public void RestorModal(GameObject go, bool required)
        {
            Purge();
            int index = _modals.FindLastIndex(m => m.go == go);
            if (index < 0)
            {
                if (required)
                {
                    Debug.Log("RestorModal: " + (go != null ? go.name : "null") + " is not a modal");
                }
                return;
            }
            Restore(index, required);
        }

        /// <summary>Closes every modal, then loads the scene.</summary>
        public void RestorModalGoScene(string scene)
        {
            CloseAll();
            Enqueue(LoadScene(scene));
        }

        /// <summary>Closes every modal, then goes to the node of the root flow (a scene of that name when no flow listens).</summary>
        public void RestorModalGoNode(string node)
        {
            CloseAll();
            Enqueue(GoNode(node));
        }

        /// <summary>Locks (true) or unlocks (false) the input of the modal on top.</summary>
        public void SetLock(bool b)
        {
            Modal top = Top();
            if (top != null && top.ctrl != null)
            {
                top.ctrl.SetInputLock(b);
            }
        }

        /// <summary>Clicks the object at the path (as a left click on that button).</summary>
        public static void ExecuteEventClick(string path)
        {
            GameObject go = FindObject(path);
            if (go == null)
            {
                Debug.Log("ExecuteEventClick: no object " + path);
                return;
            }
            var ped = new PointerEventData(UnityEngine.EventSystems.EventSystem.current) { button = PointerEventData.InputButton.Left };
            ExecuteEvents.Execute(go, ped, ExecuteEvents.pointerClickHandler);
        }

        private Modal Top()
        {
            Purge();
            return _modals.Count > 0 ? _modals[_modals.Count - 1] : null;
        }

        private void Purge()
        {
            _modals.RemoveAll(m => m.go == null);
        }

        private void Restore(int index, bool reopen)
        {
            for (int i = _modals.Count - 1; i >= index; i--)
            {
                Modal m = _modals[i];
                _modals.RemoveAt(i);
                Enqueue(Close(m));
            }
            if (reopen && _modals.Count > 0)
            {
                Enqueue(Open(_modals[_modals.Count - 1], null, false));
            }
        }

        private void CloseAll()
        {
            Purge();
            Restore(0, false);
        }

        private void Enqueue(IEnumerator step)
        {
            _steps.Enqueue(step);
            if (!_running)
            {
                StartCoroutine(Run());
            }
        }

        private IEnumerator Run()
        {
            _running = true;
            while (_steps.Count > 0)
            {
                yield return _steps.Dequeue();
            }
            _running = false;
        }

        private IEnumerator Open(Modal m, GameObject robj, bool first)
        {
            if (m.ctrl == null)
            {
                yield break;
            }
            if (first && m.ctrl is IModalStartDelay)
            {
                yield return null;
            }
            if (m.ctrl == null || !m.ctrl.gameObject.activeInHierarchy)
            {
                yield break;
            }
            if (first)
            {
                try
                {
                    m.ctrl.OnPreOpen(robj);
                }
                catch (Exception e)
                {
                    Debug.LogError(e);
                }
            }
            yield return m.ctrl.StartCoroutine(m.ctrl.OnOpen());
        }

        private IEnumerator Close(Modal m)
        {
            if (m.ctrl == null || !m.ctrl.gameObject.activeInHierarchy)
            {
                yield break;
            }
            yield return m.ctrl.StartCoroutine(m.ctrl.OnClose());
        }

        private IEnumerator LoadScene(string scene)
        {
            SceneManager.LoadScene(scene);
            yield break;
        }

        private IEnumerator GoNode(string node)
        {
            if (NodeRequested != null)
            {
                NodeRequested(node);
            }
            else
            {
                SceneManager.LoadScene(node);
            }
            yield break;
        }

        /// <summary>An object by name or path, inactive ones included (the active scene's roots are searched).</summary>
        private static GameObject FindObject(string path)
        {
            GameObject go = GameObject.Find(path);
            if (go != null)
            {
                return go;
            }
            string[] parts = path.Split(new[] { '/' }, 2);
            foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects())
            {
                Transform hit = FindDeep(root.transform, parts[0]);
                if (hit == null)
                {
                    continue;
                }
                if (parts.Length == 1)
                {
                    return hit.gameObject;
                }
                Transform child = CoreMonoBehaviour.FindChild(hit, parts[1]);
                if (child != null)
                {
                    return child.gameObject;
                }
            }
            return null;
        }

        private static Transform FindDeep(Transform t, string name)
        {
            if (t.name == name)
            {
                return t;
            }
            foreach (Transform c in t)
            {
                Transform hit = FindDeep(c, name);
                if (hit != null)
                {
                    return hit;
                }
            }
            return null;
        }
    }
}
