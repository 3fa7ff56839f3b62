using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem
{
    /// <summary>
    /// The game's asset access. Asset bundles are folders under Resources: in a path "bundle@asset" or
    /// "bundle@sheet:name" the '@' and ':' separate folders, and "dataset/X" is already a folder path.
    /// Mounting a bundle needs no work here, so the mount calls return at once (a coroutine can still
    /// yield them).
    /// </summary>
    public static class AssetLoad
    {
        private static string ToPath(string path)
        {
            return path.Trim().Replace('@', '/').Replace(':', '/');
        }

        /// <summary>An asset of a bundle; null for an empty path, a missing text, or a component type.</summary>
        public static T Load<T>(string path) where T : UnityEngine.Object
        {
            return (T)Load(path, typeof(T));
        }

        internal static UnityEngine.Object Load(string path, Type type)
        {
            if (string.IsNullOrEmpty(path) || typeof(Component).IsAssignableFrom(type))
                return null;
            return Resources.Load(ToPath(path), type);
        }

        /// <summary>An asset built into the player ("sheet:name").</summary>
        public static T Resource<T>(string path) where T : UnityEngine.Object
        {
            return Load<T>(path);
        }

        public static T LoadToUnMount<T>(string path) where T : UnityEngine.Object
        {
            T asset = Load<T>(path);
            AssetBundleUnMount(path);
            return asset;
        }

        /// <summary>Shows the sprite at path on the image, or hides the image when there is none.</summary>
        public static void UpdateImage(Image image, string path)
        {
            if (image == null)
                return;
            Sprite sprite = Load<Sprite>(path);
            image.sprite = sprite;
            image.enabled = sprite != null;
        }

        public static IEnumerator AssetBundleMount(string name)
        {
            yield break;
        }

        public static void AssetBundleUnMount(string name, bool unloadAllLoadedObjects = true)
        {
        }

        public static void AssetBundleUnMountContains(string name)
        {
        }

        /// <summary>
        /// Reads a master-data table (an LD list) from the CSV at path; the processors are those registered
        /// for the list type's name. A missing file gives an empty table.
        /// </summary>
        public static T ReadDataSet<T>(string path) where T : IList, new()
        {
            var list = new T();
            TextAsset text = Load<TextAsset>(path);
            if (text == null)
            {
                Debug.LogError("<color=red>データセットがありません: " + path + "</color>");
                return list;
            }
            Loader.CsvDecoder.Decode(list, Loader.CsvDecoder.ElementType(typeof(T)), text.text, typeof(T).Name);
            return list;
        }
    }
}
