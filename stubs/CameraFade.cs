// Small working replacement for the CameraFade community script: one full-screen fade at a time,
// on an object of the scene, so a load ends it and the next call makes a new one.
using System;
using UnityEngine;

public class CameraFade : MonoBehaviour {
    private static CameraFade instance;

    /// <summary>0 is clear, 1 is the fade colour over the whole screen.</summary>
    public float alpha;

    private bool isFadeIn;
    private float duration;
    private float delay;
    private float elapsed;
    private Action onFinished;

    /// <summary>
    /// After delay, alpha runs from 1 to 0 (fade in) or 0 to 1 (fade out) over duration seconds,
    /// then onFinished runs once. A new call replaces the running fade.
    /// </summary>
    public static void StartAlphaFade(Color color, bool isFadeIn, float duration, float delay, Action onFinished) {
        if (instance == null) {
            instance = new GameObject("CameraFade", typeof(CameraFade)).GetComponent<CameraFade>();
        }
        instance.isFadeIn = isFadeIn;
        instance.duration = duration;
        instance.delay = delay;
        instance.elapsed = 0f;
        instance.onFinished = onFinished;
        instance.alpha = isFadeIn ? 1f : 0f;
    }

    private void Update() {
        if (onFinished == null) {
            return;
        }
        elapsed += Time.deltaTime;
        float factor = Mathf.Lerp(0f, 1f, (elapsed - delay) / duration);
        alpha = isFadeIn ? 1f - factor : factor;
        if (elapsed >= delay + duration) {
            Action finished = onFinished;
            onFinished = null;
            finished();
        }
    }
}
