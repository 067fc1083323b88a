// The start: plays the engine's part. It builds the four scenes in code, loads scene 0, then takes
// one player action a line from standard input, runs a frame after each and prints the screen.
// Command line: [banner id] [interstitial id] [store account name].
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Buttons of the loaded scene in creation order; the screen lists them in this order, and a name
/// is matched to the first button that has it.
/// </summary>
static class Host
{
    static readonly string[] sceneNames = { "menu", "photo", "gender", "hitting" };
    static readonly List<(Selectable button, Action click)> buttons = new List<(Selectable, Action)>();
    static string[] settings;

    static void Main(string[] args)
    {
        settings = args;
        Application.levelCount = sceneNames.Length;
        // Must be set before the first load, because loading a level calls build for it.
        Engine.build = Build;
        Application.LoadLevel(0);
        // One frame before the first screen so that Start has run in scene 0's scripts.
        Engine.Frame();
        Console.WriteLine(Screen());
        string line;
        // Ends on quit or at end of input, whichever comes first.
        while (!Application.quit && (line = Console.ReadLine()) != null)
        {
            Do(line.Trim());
            Engine.Frame();
            Console.WriteLine(Screen());
        }
    }

    /// <summary>
    /// A missing argument takes the default, but an argument given as empty stays empty.
    /// </summary>
    static string Setting(int i, string otherwise) => settings.Length > i ? settings[i] : otherwise;

    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    /// <summary>
    /// The Image carries the yellow highlight the screen reports. Click looks up pointer handlers
    /// on this object, and AnimClick is the only component added here that can supply them.
    /// </summary>
    static Selectable Button(string name, Action click)
    {
        var button = Add<Selectable>(name);
        button.gameObject.AddComponent<Image>();
        button.gameObject.AddComponent<AnimClick>();
        buttons.Add((button, click));
        return button;
    }

    /// <summary>
    /// Runs inside scene loading, where Awake is held back until the whole scene exists. Objects of
    /// the previous scene are already gone, so their buttons are dropped too.
    /// </summary>
    static void Build(int level)
    {
        buttons.Clear();
        var global = Add<GlobalButtons>("Global buttons");
        if (level == 0)
        {
            var ads = Add<AdMobeController>("Ads");
            // The private fields are looked up by name, so renaming either one makes GetField give
            // null and the load throw. They are set before Awake, because Awake is held back while
            // building.
            foreach (var (field, value) in new[] { ("idBaner", Setting(0, "banner-unit")), ("idInterstitial", Setting(1, "interstitial-unit")) })
                typeof(AdMobeController).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(ads, value);
            var moreGames = Add<MoreGames>("More games");
            moreGames.account = Setting(2, "Game Studio");
            Button("More games", moreGames.MoreGames_Show);
            Button("Next", global.NextButton);
        }
        if (level == 1)
        {
            var picker = Add<ImagePickerPhoto>("Picker");
            var brush = Add<BrushTool>("Picture");
            brush.raw = Add<RawImage>("Picture image");
            brush.raw.gameObject.SetActive(false);
            brush.tools = new[] { Button("Move", brush.SetTool_Move), Button("Erase", brush.SetTool_Erise), Button("Restore", brush.SetTool_Full) }
                .Select(b => b.GetComponent<Image>()).ToArray();
            brush.tools[0].color = Color.yellow;
            Button("Pick", picker.PickPicture);
            picker.btnNext = Button("Next", brush.ApplayImageToBall);
            // A disabled button is shown as disabled and ignored by Click.
            picker.btnNext.interactable = false;
        }
        if (level == 2)
        {
            var gender = Add<GenderSet>("Gender");
            gender.sexBtn = new[] { Button("Male", () => gender.SetSex(true)), Button("Female", () => gender.SetSex(false)) }
                .Select(b => b.GetComponent<Image>()).ToArray();
            gender.btnNext = Button("Next", global.NextButton);
            gender.btnNext.interactable = false;
        }
        if (level == 3)
        {
            var torture = Add<TortureController>("Torture");
            // The prefabs stay inactive, so only an active copy is found by tag and can be hit.
            torture.prefVictim = new[] { Victim("Male"), Victim("Female") };
            torture.txtHits = Add<Text>("Hits");
            torture.sndHit = new[] { "punch", "slap", "kick" }.Select(s => new AudioClip { name = s }).ToArray();
            torture.aS = Add<AudioSource>("Audio");
            torture.slider = Add<Slider>("Force");
            Button("Reload", global.Reload);
        }
        // Added last in every scene, so Back is always the last button listed.
        Button("Back", global.BackButton);
    }

