/*
 * Runs in the intermediate loading scene. It reads and clears the destination that
 * GameManager.SceneToLoad holds, frees unused assets, then starts a black camera fade and loads
 * the destination from the fade's callback.
 */
using UnityEngine;

public class LoadManager : MonoBehaviour {

    private GameManager gameManager;

    private string nextScene;

    void Awake() {
        gameManager = GameManager.Instance;
        nextScene = gameManager.SceneToLoad;
        // Cleared right after reading, so a later load never reuses a stale destination.
        gameManager.SceneToLoad = string.Empty;

        Resources.UnloadUnusedAssets();

        System.GC.Collect();

        CameraFade.StartAlphaFade(Color.black, true, gameManager.FadeDuration, 0f, () => { LoadScene(); });
    }

    private void LoadScene() {
        Application.LoadLevel(nextScene);
    }
}
