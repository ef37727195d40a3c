/*
 * Keeps a persistent pool of 16 AudioSources with per-channel volume fades. PlayClip takes the
 * first idle channel, optionally limited by a bitmask, and returns its index, or -1 when none is
 * free. The SetVolume overloads either set a volume at once or record a fade, and Update applies
 * fades every frame, stopping channels that fade to zero. Loading a level stops every channel
 * except those holding SoundsBank's MainTheme.
 */
using UnityEngine;


public class SoundManager : MonoBehaviour {

    private static SoundManager instance;

    private int musicChan = -1;
    private int musicChoice;

    static SoundManager() {
        GameObject go = GameObject.Find("SoundManager");
        if (go == null) {
            go = new GameObject("SoundManager", typeof(SoundManager));
            // An AudioListener is added only when the object is created here, not when an existing
            // "SoundManager" is found.
            go.AddComponent(typeof(AudioListener));
        }
        instance = go.GetComponent<SoundManager>();
    }

    #region Singletone

    public static SoundManager Instance {
        get { return instance; }
    }

    #endregion

    /// <summary>
    /// The four arrays run parallel to sources: each index i holds channel i's fade start volume,
    /// target, start time and duration.
    /// </summary>
    private AudioSource[] sources;
    private float[] oldVolume;
    private float[] newVolume;
    private float[] transitionStart;
    private float[] transitionTime;

    void Awake() {

        DontDestroyOnLoad(this.gameObject);
        musicChoice = (int)(Random.value * int.MaxValue);

        sources = new AudioSource[16];
        for (int i = 0; i < sources.Length; i++) {
            sources[i] = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
        }

        oldVolume = new float[sources.Length];
        newVolume = new float[sources.Length];
        transitionStart = new float[sources.Length];
        transitionTime = new float[sources.Length];
        for (int i = 0; i < sources.Length; i++) {
            oldVolume[i] = 1;
            newVolume[i] = 1;
            transitionStart[i] = 0;
            // A near-zero duration makes the ratio in Update reach 1 at once, so no fade happens
            // until one is requested.
            transitionTime[i] = 0.00001f;
        }
    }

    void Update() {

        for (int i = 0; i < sources.Length; i++) {
            // Fade progress is elapsed time over duration, capped at 1. Example: SetVolume(i, 0,
            // 2) at time 10 from volume 1 gives 0.5 at time 11 and 0 from time 12 on.
            sources[i].volume = Mathf.Lerp(oldVolume[i], newVolume[i], Mathf.Min(1f, (Time.time - transitionStart[i]) / transitionTime[i]));

            // A channel faded fully to silence is stopped, which also makes it free for PlayClip
            // again.
            if (newVolume[i] <= 0 && sources[i].volume <= 0 && sources[i].isPlaying) {
                sources[i].Stop();
            }
        }
    }

    void OnLevelWasLoaded(int level) {

        for (int i = 0; i < sources.Length; i++) {
            // Any source holding MainTheme keeps playing across scene changes, even a silenced
            // one.
            if (sources[i].clip != SoundsBank.Instance.MainTheme) {
                sources[i].Stop();
            }
        }
    }

    /// <summary>
    /// Old and new volumes are set equal, so Update holds this value instead of fading.
    /// </summary>
    public void SetVolume(int i, float newVol) {
        oldVolume[i] = newVol;
        newVolume[i] = newVol;
        sources[i].volume = newVol;
    }

    public void SetVolume(int i, float newVol, float time) {
        oldVolume[i] = sources[i].volume;
        newVolume[i] = newVol;
        transitionStart[i] = Time.time;
        transitionTime[i] = time;
    }

    /// <summary>
    /// Applies to every channel whose clip is c, playing or not.
    /// </summary>
    public void SetVolume(AudioClip c, float newVol) {
        for (int i = 0; i < sources.Length; i++) {
            AudioSource s = sources[i];
            if (s.clip == c) {
                oldVolume[i] = newVol;
                newVolume[i] = newVol;
                s.volume = newVol;
            }
        }
    }

    public void SetVolume(AudioClip c, float newVol, float time) {
        for (int i = 0; i < sources.Length; i++) {
            AudioSource s = sources[i];
            if (s.clip == c) {
                oldVolume[i] = s.volume;
                newVolume[i] = newVol;
                transitionStart[i] = Time.time;
                transitionTime[i] = time;
            }
        }
    }

    public int PlayClip(AudioClip c, bool loop) {
        for (int i = 0; i < sources.Length; i++) {
            AudioSource s = sources[i];
            if (!s.isPlaying) {
                s.clip = c;
                s.loop = loop;
                s.Play();
                // Resets the volume to full, so a fade left over from the channel's previous clip
                // does not carry into the new one.
                SetVolume(i, 1);
                return i;
            }
        }
        return -1;
    }

    public int PlayClip(AudioClip c, int mask, bool loop) {
        for (int i = 0; i < sources.Length; i++) {
            // Bit i of mask allows channel i. Example: mask 6 (binary 110) allows only channels 1
            // and 2.
            if (((mask & (1 << i)) > 0) && !sources[i].isPlaying) {
                sources[i].clip = c;
                sources[i].loop = loop;
                sources[i].Play();
                SetVolume(i, 1);
                return i;
            }
        }
        return -1;
    }

    public void StopClip(AudioClip c) {
        foreach (AudioSource s in sources) {
            if (s.clip == c && s.isPlaying) {
                s.Stop();
            }
        }
    }

    public void StopChannel(int i) {
        sources[i].Stop();
    }
}