    static GameObject Victim(string name)
    {
        var victim = new GameObject(name) { tag = "head" };
        victim.SetActive(false);
        victim.AddComponent<SpriteRenderer>();
        victim.AddComponent<Rigidbody>();
        victim.AddComponent<GetMouseTouch>();
        return victim;
    }

    static void Do(string line)
    {
        // At most two parts, so a button name with spaces stays whole.
        var words = line.Split(' ', 2);
        var rest = words.Length > 1 ? words[1] : "";
        // Needs two numbers separated by a space; a missing or non-numeric coordinate throws and
        // ends the run.
        Vector3 Point() => new Vector3(float.Parse(rest.Split(' ')[0]), float.Parse(rest.Split(' ')[1]));
        // Null outside the photo scene, where down and up then do nothing.
        var brush = Object.FindObjectOfType<BrushTool>();
        switch (words[0])
        {
            case "pick":
                ImagePicker.galleryFile = rest;
                // An empty file name reaches the picker as a cancel.
                Click("Pick", true, true);
                break;
            case "press":
                Click(rest, true, false);
                break;
            case "release":
                Click(rest, false, true);
                break;
            case "down":
                Input.mousePosition = Point();
                brush?.OnPointerDown(new PointerEventData());
                break;
            case "drag":
                Input.mousePosition = Point();
                break;
            case "up":
                brush?.OnPointerUp(new PointerEventData());
                break;
            case "hit":
                Input.mousePosition = Point();
                // Only the first active head-tagged object is hit.
                GameObject.FindWithTag("head")?.SendMessage("OnMouseDown");
                break;
            case "force":
                var torture = Object.FindObjectOfType<TortureController>();
                if (torture == null) break;
                torture.slider.value = float.Parse(rest);
                torture.SliderChanger();
                break;
            case "escape":
                // Escape is held for this one extra frame only. Main then runs another frame, in
                // which it reads as up again.
                Input.keyDown = KeyCode.Escape;
                Engine.Frame();
                Input.keyDown = KeyCode.None;
                break;
            case "":
                break;
            default:
                Click(line, true, true);
                break;
        }
    }

    static void Click(string name, bool down, bool up)
    {
        // With no match this gives the default tuple, whose button is null.
        var (button, click) = buttons.FirstOrDefault(b => b.button.name == name);
        if (button == null)
            Console.WriteLine("No " + name + " here");
        else if (button.interactable)
        {
            if (down) button.GetComponent<IPointerDownHandler>().OnPointerDown(new PointerEventData());
            // A press without a release leaves the button down, and its action does not run.
            if (!up) return;
            button.GetComponent<IPointerUpHandler>().OnPointerUp(new PointerEventData());
            click();
        }
    }

    /// <summary>
    /// Counts only pixels with alpha exactly 0.
    /// </summary>
    static int Transparent(Texture2D texture) => texture.GetPixels().Count(c => c.a == 0);

    static string Screen()
    {
        // The loaded level indexes sceneNames, so it must stay within 0 to 3.
        var screen = "scene " + Application.loadedLevel + " " + sceneNames[Application.loadedLevel] + ":";
        foreach (var (b, _) in buttons)
            screen += " [" + b.name + (b.GetComponent<Image>().color.Equals(Color.yellow) ? " yellow" : "")
                + (b.interactable ? "" : " disabled") + (b.transform.localScale.x < 1 ? " pressed" : "") + "]";
        var brush = Object.FindObjectOfType<BrushTool>();
        if (brush?.raw.texture is Texture2D picture)
            screen += $" | picture {picture.width}x{picture.height} at {brush.transform.localPosition}, {Transparent(picture)} transparent";
        var victim = GameObject.FindWithTag("head");
        if (victim != null)
        {
            var body = victim.GetComponent<Rigidbody>();
            // Assumes a TortureController exists whenever a head is active.
            screen += $" | victim {victim.name}, hits {Object.FindObjectOfType<TortureController>().txtHits.text}, force {GetMouseTouch.force}, velocity {body.velocity}, spin {body.angularVelocity}";
            var face = victim.GetComponent<SpriteRenderer>().sprite;
            if (face != null)
                screen += $", face {face.rect.width}x{face.rect.height} pivot {face.pivot}, {Transparent(face.texture)} transparent";
        }
        return screen;
    }
}
