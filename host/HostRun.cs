// The host's part of the engine: options, the run in simulated time, taps and the screen's texts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using UnityEngine.UI;

public class HostOptions
{
    public string Scene = Scenes.First;
    public GameId? Game;
    public ChallengeType? Challenge;
    public int? Level;
    public bool Bot;
    public int? Seed;
    public float Seconds = 60f;
    public List<KeyValuePair<float, string>> Taps = new List<KeyValuePair<float, string>>();
    /// <summary>At each time, the screen points where a swipe is pressed and released.</summary>
    public List<KeyValuePair<float, Vector3[]>> Swipes = new List<KeyValuePair<float, Vector3[]>>();
    public bool Dump;
}

public static class HostRun
{
    public const string Usage = "usage: [SCENE] [--game ID] [--challenge TYPE] [--level N] [--bot] [--seed N] [--seconds N] [--tap T:NAME | --tap T:Type.Method[:ARG] | --tap T:Type.Field.value:ARG]... [--swipe T:X1,Y1:X2,Y2]... [--dump]";

    public static HostOptions Parse(string[] args)
    {
        var o = new HostOptions();
        for (int i = 0; i < args.Length; i++)
        {
            string a = args[i];
            Func<string> value = () => i + 1 < args.Length ? args[++i] : throw new ArgumentException(a + " needs a value");
            switch (a)
            {
                case "--game":
                    string id = value();
                    if (!Enum.TryParse(id, out GameId g) || !Enum.IsDefined(typeof(GameId), g)) throw new ArgumentException("unknown game " + id);
                    o.Game = g;
                    break;
                case "--challenge":
                    string type = value();
                    if (!Enum.TryParse(type, out ChallengeType c) || !Enum.IsDefined(typeof(ChallengeType), c)) throw new ArgumentException("unknown challenge " + type);
                    o.Challenge = c;
                    break;
                case "--level": o.Level = Int(value()); break;
                case "--bot": o.Bot = true; break;
                case "--seed": o.Seed = Int(value()); break;
                case "--seconds": o.Seconds = Float(value()); break;
                case "--dump": o.Dump = true; break;
                case "--tap":
                    string tap = value();
                    int colon = tap.IndexOf(':');
                    if (colon <= 0 || colon == tap.Length - 1) throw new ArgumentException("--tap needs T:NAME or T:Type.Method[:ARG]");
                    o.Taps.Add(new KeyValuePair<float, string>(Float(tap.Substring(0, colon)), tap.Substring(colon + 1)));
                    break;
                case "--swipe":
                    string[] swipe = value().Split(':');
                    if (swipe.Length != 3) throw new ArgumentException("--swipe needs T:X1,Y1:X2,Y2");
                    o.Swipes.Add(new KeyValuePair<float, Vector3[]>(Float(swipe[0]), new[] { Point(swipe[1]), Point(swipe[2]) }));
                    break;
                default:
                    if (a.StartsWith("-")) throw new ArgumentException("unknown option " + a);
                    o.Scene = a;
                    break;
            }
        }
        return o;
    }

    static int Int(string s) => int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : throw new ArgumentException("not a number: " + s);
    static float Float(string s) => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : throw new ArgumentException("not a number: " + s);
    static Vector3 Point(string s)
    {
        string[] xy = s.Split(',');
        if (xy.Length != 2) throw new ArgumentException("not a screen point X,Y: " + s);
        return new Vector3(Float(xy[0]), Float(xy[1]), 0);
    }

    /// <summary>Starts, then runs the player loop for the given time, tapping and swiping on the way.</summary>
    public static void Run(HostOptions o)
    {
        float start = Time.unscaledTime;
        string scene = o.Scene;
        Action sceneChange = () =>
        {
            if (Engine.ActiveSceneName == scene) return;
            scene = Engine.ActiveSceneName;
            Console.WriteLine($"[host] {Time.unscaledTime - start:0.00}s scene {scene}");
        };
        Engine.FrameTick += sceneChange;
        try
        {
            Start(o);
            var inputs = o.Taps.Select(t => new KeyValuePair<float, Func<string>>(t.Key, () => $"tap {t.Value}: {Tap(t.Value)}"))
                .Concat(o.Swipes.Select(w => new KeyValuePair<float, Func<string>>(w.Key, () => Swipe(w.Value[0], w.Value[1]))));
            foreach (var input in inputs.OrderBy(t => t.Key))
            {
                Engine.Run(start + input.Key - Time.unscaledTime);
                Console.WriteLine($"[host] {Time.unscaledTime - start:0.00}s {input.Value()}");
            }
            Engine.Run(start + o.Seconds - Time.unscaledTime);
        }
        finally { Engine.FrameTick -= sceneChange; }
        Console.WriteLine($"[host] {Time.unscaledTime - start:0.00}s, scene {Engine.ActiveSceneName}");
        if (o.Dump)
            foreach (var line in Dump()) Console.WriteLine(line);
    }

