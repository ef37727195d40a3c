/*
 * Runs the countdown before a round. The state is set to ReadyGo, so clicks on food are ignored.
 * The "Ready" sprite shows for 3 seconds, then the "Go" animation plays, and at 4 seconds the
 * panel hides and the state becomes Play.
 */
using UnityEngine;


public class PanelReadyGo : MonoBehaviour {

    private GameManager gameManager;

    public GameObject SpriteReady;
    public UISpriteAnimation SpriteGo;

	// Use this for initialization
	void Awake () {

        gameManager = GameManager.Instance;
	}
	
	// Update is called once per frame
	void Update () {	
	}

    public void ActivarPanel() {
        if (GameManager.Instance.IsSound) { NGUITools.PlaySound(SoundsBank.Instance.Go321); }

        gameObject.SetActive(true);
        SpriteReady.SetActive(true);
        SpriteGo.gameObject.SetActive(false);
        gameManager.GameState = Structs.GameState.ReadyGo;

        // Invoke finds methods by name string, so renaming ActiveGo or ActiveGame silently stops
        // the countdown.
        Invoke("ActiveGo", 3f);
        Invoke("ActiveGame", 4f);
    }

    void ActiveGo() {
        SpriteReady.gameObject.SetActive(false);
        SpriteGo.gameObject.SetActive(true);
        SpriteGo.enabled = true;
        SpriteGo.Reset();
    }

    void ActiveGame() {
        gameObject.SetActive(false);
        gameManager.GameState = Structs.GameState.Play;
    }
}
