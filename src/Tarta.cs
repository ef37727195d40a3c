/*
 * Runs cake mode: a single cake of 38 pieces at 4 clicks each, 152 clicks in total, counted only
 * during Play. Each click makes CakeManager's sumo eat, and every fourth click advances the cake
 * sprite. On the last piece it opens the game-over panel with the elapsed-time label. It then
 * updates the best time and play count in preferences, and sends the time to the Google Play
 * leaderboard and achievements.
 */
using UnityEngine;


public class Tarta : MonoBehaviour {

    private GameManager gameManager;

    private UISprite sprite;

    private int bocadoActual;
    private int bocadosXpieza;
    private int piezaActual;
    private int maxPiezas;

    private int tipo;

    public bool isVacio;

    private string animacion;

	// Use this for initialization
	void Awake () {

        gameManager = GameManager.Instance;

        sprite = GetComponent<UISprite>();

        //PROPIEDADES TARTA   
        bocadoActual = 0;
        piezaActual = 0;
        isVacio = false;

        animacion = "Tarta_";
        bocadosXpieza = 4;
        maxPiezas = 38; //CAMBIAR TAMBIEN EN CakeManager.cs
        CargarSpriteActual();
	}

    void OnClick() {
        if (gameManager.GameState == Structs.GameState.Play) {
            if (piezaActual < maxPiezas) {           
                bocadoActual += 1;

                gameManager.CakeManager.Sumo.AnimarComerTarta();

                // Reaching maxPiezas ends the round. The piezaActual < maxPiezas check above then
                // blocks further clicks, so the results are recorded only once.
                if (bocadoActual % bocadosXpieza == 0) {
                    piezaActual += 1;


                    if (piezaActual == maxPiezas) {
                        gameManager.CakeManager.GameOverPanel.ActivateGameOver(gameManager.CakeManager.LabelTiempo.text);

                        // Lower times are better, and a stored best of 0 is treated as having no
                        // record, so the first finish always becomes the best.
                        if (gameManager.BestCake == 0 || gameManager.CakeManager.Tiempo < gameManager.BestCake) {
                            gameManager.BestCake = gameManager.CakeManager.Tiempo;
                            PlayerPrefs.SetFloat("Best_Cake", gameManager.CakeManager.Tiempo);
                        }

                        gameManager.PlayedCake += 1;
                        PlayerPrefs.SetInt("Played_Cake", gameManager.PlayedCake);

                        // Post score to leaderboard.
                        Singletone<GooglePlayManager>.instance.submitScore("leaderboard_cake", Mathf.RoundToInt(gameManager.CakeManager.Tiempo));

                        // The checks are independent, so a time at or below 15000 reports both
                        // achievements.
                        if (gameManager.CakeManager.Tiempo <= 20000) {
                            Singletone<GooglePlayManager>.instance.reportAchievement("achievement_cake20");
                        }

                        if (gameManager.CakeManager.Tiempo <= 15000) {
                            Singletone<GooglePlayManager>.instance.reportAchievement("achievement_cake15");
                        }

                    }

                    // Runs after the final piece as well, so the sprite ends at "Tarta_38".
                    CargarSpriteActual();
                    bocadoActual = 0;
                }
            }
        }
    }

    void CargarSpriteActual() {
        sprite.spriteName = animacion + string.Format("{0:00}", piezaActual);
    }
}
