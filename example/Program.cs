// The start: builds both scenes in code.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Starts in the menu scene. Each line from standard input then drives one frame and prints the
// status line, until input ends.
Build(0);
for (string line; (line = Console.ReadLine()) != null;)
    Console.WriteLine(Frame(line));

public partial class Program
{
    public static CharacterController character;
    /// <summary>
    /// Maps a typed word to an action that runs after that frame's update. Build clears it, so only
    /// the current scene's words work.
    /// </summary>
    static Dictionary<string, Action> words = new();
    /// <summary>
    /// Produces the status line that Frame returns. Build sets it for each scene, and the level
    /// extends it.
    /// </summary>
    static Func<string> seen;

    public static void Build(int index)
    {
        // Clears the pending load so that Frame does not rebuild again on every later line.
        SceneManager.requested = null;
        // Drops the old scene's objects from the loop. Each new GameObject registers itself again
        // when it is constructed.
        PlayerLoop.objects.Clear();
        words.Clear();
        CanvasGroup fade = Put<CanvasGroup>("Fade");
        fade.alpha = 0;
        seen = () => $"scene {index} time {Time.timeScale} fade {fade.alpha:0.##}";
        if (index == 0)
        {
            LoadScene menu = Put<LoadScene>("Menu");
            menu.fadeCanvas = fade;
            words["Play"] = menu.LoadGame;
            return;
        }
        WorldController world = Put<WorldController>("World");
        world.endCanvas = fade;
        world.speedSlider = Slider("SpeedSlider");
        world.dayNightToggle = Put<Toggle>("DayNightToggle");
        world.backgroundsSprites = new[] { new Sprite { name = "day" }, new Sprite { name = "night" } };
        world.background = Put<SpriteRenderer>("Background");
        world.background.sprite = world.backgroundsSprites[0];

        // Both spikes sit at x 2 on the Trap layer, and each adds a word of its own name. Only the
        // second is inverted.
        SpikesDayNight spikes = Spikes("Spikes", false), daySpikes = Spikes("DaySpikes", true);
        MovingTrap trap = spikes.gameObject.AddComponent<MovingTrap>();
        trap.points = new[] { Put("PointA", -2).transform, Put("PointB", 2).transform };
        trap.normalSpeed = 1;
        trap.spikesTransform = trap.transform;

        PauseController pause = Put<PauseController>("Pause");
        pause.pausePanel = Put("PausePanel");
        pause.fadePanel = fade;
        // Each button word sends the message of the same name to the Pause object. The foreach
        // gives every lambda its own button.
        foreach (string button in new[] { "Pause", "Resume", "Restart", "Menu" })
            words[button] = () => pause.gameObject.SendMessage(button);

        // Kept static so the tests can reach it, and so can Touchable's actions, which read it
        // only when they run.
        character = Put<CharacterController>("Character");
        character.speed = 1;
        character.myCameraTransform = Put("Camera").transform;
        character.wall1 = Touchable("LeftWall", -4).transform;
        character.wall2 = Touchable("RightWall", 4).transform;
        character.sizeSlider = Slider("SizeSlider");
        character.diePanel = Put<DiePanel>("LosePanel");
        character.winPanel = Put<DiePanel>("WinPanel");
        character.audioSource = character.gameObject.AddComponent<AudioSource>();
        character.looseSound = new AudioClip { name = "lose" };
        character.winSound = new AudioClip { name = "win" };
        character.collisionSound = new AudioClip { name = "collision" };
        Touchable("Goal", 6, "Win");
        words["Fall"] = () => character.transform.position -= new Vector3(0, 1);
        // Hides the three panels made above. Inactive objects get no Awake, Start or Update from
        // the loop.
        Panels().ForEach(panel => panel.SetActive(false));

        // A local copy, so the new lambda calls the base line instead of calling itself through
        // the field.
        Func<string> fading = seen;
        // With no panel shown, the join is empty, which leaves two spaces after "shown".
        seen = () => $"{fading()} at {character.transform.position} scale {character.transform.localScale.x} "
            + $"size {character.sizeSlider.value} speed {world.speedSlider.value:0.##} {world.background.sprite.name} armed"
            + $"{(spikes.myCollider.enabled ? " Spikes" : "")}{(daySpikes.myCollider.enabled ? " DaySpikes" : "")} spikes at "
            + $"{trap.transform.position} shown {string.Join(" ", Panels().ConvertAll(g => g.name))} sound {character.audioSource.lastClip?.name}";
    }

    /// <summary>
    /// Keys go into Input.held before the loop runs, so Update sees them. Word actions run after
    /// it, so their effects reach Update only on the next line.
    /// </summary>
    public static string Frame(string line)
    {
        // Split() breaks on whitespace, so an empty line gives one empty word, which is neither a
        // key nor an action. Numeric words also parse as key codes.
        string[] typed = line.Split();
        foreach (string word in typed)
            if (Enum.TryParse(word, out KeyCode key))
                Input.held.Add(key);
        PlayerLoop.Frame(0.1f);
        foreach (string word in typed)
            if (words.TryGetValue(word, out Action act))
                act();
        // A load requested during Update or by an action rebuilds at once, so the returned line
        // already describes the new scene.
        if (SceneManager.requested is int index)
            Build(index);
        return seen();
    }

    static List<GameObject> Panels() => PlayerLoop.objects.FindAll(g => g.activeSelf && g.name.EndsWith("Panel"));

    /// <summary>
    /// The nested initializer sets the position on the Transform that the constructor created,
    /// rather than replacing that Transform.
    /// </summary>
    static GameObject Put(string name, float x = 0) => new GameObject(name) { transform = { position = new Vector3(x, 0) } };

    static T Put<T>(string name, float x = 0) where T : Component, new() => Put(name, x).AddComponent<T>();

    static Slider Slider(string name)
    {
        Slider slider = Put<Slider>(name);
        slider.maxValue = 2;
        slider.value = 1;
        return slider;
    }

    static Collider2D Touchable(string name, float x, string layer = "Default")
    {
        Collider2D touched = Put<Collider2D>(name, x);
        touched.gameObject.layer = LayerMask.NameToLayer(layer);
        // Fires the character's trigger only while the collider is enabled. A later object with
        // the same name replaces this word.
        words[name] = () =>
        {
            if (touched.enabled)
                character.gameObject.SendMessage("OnTriggerEnter2D", touched);
        };
        return touched;
    }

    static SpikesDayNight Spikes(string name, bool invert)
    {
        Collider2D touched = Touchable(name, 2, "Trap");
        SpikesDayNight spikes = touched.gameObject.AddComponent<SpikesDayNight>();
        spikes.invert = invert;
        spikes.myCollider = touched;
        spikes.spikes = touched.gameObject.AddComponent<SpriteRenderer>();
        return spikes;
    }
}
