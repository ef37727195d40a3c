/*
 * Keeps one persistent GameManager that lasts across scene loads. It holds game state, settings,
 * best scores and play counts, which the menus and gameplay scripts read and write. It also holds
 * references to the current scene's mode manager, which the food scripts use on click. The static
 * constructor finds or creates the "GameManager" object the first time the type is touched. Awake
 * picks a resolution tag from the screen height and starts in the SplashMenu state.
 */
using UnityEngine;


public class GameManager : MonoBehaviour {

    public bool DebugGame;

    /// <summary>
    /// The manager references stay null until something assigns them through the properties below.
    /// Cuenco, ComidaMulti and Tarta read FreeManager, MultiManager and CakeManager on every click.
    /// </summary>
    private MainMenuDirector mainMenuDirector;

    private FreeManager freeManager;
    private MultiManager multiManager;
    private CakeManager cakeManager;

    private Structs.GameState gameState;

    public Structs.TypeGame TypeGame;

    private string screenResolution = "HD";

    private string sceneToLoad = string.Empty;

    public float FadeDuration = 1f;

    public bool IsSound; //GAME SETTINGS
    public bool IsMusic; //GAME SETTINGS
    public bool IsMulti; //GAME SETTINGS
    public bool IsCake; //GAME SETTINGS

    public int BestFree; //BEST LOCAL SCORES
    public int PlayedFree;

    public int PlayedMulti;

    public float BestCake;
    public int PlayedCake;

    public bool isShowFullAd;

    public string PanelMenu = string.Empty;

    #region Singletone

    public static GameManager Instance {
        get { return instance; }
    }

    /// <summary>
    /// Runs once, on first access to the type, so Instance points to the scene's object named
    /// "GameManager" if there is one, and to a new one otherwise.
    /// </summary>
    static GameManager() {
        GameObject go = GameObject.Find("GameManager");
        if (go == null) {
            go = new GameObject("GameManager", typeof(GameManager));
        }
        instance = go.GetComponent<GameManager>();
    }

    private static GameManager instance;

    #endregion

    void Awake () {

        DontDestroyOnLoad(this.gameObject);

        Application.targetFrameRate = 30;

        // 768 or 1536 gives "IPAD", 640 gives "HD", 320 gives "SD". Any other height keeps the
        // default "HD".
        if (Screen.height == 768 || Screen.height == 1536) {
            screenResolution = "IPAD";
        }
        else if (Screen.height == 640) {
            screenResolution = "HD";
        }
        else if (Screen.height == 320) {
            screenResolution = "SD";
        }

        gameState = Structs.GameState.SplashMenu;
	}

    /// <summary>
    /// Returns true when a float drawn from 0 to 100 is at most percentage. So 25 succeeds about a
    /// quarter of the time, 100 or more always succeeds, and a negative value never does.
    /// </summary>
    public bool Lotery(float percentage) {

        bool isLotery = false;

        float chance = Random.Range(0f, 100f);

        if (chance <= percentage) isLotery = true;

        return isLotery;
    }

    #region Propiedades

    public string ScreenResolution {
        get { return screenResolution; }
    }

    public string SceneToLoad {
        get { return sceneToLoad; }
        set { sceneToLoad = value; }
    }

    public MainMenuDirector MainMenuDirector {
        get { return mainMenuDirector; }
        set { mainMenuDirector = value; }
    }

    public FreeManager FreeManager {
        get { return freeManager; }
        set { freeManager = value; }
    }

    public MultiManager MultiManager {
        get { return multiManager; }
        set { multiManager = value; }
    }

    public CakeManager CakeManager {
        get { return cakeManager; }
        set { cakeManager = value; }
    }

    public Structs.GameState GameState {
        get { return gameState; }
        set { gameState = value; }
    }

    #endregion
}
