/*
 * Drives the game from text commands: Program hands each input line to Execute, after Boot has
 * registered the scene builders, loaded Title and run one frame. Execute sends wait and pause
 * straight to Engine and then runs a frame. Every other command runs as an Engine.Frame callback
 * through Input, which dispatches show, set or a reflective Type.Method call. Input reports any
 * exception as a "!" line instead of letting it escape. Show renders the active hierarchy as
 * indented text, one object per line.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: boots into Title and runs one command a line, each followed by one frame.
/// </summary>
public static class Host
{
    /// <summary>
    /// Scenes.Register comes first, so the builder for "Title" is registered before LoadScene names
    /// it.
    /// </summary>
    public static void Boot()
    {
        Scenes.Register();
        SceneManager.LoadScene("Title");
        Engine.Frame();
    }

    public static void Execute(string line)
    {
        // RemoveEmptyEntries lets runs of spaces pass, so "wait   2" still gives ["wait", "2"]; a
        // first word starting with # marks the whole line as a comment.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return;
        }
        switch (words[0])
        {
            case "wait":
                // The seconds parse with the invariant culture, so "0.5" reads the same in any
                // locale. This branch runs outside Input's try, so a missing or bad number throws
                // out of Execute.
                Engine.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                Engine.Frame();
                break;
            case "pause":
                Engine.Pause();
                Engine.Frame();
                break;
            default:
                // Taps reach the scripts within the frame, after their Update.
                Engine.Frame(() => Input(line, words));
                break;
        }
    }

    /// <summary>
    /// Runs inside the frame callback. Every failure of show, set or a call is caught and printed,
    /// so one bad line does not stop later lines.
    /// </summary>
    static void Input(string line, string[] words)
    {
        try
        {
            switch (words[0])
            {
                case "show":
                    Console.Write(Show());
                    break;
                case "set":
                    Set(words[1], words[2]);
                    break;
                default:
                    Call(words[0], words.Skip(1).ToArray());
                    break;
            }
        }
        catch (Exception e)
        {
            // Reflection wraps an exception thrown by the invoked method in
            // TargetInvocationException, so the inner exception's message is the one printed.
            Console.WriteLine("! " + line + ": " + (e is TargetInvocationException ? e.InnerException : e).Message);
        }
    }

    // "set Path value": a Toggle or Scrollbar at that scene path; its change event fires.
    static void Set(string path, string value)
    {
        GameObject target = Engine.Find(path) ?? throw new ArgumentException("no object at " + path);
        // Toggle is tried first. A node with neither a Toggle nor a Scrollbar gets null from
        // GetComponent, and Input reports the resulting exception. bool.Parse accepts true or
        // false in any letter case.
        if (target.GetComponent<Toggle>() is Toggle toggle)
        {
            toggle.isOn = bool.Parse(value);
        }
        else
        {
            target.GetComponent<Scrollbar>().value = float.Parse(value, CultureInfo.InvariantCulture);
        }
    }

    // "Type.Method [args]": the public method on the live component of that type, as a bound button
    // would call it, or a public static method of that type. A coroutine that comes back is started.
    static void Call(string command, string[] args)
    {
        // "HomeMain.X 3" gives parts ["HomeMain", "X"]. The type is looked up by name in the
        // assembly holding HomeMain, and target stays null when no live instance exists.
        string[] parts = command.Split('.');
        Type type = typeof(HomeMain).Assembly.GetType(parts[0]) ?? throw new ArgumentException("no type " + parts[0]);
        object target = UnityEngine.Object.FindObjectOfType(type);
        // Takes the first public method of that name whose parameter count fits: M(int a, int b =
        // 0) matches one or two arguments. Instance methods qualify only when target is live, so
        // the error reads "no live" whenever target is null.
        MethodInfo method = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
            .FirstOrDefault(m => m.Name == parts[1] && (m.IsStatic || target != null)
                && m.GetParameters().Length >= args.Length && m.GetParameters().Count(p => !p.HasDefaultValue) <= args.Length)
            ?? throw new ArgumentException(target == null ? "no live " + parts[0] : "no method " + command);
        // Arguments fill parameters in order, and trailing parameters without an argument get
        // their declared default.
        object[] values = method.GetParameters().Select((p, i) => i < args.Length ? Convert(args[i], p.ParameterType) : p.DefaultValue).ToArray();
        object result = method.Invoke(method.IsStatic ? null : target, values);
        // For a static method with no live instance of its type, the coroutine runs on whatever
        // MonoBehaviour FindObjectOfType returns.
        if (result is IEnumerator routine)
        {
            ((MonoBehaviour)(target ?? UnityEngine.Object.FindObjectOfType(typeof(MonoBehaviour)))).StartCoroutine(routine);
        }
        else if (result != null)
        {
            Console.WriteLine("→ " + Describe(result));
        }
    }

    /// <summary>
    /// Enums parse by name. Component parameters take a scene path that Engine.Find resolves.
    /// Anything else goes through ChangeType with the invariant culture, so "1.5" becomes 1.5f for
    /// a float parameter.
    /// </summary>
    static object Convert(string arg, Type type)
    {
        if (type.IsEnum)
        {
            return Enum.Parse(type, arg);
        }
        if (typeof(Component).IsAssignableFrom(type))
        {
            return Engine.Find(arg)?.GetComponent(type) ?? throw new ArgumentException("no object at " + arg);
        }
        return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
    }

    static string Describe(object value)
    {
        // A sprite prints as its name and rect size, such as 64x64; any other value prints its
        // ToString.
        return value is Sprite sprite ? "Sprite " + sprite.name + " " + sprite.rect.width + "x" + sprite.rect.height : value.ToString();
    }

    /// <summary>The scene's active objects with their texts, sprites, and canvas and animator state.</summary>
    public static string Show()
    {
        StringBuilder text = new StringBuilder("[" + Engine.SceneName + "]\n");
        foreach (GameObject root in Engine.Roots)
        {
            Show(text, root.transform, 0);
        }
        return text.ToString();
    }

    static void Show(StringBuilder text, Transform node, int depth)
    {
        if (!node.gameObject.activeSelf)
        {
            return;
        }
        text.Append(new string(' ', depth * 2)).Append(node.name);
        // Position and size are added only when nonzero. "0.#" rounds to one decimal, so an x of
        // 12.34 prints as @(12.3, 0).
        if (node.localPosition.x != 0 || node.localPosition.y != 0)
        {
            text.Append(string.Format(CultureInfo.InvariantCulture, " @({0:0.#}, {1:0.#})", node.localPosition.x, node.localPosition.y));
        }
        // The cast needs every shown node's transform to be a RectTransform.
        Vector2 size = ((RectTransform)node).sizeDelta;
        if (size.x != 0 || size.y != 0)
        {
            text.Append(" size " + size.x + "x" + size.y);
        }
        // A disabled Canvas still prints "[canvas off]" on its own line, but it stops the descent
        // into its children.
        bool open = true;
        foreach (Component c in node.gameObject.GetComponents<Component>())
        {
            // Only the first matching arm applies. Text, Image, Toggle, Scrollbar and Button are
            // MonoBehaviours, so they must stay above the catch-all that prints {TypeName}.
            // Transform and other unmatched components add nothing.
            text.Append(c switch
            {
                Text t => t.text.Length > 0 ? " \"" + t.text.Replace("\n", "\\n") + "\"" : string.Empty,
                Image i => (i.sprite != null ? " <" + (i.sprite.name.Length > 0 ? i.sprite.name : "image") + ">" : string.Empty) + (i.enabled ? string.Empty : " (image off)") + (i.color.a == 0 ? " (clear)" : string.Empty),
                Canvas canvas => canvas.enabled ? string.Empty : " [canvas off]",
                Animator a => " [animator " + a.state + "]",
                AudioSource s => s.clip != null ? " [" + (s.isPlaying ? "playing " : "stopped ") + s.clip.name + " volume " + s.volume.ToString(CultureInfo.InvariantCulture) + (s.mute ? " muted" : string.Empty) + "]" : string.Empty,
                Toggle toggle => " [" + (toggle.isOn ? "on" : "off") + "]",
                Scrollbar bar => " [" + bar.value.ToString(CultureInfo.InvariantCulture) + "]",
                Button b => b.enabled ? string.Empty : " (button off)",
                WebViewObject web => " [web " + web.url + " margins " + string.Join(",", web.margins) + (web.visibility ? " visible" : " hidden") + "]",
                MonoBehaviour script => " {" + script.GetType().Name + "}",
                _ => string.Empty,
            });
            open &= !(c is Canvas off && !off.enabled);
        }
        text.Append('\n');
        for (int i = 0; open && i < node.childCount; i++)
        {
            Show(text, node.GetChild(i), depth + 1);
        }
    }
}
