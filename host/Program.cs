// The start: does Unity's part for the game's scripts and nothing more. It builds the scenes in code,
// wires the scripts' fields as a scene file would, and turns typed taps, drags and waits into calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Build fills the objects and scripts fields, and Run and Drag read them, so every command works
/// on the scene that was built last; a scene change replaces both fields.
/// </summary>
static class Program
{
    // Fields whose object has another name in the scene.
    static readonly Dictionary<string, string> aliases = new Dictionary<string, string>
    {
        ["Draggablelapte"] = "DragLapte", ["LinguritaZahar"] = "DragLinguritaZahar", ["LinguritaPudraReapare"] = "LinguritaPrafReapare",
        ["DropPrafZone"] = "DropPraf", ["DragBolBlender"] = "BolBlender", ["DragBolBolnder"] = "BolBlender",
        ["BolBlender"] = "BolBlenderPour", ["Mixer"] = "DragMixer", ["DragBol"] = "Bol",
    };
    /// <summary>
    /// These tags are set when SceneObject first makes an object, and the key is the object's name
    /// after aliasing. A field named BolBlender therefore gets the untagged BolBlenderPour, and the
    /// object BolBlender gets the tag; every other object keeps Untagged.
    /// </summary>
    static readonly Dictionary<string, string> tags = new Dictionary<string, string>
    {
        ["Main Camera"] = "MainCamera", ["Zmeura"] = "Zmeura", ["BolBlender"] = "BolBlender",
    };
    // What a step brings out to drag or drop on, and the closed panels and menus.
    static readonly string[] hidden =
    {
        "DragLapte", "DragLinguritaZahar", "DragLingurita2", "DragLingurita3", "LinguritaPrafReapare", "BolBlender",
        "DragMixer", "Bol", "DragCaserola", "DropBolZone", "DropPraf", "DropFrigiderZone", "morePanel",
        "Meniu2", "Meniu3", "Meniu4", "Meniu5",
    };
    // The components that the scripts read off objects they hold.
    static readonly Dictionary<string, Type> readComponents = new Dictionary<string, Type>
    {
        ["Lapte"] = typeof(Button), ["Click1Ou"] = typeof(Button), ["Click2Ou"] = typeof(Button), ["CutieMareMov"] = typeof(Button),
        ["M1"] = typeof(Button), ["M2"] = typeof(Button), ["M3"] = typeof(Button), ["M4"] = typeof(Button),
        ["M5"] = typeof(Button), ["M6"] = typeof(Button), ["SoundBtn"] = typeof(Image),
    };
    /// <summary>
    /// In level one each of these objects gets a Droppable and each object in dragged gets a
    /// Draggable, added after the level's other parts.
    /// </summary>
    static readonly string[] dropZones =
    {
        "DropLapte", "DropLingurita", "DropLinguritaZahar", "DropBolZone", "DropPraf", "DropLinguritaPrafBolZone",
        "DropZmeuraZone", "DropMixtZone", "DropMixerZone", "DropInghetataZone", "DropFrigiderZone",
    };
    /// <summary>
    /// A script field that is aliased to one of these names (Draggablelapte becomes DragLapte) is
    /// bound to the same object that carries the Draggable.
    /// </summary>
    static readonly string[] dragged =
    {
        "DragLapte", "DragLingurita", "DragLinguritaZahar", "DragLingurita2", "DragLingurita3", "LinguritaPrafReapare",
        "Zmeura", "BolBlender", "DragMixer", "Bol", "DragCaserola",
    };

    /// <summary>
    /// Holds the current scene's objects by name, hidden ones included. Run looks drag names up
    /// here and then refuses an object that is not active.
    /// </summary>
    static Dictionary<string, GameObject> objects;
    /// <summary>
    /// Holds the current scene's MonoBehaviours in the order they were added, SoundManagerScript
    /// first. A click tries them in this order, so when two scripts share a method name, the
    /// earlier script wins.
    /// </summary>
    static List<MonoBehaviour> scripts;