    /// <summary>Registers the scenes, sets what the menus would have set, and loads the scene.</summary>
    public static void Start(HostOptions o)
    {
        Scenes.Register();
        if (o.Seed.HasValue) UnityEngine.Random.InitState(o.Seed.Value);
        if (o.Game.HasValue) GameData.GameId = o.Game.Value;
        // The older challenge scene's type, which no menu of the code sets.
        if (o.Challenge.HasValue) GameData.ChallengeType = o.Challenge.Value;
        // Clamped as the config scene does.
        if (o.Level.HasValue) GameData.Instance.Level = Mathf.Clamp(o.Level.Value, 0, 24);
        if (o.Scene == "BrainVsBrain")
        {
            // Each side brings its character's powers, as the menu sets them when it opens the match.
            var characters = ((AssetData)Engine.Asset(typeof(AssetData))).ListCharacters;
            GameData.SelectedPowerTop = characters[GameData.Instance.UserPlayerTop.CurrentIndexCharacter].ListIDPower;
            GameData.SelectedPowerBottom = characters[GameData.Instance.UserPlayerBottom.CurrentIndexCharacter].ListIDPower;
        }
        if (o.Bot)
        {
            // Play against the computer, as the start menu sets it.
            GameData.IsOfflineMode = false;
            GameData.PlayerType = PlayerType.AI_BOT;
        }
        Engine.LoadNow(o.Scene);
    }

    /// <summary>Runs one frame in which the event system taps a button (NAME) or calls a method (Type.Method[:ARG])
    /// as the absent scene's button would; says what happened.</summary>
    public static string Tap(string target)
    {
        string result = null;
        Action input = () => result = TapNow(target);
        Engine.InputTick += input;
        try { Engine.Step(); }
        finally { Engine.InputTick -= input; }
        return result;
    }

    const int SwipeFrames = 5;

    /// <summary>Presses the pointer at one screen point and, moving it along, releases it at the other a few frames later.</summary>
    public static string Swipe(Vector3 from, Vector3 to)
    {
        for (int i = 0; i <= SwipeFrames; i++)
        {
            Engine.Pointer(i < SwipeFrames, Vector3.Lerp(from, to, (float)i / SwipeFrames));
            Engine.Step();
        }
        return $"swipe {from.x},{from.y} to {to.x},{to.y}";
    }

    static string TapNow(string target)
    {
        string call = target, arg = null;
        int colon = target.IndexOf(':');
        if (colon > 0) { call = target.Substring(0, colon); arg = target.Substring(colon + 1); }
        for (int dot = call.IndexOf('.'); dot > 0; dot = call.IndexOf('.', dot + 1))
        {
            Type type = FindType(call.Substring(0, dot));
            if (type != null) return CallMethod(type, call.Substring(dot + 1), arg);
        }

        Button button = FindButton(target);
        if (button == null) return "no active button of that name";
        if (!Interactable(button)) return "not interactable, nothing happens";
        try { button.onClick.Invoke(); }
        catch (Exception e) { Engine.Report(e); }
        return "clicked " + PathOf(button.transform);
    }

    /// <summary>The active Button named NAME or whose path ends with NAME; "NAME[k]" also picks the k-th of several of that name.</summary>
    public static Button FindButton(string name)
    {
        var buttons = UnityEngine.Object.FindObjectsOfType<Button>();
        Func<string, Button[]> match = n => buttons.Where(b => b.name == n || ("/" + PathOf(b.transform)).EndsWith("/" + n)).ToArray();
        var found = match(name);
        if (found.Length > 0) return found[0];
        int open = name.LastIndexOf('[');
        if (open > 0 && name.EndsWith("]") && int.TryParse(name.Substring(open + 1, name.Length - open - 2), out int k))
        {
            found = match(name.Substring(0, open));
            if (k >= 0 && k < found.Length) return found[k];
        }
        return null;
    }

    // A press reaches the listeners only when the button and the canvas groups above it take input.
    static bool Interactable(Button button)
    {
        if (!button.interactable || !button.enabled) return false;
        for (var t = button.transform; t != null; t = t.parent)
            foreach (var g in t.gameObject.GetComponents<CanvasGroup>())
                if (!g.interactable) return false;
        return true;
    }

    static Type FindType(string name)
    {
        foreach (var asm in new[] { typeof(GameData).Assembly, typeof(GameObject).Assembly })
        {
            var t = asm.GetType(name) ?? asm.GetTypes().FirstOrDefault(x => x.Name == name);
            if (t != null && typeof(UnityEngine.Object).IsAssignableFrom(t)) return t;
        }
        return null;
    }

