// Stand-in for the Unity player's event system at a finger's press (the host's `press` command): not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Player
{
    public sealed partial class Host
    {
        // `press NAME [N]`: NAME is a button object's name or the end of its path ("Parent/Child"), in quotes if it
        // holds a space; N (from 1) picks among the alike in the hierarchy's order.
        static void Press(string words)
        {
            int close = words.StartsWith("\"") ? words.IndexOf('"', 1) : -1;
            string name = close > 0 ? words.Substring(1, close - 1) : words.Split(' ')[0];
            string nth = words.Substring(close > 0 ? close + 1 : name.Length).Trim();
            Press(name, nth.Length > 0 ? int.Parse(nth) : 1);
        }

        /// <summary>What a finger on a button on screen does, as Unity's event system: the Nth (from 1) active, interactable
        /// button of that name or path, in the hierarchy's order, becomes the selected object and its onClick runs.</summary>
        public static void Press(string name, int nth = 1)
        {
            var path = name.Split('/');
            var buttons = UnityEngine.Object.FindObjectsOfType<GameObject>().Where(g => g.transform.parent == null)
                .SelectMany(OnScreen).Where(b => b.isActiveAndEnabled && b.interactable && EndsWith(b.transform, path)).ToList();
            if (nth < 1 || nth > buttons.Count) throw new ArgumentException("no button " + name + " " + nth + " on screen (" + buttons.Count + " found)");
            EventSystem.current.currentSelectedGameObject = buttons[nth - 1].gameObject;
            buttons[nth - 1].onClick.Invoke();
            Engine.Frame();
        }

        // The buttons of an object and its descendants active in the hierarchy, depth first.
        static IEnumerable<Button> OnScreen(GameObject go)
        {
            if (!go.activeInHierarchy) return new Button[0];
            return go.GetComponents<Button>().Concat(Enumerable.Range(0, go.transform.childCount).SelectMany(i => OnScreen(go.transform.GetChild(i).gameObject)));
        }

        static bool EndsWith(Transform t, string[] path)
        {
            for (int i = path.Length - 1; i >= 0; i--, t = t.parent)
                if (t == null || t.name != path[i]) return false;
            return true;
        }
    }
}
