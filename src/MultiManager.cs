/*
 * Sets up the multiplayer screen. It registers on GameManager, fades in, hides the game-over
 * panel, empties both players' bars and starts the ready-go panel. When either sumo animation
 * finishes, it switches to that player's eating frames and restarts. Escape during Play opens the
 * pause panel.
 */
using UnityEngine;

public class MultiManager : MonoBehaviour
{
	private GameManager gameManager;

	public PanelReadyGo PanelReadyGo;
	public GameOverManager GameOverPanel;
	public UISlider BarraPlayer1;
	public UISlider BarraPlayer2;
	public UISpriteAnimation Sumo1;
	public UISpriteAnimation Sumo2;
	public GameObject PanelPause;

	private void Awake()
	{
		gameManager = GameManager.Instance;

		gameManager.MultiManager = this;

		CameraFade.StartAlphaFade (Color.black, true, gameManager.FadeDuration, 0, () => { });

		GameOverPanel.gameObject.SetActive(false);
		BarraPlayer1.value = 0;
		BarraPlayer2.value = 0;

		// Subscribed in Awake and never removed.
		Sumo1.OnFinished += OnFinishSumo1;
		Sumo2.OnFinished += OnFinishSumo2;

		PanelReadyGo.ActivarPanel();
	}

	private void OnFinishSumo1()
	{
		Sumo1.namePrefix = "SumoPlayer1_Comiendo00";
		Sumo1.Reset();
	}

	private void OnFinishSumo2()
	{
		Sumo2.namePrefix = "SumoPlayer2_Comiendo00";
		Sumo2.Reset();
	}

	private void Update()
	{
		if(gameManager.GameState == Structs.GameState.Play)
		{
			if(Input.GetKey(KeyCode.Escape))
			{
				ActivePause();
			}
		}
	}

	public void ActivePause()
	{
		if(gameManager.IsSound)
		{
			NGUITools.PlaySound(SoundsBank.Instance.MenuClick);
		}

		// Pausing only happens from Play; in other states a call just plays the click.
		if(gameManager.GameState == Structs.GameState.Play)
		{
			PanelPause.SetActive(true);
			gameManager.GameState = Structs.GameState.Pause;
		}
	}
}
