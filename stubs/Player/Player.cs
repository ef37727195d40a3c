// The console player: the host's part of Unity's player. It loads the first scene, builds each
// scene when Application.LoadLevel asks for it (Scenes), and turns the commands typed on standard
// input into frames, taps, keys and GUI presses.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Player {
    public static void Main(string[] args) {
        PlayerPrefs.Load(args.Length > 0 ? args[0] : "playerprefs.txt");
        Start();
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit") {
            Run(line);
        }
        PlayerPrefs.Save();
    }

    public static void Start() {
        Host.quit = false;
        Host.BuildScene = Scenes.Build;
        Host.Load("SplashScene");
    }

    /// <summary>Runs one command: wait SECONDS, click NAME [COUNT], key NAME, gui TEXT or show.</summary>
    public static void Run(string line) {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string rest = string.Join(" ", words.Skip(1));
        switch (words.FirstOrDefault()) {
            case null:
                break;
            case "wait":
                if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
                    Console.WriteLine("wait takes a number of seconds");
                }
                // Game time moves only in the 1/30 s frames that commands run, so "wait 0.5" runs
                // Math.Round(15) = 15 frames and nothing happens between commands, unlike a real
                // player whose clock keeps going.
                for (int i = 0; i < Math.Round(seconds * 30f) && !Host.quit; i++) {
                    Host.Frame();
                }
                break;
            case "click":
                int count = words.Length > 2 && int.TryParse(words[2], out int n) ? n : 1;
                for (int i = 0; i < count && !Host.quit; i++) {
                    GameObject go = GameObject.Find(words.Length > 1 ? words[1] : string.Empty);
                    if (go == null) {
                        Console.WriteLine("no active object named " + (words.Length > 1 ? words[1] : "(none)"));
                        break;
                    }
                    // A tap is the OnClick message sent straight to the named active object, with
                    // no touch, collider or camera involved.
                    go.SendMessage("OnClick");
                    Host.Frame();
                }
                break;
            case "key":
                if (Enum.TryParse(rest, out KeyCode key)) {
                    Host.Key(key);
                    Host.Frame();
                }
                else {
                    Console.WriteLine("unknown key: " + rest);
                }
                break;
            case "gui":
                if (!Host.Gui(rest)) {
                    Console.WriteLine("no GUI control labelled " + rest);
                }
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    private static void Show() {
        GameManager gameManager = GameManager.Instance;
        Console.WriteLine("scene " + Application.loadedLevelName + ", state " + gameManager.GameState + ", mode " + gameManager.TypeGame);
        foreach (GameObject go in Host.objects.Where(o => o.activeInHierarchy)) {
            UILabel label = go.GetComponent<UILabel>();
            UISprite sprite = go.GetComponent<UISprite>();
            UISlider slider = go.GetComponent<UISlider>();
            UITexture texture = go.GetComponent<UITexture>();
            Console.WriteLine("  " + go.name
                + (label != null ? " label \"" + label.text + "\"" : string.Empty)
                + (sprite != null ? " sprite " + sprite.spriteName : string.Empty)
                + (slider != null ? " slider " + slider.value.ToString("0.00", CultureInfo.InvariantCulture) : string.Empty)
                + (texture != null && texture.mainTexture != null ? " texture " + texture.mainTexture.name : string.Empty));
        }
    }
}
