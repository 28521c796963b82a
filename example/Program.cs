// The start: plays Unity's part for the scripts in src/. It builds each scene's objects in code,
// sets the scripts' fields and onClick handlers as the scenes would, and reads one line a frame:
// "click NAME", "type TEXT" or "show".
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// Game.Start registers the scene builders with the host and builds the first one. Each input line
// then goes to Game.Line, which acts on it and runs one Host.Frame. Each builder's position in
// Host.scenes fixes that scene's build index. Click and Show read Host.objects, the host's list of
// live objects, so what they find depends on the scene the last frame left loaded. The loop ends
// at the end of input, or once Host.running turns false, as Application.Quit makes it.
Game.Start();
// ReadLine gives null at the end of input, and the Host.running test stops the loop right after a
// line whose click quit.
for (string line; Host.running && (line = Console.ReadLine()) != null;) Game.Line(line);

public static class Game
{
    public static void Start()
    {
        // The index in this array is the build index: Main_menu 0, Instructiuni 1, InGame 2, End
        // 3. Host finds a loaded scene's index by its name here, and every object built during
        // that load records it.
        Host.scenes = new (string, Action)[] { ("Main_menu", Menu), ("Instructiuni", Instructions), ("InGame", InGame), ("End", End) };
        Host.Start("Main_menu");
    }

    public static void Line(string line)
    {
        var space = line.IndexOf(' ');
        // The line splits at its first space only, so "type a b" gives command "type" and text "a
        // b". A line with no space gives the whole line as the command and empty text.
        var (command, text) = space < 0 ? (line, "") : (line[..space], line[(space + 1)..]);
        if (command == "click") Click(text);
        else if (command == "type") Type(text);
        else if (command == "show") Show();
        else Console.WriteLine($"unknown line: {line}");
        // A frame runs after every line, unknown ones too, so a scene load or Destroy caused by a
        // click has taken effect before the next line is read.
        Host.Frame();
    }

    // A name, or the end of a path with '/' where two objects share a name.
    public static void Click(string name)
    {
        // The leading "/" on both sides makes only whole names match. "back" does not match
        // "Cod/Feedback", because "/Cod/Feedback" does not end with "/back". Among active objects
        // the earliest created wins, so "Feedback" alone could hit either Cod's child or the root
        // Feedback object.
        var target = Host.objects.FirstOrDefault(g => g.activeInHierarchy && ("/" + PathOf(g.transform)).EndsWith("/" + name));
        // FirstOrDefault gives null on no match, and Object's bool conversion turns null into
        // false.
        if (target) Host.Click(target);
        else Console.WriteLine($"no active object named {name}");
    }

    /// <summary>
    /// A root object gives its bare name; a region under BUTTONS gives "BUTTONS/AB".
    /// </summary>
    static string PathOf(Transform t) => t.parent ? PathOf(t.parent) + "/" + t.name : t.name;

    static void Type(string text)
    {
        // The selection is whatever the last click targeted, even an object with no Button, which
        // is why "click Codex" must come before "type".
        var field = EventSystem.current.currentSelectedGameObject?.GetComponent<InputField>();
        if (field) field.text = text;
        else Console.WriteLine("no input field is selected");
    }

    static void Show()
    {
        Console.WriteLine($"volume {AudioListener.volume}");
        // Roots are the objects with no parent; each one's tree is printed below it.
        foreach (var root in Host.objects.Where(g => !g.transform.parent)) Show(root.transform, "");
    }

    static void Show(Transform t, string indent)
    {
        // An inactive object is skipped together with its whole subtree, even children that are
        // themselves active.
        if (!t.gameObject.activeSelf) return;
        var sprite = t.GetComponent<Image>()?.sprite;
        var button = t.GetComponent<Button>();
        // Every public int field on every script of the object is printed as name=value after the
        // name.
        var numbers = t.gameObject.GetComponents<MonoBehaviour>().SelectMany(b =>
            b.GetType().GetFields().Where(f => f.FieldType == typeof(int)).Select(f => $" {f.Name}={f.GetValue(b)}"));
        // " off" marks a Button that is disabled or not interactable, the same cases in which
        // Host.Click ignores it.
        Console.WriteLine(indent + t.name + (sprite ? $" [{sprite.name}]" : "")
            + (button && !(button.enabled && button.interactable) ? " off" : "") + string.Concat(numbers));
        foreach (Transform child in t) Show(child, indent + "  ");
    }

