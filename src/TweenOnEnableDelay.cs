/*
 * Each time the object is enabled, a coroutine can hide the tween target (zero alpha, zero scale),
 * then waits delay seconds and starts its EasyTween animation.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TweenOnEnableDelay : MonoBehaviour {

	public EasyTween EasyTweenStart;
	public float delay;
    public bool hideObjOnEnable;
    public bool zeroScaleOnEnable;

    IEnumerator TweenShow() {
        // An inactive target is neither hidden nor animated.
        if (!EasyTweenStart.rectTransform.gameObject.activeSelf)
            yield break;

        Color objectColor = Color.black;
        var GraphicElement = EasyTweenStart.rectTransform.GetComponent<MaskableGraphic>();
        if (hideObjOnEnable && GraphicElement)
        {
            objectColor = GraphicElement.color;
            // Multiplying by (1,1,1,0) keeps RGB but zeroes alpha.
            GraphicElement.color = objectColor * new Color(1f, 1f, 1f,0f);
        }

        if (zeroScaleOnEnable)
            EasyTweenStart.rectTransform.localScale = Vector2.zero;

        yield return new WaitForSeconds(delay);
        EasyTweenStart.OpenCloseObjectAnimation();
    }

    void OnEnable() {
        StartCoroutine(TweenShow());
    }
}
