/*
 * Handles the pause panel's buttons. Menu and Restart store a destination in
 * GameManager.SceneToLoad, fade to black, then open "LoadScene", where LoadManager loads that
 * destination. Continue hides the panel and returns the state to Play, which lets the food click
 * handlers count bites again.
 */
using UnityEngine;


public class PanelPause : MonoBehaviour {
    
    private GameManager gameManager;

	// Use this for initialization
	void Awake () {

        gameManager = GameManager.Instance;
	}

    public void OnMenu() {

        if (gameManager.IsSound) {
            NGUITools.PlaySound(SoundsBank.Instance.MenuClick);
        }

        // Presumably picked up by the menu scene to open the mode-selection panel.
        gameManager.PanelMenu = "SelectMode";

        gameManager.SceneToLoad = "MenuScene";
        CameraFade.StartAlphaFade(Color.black, false, gameManager.FadeDuration, 0f, () => { Application.LoadLevel("LoadScene"); });
    }

    public void OnContinue() {

        if (gameManager.IsSound) {
            NGUITools.PlaySound(SoundsBank.Instance.MenuClick);
        }

        gameObject.SetActive(false);
        gameManager.GameState = Structs.GameState.Play;
    }

    public void OnRestart() {
        if (gameManager.IsSound) {
            NGUITools.PlaySound(SoundsBank.Instance.MenuClick);
        }

        // If TypeGame matches none of these modes, SceneToLoad keeps whatever it already held.
        if (gameManager.TypeGame == Structs.TypeGame.Free) {
            gameManager.SceneToLoad = "GameFree";
        }
        else if (gameManager.TypeGame == Structs.TypeGame.Multi) {
            gameManager.SceneToLoad = "GameMulti";
        }
        else if (gameManager.TypeGame == Structs.TypeGame.Cake) {
            gameManager.SceneToLoad = "GameCake";
        }

        CameraFade.StartAlphaFade(Color.black, false, gameManager.FadeDuration, 0f, () => { Application.LoadLevel("LoadScene"); });
    }
}
