using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DataSet;
using MissionScene;
using UnityEngine;

namespace CoreSystem.AdvSystem
{
    /// <summary>
    /// A scenario being played. Load reads the script, runs the load events (the classes of
    /// CoreSystem.AdvSystem.Events with a method OnLoadEvent(AdventureDataModel)) and shows the speakers'
    /// names through the name replacements. Start and Next go from cut to cut: entering a cut runs its
    /// commands (set, if, call; an if that matches or a call that returns 0 jumps to its label) and stops on
    /// a cut that shows a window or choices; Select picks a choice. At the end the scene is logged.
    /// </summary>
    public class AdventureDataModel
    {
        private const string EVENTS_NAMESPACE = "CoreSystem.AdvSystem.Events";

        /// <summary>Cuts entered in one step at most (a script that jumps in a circle stops there).</summary>
        private const int MAX_STEPS = 10000;

        public AdvCutData cutdata;

        /// <summary>The script's variables.</summary>
        public Dictionary<string, object> parameters = new Dictionary<string, object>();

        private AdvScriptRunner _runner;

        /// <summary>The index of the cut shown; cutdata.cuts.Count once the script has ended.</summary>
        public int index = -1;

        public ViewControlData current
        {
            get { return 0 <= index && index < cutdata.cuts.Count ? cutdata.cuts[index] : null; }
        }

        public bool IsEnd
        {
            get { return index >= cutdata.cuts.Count; }
        }

        /// <summary>The choices of the shown cut that can be picked.</summary>
        public bool IsSelect
        {
            get { return current != null && current.select_enable && current.select.Any(s => s.enable); }
        }

        public static AdventureDataModel Load(string name)
        {
            return new AdventureDataModel(AdvXmlLoader.Load(name));
        }

        public AdventureDataModel(AdvCutData cuts)
        {
            cutdata = cuts;
            _runner = new AdvScriptRunner();
            _runner.user.SetCuts(cutdata);
            OnLoadEvents();
            ApplyPatch();
            _runner.user.ParameterSetter(parameters);
        }

        private void OnLoadEvents()
        {
            IEnumerable<Type> types = typeof(AdventureDataModel).Assembly.GetTypes()
                .Where(t => t.Namespace == EVENTS_NAMESPACE && t.IsClass && !t.IsAbstract)
                .OrderBy(t => t.FullName, StringComparer.Ordinal);
            foreach (Type t in types)
            {
                MethodInfo m = t.GetMethod("OnLoadEvent", BindingFlags.Instance | BindingFlags.Public, null, new[] { typeof(AdventureDataModel) }, null);
                if (m == null)
                {
                    continue;
                }
                try
                {
                    m.Invoke(Activator.CreateInstance(t, true), new object[] { this });
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogError("ADV: " + t.Name + ".OnLoadEvent failed");
                    Debug.LogException(e.InnerException);
                }
            }
        }

        private void ApplyPatch()
        {
            AdvXmlBase xmlbase = GameDataSaveSet.Instance.advDataControlUser.xmlbase;
            foreach (ViewControlData cut in cutdata.cuts)
            {
                cut.window.name = xmlbase.Patch(cut.window.name);
                cut.window.text = xmlbase.Patch(cut.window.text);
            }
        }

        /// <summary>Enters the first cut; the cut shown, or null when the script ended at once.</summary>
        public ViewControlData Start()
        {
            return Enter(0);
        }

        /// <summary>Goes on from the shown cut (as a click). Nothing happens while its choices wait for a pick.</summary>
        public ViewControlData Next()
        {
            ViewControlData cut = current;
            if (cut == null)
            {
                return null;
            }
            if (IsSelect)
            {
                return cut;
            }
            return Enter(Following(cut));
        }

