/*
 * The game-over panel. ActivateGameOver switches GameState to GameOver and shows the score. Its
 * two buttons fade out and go through LoadScene, either back to the menu's mode selection or into
 * the same mode again.
 */
using UnityEngine;

public class GameOverManager : MonoBehaviour
{
	private GameManager gameManager;

	public UILabel LabelPuntos;

	private void Awake()
	{
		gameManager = GameManager.Instance;
	}

	private void Update()
	{

	}

	public void ClickMenu()
	{
		if(gameManager.IsSound)
		{
			NGUITools.PlaySound(SoundsBank.Instance.MenuClick);
		}

		// MainMenuDirector.Start reads PanelMenu, so the menu opens on mode selection instead of
		// Main.
		gameManager.PanelMenu = "SelectMode";
		gameManager.SceneToLoad = "MenuScene";
		CameraFade.StartAlphaFade (Color.black, false, gameManager.FadeDuration, 0, () => { Application.LoadLevel("LoadScene"); });
	}

	public void ClickPlay()
	{
		if(gameManager.IsSound)
		{
			NGUITools.PlaySound(SoundsBank.Instance.MenuClick);
		}

		if (gameManager.TypeGame == Structs.TypeGame.Free)
        {
            gameManager.SceneToLoad = "GameFree";
        }
        else if (gameManager.TypeGame == Structs.TypeGame.Multi)
        {
            gameManager.SceneToLoad = "GameMulti";
        }
        else if (gameManager.TypeGame == Structs.TypeGame.Cake)
        {
            gameManager.SceneToLoad = "GameCake";
        }

		// SceneToLoad is set before this because the load only runs in the fade's completion
		// callback.
		CameraFade.StartAlphaFade (Color.black, false, gameManager.FadeDuration, 0, () => { Application.LoadLevel("LoadScene"); });
	}

	public void ActivateGameOver(string puntos)
	{
		// Fetched here too because the panel starts inactive, so Awake may not have run when a
		// manager calls this.
		gameManager = GameManager.Instance;
		gameManager.GameState = Structs.GameState.GameOver;
		this.gameObject.SetActive(true);
		LabelPuntos.text = puntos;
	}
}
