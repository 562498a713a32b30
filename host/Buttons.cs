using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Unity's Button.onClick and the press/release triggers, as the scene files wire them: each button
// object names the call it makes (script, method, and the int it passes). `click` presses the button
// wired to a call; a hidden or non-interactable button, or one under a shown image, takes no press.
public static class Buttons
{
    sealed class Wire
    {
        public GameObject button;
        public Component target;
        public string method;
        public int? arg;
        public GameObject cover;
    }

    static readonly List<Wire> wires = new List<Wire>();

    public static void Clear() => wires.Clear();

    // Wires an object of the scene (one a script holds as its button) to target.method(arg).
    public static void On(GameObject button, Component target, string method, int? arg = null, GameObject cover = null) =>
        wires.Add(new Wire { button = button, target = target, method = method, arg = arg, cover = cover });

    // A button of its own under parent, named after its call, for each of the methods.
    public static void Under(GameObject parent, Component target, params string[] methods)
    {
        foreach (string m in methods) New(parent, target, m);
    }

    public static void New(GameObject parent, Component target, string method, int? arg = null)
    {
        GameObject go = Kit.Obj(method + arg, parent);
        go.AddComponent<Button>();
        On(go, target, method, arg);
    }

    public static void Press(string objectName, string method, string arg)
    {
        string call = objectName + " " + method + (arg == null ? "" : " " + arg);
        string refused = null;
        foreach (Wire w in wires)
        {
            if (w.target == null || w.button == null || w.method != method || w.arg?.ToString() != arg) continue;
            if (w.target.gameObject.name != objectName && w.target.GetType().Name != objectName) continue;
            Button b = w.button.GetComponent<Button>();
            if (!w.button.activeInHierarchy) refused = Path(w.button) + " is hidden";
            else if (b != null && !b.interactable) refused = Path(w.button) + " is not interactable";
            else if (w.cover != null && w.cover.activeInHierarchy) refused = Path(w.button) + " is under " + Path(w.cover);
            else
            {
                Invoke(w);
                return;
            }
        }
        Console.WriteLine("host: " + call + (refused == null ? ": no button makes this call" : ": refused, " + refused));
    }

    static void Invoke(Wire w)
    {
        foreach (MethodInfo m in w.target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
        {
            ParameterInfo[] ps = m.GetParameters();
            if (m.Name != w.method || ps.Length != (w.arg == null ? 0 : 1)) continue;
            object[] args = w.arg == null ? new object[0] : new[] { ps[0].ParameterType == typeof(bool) ? w.arg == 1 : (object)w.arg.Value };
            m.Invoke(w.target, args);
            return;
        }
        throw new MissingMethodException(w.target.GetType().Name, w.method);
    }

    static string Path(GameObject go)
    {
        string path = go.name;
        for (Transform t = go.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
        return path;
    }
}
