// Stand-in for the NGUI plug-in: tweens jump straight to their end (PlayForward puts the target
// at `to`, PlayReverse at `from`, and a tween starts at `from`), widgets keep their text, sprite
// and fill, and SpringPanel moves the panel at once.
using UnityEngine;

public abstract class UITweener : Behaviour
{
    public Vector3 from, to;
    public float delay;

    protected abstract void Set(Vector3 value);

    protected internal override void Added() => Set(from);
    public void PlayForward() => Set(to);
    public void PlayReverse() => Set(from);
}

/// <summary>A popup: it grows from nothing to full size unless the host sets other ends.</summary>
public class TweenScale : UITweener
{
    public TweenScale()
    {
        to = Vector3.one;
    }

    protected override void Set(Vector3 value) => transform.localScale = value;
}

public class TweenPosition : UITweener
{
    protected override void Set(Vector3 value) => transform.localPosition = value;
}

public class UILabel : Behaviour
{
    public string text = "";
}

public class UISprite : Behaviour
{
    float fill = 1;
    public string spriteName;

    /// <summary>Kept within 0..1.</summary>
    public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
}

public class UIButton : Behaviour
{
    public Color defaultColor = new Color(1, 1, 1, 1);
}

public class UIButtonScale : Behaviour
{
}

public class SpringPanel : Behaviour
{
    public static void Begin(GameObject go, Vector3 pos, float strength) => go.transform.localPosition = pos;
}
