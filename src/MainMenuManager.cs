/*
 * Animates the main menu each time it is enabled. The head rises from y -300 to 65 over two
 * seconds, and the tween's finish callback fades the button panel in. It also toggles and saves
 * the sound and music settings, keeps the button sprites in step, and sends play to mode
 * selection.
 */
using UnityEngine;

public class MainMenuManager : MonoBehaviour
{
	private GameManager gameManager;

	public GameObject Cabeza;
	public GameObject PanelBotones;
	public UISprite BotonSonido;
	public UISprite BotonMusica;

	private void Awake()
	{
		gameManager = GameManager.Instance;
		PanelBotones.SetActive(false);
	}

	private void Update()
	{

	}

	private void OnEnable()
	{
		gameManager.GameState = Structs.GameState.MainMenu;
		SetBotonesSonido();
		PanelBotones.SetActive(false);

		Cabeza.transform.localPosition = new Vector3(0f, -300f, 0f);
		TweenPosition tween = TweenPosition.Begin(Cabeza, 2f, new Vector3(0f, 65f, 0f));
		tween.eventReceiver = gameObject;
		// The tween calls this by name on this object, so renaming MostrarBotones breaks the
		// button reveal.
		tween.callWhenFinished = "MostrarBotones";
		CameraFade.StartAlphaFade (Color.black, true, gameManager.FadeDuration, 0, () => {  });
	}

	private void MostrarBotones()
	{
		// Alpha is set to zero before activation so the buttons never show a frame at full opacity
		// before TweenAlpha raises it to 1 over 0.5 s.
		PanelBotones.GetComponent<UIPanel>().alpha = 0f;

		PanelBotones.SetActive(true);

		TweenAlpha.Begin(PanelBotones, 0.5f, 1f);
	}

	public void CambiarSonido()
	{
		// The click plays before the toggle, so switching sound off still clicks and switching it
		// on is silent.
		if(gameManager.IsSound)
		{
			NGUITools.PlaySound(SoundsBank.Instance.MenuClick);
		}

		gameManager.IsSound = !gameManager.IsSound;
		PlayerPrefsX.SetBool("IsSound", gameManager.IsSound);
		SetBotonesSonido();
	}

	public void CambiarMusica()
	{
		if(gameManager.IsSound)
		{
			NGUITools.PlaySound(SoundsBank.Instance.MenuClick);
		}

		gameManager.IsMusic = !gameManager.IsMusic;
		PlayerPrefsX.SetBool("IsMusic", gameManager.IsMusic);

		if(gameManager.IsMusic)
		{
			NGUITools.PlaySound(SoundsBank.Instance.MainTheme);
		}
		else
		{
			NGUITools.StopSound();
		}

		SetBotonesSonido();
	}

	public void ShowLeaderboard()
	{
		Singletone<GooglePlayManager>.instance.showLeaderBoardsUI();		// Rango
	}

	private void SetBotonesSonido()
	{
		if(gameManager.IsSound)
		{
			BotonSonido.spriteName = "Sonido ON";
		}
		else
		{
			BotonSonido.spriteName = "Sonido OFF";
		}

		if(gameManager.IsMusic)
		{
			BotonMusica.spriteName = "Musica ON";
		}
		else
		{
			BotonMusica.spriteName = "Musica OFF";
		}
	}

	public void GoEat()
	{
		if(gameManager.IsSound)
		{
			NGUITools.PlaySound(SoundsBank.Instance.MenuClick);
		}

		CameraFade.StartAlphaFade (Color.black, false, gameManager.FadeDuration, 0, () => { gameManager.MainMenuDirector.ActivatePanel("SelectMode"); });
	}
}