        /// <summary>Picks the choice n of the shown cut: its call runs, then the script goes to its label. False when it cannot be picked.</summary>
        public bool Select(int n)
        {
            ViewControlData cut = current;
            if (!IsSelect || n < 0 || n >= cut.select.Count || !cut.select[n].enable)
            {
                return false;
            }
            ViewSelectData choice = cut.select[n];
            SetParameter("select", n);
            if (!string.IsNullOrEmpty(choice.call))
            {
                _runner.user.SetStage(cut);
                _runner.Call(choice.call);
            }
            Enter(string.IsNullOrEmpty(choice.jump) ? Following(cut) : Label(choice.jump));
            return true;
        }

        private int Following(ViewControlData cut)
        {
            if (cut.end)
            {
                return cutdata.cuts.Count;
            }
            return string.IsNullOrEmpty(cut.next) ? index + 1 : Label(cut.next);
        }

        private int Label(string label)
        {
            int i = cutdata.IndexOf(label);
            if (i < 0)
            {
                throw new ArgumentException("ADV: " + cutdata.fileName + " has no label " + label);
            }
            return i;
        }

        private ViewControlData Enter(int i)
        {
            for (int step = 0; step < MAX_STEPS; step++)
            {
                index = Math.Min(i, cutdata.cuts.Count);
                if (IsEnd)
                {
                    OnEnd();
                    return null;
                }
                ViewControlData cut = cutdata.cuts[index];
                _runner.user.SetStage(cut);
                int jump = RunEvents(cut);
                if (jump >= 0)
                {
                    i = jump;
                    continue;
                }
                if (cut.window_enable || IsSelect)
                {
                    return cut;
                }
                i = Following(cut);
            }
            throw new InvalidOperationException("ADV: " + cutdata.fileName + " does not stop at any cut");
        }

        /// <summary>Runs the cut's commands; the cut to jump to, or -1.</summary>
        private int RunEvents(ViewControlData cut)
        {
            foreach (ViewEventData e in cut.events)
            {
                switch (e.type)
                {
                    case "set":
                        SetParameter(e.name, AdvScriptRunner.ParseValue(e.value));
                        break;
                    case "if":
                        object v;
                        if (parameters.TryGetValue(e.name, out v) && v != null && v.ToString() == e.value)
                        {
                            return Label(e.jump);
                        }
                        break;
                    case "call":
                        if (_runner.Call(e.value) == AdvScriptRunner.HIT && !string.IsNullOrEmpty(e.jump))
                        {
                            return Label(e.jump);
                        }
                        break;
                }
            }
            return -1;
        }

        private void SetParameter(string name, object value)
        {
            parameters[name] = value;
            try
            {
                _runner.user.ParameterGetter(name, value);
            }
            catch (Exception e)
            {
                Debug.LogError("ADV: the variable " + name + " = " + value + " was not taken");
                Debug.LogException(e);
            }
        }

        /// <summary>
        /// Logs the scene as played (unless replayed from the gallery): its id goes to the scene log, and to the
        /// story log when the storyboard table has a row for it; a main scenario ("s...") becomes the last main
        /// scenario, and a heroine's scenario ("u" + her advId ...) her last scenario.
        /// </summary>
        private void OnEnd()
        {
            if (GameDataSaveSet.Instance.advDataControlUser.RecollectionMode)
            {
                return;
            }
            string id = cutdata.Name;
            ActiveLogControl log = GameDataSaveSet.Instance.userControlDataSet.activeLogControl;
            if (!log.Contains(id))
            {
                log.Add(id);
            }
            if (StoryboardDataSets.Instance.GetData(id) != null)
            {
                UserDataSet.Save.gameData.storyLog = id;
            }
            if (id.StartsWith("s"))
            {
                GameDataSaveSet.Instance.userControlDataSet.Flg["lastMainScenario"] = id;
            }
            else if (id.StartsWith("u") && id.Length > 1)
            {
                string advId = id[1].ToString();
                HeroineData hd = UserDataSet.Save.heroineData.Find(a => a != null && a.SetStatusData(0).advId == advId);
                if (hd != null)
                {
                    hd.lastScenario = id;
                }
            }
        }
    }
}
