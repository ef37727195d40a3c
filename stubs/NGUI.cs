// Small working replacement for the parts of the NGUI interface library that the scripts use:
// widgets that hold their values, sprite animations, tweens, button messages and sounds.
using System;
using UnityEngine;

public class UILabel : MonoBehaviour {
    public string text = string.Empty;
}

public class UISprite : MonoBehaviour {
    public string spriteName = string.Empty;
}

public class UITexture : MonoBehaviour {
    public Texture2D mainTexture;
}

public class UISlider : MonoBehaviour {
    public float value;
}

public class UIPanel : MonoBehaviour {
    public float alpha = 1f;
}

/// <summary>
/// Steps the frames namePrefix00, namePrefix01... into the UISprite on its object. The atlas is
/// missing art, so the number of frames is a plain setting.
/// </summary>
public class UISpriteAnimation : MonoBehaviour {
    public string namePrefix = string.Empty;
    public bool loop;
    public int framesPerSecond = 30;
    public int frameCount = 6;
    public event Action OnFinished;

    private float elapsed;
    private bool playing = true;

    public void Reset() {
        elapsed = 0f;
        playing = true;
        ShowFrame(0);
    }

    private void ShowFrame(int frame) {
        GetComponent<UISprite>().spriteName = namePrefix + frame.ToString("00");
    }

    private void Update() {
        if (!playing) {
            return;
        }
        elapsed += Time.deltaTime;
        int frame = (int)(elapsed * framesPerSecond);
        if (frame >= frameCount && !loop) {
            playing = false;
            OnFinished?.Invoke();
            return;
        }
        ShowFrame(frame % frameCount);
    }
}

/// <summary>Runs linearly to its target, then sends callWhenFinished to eventReceiver.</summary>
public abstract class UITweener : MonoBehaviour {
    public GameObject eventReceiver;
    public string callWhenFinished;

    private float duration;
    private float elapsed;

    protected static T Begin<T>(GameObject go, float duration) where T : UITweener {
        T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
        tween.duration = duration;
        tween.elapsed = 0f;
        tween.enabled = true;
        return tween;
    }

    protected abstract void Sample(float factor);

    protected void Update() {
        elapsed += Time.deltaTime;
        float factor = Mathf.Min(1f, elapsed / duration);
        Sample(factor);
        if (factor < 1f) {
            return;
        }
        enabled = false;
        if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished)) {
            eventReceiver.SendMessage(callWhenFinished);
        }
    }
}

public class TweenPosition : UITweener {
    private Vector3 from;
    private Vector3 to;

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos) {
        TweenPosition tween = Begin<TweenPosition>(go, duration);
        tween.from = go.transform.localPosition;
        tween.to = pos;
        return tween;
    }

    protected override void Sample(float factor) {
        transform.localPosition = new Vector3(Mathf.Lerp(from.x, to.x, factor), Mathf.Lerp(from.y, to.y, factor), Mathf.Lerp(from.z, to.z, factor));
    }
}

public class TweenAlpha : UITweener {
    private UIPanel panel;
    private float from;
    private float to;

    public static TweenAlpha Begin(GameObject go, float duration, float alpha) {
        TweenAlpha tween = Begin<TweenAlpha>(go, duration);
        tween.panel = go.GetComponent<UIPanel>();
        tween.from = tween.panel.alpha;
        tween.to = alpha;
        return tween;
    }

    protected override void Sample(float factor) {
        panel.alpha = Mathf.Lerp(from, to, factor);
    }
}

/// <summary>A button: a tap (OnClick) sends functionName to target.</summary>
public class UIButtonMessage : MonoBehaviour {
    public GameObject target;
    public string functionName;

    private void OnClick() {
        target.SendMessage(functionName);
    }
}

/// <summary>There is no sound device: each sound is a printed line.</summary>
public static class NGUITools {
    public static void PlaySound(AudioClip clip) {
        Console.WriteLine("sound: " + clip.name);
    }

    public static void StopSound() {
        Console.WriteLine("sound: all stopped");
    }
}
