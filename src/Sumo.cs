/*
 * Animates the sumo in free and cake modes: the body and two arms are separate sprite animations.
 * Each eat call restarts the body's eating animation and starts an arm animation if a suitable arm
 * is idle. When an animation finishes, its event handler returns that part to a neutral pose and
 * marks the arm free again.
 */
using UnityEngine;


public class Sumo : MonoBehaviour {

    private GameManager gameManager;

    public UISpriteAnimation BrazoA;
    public UISpriteAnimation BrazoB;
    public UISpriteAnimation Cuerpo;

    /// <summary>
    /// An arm is busy from the moment its eat animation starts until its OnFinished handler runs,
    /// so a busy arm is never restarted mid-motion.
    /// </summary>
    private bool isBrazoA;
    private bool isBrazoB;

	// Use this for initialization
	void Awake () {

        gameManager = GameManager.Instance;

        Cuerpo.OnFinished += OnFinishCuerpo;
        BrazoA.OnFinished += OnFinishBrazoA;
        BrazoB.OnFinished += OnFinishBrazoB;

        isBrazoA = false;
        isBrazoB = false;
	}
	
	// Update is called once per frame
	void Update () {	
	}

    /// <summary>
    /// Cake mode uses arm A first, then arm B. When both are busy, only the body animation
    /// restarts.
    /// </summary>
    public void AnimarComerTarta() {
        if (gameManager.IsSound) {
            NGUITools.PlaySound(SoundsBank.Instance.Namm);
        }

        Cuerpo.namePrefix = "Comiendo_";
        Cuerpo.Reset();

        if (!isBrazoA) {
            BrazoA.namePrefix = "BrazoA2_";
            BrazoA.Reset();
            isBrazoA = true;
        }
        else if (!isBrazoB) {
            BrazoB.namePrefix = "BrazoB2_";
            BrazoB.Reset();
            isBrazoB = true;
        }    
    }

    /// <summary>
    /// Bowl numbers choose an arm: 1 uses only arm A, 4 only arm B, 2 prefers A and falls back to
    /// B, and 3 prefers B and falls back to A. Other numbers, or no idle allowed arm, move only the
    /// body.
    /// </summary>
    public void AnimarComer(int numCuenco) {

        if (gameManager.IsSound) {
            NGUITools.PlaySound(SoundsBank.Instance.Namm);
        }

        Cuerpo.namePrefix = "Comiendo_";
        Cuerpo.Reset();

        switch (numCuenco) { 
            case 1:
                if (!isBrazoA) {
                    BrazoA.namePrefix = "BrazoA1_";
                    BrazoA.Reset();
                    isBrazoA = true;
                }            
                break;
            case 2: 
                if (!isBrazoA) {
                    BrazoA.namePrefix = "BrazoA2_";
                    BrazoA.Reset();
                    isBrazoA = true;
                }
                else if (!isBrazoB) {
                    BrazoB.namePrefix = "BrazoB3_";
                    BrazoB.Reset();
                    isBrazoB = true;
                }   
                break;
            case 3:
                if (!isBrazoB) {
                    BrazoB.namePrefix = "BrazoB2_";
                    BrazoB.Reset();
                    isBrazoB = true;
                }
                else if (!isBrazoA) {
                    BrazoA.namePrefix = "BrazoA3_";
                    BrazoA.Reset();
                    isBrazoA = true;
                }
                break;
            case 4:
                if (!isBrazoB) {
                    BrazoB.namePrefix = "BrazoB1_";
                    BrazoB.Reset();
                    isBrazoB = true;
                }
                break;
        }
    }

    /// <summary>
    /// Switching to the single-frame "Comiendo_00" prefix leaves the body in its resting frame
    /// until the next bite.
    /// </summary>
    void OnFinishCuerpo() {
        Cuerpo.namePrefix = "Comiendo_00";
        Cuerpo.Reset();
    }

    void OnFinishBrazoA() {
        BrazoA.namePrefix = "BrazoA_Neutral";
        BrazoA.Reset();
        isBrazoA = false;
    }

    void OnFinishBrazoB() {
        BrazoB.namePrefix = "BrazoB_Neutral";
        BrazoB.Reset();
        isBrazoB = false;
    }
}
