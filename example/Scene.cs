// Does Unity's part for the scripts of src/: builds the scene as the Inspector holds it, taps the
// buttons that connect it, and prints what the screen shows. The player loop is Engine, in stubs/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Holds the scene that Build makes: the one script of each type, every object it created (in
/// creation order, so that all can be woken together at the end) and the rows that Print writes.
/// </summary>
public sealed class Scene
{
    readonly Dictionary<Type, MonoBehaviour> scripts = new Dictionary<Type, MonoBehaviour>();
    readonly List<GameObject> objects = new List<GameObject>();
    /// <summary>
    /// A row with a null field stands for a script itself and prints under its object's name. Any
    /// other row prints the field's value as it is when Print runs, so a field rebound after Fill,
    /// such as Battery_Level, shows the new object.
    /// </summary>
    readonly List<(int depth, object owner, FieldInfo field)> screen = new List<(int, object, FieldInfo)>();

    /// <summary>
    /// Throws KeyNotFoundException for a type that Build did not put in the scene.
    /// </summary>
    public T Script<T>() where T : MonoBehaviour => (T)scripts[typeof(T)];

    /// <summary>
    /// One object for each script of src/ and one for each public reference field, named after it,
    /// then the joins that the scene makes; all are woken once every field is filled.
    /// </summary>
    public static Scene Build()
    {
        // Reset comes first, so objects and coroutines of an earlier build, as in an earlier test,
        // no longer run in the loop.
        Engine.Reset();
        var scene = new Scene();
        var types = typeof(ParserV6).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(MonoBehaviour))).ToList();
        // A script that another derives from (ParserData) is only part of that one.
        types.RemoveAll(t => types.Any(derived => derived.BaseType == t));
        // Sorting by full name fixes the order in which objects are made, registered and woken,
        // and so the order of Awake, Start and Update stays the same from run to run.
        foreach (var type in types.OrderBy(t => t.FullName))
            scene.scripts[type] = (MonoBehaviour)scene.NewObject(type.Name).AddComponent(type);
        // ParserV6 comes first so that it heads the printed screen; the other scripts follow in
        // name order.
        foreach (var script in scene.scripts.Values.OrderBy(s => s is ParserV6 ? 0 : 1).ToList())
        {
            scene.screen.Add((0, script, null));
            scene.Fill(script, 1);
        }

        var parser = scene.Script<ParserV6>();
        foreach (var script in scene.scripts.Values)
            script.GetType().GetField("BrakeValue")?.SetValue(script, parser.G_break_pedal);
        var battery = scene.Script<batcheck>();
        // Battery_Level becomes the same slider as BatterySlider; the slider that Fill made for it
        // stays in objects but is no longer referenced.
        battery.Battery_Level = battery.BatterySlider;
        var anouncer = scene.Script<BatteryAnouncer>();
        // batcheck's three events call the announcer's matching methods, in place of the bindings
        // that the Inspector would hold.
        battery.Batt50.AddListener(anouncer.playsoundtest50);
        battery.Batt25.AddListener(anouncer.playsoundtest25);
        battery.Batt10.AddListener(anouncer.playsoundtest10);

        // Waking comes last, so every Awake sees all fields filled and all joins made; each
        // SetActive(true) wakes that object's components in the order the objects were made.
        foreach (var o in scene.objects) o.SetActive(true);
        return scene;
    }

    /// <summary>
    /// With the scene up for a frame, types the address into the parsers' and the pinger's fields and
    /// taps their buttons.
    /// </summary>
    public void Connect(string ip, string port)
    {
        // One frame first runs every script's Start, so the address is typed into a scene that has
        // already started.
        Engine.Frame();
        var v6 = Script<ParserV6>();
        var v5 = Script<ParserV5>();
        var parser = Script<SyvoRa.Parser>();
        var ping = Script<PingAsync>();
        // The pinger gets only the address; the port goes to the three parsers.
        foreach (var field in new[] { v6.Server_IP_link, v5.Server_IP_link, parser.Server_IP_link, ping.localIP }) field.text = ip;
        foreach (var field in new[] { v6.Server_PORT_link, v5.Server_PORT_link, parser.Server_PORT_link }) field.text = port;
        v6.StartConnection();
        v5.StartConnection();
        parser.StartConnection();
        ping.starter();
    }

    /// <summary>
    /// Each row is indented two spaces per depth, so a Light field named Daylight at depth 2 with
    /// intensity 0.5 prints as "    Daylight  intensity 0.5".
    /// </summary>
    public void Print(TextWriter output)
    {
        foreach (var (depth, owner, field) in screen)
        {
            var value = field == null ? owner : field.GetValue(owner);
            output.WriteLine(new string(' ', 2 * depth) + (field?.Name ?? ((MonoBehaviour)owner).name) + Show(value));
        }
    }

    /// <summary>
    /// The object is made inactive so that components added to it are registered but not woken
    /// until Build activates everything.
    /// </summary>
    GameObject NewObject(string name)
    {
        var o = new GameObject(name);
        o.SetActive(false);
        objects.Add(o);
        return o;
    }

    /// <summary>
    /// A ParserV6 field is bound to the scene's one parser and is neither listed nor filled again,
    /// which keeps out a second parser and stops the recursion from looping. Fields that New cannot
    /// make keep their default and get no row.
    /// </summary>
    void Fill(object owner, int depth)
    {
        foreach (var field in owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.FieldType == typeof(ParserV6))
            {
                field.SetValue(owner, Script<ParserV6>());
                continue;
            }
            var value = New(field.FieldType, field.Name);
            if (value == null) continue;
            field.SetValue(owner, value);
            screen.Add((depth, owner, field));
            if (value is MonoBehaviour script) Fill(script, depth + 1);
        }
    }

    /// <summary>
    /// Transform is tested before Component because every GameObject already has one, and taking it
    /// avoids a second Transform. Sprite arrays get two sprites named after the field with [0] and
    /// [1]; other assets come from their parameterless constructor.
    /// </summary>
    object New(Type type, string name)
    {
        if (type == typeof(GameObject)) return NewObject(name);
        if (type == typeof(Transform)) return NewObject(name).transform;
        if (type.IsSubclassOf(typeof(Component))) return NewObject(name).AddComponent(type);
        if (type == typeof(Sprite[])) return new[] { new Sprite { name = name + "[0]" }, new Sprite { name = name + "[1]" } };
        if (type.IsSubclassOf(typeof(UnityEngine.Object)))
        {
            var asset = (UnityEngine.Object)Activator.CreateInstance(type);
            asset.name = name;
            return asset;
        }
        return type == typeof(UnityEvent) ? new UnityEvent() : null;
    }

    /// <summary>
    /// The cases are tried in order, so the specific component cases must stay above the Behaviour
    /// case, which would otherwise take any of them that derive from Behaviour. A Transform lists
    /// the clips playing on AudioSources of its direct children. Text has its newlines replaced so
    /// that each row stays on one line.
    /// </summary>
    static string Show(object value) => value switch
    {
        GameObject o => (o.activeSelf ? "  on" : "  off") + Angle(o.transform),
        Transform t => Angle(t) + string.Concat(Enumerable.Range(0, t.childCount)
            .Select(i => t.GetChild(i).GetComponent<AudioSource>()).Where(a => a != null && a.isPlaying).Select(a => "  playing " + a.clip.name)),
        Slider s => "  value " + s.value.ToString("0.###"),
        Text t => "  \"" + t.text?.Replace(Environment.NewLine, " ") + "\"",
        TMP_Text t => "  \"" + t.text + "\"",
        Image i => "  fill " + i.fillAmount.ToString("0.###") + (i.sprite == null ? "" : "  sprite " + i.sprite.name),
        Light l => "  intensity " + l.intensity.ToString("0.###"),
        Material m => "  emission " + (m.IsKeywordEnabled("_EMISSION") ? "on" : "off"),
        Sprite[] sprites => "  " + string.Join(", ", sprites.Select(s => s.name)),
        Behaviour b => (b.enabled ? "" : "  disabled") + Angle(b.transform),
        _ => "",
    };

    /// <summary>
    /// Only the z angle is shown, and nothing is shown at 0; since angles wrap into [0, 360), a
    /// turn of -1 prints as "angle 359".
    /// </summary>
    static string Angle(Transform t) => t.eulerAngles.z == 0 ? "" : "  angle " + t.eulerAngles.z.ToString("0.#");
}
