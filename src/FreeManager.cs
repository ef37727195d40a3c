/*
 * Runs the free mode: a 90-second countdown during Play, the bell that refills empty bowls, and
 * the end of the round. When time runs out it shows the bowl count, unlocks multiplayer, saves the
 * best and played counts, and reports to Google Play. Campana calls LlenarCuencos through the
 * reference registered on GameManager in Start.
 */
using UnityEngine;
using System;

public class FreeManager : MonoBehaviour
{
	private GameManager gameManager;

	public Sumo Sumo;
	public Cuenco Cuenco1;
	public Cuenco Cuenco2;
	public Cuenco Cuenco3;
	public Cuenco Cuenco4;
	public UILabel LabelPeso;
	public UILabel LabelTiempo;
	public float Tiempo;
	public int NumCuencos;
	public PanelReadyGo PanelReadyGo;
	public GameObject PanelPause;
	public GameOverManager GameOverPanel;
	public Campana Campana;

	private void Start()
	{
		gameManager = GameManager.Instance;
		gameManager.FreeManager = this;

		Tiempo = 90f;

		CameraFade.StartAlphaFade (Color.black, true, gameManager.FadeDuration, 0, () => { });

		Campana.Apagar();

		GameOverPanel.gameObject.SetActive(false);
		PanelReadyGo.ActivarPanel();
	}

	private void Update()
	{
		if(gameManager.GameState == Structs.GameState.Play)
		{
			Tiempo -= Time.deltaTime;

			// Lights the bell as soon as any of the four bowls is empty; Encender ignores repeat
			// calls while the bell is lit.
			if(!Campana.isActive)
			{
				if(Cuenco1.isVacio || Cuenco2.isVacio || Cuenco3.isVacio || Cuenco4.isVacio)
				{
					Campana.Encender();
				}
			}

			// ActivateGameOver sets GameState to GameOver, so this block runs once; the next frame
			// skips the Play branch.
			if(Tiempo <= 0)
			{
				GameOverPanel.ActivateGameOver(NumCuencos.ToString());
				gameManager.IsMulti = true;
				PlayerPrefsX.SetBool("IsMulti", true);
				if(NumCuencos > gameManager.BestFree)
				{
					gameManager.BestFree = NumCuencos;
					PlayerPrefs.SetInt("Best_Free", NumCuencos);
				} 
				gameManager.PlayedFree++;
				PlayerPrefs.SetInt("Played_Free", gameManager.PlayedFree);
				Singletone<GooglePlayManager>.instance.submitScore("leaderboard_free", NumCuencos);		// Rank 
				Singletone<GooglePlayManager>.instance.reportAchievement("achievement_match");					
				// The thresholds add up: 25 bowls reports both the 10 and the 20 achievement.
				if(NumCuencos >= 10)
				{
					Singletone<GooglePlayManager>.instance.reportAchievement("achievement_10bowls");
				}
				if(NumCuencos >= 20)
				{
					Singletone<GooglePlayManager>.instance.reportAchievement("achievement_20bowls");
				}
			}

			if(Input.GetKey(KeyCode.Escape))
			{
				ActivePause();
			}
		}

		// Seconds are truncated, so 61.7 s shows as 01:01.
		TimeSpan span = TimeSpan.FromSeconds(Tiempo);
		LabelPeso.text = NumCuencos.ToString();
		LabelTiempo.text = span.Minutes.ToString("D2") + ":" + span.Seconds.ToString("D2");
	}

	/// <summary>
	/// Each empty bowl is refilled, and full ones are left alone.
	/// </summary>
	public void LlenarCuencos()
	{
		if(Cuenco1.isVacio)
		{
			Cuenco1.LlenarCuenco();
		}
		if(Cuenco2.isVacio)
		{
			Cuenco2.LlenarCuenco();
		}
		if(Cuenco3.isVacio)
		{
			Cuenco3.LlenarCuenco();
		}
		if(Cuenco4.isVacio)
		{
			Cuenco4.LlenarCuenco();
		}
	}

	public  void ActivePause()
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
