/*
 * The mode-selection panel. When enabled it sets GameState to SelectMode, marks the multiplayer
 * and cake buttons as locked or unlocked, and hides the score panel and Continue. Clicking a mode
 * fills the score panel for that mode and stores TypeGame, which HowToManager and GameOverManager
 * later use to choose the scene. Continue fades to the how-to panel.
 */
using UnityEngine;
using System;

public class SelectModeManager : MonoBehaviour
{
	private GameManager gameManager;

	public UISprite ButtonMulti;
	public UISprite ButtonCake;
	public GameObject PanelPuntos;
	public UISprite BackgrounPuntos;
	public UILabel LabelPuntos1;
	public UILabel LabelPuntos2;
	public UILabel LabelPuntos3;
	public GameObject ButtonContinue;

	private void Awake()
	{
		gameManager = GameManager.Instance;
	}

	private void Update()
	{

	}

	private void OnEnable()
	{
		gameManager.GameState = Structs.GameState.SelectMode;

		SetButtons();
		// The score panel and Continue stay hidden until a mode is clicked.
		PanelPuntos.SetActive(false);
		ButtonContinue.SetActive(false);
		CameraFade.StartAlphaFade (Color.black, true, gameManager.FadeDuration, 0, () => {  });
	}

	public void GoBack()
	{
		if(gameManager.IsSound)
		{
			NGUITools.PlaySound(SoundsBank.Instance.MenuClick);
		}

		CameraFade.StartAlphaFade (Color.black, false, gameManager.FadeDuration, 0, () => { gameManager.MainMenuDirector.ActivatePanel("Main"); });	
	}
	
	//Obtiene el sprite que tendrán los botones dependiendo de si se tiene desbloqueado o no el modo
	private void SetButtons()
	{
		if(gameManager.IsMulti)
		{
			ButtonMulti.spriteName = "Boton_Multiplayer ON";
		}
		else
		{
			ButtonMulti.spriteName = "Boton_Multiplayer OFF";
		}
		if(gameManager.IsCake)
		{
			ButtonCake.spriteName = "Boton_The cake ON";
		}
		else
		{
			ButtonCake.spriteName = "Boton_The cake OFF";
		}
	}

	public void ClickFree()
	{
		if(gameManager.IsSound)
		{
			NGUITools.PlaySound(SoundsBank.Instance.MenuClick);
		}

		PanelPuntos.SetActive(true);
		BackgrounPuntos.spriteName = "Panel_Free buffet";
		// Free uses all three labels: the best bowl count, a fixed "0" and the number of games
		// played.
		LabelPuntos1.gameObject.SetActive(true);
		LabelPuntos1.text = gameManager.BestFree.ToString();
		LabelPuntos2.gameObject.SetActive(true);
		LabelPuntos2.text = "0";
		LabelPuntos3.gameObject.SetActive(true);
		LabelPuntos3.text = gameManager.PlayedFree.ToString();
		ButtonContinue.SetActive(true);
		gameManager.TypeGame = Structs.TypeGame.Free;
	}

	public void ClickMulti()
	{
		// While multiplayer is locked the click does nothing, not even the sound, and TypeGame
		// keeps its last value.
		if(gameManager.IsMulti)
		{
			if(gameManager.IsSound)
			{
				NGUITools.PlaySound(SoundsBank.Instance.MenuClick);
			}

			PanelPuntos.SetActive(true);
			BackgrounPuntos.spriteName = "Panel_Multiplayer";
			// Multiplayer shows only the middle label.
			LabelPuntos1.gameObject.SetActive(false);
			LabelPuntos2.gameObject.SetActive(true);
			LabelPuntos2.text = "0";
			LabelPuntos3.gameObject.SetActive(false);
			ButtonContinue.SetActive(true);
			gameManager.TypeGame = Structs.TypeGame.Multi;
		}
	}

	public void ClickCake()
	{
		// Same lock rule as ClickMulti, using IsCake.
		if(gameManager.IsCake)
		{
			if(gameManager.IsSound)
			{
				NGUITools.PlaySound(SoundsBank.Instance.MenuClick);
			}

			PanelPuntos.SetActive(true);
			BackgrounPuntos.spriteName = "Panel_The cake";
			LabelPuntos1.gameObject.SetActive(true);
			// BestCake is in milliseconds and is formatted like the cake timer, so 83042 ms shows
			// as 00:01:23.042.
			TimeSpan span = TimeSpan.FromMilliseconds(gameManager.BestCake);
			LabelPuntos1.text = span.Hours.ToString("D2") + ":" + span.Minutes.ToString("D2") + ":" + span.Seconds.ToString("D2") + "." + span.Milliseconds.ToString("D3");
			LabelPuntos2.gameObject.SetActive(true);
			LabelPuntos2.text = "0";
			LabelPuntos3.gameObject.SetActive(true);
			LabelPuntos3.text = gameManager.PlayedCake.ToString();
			ButtonContinue.SetActive(true);
			gameManager.TypeGame = Structs.TypeGame.Cake;
		}
	}

	public void ClickContinue()
	{
		if(gameManager.IsSound)
		{
			NGUITools.PlaySound(SoundsBank.Instance.MenuClick);
		}

		// The how-to panel opens only after the fade-out finishes, and its OnEnable then fades
		// back in.
		CameraFade.StartAlphaFade (Color.black, false, gameManager.FadeDuration, 0, () => { gameManager.MainMenuDirector.ActivatePanel("HowTo"); });
	}
}