    static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        // The parent is set before SetActive, and the new object belongs to the scene being built,
        // because the GameObject takes Host.loading as its scene.
        go.transform.parent = parent;
        go.SetActive(active);
        return go;
    }

    // A Button with an Image and the script whose handler its onClick calls.
    static T Wire<T>(string name, Transform parent, Func<T, UnityAction> handler, bool active = true) where T : MonoBehaviour, new()
    {
        // The Image is added before the script and the Button, so the script's lookups and
        // Button.image find it. handler turns a method group such as s => s.Game into a listener
        // bound to this very script.
        var go = Obj(name, parent, active);
        go.AddComponent<Image>();
        var script = go.AddComponent<T>();
        go.AddComponent<Button>().onClick.AddListener(handler(script));
        return script;
    }

    static Sprite Art(string name) => Resources.Load<Sprite>(name);

    static void ClickSound()
    {
        var sound = Obj("ButtonSound");
        // Audio lines print a clip by its name, so this one shows as "click".
        sound.AddComponent<AudioSource>().clip = new AudioClip { name = "click" };
        sound.AddComponent<buttonsound>();
    }

    static void Menu()
    {
        ClickSound();
        var camera = Obj("Main Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioListener>();
        camera.AddComponent<Start_Music>();
        var music = Obj("Music");
        // The tag is what lets FindGameObjectWithTag reach this object from the Start button's
        // listener.
        music.tag = "Music";
        music.AddComponent<AudioSource>().clip = new AudioClip { name = "music" };
        music.AddComponent<Muzica>();
        // The kept music object is looked up at the click: on a return to the menu, this scene's copy is destroyed.
        Wire<Start_New_scene>("Start", null, s => s.Game).GetComponent<Button>().onClick
            .AddListener(() => GameObject.FindGameObjectWithTag("Music").GetComponent<Muzica>().StopMusic());
        Wire<instructiuni>("Instructiuni", null, s => s.Hei);
        Wire<Exit>("Exit", null, s => s.exit);
        var sound = Wire<sound_disable>("Sound", null, s => s.setImage);
        // These references are set by hand as a scene would set them. Art gives null when
        // Resources holds no png of that name.
        sound.button = sound.GetComponent<Button>();
        sound.Active = Art("sound_on");
        sound.Inactive = Art("sound_off");
    }

    static void Instructions() => Wire<MainMenu>("Inapoi", null, s => s.Game);

    static void End() => Wire<Exit>("Exit", null, s => s.exit);

    static void InGame()
    {
        ClickSound();
        var harta = Obj("harta");
        var buttons = Obj("BUTTONS");
        // Alba borders Cluj and Cluj borders Maramures; Alba and Maramures are not neighbours.
        var (ab, cj, mm) = (Region("AB", buttons), Region("CJ", buttons), Region("MM", buttons));
        // Each region's Start script gets the Buttons of the neighbouring regions; the arrays
        // follow the borders stated above.
        Asks(ab).vecini = new[] { cj };
        Asks(cj).vecini = new[] { ab, mm };
        Asks(mm).vecini = new[] { cj };

        var intrebari = Obj("Intrebari");
        foreach (var key in new[] { "AB", "CJ", "MM" })
        {
            // Each question panel is hidden at start and named after its region, e.g. "AB_q". Its
            // A child is the correct answer; B and C are Buttons with no listeners added here.
            var question = Obj(key + "_q", intrebari.transform, false).AddComponent<Intrebare>();
            question.Raspuns_Corect = Obj("A", question.transform);
            foreach (var answer in new[] { question.Raspuns_Corect, Obj("B", question.transform), Obj("C", question.transform) })
                answer.AddComponent<Button>();
            (question.Buttons, question.harta) = (buttons, harta);
        }

        var cod = Obj("Cod");
        // Codex has no Button, so clicking it only selects it for a later "type".
        Obj("Codex", cod.transform).AddComponent<InputField>();
        Wire<input>("Verifica", cod.transform, s => s.Click);
        // Cod's own Feedback starts hidden and shares its name with the root Feedback object.
        Wire<code_check>("Feedback", cod.transform, s => s.Click, false);

        var feedback = Obj("Feedback");
        feedback.AddComponent<Counting>();
        foreach (var name in new[] { "Corect", "Gresit" })
        {
            var script = Wire<Feedback>(name, feedback.transform, s => s.Click, false);
            (script.button, script.harta, script.Buttons, script.code) = (script.gameObject, harta, buttons, cod);
        }

        // Sigur is the hidden confirmation panel: Da goes back to the menu through MainMenu, and
        // Nu runs inapoi.
        var sigur = Obj("Sigur", null, false);
        Wire<sure>("MainMenu", null, s => s.click).sur = sigur;
        Wire<MainMenu>("Da", sigur.transform, s => s.Game);
        Wire<inapoi>("Nu", sigur.transform, s => s.click);
    }

    // A region's Button and its panel: judet, judet_name, back, diff and its "Start", hidden at start.
    static Button Region(string key, GameObject buttons)
    {
        var panel = Wire<addImage>(key, buttons.transform, s => s.whenButtonClicked);
        var region = panel.gameObject;
        region.GetComponent<Image>().sprite = Art(key + "_BUTTON");
        region.AddComponent<Buttons_FIx>();
        var keep = region.AddComponent<Auto_deselect_judet>();
        keep.ButtonGameObject = region;
        // addImage and Auto_deselect_judet get the very same four panel objects, so both scripts
        // act on one panel.
        keep.judet = panel.judet = Obj("judet", region.transform, false);
        keep.judet_name = panel.judet_name = Obj("judet_name", region.transform, false);
        keep.back = panel.back = Obj("back", region.transform, false);
        keep.diff = panel.diff = Obj("diff", region.transform, false);
        var start = Wire<Pune_Intrebare>("Start", region.transform, s => s.Click, false);
        start.GetComponent<Image>().sprite = Art("Start");
        keep.start = panel.start = start.gameObject;
        return region.GetComponent<Button>();
    }

    /// <summary>
    /// Transform.Find looks only at the region's direct children, and it finds Start while it is
    /// still hidden.
    /// </summary>
    static Pune_Intrebare Asks(Button region) => region.transform.Find("Start").GetComponent<Pune_Intrebare>();
}
