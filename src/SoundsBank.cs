/*
 * Holds the game's shared audio clips and exposes them through a static Instance. That instance is
 * set in Awake, so reading clips before then throws a null reference.
 */
using UnityEngine;

public class SoundsBank : MonoBehaviour {

    public AudioClip MainTheme;
    public AudioClip BelleraLogo;
    public AudioClip Namm;
    public AudioClip Go321;
    public AudioClip MenuClick;
    public AudioClip Campana;

    private static SoundsBank instance;

    #region Singletone

    public static SoundsBank Instance {
        get { return instance; }
    }

    #endregion 

    void Awake() {
        instance = GetComponent<SoundsBank>();
    }
}