    static void Main()
    {
        // Each entry is a builder that runs only when its scene is loaded, so every load makes new
        // objects.
        SceneManager.scenes["_preloader"] = () => Build(("Preloader", typeof(Preloader)));
        SceneManager.scenes["_cover"] = () => Build(("MoregamesXML", typeof(MoregamesXML)), ("SoundController", typeof(SoundController)));
        SceneManager.scenes["_playLevel1"] = () => Build(new[] { ("Main Camera", typeof(level1Manager)), ("ScrollView", typeof(ScrollRect)), ("SoundController", typeof(SoundController)) }
            .Concat(dropZones.Select(name => (name, typeof(Droppable))))
            .Concat(dragged.Select(name => (name, typeof(Draggable)))).ToArray());
        SceneManager.scenes["_playLevel2"] = () => Build(("level2Manager", typeof(level2Manager)), ("SoundController", typeof(SoundController)));
        // LoadScene builds the scene and then runs every script's Start, so the preloader's
        // coroutines are booked before the first command is read.
        SceneManager.LoadScene("_preloader");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                // Runs of spaces collapse, so "wait  1" reads as "wait 1". A false result means
                // that no command form matched.
                if (!Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)))
                {
                    Console.WriteLine("cannot: " + line);
                }
            }
            catch (Exception e)
            {
                // Reflection wraps an exception thrown inside a clicked method, so the inner
                // message is the one printed. The loop keeps reading after any failure.
                Console.WriteLine("cannot: " + line + " (" + (e.InnerException ?? e).Message + ")");
            }
        }
    }

    /// <summary>
    /// Returns true when the command was carried out or ignored on purpose, and false when Main
    /// should print "cannot".
    /// </summary>
    static bool Run(string[] words)
    {
        switch (words.FirstOrDefault())
        {
            // A blank line has no words and is accepted without output.
            case null:
                return true;
            // The optional third word is passed as a string. "click PlaySound btnClick" calls the
            // first script whose PlaySound takes exactly one parameter.
            case "click" when words.Length is 2 or 3:
                object[] arguments = words.Skip(2).ToArray<object>();
                foreach (MonoBehaviour script in scripts)
                {
                    MethodInfo method = script.GetType().GetMethod(words[1]);
                    if (method != null && method.GetParameters().Length == arguments.Length)
                    {
                        method.Invoke(script, arguments);
                        return true;
                    }
                }
                return false;
            case "drag" when words.Length == 3:
                if (!objects.TryGetValue(words[1], out GameObject from) || !objects.TryGetValue(words[2], out GameObject to))
                {
                    return false;
                }
                // Dragging a hidden object, or dropping onto a hidden target, does nothing but
                // still counts as done. Only unknown names print "cannot".
                if (from.activeSelf && to.activeSelf)
                {
                    Drag(from, to);
                }
                return true;
            case "wait" when words.Length == 2:
                // The invariant culture makes the decimal separator a dot on any machine, so "wait
                // 0.35" moves the clock 350 ms. Negative or unparsable times fail.
                if (!double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds) || seconds < 0)
                {
                    return false;
                }
                Clock.Wait(seconds);
                return true;
        }
        return false;
    }

    /// <summary>What Unity's EventSystem does for a drag from one object onto another.</summary>
    static void Drag(GameObject from, GameObject to)
    {
        // The pointer ends at the target's x and y, so OnDrag moves the dragged object onto the
        // drop zone.
        PointerEventData pointer = new PointerEventData { pointerDrag = from, position = new Vector2(to.transform.position.x, to.transform.position.y) };
        from.GetComponent<IBeginDragHandler>()?.OnBeginDrag(pointer);
        // OnBeginDrag can refuse the drag by clearing pointerDrag, as Draggable does for Zmeura
        // before its step. No drag, drop or end-drag call follows then.
        if (pointer.pointerDrag == null)
        {
            return;
        }
        from.GetComponent<IDragHandler>()?.OnDrag(pointer);
        // The drop comes before OnEndDrag, so the drop handler sees the object at the target
        // before Draggable moves it back to its start.
        to.GetComponent<IDropHandler>()?.OnDrop(pointer);
        from.GetComponent<IEndDragHandler>()?.OnEndDrag(pointer);
    }

    /// <summary>Builds a scene: its parts, each an object with a component, beside the sound manager that every scene has.</summary>
    static void Build(params (string name, Type component)[] parts)
    {
        objects = new Dictionary<string, GameObject>();
        scripts = new List<MonoBehaviour>();
        // The sound manager's AudioSource is added before any script, so it is already on the
        // object when the scripts are wired and started.
        SceneObject("SoundManagerScript").AddComponent<AudioSource>();
        foreach ((string name, Type component) in parts.Prepend(("SoundManagerScript", typeof(SoundManagerScript))))
        {
            // Engine components such as ScrollRect are not MonoBehaviours. They stay off the
            // scripts list, so a click never reaches them and their fields are not wired.
            if (SceneObject(name).AddComponent(component) is MonoBehaviour script)
            {
                scripts.Add(script);
            }
        }
        // As a scene file would: each public engine-typed field gets the object named like the field.
        foreach (MonoBehaviour script in scripts)
        {
            // Only public fields whose type comes from GameObject's assembly are wired. Fields of
            // other types keep their defaults.
            foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.FieldType.Assembly == typeof(GameObject).Assembly))
            {
                string name = aliases.GetValueOrDefault(field.Name, field.Name);
                // A sprite carries the field's name after aliasing, and Image prints that name. A
                // field SndOff therefore shows up as "sprite SoundBtn SndOff".
                object value = field.FieldType == typeof(Sprite) ? new Sprite { name = name } : SceneObject(name);
                if (value is GameObject o && field.FieldType != typeof(GameObject))
                {
                    // A field typed as a component gets that component from the named object, or a
                    // new one added to it.
                    value = o.GetComponent(field.FieldType) ?? o.AddComponent(field.FieldType);
                }
                field.SetValue(script, value);
            }
        }
        // This runs after wiring, for the listed objects that exist in this scene only, so scripts
        // that read a Button or Image off a held object find one.
        foreach (KeyValuePair<string, Type> read in readComponents.Where(r => objects.ContainsKey(r.Key)))
        {
            objects[read.Key].AddComponent(read.Value);
        }
    }

    /// <summary>The scene's object of that name, made on first use.</summary>
    static GameObject SceneObject(string name)
    {
        // The same name always gives the same object, so every field that names it, directly or
        // through an alias, shares one object.
        if (!objects.TryGetValue(name, out GameObject o))
        {
            // Names listed in hidden start inactive, so GameObject.Find skips them and drags
            // ignore them until a script shows them.
            objects[name] = o = new GameObject(name, !hidden.Contains(name));
            o.tag = tags.GetValueOrDefault(name, o.tag);
        }
        return o;
    }
}
