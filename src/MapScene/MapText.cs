using CoreSystem.Expander;
using TMPro;
using UnityEngine;

namespace MapScene
{
    /// <summary>The labels and rows of the map panels: text children found by name, made when missing.</summary>
    internal static class MapText
    {
        public static TextMeshProUGUI Label(Transform root, string child)
        {
            TextMeshProUGUI label = ExpanderParts.Part<TextMeshProUGUI>(root, child);
            label.gameObject.SetActive(true);
            return label;
        }

        public static void Set(Transform root, string child, string text)
        {
            Label(root, child).text = text;
        }

        /// <summary>A row that stands for data (its buttons pass the data on): the label, holding data.</summary>
        public static void Set(Transform root, string child, string text, object data)
        {
            TextMeshProUGUI label = Label(root, child);
            label.text = text;
            ExpanderParts.Own<ExpanderData>(label).Set(data);
        }

        /// <summary>Hides the rows named prefix+n with n from "from" on.</summary>
        public static void HideFrom(Transform root, string prefix, int from)
        {
            foreach (Transform child in root)
            {
                int n;
                if (child.gameObject.name.StartsWith(prefix) && int.TryParse(child.gameObject.name.Substring(prefix.Length), out n) && n >= from)
                {
                    child.gameObject.SetActive(false);
                }
            }
        }
    }
}
