// The game's scenes, built by the console player in place of Unity's scene files: each holds just
// the objects and fields that its scripts use, wired as the scripts expect. Art and sound are
// missing, so textures and clips are named placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Scenes {
    private static readonly string[] names = { "SplashScene", "LoadScene", "MenuScene", "GameFree", "GameMulti", "GameCake" };

    /// <summary>Builds the named scene and answers its index, or -1 when there is no such scene.</summary>
    public static int Build(string scene) {
        Console.WriteLine("scene: " + scene);
        // Every scene, known or not, gets its own SoundsBank whose AudioClip fields each hold a
        // clip named after the field.
        SoundsBank bank = Add<SoundsBank>("SoundsBank");
        foreach (var field in typeof(SoundsBank).GetFields().Where(f => f.FieldType == typeof(AudioClip))) {
            field.SetValue(bank, new AudioClip { name = field.Name });
        }
        switch (scene) {
            case "SplashScene":
                TweenPosition logo = TweenPosition.Begin(Make("Logo", null), 2f, new Vector3(0f, 100f, 0f));
                logo.eventReceiver = Make("SplashMenuDirector", null, typeof(SplashMenuDirector));
                logo.callWhenFinished = "onFinished";
                break;
            case "LoadScene":
                Add<LoadManager>("LoadManager");
                break;
            case "MenuScene":
                Menu();
                break;
            case "GameFree":
                Free();
                break;
            case "GameMulti":
                Multi();
                break;
            case "GameCake":
                Cake();
                break;
            default:
                Console.WriteLine("no scene named " + scene);
                break;
        }
        // The answer is the place in names, so "GameFree" gives 3 and an unknown name gives -1
        // after its bank is built; Unity's level index follows the build settings order instead.
        return Array.IndexOf(names, scene);
    }

    private static GameObject Make(string name, GameObject parent, params Type[] components) {
        GameObject go = new GameObject(name, components);
        go.transform.parent = parent?.transform;
        return go;
    }

    private static T Add<T>(string name, GameObject parent = null) where T : Component {
        return Make(name, parent, typeof(T)).GetComponent<T>();
    }

    private static GameObject Hidden(GameObject go) {
        go.SetActive(false);
        return go;
    }

    /// <summary>A tappable object that sends function to target.</summary>
    private static GameObject Button(string name, GameObject parent, GameObject target, string function, params Type[] components) {
        // A button here is only an object with UIButtonMessage, tapped by name from the console;
        // it has none of the collider or size that an NGUI button in Unity needs.
        GameObject go = Make(name, parent, components);
        UIButtonMessage button = go.AddComponent<UIButtonMessage>();
        button.target = target;
        button.functionName = function;
        return go;
    }

    private static UISpriteAnimation Animation(string name, GameObject parent, string prefix) {
        // frameCount keeps its default of 6, so each animation here ends or loops after 6 frames,
        // 0.2 s at 30 frames per second.
        UISpriteAnimation animation = Make(name, parent, typeof(UISprite), typeof(UISpriteAnimation)).GetComponent<UISpriteAnimation>();
        animation.namePrefix = prefix;
        return animation;
    }

    private static Texture2D Texture(string name) {
        return new Texture2D { name = name };
    }

    private static void Menu() {
        MainMenuDirector director = Add<MainMenuDirector>("MainMenuDirector");
        ChangeBackground background = Make("Background", null, typeof(UITexture), typeof(ChangeBackground)).GetComponent<ChangeBackground>();
        background.ListTexturas = new List<Texture2D> { Texture("Fondo1"), Texture("Fondo2"), Texture("Fondo3") };
        background.TiempoCambio = 5f;
        Add<DebugController>("DebugController");

        MainMenuManager main = Add<MainMenuManager>("Main");
        // Panels start hidden, so their scripts get Awake only when something later activates
        // them: Load wakes only objects that are active in the hierarchy.
        director.MainPanel = Hidden(main.gameObject);
        main.Cabeza = Make("Cabeza", main.gameObject);
        main.PanelBotones = Make("Botones", main.gameObject, typeof(UIPanel));
        Button("Play", main.PanelBotones, main.gameObject, "GoEat");
        main.BotonSonido = Button("Sound", main.PanelBotones, main.gameObject, "CambiarSonido", typeof(UISprite)).GetComponent<UISprite>();
        main.BotonMusica = Button("Music", main.PanelBotones, main.gameObject, "CambiarMusica", typeof(UISprite)).GetComponent<UISprite>();
        Button("Leaderboard", main.PanelBotones, main.gameObject, "ShowLeaderboard");

        SelectModeManager select = Add<SelectModeManager>("SelectMode");
        GameObject panel = director.SelectModePanel = Hidden(select.gameObject);
        Button("Free", panel, panel, "ClickFree");
        select.ButtonMulti = Button("Multi", panel, panel, "ClickMulti", typeof(UISprite)).GetComponent<UISprite>();
        select.ButtonCake = Button("Cake", panel, panel, "ClickCake", typeof(UISprite)).GetComponent<UISprite>();
        select.PanelPuntos = Make("Puntos", panel);
        select.BackgrounPuntos = Add<UISprite>("FondoPuntos", select.PanelPuntos);
        select.LabelPuntos1 = Add<UILabel>("Puntos1", select.PanelPuntos);
        select.LabelPuntos2 = Add<UILabel>("Puntos2", select.PanelPuntos);
        select.LabelPuntos3 = Add<UILabel>("Puntos3", select.PanelPuntos);
        select.ButtonContinue = Button("Continue", panel, panel, "ClickContinue");
        Button("Back", panel, panel, "GoBack");

        HowToManager howTo = Add<HowToManager>("HowTo");
        director.HowToPanel = Hidden(howTo.gameObject);
        howTo.TexturaBackground = Add<UITexture>("HowToImage", howTo.gameObject);
        howTo.TexturaFree = Texture("HowTo_Free");
        howTo.TexturaMulti = Texture("HowTo_Multi");
        howTo.TexturaCake = Texture("HowTo_Cake");
        Button("Go", howTo.gameObject, howTo.gameObject, "ClickGame");
    }

    private static Sumo MakeSumo() {
        Sumo sumo = Add<Sumo>("Sumo");
        sumo.Cuerpo = Animation("Cuerpo", sumo.gameObject, "Comiendo_00");
        sumo.BrazoA = Animation("BrazoA", sumo.gameObject, "BrazoA_Neutral");
        sumo.BrazoB = Animation("BrazoB", sumo.gameObject, "BrazoB_Neutral");
        return sumo;
    }

    /// <summary>The panels and buttons that every mode has; the pause button calls the mode's manager.</summary>
    private static void Panels(GameObject manager, out PanelReadyGo readyGo, out GameObject pause, out GameOverManager gameOver) {
        readyGo = Add<PanelReadyGo>("ReadyGo");
        Hidden(readyGo.gameObject);
        readyGo.SpriteReady = Make("Ready", readyGo.gameObject, typeof(UISprite));
        readyGo.SpriteGo = Animation("Go", readyGo.gameObject, "Go_");

        pause = Hidden(Make("Pause", null, typeof(PanelPause)));
        Button("Continue", pause, pause, "OnContinue");
        Button("Restart", pause, pause, "OnRestart");
        Button("Menu", pause, pause, "OnMenu");
        Button("PauseButton", null, manager, "ActivePause");

        gameOver = Add<GameOverManager>("GameOver");
        Hidden(gameOver.gameObject);
        gameOver.LabelPuntos = Add<UILabel>("Puntos", gameOver.gameObject);
        Button("GameOverMenu", gameOver.gameObject, gameOver.gameObject, "ClickMenu");
        Button("GameOverPlay", gameOver.gameObject, gameOver.gameObject, "ClickPlay");

        Add<DebugController>("DebugController").DebugPanel = Hidden(Make("DebugPanel", null));
    }

    private static void Free() {
        FreeManager manager = Add<FreeManager>("FreeManager");
        manager.Sumo = MakeSumo();
        Cuenco[] cuencos = Enumerable.Range(1, 4).Select(i => Make("Cuenco" + i, null, typeof(UISprite), typeof(Cuenco)).GetComponent<Cuenco>()).ToArray();
        manager.Cuenco1 = cuencos[0];
        manager.Cuenco2 = cuencos[1];
        manager.Cuenco3 = cuencos[2];
        manager.Cuenco4 = cuencos[3];
        manager.Campana = Make("Campana", null, typeof(UISprite), typeof(UISpriteAnimation), typeof(Campana)).GetComponent<Campana>();
        manager.LabelPeso = Add<UILabel>("Peso");
        manager.LabelTiempo = Add<UILabel>("Tiempo");
        Panels(manager.gameObject, out manager.PanelReadyGo, out manager.PanelPause, out manager.GameOverPanel);
    }

    private static void Multi() {
        MultiManager manager = Add<MultiManager>("MultiManager");
        for (int player = 1; player <= 2; player++) {
            Make("Comida" + player, null, typeof(UISprite), typeof(ComidaMulti)).GetComponent<ComidaMulti>().NumPlayer = player;
        }
        manager.BarraPlayer1 = Add<UISlider>("Barra1");
        manager.BarraPlayer2 = Add<UISlider>("Barra2");
        manager.Sumo1 = Animation("Sumo1", null, "SumoPlayer1_Comiendo00");
        manager.Sumo2 = Animation("Sumo2", null, "SumoPlayer2_Comiendo00");
        Panels(manager.gameObject, out manager.PanelReadyGo, out manager.PanelPause, out manager.GameOverPanel);
    }

    private static void Cake() {
        CakeManager manager = Add<CakeManager>("CakeManager");
        manager.Sumo = MakeSumo();
        Make("Tarta", null, typeof(UISprite), typeof(Tarta));
        manager.LabelTiempo = Add<UILabel>("Tiempo");
        Panels(manager.gameObject, out manager.PanelReadyGo, out manager.PanelPause, out manager.GameOverPanel);
    }
}
