using UnityEngine;

/// <summary>
/// First scene: loads saved settings into GameManager, connects Play Games, starts ads, then moves
/// to the menu.
/// </summary>
public class SplashMenuDirector : MonoBehaviour
{
	public GameObject SoundPrefab;

	private GameManager gameManager;

	private void Start()
	{
		gameManager = GameManager.Instance;
		gameManager.GameState = Structs.GameState.SplashMenu;

		CameraFade.StartAlphaFade (Color.black, true, gameManager.FadeDuration, 0, () => { });

		// Initialize must come before the music check below, since it loads IsMusic from saved
		// prefs.
		Initialize();

		FirstInitialization();

		SetComponents();

		//Setear si la musica es true
		if(gameManager.IsMusic)
		{
			NGUITools.PlaySound(SoundsBank.Instance.BelleraLogo);
		}
	}

	//Realiza la primera inicializacion del juego
	private void FirstInitialization()
	{
		if(!PlayerPrefsX.GetBool("FirstInitialization"))
		{
		  PlayerPrefsX.SetBool("FirstInitialization", true);
		}

        Singletone<GooglePlayConnection>.instance.start (1);    // AUTH
        Singletone<GooglePlayConnection>.instance.connect();


        //Ads
		AdBuddizBinding.init();
		// Starting false means the first SelectMode visit shows the full-screen ad.
		gameManager.isShowFullAd = false;               
	}

	private void SetComponents()
	{
	}

	private void GoMainMenu()
	{
	}

	/// <summary>
	/// Called by name when the splash intro finishes, so renaming it breaks the splash exit.
	/// </summary>
	public void onFinished()
	{
		gameManager.GameState = Structs.GameState.MainMenu;
		gameManager.SceneToLoad = "MenuScene";
		CameraFade.StartAlphaFade (Color.black, false, gameManager.FadeDuration, 0, () => { Application.LoadLevel("LoadScene"); });
	}

	private void Initialize()
	{
		gameManager.GameState = Structs.GameState.SplashMenu;
		gameManager.GameState = Structs.GameState.MainMenu;

		//PlayerPrefs Initialization, si la key no se encuentra, se inicializan las variables con valores default
		gameManager.IsSound = PlayerPrefsX.GetBool("IsSound", true);
		gameManager.IsMusic = PlayerPrefsX.GetBool("IsMusic", true);

		// Both modes default to unlocked when no key is saved.
		gameManager.IsMulti = PlayerPrefsX.GetBool("IsMulti", true);
		gameManager.IsCake = PlayerPrefsX.GetBool("IsCake", true);

		gameManager.BestFree = PlayerPrefs.GetInt("Best_Free", 0);
		gameManager.PlayedFree = PlayerPrefs.GetInt("Played_Free", 0);
		gameManager.PlayedMulti = PlayerPrefs.GetInt("Played_Multi", 0);
		gameManager.BestCake = PlayerPrefs.GetFloat("Best_Cake", 0);
		gameManager.PlayedCake = PlayerPrefs.GetInt("Played_Cake", 0);
	}
}
