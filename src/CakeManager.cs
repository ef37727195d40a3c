/*
 * Runs the cake mode's clock. It registers itself on the shared GameManager, fades in, hides the
 * game-over panel and starts the ready-go panel. It then counts elapsed time while GameState is
 * Play, and Escape switches the game to Pause.
 */
using UnityEngine;
using System;

public class CakeManager : MonoBehaviour
{
	private GameManager gameManager;

	public float Tiempo;

	public UILabel LabelTiempo;
	public Sumo Sumo;
	public PanelReadyGo PanelReadyGo;
	public GameOverManager GameOverPanel;
	public GameObject PanelPause;

	private void Awake()
	{
		gameManager = GameManager.Instance;
		gameManager.CakeManager = this;

		CameraFade.StartAlphaFade (Color.black, true, gameManager.FadeDuration, 0, () => { });

		Tiempo = 0f;

		GameOverPanel.gameObject.SetActive(false);
		PanelReadyGo.ActivarPanel();
	}

	private void Update()
	{
		if(gameManager.GameState == Structs.GameState.Play)
		{
			// Tiempo is in milliseconds, so a 0.016 s frame adds 16.
			Tiempo += Time.deltaTime * 1000f;

			if(Input.GetKey(KeyCode.Escape))
			{
				ActivePause();
			}
		}

		TimeSpan span = TimeSpan.FromMilliseconds(Tiempo);
		// This runs in every state, so the label keeps the frozen value while paused; 75250 ms
		// shows as 00:01:15.250.
		LabelTiempo.text = span.Hours.ToString("D2") + ":" + span.Minutes.ToString("D2") + ":" + span.Seconds.ToString("D2") + "." + span.Milliseconds.ToString("D3");
	}

	public void ActivePause()
	{
		if(gameManager.IsSound)
		{
			NGUITools.PlaySound(SoundsBank.Instance.MenuClick);
		}

		if(gameManager.GameState == Structs.GameState.Play)
		{
			PanelPause.SetActive(true);
			gameManager.GameState = Structs.GameState.Pause;
		}
	}
}
