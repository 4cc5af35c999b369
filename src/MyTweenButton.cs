using UnityEngine;
using System.Collections;

/// <summary>
/// A button that scales in when shown and out when hidden.
/// </summary>
public class MyTweenButton : MonoBehaviour
{
    private const float tweenTime = 0.2f;

    private bool visible = true;

    /// <summary>
    /// Set every frame by MyLevelSelect, so only a change starts a tween.
    /// </summary>
    public bool Visible
    {
        get { return visible; }
        set
        {
            if (visible != value)
            {
                visible = value;

                StopAllCoroutines();
                if (gameObject.activeInHierarchy)
                {
                    StartCoroutine(TweenScale(visible ? 1 : 0));
                }
                else
                {
                    transform.localScale = Vector3.one * (visible ? 1 : 0);
                }
            }
        }
    }

    IEnumerator TweenScale(float scale)
    {
        Vector3 from = transform.localScale;
        Vector3 to = Vector3.one * scale;

        for (float t = 0; t < tweenTime; t += Time.deltaTime)
        {
            transform.localScale = Vector3.Lerp(from, to, t / tweenTime);
            yield return null;
        }
        transform.localScale = to;
    }
}
