/*
 * Rebuilds a fresh run of the game in-process and drives it by typed commands. Start clears the
 * host's registries, resets the engine, runs every static initializer of the game's assembly
 * again, registers both scenes, loads scene 1 and runs one frame. Command redirects Console output
 * into a Tee for the length of one line, dispatches the first word, and turns any exception into a
 * printed error line instead of letting it escape. Show, Walk and Describe print the object tree
 * as "path: description" lines, guided by the marked and pieces sets that the scene builders fill
 * through Mark and Piece.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

// Unity's part: registers the two scenes, loads the title and turns typed commands into what Unity's
// Button, keyboard and clock would do. Command returns everything written while it ran.
public static class GameHost
{
    /// <summary>
    /// Set only by the "quit" command and cleared by Start; read through Ended together with the
    /// engine's own quit request.
    /// </summary>
    static bool quit;
    /// <summary>
    /// The value is true when show should print localPosition (anchored UI) instead of world
    /// position; marking the same object again just overwrites the flag.
    /// </summary>
    static readonly Dictionary<GameObject, bool> marked = new Dictionary<GameObject, bool>();

    // Objects whose position `show` prints besides the tagged ones (camera, planets; UI panels by
    // their anchored position).
    public static void Mark(GameObject go, bool anchored = false) => marked[go] = anchored;

    /// <summary>
    /// A set, so registering the same object twice is harmless; Show and Walk consult it to report
    /// such objects as shown or off.
    /// </summary>
    static readonly HashSet<GameObject> pieces = new HashSet<GameObject>();

    // A placeholder whose being shown is its content (a panel, a lock image, a sound player).
    public static void Piece(GameObject go) => pieces.Add(go);

    public static bool Ended => quit || EngineHost.QuitRequested;

    // A fresh start, as a new process would make: the engine reset, the game's statics back to their
    // initial values, the save reread from PLAYERPREFS_FILE, then scene 1 built.
    public static void Start()
    {
        // These registries hold objects of the previous run; without clearing them, old button
        // wires, marks and pieces would stay beside the new scene's.
        quit = false;
        Buttons.Clear();
        marked.Clear();
        pieces.Clear();
        EngineHost.Reset();
        // Every type of the assembly holding GameManager is visited; open generic types are
        // skipped because their initializer cannot be called without type arguments, and types
        // without a static initializer have TypeInitializer null.
        foreach (Type t in typeof(GameManager).Assembly.GetTypes())
        {
            if (!t.ContainsGenericParameters && t.TypeInitializer != null) Rerun(t.TypeInitializer);
        }
        // Both scenes are registered before scene 1 is loaded, then one frame runs, as after each
        // click and key.
        EngineHost.RegisterScene(1, TitleScene.Build);
        EngineHost.RegisterScene(2, GameScene.Build);
        EngineHost.LoadScene(1);
        EngineHost.Frame();
    }

    // Reflection runs a type initializer only once; a call emitted to it runs it again.
    static void Rerun(ConstructorInfo cctor)
    {
        // A void, parameterless dynamic method tied to this module; skipVisibility true lets it
        // call the private static constructor.
        var dm = new DynamicMethod("rerun", null, Type.EmptyTypes, typeof(GameHost).Module, true);
        ILGenerator il = dm.GetILGenerator();
        il.Emit(OpCodes.Call, cctor);
        il.Emit(OpCodes.Ret);
        // Invoking the delegate runs the initializer body again, so static fields get their
        // initializer values back.
        dm.CreateDelegate<Action>()();
    }

    /// <summary>
    /// Returns all text written during the line, including an "error:" line when something threw;
    /// Console.Out is restored in finally even then.
    /// </summary>
    public static string Command(string line)
    {
        TextWriter outer = Console.Out;
        var tee = new Tee(outer);
        Console.SetOut(tee);
        try
        {
            // Trim plus RemoveEmptyEntries turns "  wait   2 " into ["wait", "2"]; a blank line
            // yields no words and Run returns at once.
            Run(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries));
        }
        catch (Exception e)
        {
            // Covers bad input too, such as "key" without a name (index out of range) or a wait
            // value that does not parse.
            Console.WriteLine("error: " + Describe(e));
        }
        finally
        {
            Console.SetOut(outer);
        }
        return tee.Text;
    }

    static void Run(string[] w)
    {
        if (w.Length == 0) return;
        switch (w[0])
        {
            case "click":
                // The optional fourth word is passed on as text and compared with the text of the
                // wire's int, so "click GameManager OnClickAdButton 1" matches a wire holding 1.
                if (w.Length < 3) throw new ArgumentException("click <object> <method> [int]");
                Click(w[1], w[2], w.Length > 3 ? w[3] : null);
                EngineHost.Frame();
                break;
            case "key":
                // Enum.Parse is case-sensitive here and throws on an unknown key name, which
                // Command reports.
                EngineHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
                EngineHost.Frame();
                break;
            case "wait":
                // InvariantCulture makes "0.5" parse the same whatever the machine's locale.
                EngineHost.Run(float.Parse(w[1], CultureInfo.InvariantCulture));
                break;
            case "show":
                Console.Write(Show(w.Length > 1 ? w[1] : null));
                break;
            case "quit":
                quit = true;
                break;
            default:
                Console.WriteLine("unknown command: " + w[0] + " (click, key, wait, show, quit)");
                break;
        }
    }

    // As Unity's Button: presses the scene's button wired to that call.
    static void Click(string objectName, string method, string arg)
    {
        // Reflection wraps exceptions of the invoked game method in TargetInvocationException;
        // unwrapping it shows the game's own exception, and because it is caught here, Run still
        // runs the frame after the click.
        try
        {
            Buttons.Press(objectName, method, arg);
        }
        catch (TargetInvocationException e)
        {
            Console.WriteLine("error: " + Describe(e.InnerException));
        }
    }

    // By name ("A" or "A/B/C"), active first; else an object holding a component of that class.
    public static GameObject Find(string name)
    {
        // Split at the first slash only: "A/B/C" gives ["A", "B/C"]; the first part is matched
        // against object names, the rest is resolved under it with Transform.Find.
        string[] parts = name.Split('/', 2);
        GameObject found = null;
        foreach (GameObject go in EngineHost.Objects)
        {
            if (go == null || go.name != parts[0]) continue;
            if (parts.Length > 1)
            {
                Transform t = go.transform.Find(parts[1]);
                if (t == null) continue;
                // An active match returns at once; the first inactive match is kept as the
                // fallback.
                if (t.gameObject.activeInHierarchy) return t.gameObject;
                if (found == null) found = t.gameObject;
            }
            else
            {
                if (go.activeInHierarchy) return go;
                if (found == null) found = go;
            }
        }
        // A path never falls back to the class search; a plain name with no object of that name
        // does.
        if (found != null || parts.Length > 1) return found;
        foreach (GameObject go in EngineHost.Objects)
        {
            if (go == null) continue;
            foreach (Component c in go.GetComponents<Component>())
            {
                // An active holder replaces any earlier pick, so among active holders the last one
                // in EngineHost.Objects wins; an inactive holder is taken only if nothing was
                // found yet.
                if (c != null && c.GetType().Name == name && (go.activeInHierarchy || found == null)) found = go;
            }
        }
        return found;
    }

    public static string Show(string name)
    {
        var sb = new StringBuilder();
        if (name != null)
        {
            GameObject go = Find(name);
            if (go == null) return "no object " + name + "\n";
            // Pieces are left out of this note because Walk already reports them as shown or off.
            if (!go.activeInHierarchy && !pieces.Contains(go)) sb.Append(name).Append(" (inactive)\n");
            Walk(go.transform, name, sb, true, true);
            return sb.ToString();
        }
        // One header line, then only root objects are walked; their children are reached through
        // the recursion.
        sb.Append("scene ").Append(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex)
          .Append(", timeScale ").Append(Time.timeScale.ToString(CultureInfo.InvariantCulture)).Append('\n');
        foreach (GameObject go in EngineHost.Objects)
        {
            if (go != null && go.transform.parent == null) Walk(go.transform, go.name, sb, false);
        }
        return sb.ToString();
    }

    // Inactive objects are left out, except placeholders (panels, lock images, sound players) in a
    // named show, which say whether they are shown.
    static void Walk(Transform t, string path, StringBuilder sb, bool named, bool top = false)
    {
        bool active = t.gameObject.activeInHierarchy;
        // Inactive objects are skipped, except the named top object and, in a named show, a piece
        // whose parent is active or absent; a piece under an inactive parent stays hidden.
        if (!active && !top && !(named && pieces.Contains(t.gameObject) && (t.parent == null || t.parent.gameObject.activeInHierarchy))) return;
        string what = Describe(t.gameObject);
        if (what.Length == 0 && named && pieces.Contains(t.gameObject)) what = active ? " shown" : " off";
        // An object with nothing to report prints no line, but its children are still walked.
        if (what.Length > 0) sb.Append(path).Append(':').Append(what).Append('\n');
        // Children of an inactive object are never walked, even when it is the named top.
        if (!active) return;
        for (int i = 0; i < t.childCount; i++)
        {
            Transform c = t.GetChild(i);
            Walk(c, path + "/" + c.name, sb, named);
        }
    }

    /// <summary>
    /// Fragments follow the order of GetComponents; Text newlines are escaped so each object stays
    /// on one line, and fill is printed only below 1, so 0.456 prints "fill 0.46".
    /// </summary>
    static string Describe(GameObject go)
    {
        var sb = new StringBuilder();
        foreach (Component c in go.GetComponents<Component>())
        {
            switch (c)
            {
                case Text x:
                    if (!string.IsNullOrEmpty(x.text)) sb.Append(" text \"").Append(x.text.Replace("\n", "\\n")).Append('"');
                    break;
                case TextMesh x:
                    if (!string.IsNullOrEmpty(x.text)) sb.Append(" text \"").Append(x.text).Append('"');
                    break;
                case Image x:
                    if (x.sprite != null) sb.Append(" sprite ").Append(x.sprite.name);
                    if (x.fillAmount < 1f) sb.Append(" fill ").Append(x.fillAmount.ToString("0.##", CultureInfo.InvariantCulture));
                    break;
                case Animator x:
                    if (!string.IsNullOrEmpty(x.CurrentState)) sb.Append(" state ").Append(x.CurrentState);
                    break;
                case Button x:
                    sb.Append(x.interactable ? " button on" : " button off");
                    break;
                case Canvas x:
                    sb.Append(x.enabled ? " canvas on" : " canvas off");
                    break;
                case SpriteRenderer x:
                    if (x.sprite != null && x.enabled) sb.Append(" sprite ").Append(x.sprite.name);
                    break;
            }
        }
        // Position is printed for tagged or marked objects; scale is printed as x alone, and only
        // when x or y differs from 1.
        if (go.tag != "Untagged" || marked.ContainsKey(go))
        {
            Vector3 p = marked.TryGetValue(go, out bool anchored) && anchored ? go.transform.localPosition : go.transform.position;
            Vector3 s = go.transform.localScale;
            sb.Append(string.Format(CultureInfo.InvariantCulture, " at ({0:0.##}, {1:0.##})", p.x, p.y));
            if (s.x != 1f || s.y != 1f) sb.Append(string.Format(CultureInfo.InvariantCulture, " scale {0:0.##}", s.x));
        }
        return sb.ToString();
    }

    /// <summary>
    /// The first stack-trace line naming a source location (" in ") outside GameHost points into
    /// game code; with no such line, no location is added.
    /// </summary>
    static string Describe(Exception e)
    {
        string where = "";
        foreach (string l in (e.StackTrace ?? "").Split('\n'))
        {
            if (l.Contains(" in ") && !l.Contains("GameHost")) { where = " @" + l.Trim(); break; }
        }
        return e.GetType().Name + ": " + e.Message + where;
    }

    /// <summary>
    /// Each write goes both to the buffer and to the original writer; other TextWriter overloads
    /// reach these through the base class, and WriteLine appends '\n' to the buffer whatever the
    /// platform's newline.
    /// </summary>
    sealed class Tee : TextWriter
    {
        readonly TextWriter inner;
        readonly StringBuilder sb = new StringBuilder();
        public Tee(TextWriter inner) { this.inner = inner; }
        public override Encoding Encoding => inner.Encoding;
        public string Text => sb.ToString();
        public override void Write(char value) { sb.Append(value); inner.Write(value); }
        public override void Write(string value) { sb.Append(value); inner.Write(value); }
        public override void WriteLine(string value) { sb.Append(value).Append('\n'); inner.WriteLine(value); }
    }
}