    // method may go through public fields to a control whose value or text the player sets (Type.Field.value:ARG).
    static string CallMethod(Type type, string method, string arg)
    {
        object target = UnityEngine.Object.FindObjectOfType(type);
        if (target == null) return "no live " + type.Name;
        string path = type.Name;
        for (int dot = method.IndexOf('.'); dot > 0; dot = method.IndexOf('.'))
        {
            var field = type.GetField(method.Substring(0, dot));
            if (field == null || (target = field.GetValue(target)) == null) return $"{path} has no public {method.Substring(0, dot)}";
            path += "." + field.Name;
            type = target.GetType();
            method = method.Substring(dot + 1);
        }
        MethodInfo m;
        if (path != type.Name || target is Selectable)
        {
            // What the player picks or types in: the value or the text of a control.
            if (!(target is Selectable) || (method != "value" && method != "text") || arg == null)
                return $"refused: {path}.{method} is not the value or text of a control that the player sets";
            m = type.GetProperty(method).GetSetMethod();
        }
        else
        {
            var methods = type.GetMethods(BindingFlags.Public | BindingFlags.Instance).Where(x => x.Name == method).ToList();
            m = methods.FirstOrDefault(x => x.GetParameters().Length == (arg == null ? 0 : 1));
            if (m == null && methods.Any(x => x.GetParameters().Length > 1))
                return $"refused: {path}.{method} takes more than one value, which no button of a scene hands on";
            if (m == null) return $"{path} has no public {method} taking {(arg == null ? "nothing" : "one value")}";
            // The absent scene wires a button to what the game's code leaves to it: a method that the code calls, the code reaches itself.
            if (CalledByGame(m)) return $"refused: the game's own code calls {path}.{method}";
        }
        object[] args = arg == null ? new object[0] : new[] { Convert(arg, m.GetParameters()[0].ParameterType) };
        try { m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null); }
        catch (Exception e) { Engine.Report(e); }
        return $"called {path}.{method}({arg})";
    }

    static object Convert(string arg, Type t)
    {
        if (t.IsEnum) return int.TryParse(arg, out int e) ? Enum.ToObject(t, e) : Enum.Parse(t, arg);
        if (t == typeof(string)) return arg;
        return System.Convert.ChangeType(arg, t, CultureInfo.InvariantCulture);
    }

    static HashSet<int> calledByGame;

    /// <summary>Whether the game's code calls the method (or what it overrides), hands it on as a delegate, or names it
    /// in a string (Invoke, SendMessage, StartCoroutine): read from the instructions of the game's assembly.</summary>
    static bool CalledByGame(MethodInfo m)
    {
        var module = typeof(GameData).Module;
        if (calledByGame == null)
        {
            calledByGame = new HashSet<int>();
            var names = new HashSet<string>();
            var codes = typeof(OpCodes).GetFields().Select(f => (OpCode)f.GetValue(null)).ToDictionary(c => (ushort)c.Value);
            const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            foreach (var type in module.GetTypes())
                foreach (var method in type.GetMethods(all).Cast<MethodBase>().Concat(type.GetConstructors(all)))
                {
                    byte[] il = method.GetMethodBody()?.GetILAsByteArray();
                    for (int i = 0; il != null && i < il.Length;)
                    {
                        OpCode op = codes[il[i] == 0xFE ? (ushort)(0xFE00 | il[++i]) : il[i]];
                        i++;
                        if (op.OperandType == OperandType.InlineMethod)
                        {
                            var called = module.ResolveMethod(BitConverter.ToInt32(il, i), type.IsGenericType ? type.GetGenericArguments() : null,
                                method.IsGenericMethod ? method.GetGenericArguments() : null);
                            if (called.Module == module) calledByGame.Add(called.MetadataToken);
                        }
                        if (op.OperandType == OperandType.InlineString) names.Add(module.ResolveString(BitConverter.ToInt32(il, i)));
                        i += op.OperandType switch
                        {
                            OperandType.InlineNone => 0,
                            OperandType.ShortInlineBrTarget or OperandType.ShortInlineI or OperandType.ShortInlineVar => 1,
                            OperandType.InlineVar => 2,
                            OperandType.InlineI8 or OperandType.InlineR => 8,
                            OperandType.InlineSwitch => 4 + 4 * BitConverter.ToInt32(il, i),
                            _ => 4,
                        };
                    }
                }
            foreach (var type in module.GetTypes())
                foreach (var method in type.GetMethods(all))
                    if (names.Contains(method.Name)) calledByGame.Add(method.MetadataToken);
        }
        var first = m.GetBaseDefinition();
        return calledByGame.Contains(m.MetadataToken) || (first.Module == module && calledByGame.Contains(first.MetadataToken));
    }

    /// <summary>The active, non-empty texts, as "path: text", in scene order.</summary>
    public static IEnumerable<string> Dump() =>
        UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.enabled && t.text != "")
            .Select(t => PathOf(t.transform) + ": " + t.text.Replace("\n", "\\n"));

    public static string PathOf(Transform t) => t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
}
