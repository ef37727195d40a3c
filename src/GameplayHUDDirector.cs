/*
 * Keeps at most one of the pause, game-over and ended panels visible; each event method names the
 * panel to show.
 */
using UnityEngine;

public class GameplayHUDDirector : MonoBehaviour
{
	public GameObject PausePanel;
	public GameObject GameOverPanel;
	public GameObject EndedPanel;

	public void OnGameOver()
	{
		ActivatePanel("GameOver");
	}

	public void OnGameEnded()
	{
		ActivatePanel("Ended");
	}

	public void OnPause()
	{
		ActivatePanel("Pause");
	}

	/// <summary>
	/// Every panel is set on or off on each call, so "Pause" also hides the other two, and any
	/// other name, or different casing, hides all three.
	/// </summary>
	public void ActivatePanel(string panel)
	{
		if(panel.Equals("GameOver"))
		{
			GameOverPanel.SetActive(true);
		}
		else
		{
			GameOverPanel.SetActive(false);
		}

		if(panel.Equals("Ended"))
		{
			EndedPanel.SetActive(true);
		}
		else
		{
			EndedPanel.SetActive(false);
		}

		if(panel.Equals("Pause"))
		{
			PausePanel.SetActive(true);
		}
		else
		{
			PausePanel.SetActive(false);
		}
	}
}
