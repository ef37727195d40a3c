/*
 * Runs one player's side of the two-player eating race: each click on the food counts a bite, and
 * every third bite uses up one of 26 pieces and swaps the sprite. Each bite also moves that
 * player's progress bar in MultiManager and restarts their sumo's eating animation. When a player
 * clears the last piece, both sumos switch to victory and defeat animations, the game-over panel
 * opens, and the multiplayer play count and the "IsCake" flag are saved to preferences. Clicks
 * count only while GameManager's state is Play.
 */
using UnityEngine;


/// <summary>
/// NumPlayer picks the side: 1 drives BarraPlayer1 and Sumo1, and any other value drives player 2.
/// </summary>
public class ComidaMulti : MonoBehaviour {

    private GameManager gameManager;

    private UISprite sprite;

    public int NumPlayer;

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

        bocadoActual = 0;
        piezaActual = 0;
        isVacio = false;

        animacion = "ComidaMulti_";
        bocadosXpieza = 3;
        maxPiezas = 26; //CAMBIAR TAMBIEN EN MultiManager.cs
        CargarSpriteActual();
	}
	
	// Update is called once per frame
	void Update () {	
	}

    /// <summary>
    /// Once piezaActual reaches maxPiezas, further clicks do nothing, so the game-over code runs
    /// only once per instance.
    /// </summary>
    void OnClick() {

        if (gameManager.GameState == Structs.GameState.Play) {
            if (piezaActual < maxPiezas) {
                if (gameManager.IsSound) {
                    NGUITools.PlaySound(SoundsBank.Instance.Namm);
                }

                bocadoActual += 1;

                //Mueve barra y sumo1
                if (NumPlayer == 1) {
                    // Fraction of all 78 bites (26 × 3) taken so far. Example: piece 2, bite 1
                    // gives (6 + 1) / 78 ≈ 0.09; the last bite of piece 25 gives 78 / 78 = 1. The
                    // bite is added before the piece is, so the bar moves smoothly across piece
                    // boundaries.
                    gameManager.MultiManager.BarraPlayer1.value = (piezaActual * bocadosXpieza + bocadoActual) / (float)(maxPiezas * bocadosXpieza);
                    gameManager.MultiManager.Sumo1.namePrefix = "SumoPlayer1_Comiendo";
                    gameManager.MultiManager.Sumo1.Reset();
                }
                else {
                    gameManager.MultiManager.BarraPlayer2.value = (piezaActual * bocadosXpieza + bocadoActual) / (float)(maxPiezas * bocadosXpieza);
                    gameManager.MultiManager.Sumo2.namePrefix = "SumoPlayer2_Comiendo";
                    gameManager.MultiManager.Sumo2.Reset();
                }

                //Gastar una pieza
                if (bocadoActual % bocadosXpieza == 0) {
                    piezaActual += 1;

                    if (piezaActual == maxPiezas) {
                        //COMIDA TERMINADA, GAMEOVER
                        if (NumPlayer == 1) {
                            gameManager.MultiManager.GameOverPanel.ActivateGameOver("Player1 WIN!");
                            gameManager.MultiManager.Sumo1.namePrefix = "SumoPlayer1_Victoria";
                            gameManager.MultiManager.Sumo1.Reset();
                            gameManager.MultiManager.Sumo2.namePrefix = "SumoPlayer2_Derrota";
                            gameManager.MultiManager.Sumo2.Reset();

                        }
                        else {
                            gameManager.MultiManager.GameOverPanel.ActivateGameOver("Player2 WIN!");
                            gameManager.MultiManager.Sumo2.namePrefix = "SumoPlayer2_Victoria";
                            gameManager.MultiManager.Sumo2.Reset();
                            gameManager.MultiManager.Sumo1.namePrefix = "SumoPlayer1_Derrota";
                            gameManager.MultiManager.Sumo1.Reset();
                        }

                        gameManager.PlayedMulti += 1;
                        PlayerPrefs.SetInt("Played_Multi", gameManager.PlayedMulti);
                        gameManager.IsCake = true;
                        PlayerPrefsX.SetBool("IsCake", true);
                    }

                    // The sprite is reloaded after the final piece too, so "ComidaMulti_26" shows
                    // the cleared plate.
                    CargarSpriteActual();
                    bocadoActual = 0;
                }
            }
        }
    }

    void CargarSpriteActual() {
        // Piece numbers are padded to two digits, so piece 5 loads "ComidaMulti_05".
        sprite.spriteName = animacion + string.Format("{0:00}", piezaActual);
    }
}
