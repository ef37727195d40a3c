/*
 * Exposes the scene's ParticlesBank component through a static Instance, which stays null until
 * Awake runs.
 */
using UnityEngine;


public class ParticlesBank : MonoBehaviour {

    private static ParticlesBank instance;

    #region Singletone

    public static ParticlesBank Instance {
        get { return instance; }
    }

    #endregion


    void Awake() {
        instance = GetComponent<ParticlesBank>();
    }

}
