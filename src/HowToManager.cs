/*
 * The how-to panel. Each time it is enabled it marks GameState as HowTo, fades in and shows the
 * instructions texture for the chosen TypeGame. ClickGame then picks that mode's scene and fades
 * out to LoadScene.
 */
using UnityEngine;

public class HowToManager : MonoBehaviour
{
	private GameManager gameManager;

	public Texture2D TexturaFree;
	public Texture2D TexturaMulti;
	public Texture2D TexturaCake;
	public UITexture TexturaBackground;

	private void Awake()
	{
		gameManager = GameManager.Instance;
	}

	private void OnEnable()
	{
		// MainMenuDirector reads this state so that Escape returns to mode selection.
		gameManager.GameState = Structs.GameState.HowTo;

		CameraFade.StartAlphaFade (Color.black, true, gameManager.FadeDuration, 0, () => {  });

		// If TypeGame matches none of the three modes, the previous texture stays.
		if (gameManager.TypeGame == Structs.TypeGame.Free)
        {
            TexturaBackground.mainTexture = TexturaFree;
        }
        else if (gameManager.TypeGame == Structs.TypeGame.Multi)
        {
            TexturaBackground.mainTexture = TexturaMulti;
        }
        else if (gameManager.TypeGame == Structs.TypeGame.Cake)
        {
            TexturaBackground.mainTexture = TexturaCake;
        }
	}

	private void ClickGame()
	{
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

		// The load happens only in the completion callback, after SceneToLoad is set.
		CameraFade.StartAlphaFade (Color.black, false, gameManager.FadeDuration, 0, () => { Application.LoadLevel("LoadScene"); });
	}
}
