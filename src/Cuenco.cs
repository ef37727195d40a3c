/*
 * Controls one food bowl in free mode. Each fill picks one of six random dishes, and each dish
 * sets its sprite prefix and piece count. Clicks during Play count bites, make the shared sumo
 * reach toward this bowl's position, and advance the sprite every three bites. When the last piece
 * is eaten, the bowl shows the empty sprite and adds one to FreeManager.NumCuencos. It stays inert
 * until LlenarCuenco is called again.
 */
using UnityEngine;


public class Cuenco : MonoBehaviour {

    private GameManager gameManager;

    private UISprite sprite;

    private int bocadoActual;
    private int bocadosXpieza;
    private int piezaActual;
    private int maxPiezas;

    private int tipo;

    private string animacion;

    public bool isVacio;

    private int NumCuenco;

	// Use this for initialization
	void Awake () {

        gameManager = GameManager.Instance;

        sprite = GetComponent<UISprite>();

        // The bowl number comes from the GameObject's name, so "Cuenco3" gives 3. Any other
        // characters left in the name make int.Parse throw. Sumo.AnimarComer only moves an arm for
        // 1 to 4.
        NumCuenco = int.Parse(name.Replace("Cuenco", string.Empty));

        LlenarCuenco();
	}
	
	// Update is called once per frame
	void Update () {

	}

    /// <summary>
    /// Resets and refills the bowl. Pieces count from 1, so the first sprite is for example
    /// "Arroz_01".
    /// </summary>
    public void LlenarCuenco() {
        bocadoActual = 0;
        piezaActual = 1;
        isVacio = false;

        // The integer overload excludes the upper bound, so tipo is 1 to 6 and one of the cases
        // always matches.
        tipo = Random.Range(1, 7);

        switch (tipo) {
            case 1:
                animacion = "Albondigas_";
                bocadosXpieza = 3;
                maxPiezas = 4;
                break;
            case 2:
                animacion = "Arroz_";
                bocadosXpieza = 3;
                maxPiezas = 3;
                break;
            case 3:
                animacion = "Coles_";
                bocadosXpieza = 3;
                maxPiezas = 3;
                break;
            case 4:
                animacion = "Muslitos_";
                bocadosXpieza = 3;
                maxPiezas = 5;
                break;
            case 5:
                animacion = "Pescado_";
                bocadosXpieza = 3;
                maxPiezas = 6;
                break;
            case 6:
                animacion = "Pollo_";
                bocadosXpieza = 3;
                maxPiezas = 5;
                break;
        }

        CargarSpriteActual();
    }

    void CargarSpriteActual() {
        sprite.spriteName = animacion + string.Format("{0:00}", piezaActual);
    }

    void CargarSpriteVacio() {
        sprite.spriteName = "Cuenco_Vacio";
    }

    void OnClick() {

        if (gameManager.GameState == Structs.GameState.Play) {
            // Uses <= because pieces start at 1. Rice (3 pieces) takes 9 bites; after the 9th,
            // piezaActual is 4, the bowl turns empty and further clicks are ignored.
            if (piezaActual <= maxPiezas) {
                bocadoActual += 1;
                gameManager.FreeManager.Sumo.AnimarComer(NumCuenco);

                //Gastar una pieza
                if (bocadoActual % bocadosXpieza == 0) {
                    piezaActual += 1;

                    if (piezaActual > maxPiezas) {
                        isVacio = true;
                        CargarSpriteVacio();
                        gameManager.FreeManager.NumCuencos += 1;
                    }
                    else {
                        CargarSpriteActual();
                    }

                    bocadoActual = 0; 
                }
            }
        }
    }
}
