/*
 * Binds this behaviour's attributed fields by reflection. It walks the class chain from the
 * runtime type up to, but not including, CoreMonoBehaviour, and reads each level's own instance
 * fields. A field gets a scene object resolved from a path, one loaded asset, or an array of
 * loaded assets. A field is written only when a value was found, so a failed lookup keeps its
 * serialized value. Paths resolve through the object's children, its ancestors, the active scene's
 * root objects and Transform.Find. A CoreMonoBehaviour found this way has its own fields bound in
 * turn.
 */
using System;
using System.Linq;
using System.Reflection;
using DataSet;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace CoreSystem
{
    /// <summary>
    /// Base of the project's behaviours. Its fields marked [SetComponent], [SetAsset] and [SetAssets] are
    /// bound as the editor binds them (OnValidate, before Awake), since the subclasses read them in their
    /// own Awake without calling a base.
    /// </summary>
    public abstract class CoreMonoBehaviour : MonoBehaviour
    {
        private bool _componentsSet;

        /// <summary>The current save.</summary>
        protected UserDataSet UserSave => UserDataSet.Save;

        /// <summary>The current save.</summary>
        protected UserDataSet _userData => UserDataSet.Save;

        protected virtual void OnValidate()
        {
            // Passes false, so once the fields are bound, later validations leave them alone.
            SetComponents(false);
        }

        /// <summary>Prepares the view instances.</summary>
        public virtual void SetControlComponents()
        {
        }

        /// <summary>Binds the view again ([SetComponent] fields), then prepares it.</summary>
        public virtual void ResetControlComponents()
        {
            // Forcing rebinds even an already bound object, before the subclass prepares its view
            // on the new references.
            SetComponents(true);
            SetControlComponents();
        }

        /// <summary>Binds the attributed fields; once unless forced (the Reset of the controls).</summary>
        private void SetComponents(bool force)
        {
            if (_componentsSet && !force)
            {
                return;
            }
            // Set before the walk, so two behaviours whose fields point at each other stop after
            // one round of the binding started in Resolve.
            _componentsSet = true;
            // DeclaredOnly per level reaches the private fields of every subclass and visits each
            // field once; stopping at CoreMonoBehaviour skips its own and MonoBehaviour's fields.
            for (Type t = GetType(); t != null && t != typeof(CoreMonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = null;
                    var sc = f.GetCustomAttribute<SetComponentAttribute>();
                    var sa = f.GetCustomAttribute<SetAssetAttribute>();
                    var ss = f.GetCustomAttribute<SetAssetsAttribute>();
                    // A field carrying several attributes uses SetComponent first, then SetAsset,
                    // then SetAssets.
                    if (sc != null)
                    {
                        value = ResolveField(sc, f.FieldType);
                    }
                    else if (sa != null)
                    {
                        value = LoadAsset(f.FieldType, sa.name);
                    }
                    else if (ss != null && f.FieldType.IsArray)
                    {
                        Type e = f.FieldType.GetElementType();
                        Array arr = Array.CreateInstance(e, ss.names.Length);
                        for (int i = 0; i < ss.names.Length; i++)
                        {
                            arr.SetValue(LoadAsset(e, ss.names[i]), i);
                        }
                        value = arr;
                    }
                    // A null result leaves the field unchanged; an array is assigned even when
                    // some of its slots came back null.
                    if (value != null)
                    {
                        f.SetValue(this, value);
                    }
                }
            }
        }

        private object ResolveField(SetComponentAttribute sc, Type type)
        {
            if (!type.IsArray)
            {
                // With count above zero the path is a format string and a single field takes index
                // 0, e.g. "slot{0}" gives "slot0".
                return Resolve(sc.count > 0 ? string.Format(sc.path, 0) : sc.path, type);
            }
            Type e = type.GetElementType();
            // An array field has at least one slot. With count 3, "slot{0}" gives slot0, slot1 and
            // slot2; with count 0 the single slot uses the path unformatted.
            int n = Math.Max(sc.count, 1);
            Array arr = Array.CreateInstance(e, n);
            for (int i = 0; i < n; i++)
            {
                arr.SetValue(Resolve(sc.count > 0 ? string.Format(sc.path, i) : sc.path, e), i);
            }
            return arr;
        }

        private object Resolve(string path, Type type)
        {
            Transform t = FindTarget(path);
            if (t == null)
            {
                return null;
            }
            if (type == typeof(GameObject))
            {
                return t.gameObject;
            }
            // A Transform field, or another type the found Transform already is, takes the
            // Transform itself without a GetComponent call.
            if (type.IsInstanceOfType(t))
            {
                return t;
            }
            // Types that are not components cannot be fetched from the object, so they resolve to
            // nothing.
            if (!typeof(Component).IsAssignableFrom(type))
            {
                return null;
            }
            Component c = t.GetComponent(type);
            if (c == null)
            {
                return null;
            }
            // a component made now for the scene missed the editor message: bind it too
            if (c is CoreMonoBehaviour cm && cm != this)
            {
                // Passing false leaves an already bound target untouched.
                cm.SetComponents(false);
            }
            return c;
        }

        private Transform FindTarget(string path)
        {
            if (path == "this")
            {
                return transform;
            }
            if (path.StartsWith("./"))
            {
                string rest = path.Substring(2);
                // "./" searches from the parent upward, and the nearest ancestor holding the rest
                // of the path wins. Only when none does are the scene roots tried, then the path
                // under this object's root.
                for (Transform p = transform.parent; p != null; p = p.parent)
                {
                    Transform hit = FindChild(p, rest);
                    if (hit != null)
                    {
                        return hit;
                    }
                }
                return FindRoot(rest) ?? transform.root.Find(rest);
            }
            // A plain path tries this object's own descendants first, then a scene root of that
            // name, then Transform.Find relative to this object.
            return FindChild(transform, path) ?? FindRoot(path) ?? transform.Find(path);
        }

        /// <summary>An existing child at the path (no placeholder is made).</summary>
        internal static Transform FindChild(Transform from, string path)
        {
            Transform t = from;
            // Each part must match a direct child's name exactly; the first matching child is
            // taken, and a missing part ends the search with null.
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t)
                {
                    if (c.name == part)
                    {
                        next = c;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                t = next;
            }
            return t;
        }

        /// <summary>A root object of the scene named by the path's first part, then the rest below it.</summary>
        private static Transform FindRoot(string path)
        {
            string[] parts = path.Split(new[] { '/' }, 2);
            // Only root objects of the active scene are searched, and the first one with the name
            // wins.
            GameObject root = SceneManager.GetActiveScene().GetRootGameObjects().FirstOrDefault(g => g.name == parts[0]);
            if (root == null)
            {
                return null;
            }
            return parts.Length == 1 ? root.transform : FindChild(root.transform, parts[1]);
        }

        private static object LoadAsset(Type type, string name)
        {
            // Types that are not UnityEngine.Object yield null, which leaves the field unchanged.
            return typeof(UnityEngine.Object).IsAssignableFrom(type) ? AssetLoad.Load(name, type) : null;
        }
    }
}
