// The battle scenes: "BattleSelecter" (the debug battle setup) and "BattleScene" (the battle), as their scene
// files would hold them: the root components, the children their references point to, the list sizes the code
// indexes, the prefabs (under an inactive holder) and the UI events wired to the handlers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BattleSystem;
using CoreSystem;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        // ---------------------------------------------------------------- BattleSelecter

        [Scene("BattleSelecter")]
        static void BattleSelecterScene()
        {
            // the setup's starter seeds a test game as the map's does (its dummy data asset marks the game as started,
            // so the battle scene it loads keeps this save)
            Set(SeededGameStarter().dataSet, "_loadMode", global::MapScene.DummyDataScriptableObject.LoadMode.maps);
            BattleSelecter sel = Root<BattleSelecter>();
            Own(sel, ("playerData", 3), ("enemyData", 3));
            Slider(sel.difficulty, 0, 5, sel.OnChangeDifficulty);
            Slider(sel.berserk, 0, 10, sel.OnChangeBerserk);
            Slider(sel.week, 0, 5, sel.OnChangeWeek);
            Slider(sel.time, 0, 1, sel.OnChangTime);
            sel.encount.onValueChanged.AddListener(_ => sel.OnChangeEncount());
            sel.addEnemyLevel.onEndEdit.AddListener(_ => sel.OnAddEnemyLevel());
            sel.addPlayerLevel.onEndEdit.AddListener(_ => sel.OnAddPlayerLevel());
            sel.StartButton.onClick.AddListener(sel.BattleStart);

            var sides = new List<DivisionSelecter>();
            foreach ((Dropdown drop, List<Text> data, int side) in new[] { (sel.player, sel.playerData, 0), (sel.enemy, sel.enemyData, 1) })
            {
                DivisionSelecter ds = drop.gameObject.AddComponent<DivisionSelecter>();
                ds.battleStarter = sel;
                ds.side = ds.location = side;
                ds.diviText = data;
                Own(ds, ("assistSelect", 3), ("assistUse", 3));
                for (int i = 0; i < 3; i++)
                {
                    int slot = i;
                    ds.assistSelect[i].onValueChanged.AddListener(_ => ds.AssistSelectValue(slot));
                    ds.assistUse[i].onValueChanged.AddListener(_ => ds.AssistSelectEnemy(slot));
                }
                Slider(ds.armyNumbers, 0, 12, ds.OnChangeArmyNumber);
                drop.onValueChanged.AddListener(ds.OnValueChanged);
                sides.Add(ds);
            }
            sel.playerAssistSelect = sides[0].assistSelect;
            sel.enemyAssistSelect = new List<Dropdown>();
            Set(sel, "divisionSelector", sides);

            FieldSelecter fs = sel.field.gameObject.AddComponent<FieldSelecter>();
            fs.battleStarter = sel;
            fs.backs = sel.backs;
            fs.effectText = sel.fieldData;
            Own(fs);
            sel.field.onValueChanged.AddListener(fs.OnValueChanged);
            Set(sel, "fieldSelector", fs);
        }

        // ---------------------------------------------------------------- BattleScene

        [Scene("BattleScene")]
        static void BattleSceneScene()
        {
            Root<GameStarter>();
            BattleControl control = Root<BattleControl>();
            BattleCalc calc = Root<BattleCalc>();
            Root<BattleExec>();
            BattleView view = Root<BattleView>();
            MainPanelControl main = Root<MainPanelControl>();
            Root<BattleUiHandler>();
            WaitButtonControl waitButton = Root<WaitButtonControl>();
            UnitSpriteControl sprites = Root<UnitSpriteControl>();
            Root<ResultControl>();
            ScriptControl talk = Root<ScriptControl>();
            Root<AssistCutinControl>();
            var assists = new List<AssistCutinControl2> { Root<AssistCutinControl2>(), Root<AssistCutinControl2>() };
            VersusPanelControl versus = Root<VersusPanelControl>();
            Root<FieldPanelControl>();
            Root<EncountPanelControl>();
            Root<StanceInterfaceControl>();
            TacticsEffectControl tacticsIcons = Root<TacticsEffectControl>();
            Root<UnitControl>();
            CutinControl cutin = Root<CutinControl>();
            LastPrayerCutinControl prayer = Root<LastPrayerCutinControl>();
            TacticalInterfaceControl tactical = Root<TacticalInterfaceControl>();
            SkillInformationControl skillInfo = Root<SkillInformationControl>();
            UnitInformationCardControl card = Root<UnitInformationCardControl>();
            TagTestController tagTest = Root<TagTestController>();
            EffectTestController effectTest = Root<EffectTestController>();

            // the calculator's serialized tables: 6 division slots (player 0-2, enemy 3-5), their leader backups and
            // shifts, the current division and target of each side
            calc.battleDivision = Enumerable.Range(0, 6).Select(_ => new DataSet.DivisionData()).ToList();
            calc.backupDivLeader = Enumerable.Range(0, 6).Select(_ => new BattleCalc.BackUpDivsLeader()).ToList();
            calc.shift = new List<int> { 0, 0, 0, 0, 0, 0 };
            calc.currentDivision = new List<int> { 0, 0 };
            calc.Player2EnemyTarget = new List<int> { 0, 0 };
            calc.Enemy2PlayerTarget = new List<int> { 0, 0 };

            Set(control, "assist", assists);
            Set(view, "ctrlAssist2", assists);
            Set(view, "unitSpriteCtrl", sprites);
            // the field's unit objects (36 waiting, 12 acting) are scene objects, made as the control makes them
            Build(sprites);
            // the view's windows are the talk, the wait button and the versus panel; its prefabs: the speech boards,
            // the surprise plates (0 enemy, 1 player) and the damage texts (2: the last prayer's heal)
            Set(view, "battleScript", talk.gameObject);
            Set(view, "waitCanvas", waitButton.gameObject);
            Set(view, "VersusPanel", versus.gameObject);
            Transform boards = Prefabs(view);
            Set(view, "attackerBoardPrefab", Prefab<AttackScript>(boards, "AttackerBoard").gameObject);
            Set(view, "counterBoardPrefab", Prefab<AttackScript>(boards, "CounterBoard").gameObject);
            Set(view, "surprisePanlePrefab", new List<GameObject> { Prefab<Image>(boards, "SurpriseEnemy").gameObject, Prefab<Image>(boards, "SurprisePlayer").gameObject });
            Set(view, "damageTextPanel", new[] { "Damage", "Critical", "Heal" }.Select(n => Prefab<TextMeshProUGUI>(boards, n).gameObject).ToList());
            Own(view, ("warfarePanleImages", 6), ("selfExplosion", 2), ("tacticsEffectIconPanel", 6));
            Child(view.transform, "Scenery").AddComponent<StageData>();

            // status panels: 6 legion anchors, 2 side anchors, the division/unit panel prefabs
            Own(main, ("unitStatusParent", 6), ("divisionStatusParent", 2), ("targetCursor", 6), ("fieldDivisionIconPanel", 6), ("divisionStatusTarget", 6));
            main.statusUnitPanels = new GameObject[36].ToList();
            main.statusDiviPanels = new GameObject[6].ToList();
            main.divisionNamePanels = new GameObject[6].ToList();
            main.diviTargetPosX = new List<int> { 60, 20, -20, 60, 20, -20 };
            main.diviTargetPosY = new List<int> { 58, 0, -58 };
            Transform prefabs = Prefabs(main);
            main.statusDiviPrefab = new List<GameObject>
            {
                Built<DivisionStatusController>(prefabs, "StatusDiviPlayer").gameObject,
                Built<DivisionStatusController>(prefabs, "StatusDiviEnemy").gameObject,
                Prefab<Image>(prefabs, "StatusDiviBlank").gameObject,
            };
            main.statusUnitPrefab = new List<GameObject>
            {
                Built<UnitStatusControl>(prefabs, "StatusUnitPlayer").gameObject,
                Built<UnitStatusControl>(prefabs, "StatusUnitEnemy").gameObject,
            };
            DivisionPlateControl plate = Prefab<DivisionPlateControl>(prefabs, "DiviName");
            Own(plate);
            main.diviNamePrefab = plate.gameObject;
            TooltipControl tip = Prefab<TooltipControl>(prefabs, "ToolTip");
            Own(tip);
            main.toolTipPrefab = tip.gameObject;

            // the tactics effect icons: one parent per side, one image per icon code
            Own(tacticsIcons, ("sideParent", 2), ("images", 28));
            TacticsEffectIconControl icon = Prefab<TacticsEffectIconControl>(Prefabs(tacticsIcons), "TacticsEffect");
            Own(icon);
            tacticsIcons.TacticsEffectPrefab = icon.gameObject;

            Own(cutin, ("laser", 1));
            cutin.title.AddComponent<TypefaceAnimator>();
            cutin.title.AddComponent<TypefaceAnimator>();
            cutin.text2.AddComponent<TypefaceAnimator>();
            cutin.text2.AddComponent<TypefaceAnimator>();
            Own(prayer, ("title", 3), ("images", 6), ("texts", 6), ("laser", 1));
            foreach (GameObject t in prayer.title) t.AddComponent<Text>();
            foreach (GameObject t in prayer.images) t.AddComponent<Image>();
            foreach (GameObject t in prayer.texts) t.AddComponent<TextMeshProUGUI>();

            // tactics: 30 skill buttons (6 units x 5 tactics), 2 division switches
            Own(tactical, ("diviSwitch", 2), ("diviCursor", 2), ("diviCurrent", 2), ("diviName", 2), ("symbolImages", 16));
            tactical.skillSelectButtons = new List<GameObject>();
            for (int i = 0; i < 30; i++)
            {
                int n = i;
                TacticalSelectButtonControl b = Child(tactical.Window.transform, "Skill" + i.ToString("00")).AddComponent<TacticalSelectButtonControl>();
                Own(b);
                b.gameObject.AddComponent<Button>().onClick.AddListener(() => tactical.Push(n));
                tactical.skillSelectButtons.Add(b.gameObject);
            }
            foreach (GameObject s in tactical.diviSwitch) s.AddComponent<DivisionSwitchController>();
            foreach (GameObject g in new[] { tactical.permanency, tactical.timing, tactical.close }) g.AddComponent<Button>();
            tactical.permanency.GetComponent<Button>().onClick.AddListener(tactical.OnPermanencyPush);
            tactical.timing.GetComponent<Button>().onClick.AddListener(tactical.OnTimingPush);
            tactical.close.GetComponent<Button>().onClick.AddListener(tactical.Close);
            tactical.submit.onClick.AddListener(tactical.Submit);

            Own(skillInfo, ("iconSwitch", 2), ("textAreaPlayers", 4), ("textAreaEnemys", 4), ("TerrainCorrection", 13), ("selsectButtons", 6));
            foreach (GameObject s in skillInfo.iconSwitch) s.AddComponent<DivisionSwitchController>();
            for (int i = 0; i < skillInfo.selsectButtons.Count; i++)
            {
                int d = i;
                skillInfo.selsectButtons[i].AddComponent<Button>().onClick.AddListener(() => skillInfo.SelsectDivision(d));
            }
            Own(card, ("divine", 2), ("ailment", 10), ("equips", 3), ("equipText", 3), ("divineImage", 16), ("jobImage", 16),
                ("equipImage", 16), ("policyImage", 8), ("alignmentImage", 8), ("parentIcons", 16));
            card.close.AddComponent<Button>().onClick.AddListener(card.Hide);

            // the debug panel's effect test panel is the effect test controller
            tagTest.ETC = effectTest;
            tagTest.effectTestPanel = effectTest.gameObject;
            Own(tagTest);
            Own(effectTest, ("rangeTarget", 5), ("displayType", 3));
            effectTest.effectSelecter.onValueChanged.AddListener(effectTest.OnValueChanged);
        }

        // ---------------------------------------------------------------- what a scene file sets

        /// <summary>The inactive holder of an owner's prefabs.</summary>
        static Transform Prefabs(Component owner)
        {
            GameObject holder = Child(owner.transform, "Prefabs");
            // The holder is made inactive, so the components added beneath it get no Awake from
            // Unity until the holder becomes active. They stay unset templates, and Built runs
            // their setup itself.
            holder.SetActive(false);
            return holder.transform;
        }

        static T Prefab<T>(Transform holder, string name) where T : Component => Child(holder, name).AddComponent<T>();

        /// <summary>A prefab saved with its parts: the component's own setup (Awake) made them when it was built.</summary>
        static T Built<T>(Transform holder, string name) where T : Component => Build(Prefab<T>(holder, name));

        /// <summary>The parts the component's setup (Awake) makes, made now as the scene file holds them.</summary>
        static T Build<T>(T c) where T : Component
        {
            // GetMethod searches T only as declared or inherited. A private Awake of a base class
            // is not found. When no Awake matches, nothing runs and the component is returned as
            // it was.
            typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, null);
            return c;
        }

        static void Slider(Slider slider, float min, float max, Action changed)
        {
            slider.minValue = min;
            slider.maxValue = max;
            slider.wholeNumbers = true;
            // The slider's new value is dropped: the handler takes no argument and must read the
            // slider itself.
            slider.onValueChanged.AddListener(_ => changed());
        }

        static bool IsPart(Type t) => t == typeof(GameObject)
            || typeof(Component).IsAssignableFrom(t) && t.Assembly == typeof(Component).Assembly && !typeof(Transform).IsAssignableFrom(t) && !t.IsAbstract;

        /// <summary>
        /// The owner's own parts as its scene file holds them: each empty reference to a UI part (Text, Image,
        /// Button, a GameObject...) becomes a child named after the field, and the lists named get that many
        /// children (or blank sprites). References to the scene's controls are left to the scene's objects.
        /// </summary>
        static void Own(Component owner, params (string field, int count)[] lists)
        {
            // The walk stops at the first type from Unity's own assembly, so only fields declared
            // by the game's classes are filled.
            for (Type t = owner.GetType(); t != null && t.Assembly != typeof(Component).Assembly; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Only fields that Unity would serialize are filled: public ones and those
                    // marked SerializeField.
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField))) continue;
                    Type ft = f.FieldType;
                    // Comparing o with null uses Unity's overloaded equality, so a reference to a
                    // destroyed object counts as empty and is replaced too.
                    if (IsPart(ft) && f.GetValue(owner) is var v && (v == null || v is UnityEngine.Object o && o == null))
                    {
                        GameObject go = Child(owner.transform, f.Name);
                        f.SetValue(owner, ft == typeof(GameObject) ? go : go.GetComponent(ft) ?? go.AddComponent(ft));
                        continue;
                    }
                    int count = lists.Where(l => l.field == f.Name).Select(l => l.count).FirstOrDefault();
                    // A field not named in lists, or named with count 0, is left as it is. So is
                    // any collection that is not a List<T>, such as an array.
                    if (count == 0 || !ft.IsGenericType || ft.GetGenericTypeDefinition() != typeof(List<>)) continue;
                    Type et = ft.GetGenericArguments()[0];
                    var list = (IList)Activator.CreateInstance(ft);
                    for (int i = 0; i < count; i++)
                    {
                        // Each sprite entry gets a new 1x1 texture sprite rather than a child
                        // object.
                        if (et == typeof(Sprite))
                        {
                            list.Add(Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero));
                        }
                        else if (IsPart(et))
                        {
                            GameObject go = Child(owner.transform, f.Name + i);
                            list.Add(et == typeof(GameObject) ? go : go.GetComponent(et) ?? go.AddComponent(et));
                        }
                    }
                    f.SetValue(owner, list);
                }
            }
        }
    }
}
