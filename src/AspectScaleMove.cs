#if UNITY_EDITOR
#endif
using UnityEngine;
using System.Collections;

[ExecuteInEditMode]
/// <summary>
/// Масштабировать С лёгкой руки мастера https://forum.unity.com/threads/resizing-ui-to-different-aspect-ratio.540524/#post-3559974
/// </summary>
public class AspectScaleMove : MonoBehaviour {
	public float CurrentScale {
		get {
			return rt.localScale.x;
		}
		set {
			rt.localScale = new Vector3(value, value, 1);
		}
	}
	
	[Tooltip("Общее масштабирование, умножаем на результат Lerp, при старте всегда == 1!")]
	public	float	scaleK = 1f;
	[Tooltip("Масштаб для iPad, аспект 4/3")]
	public	float	scale_iPad = 1f;
	[Tooltip("Масштаб для Galaxy S8, аспект 2.1")]
	public	float	scale_S8 = 1f;
	[Tooltip("Позиция для iPad, аспект 4/3")]
	public	Vector2	pos_iPad;
	[Tooltip("Позиция для Galaxy S8, аспект 2.1")]
	public	Vector2	pos_S8;

	public bool		updateNow = false;

	Canvas	canvas;
    RectTransform rt;
	Vector3	savedScale;

    void Start()
    {
        rt = GetComponent<RectTransform>();
        canvas = GetComponentInParent<Canvas>();
		canvas.GetComponent<OnRectTransformResizeEvent>().onRectTransformResize.AddListener(OnScreenAspectChanged);
		scaleK = 1f;
        ApplyScalePos();
    }
	void OnDestroy() {
		if (canvas)
			canvas.GetComponent<OnRectTransformResizeEvent>().onRectTransformResize.RemoveListener(OnScreenAspectChanged);
	}

	public void SetScale(float scale_iPad, float scale_S8, float scaleK = 1f) {
		this.scale_iPad = scale_iPad;
		this.scale_S8 = scale_S8;
		this.scaleK = scaleK;
	}

	
	void Update () {
		if (savedScale != new Vector3(scale_iPad, scale_S8, scaleK)) ApplyScalePos();
	}
	
	void OnScreenAspectChanged() {
		ApplyScalePos();
	}

	void ApplyScalePos() {
		var size = (canvas.transform as RectTransform).sizeDelta;
		float aspect = size.x/ size.y;
		aspect = (aspect - 4.0f / 3f) / (2.1f - 4.0f / 3f);
		rt.localScale = Vector3.Lerp(new Vector3(scale_iPad, scale_iPad, 1), new Vector3(scale_S8, scale_S8, 1), aspect) * scaleK;
		rt.anchoredPosition = Vector2.Lerp(pos_iPad, pos_S8, aspect);
		savedScale = new Vector3(scale_iPad, scale_S8, scaleK);
	}



	/// <summary>
	/// Установить общий масштаб (не зависящий от аспекта) - использовать TweenScaleK, если нужна интерполяция!
	/// </summary>
	/// <param name="newScaleK">Новое значение масштаба</param>
	public void TweenScaleK(float newScaleK, float time) {
		StartCoroutine(doTweenScaleK(newScaleK, time));
	}
	IEnumerator doTweenScaleK(float newScaleK, float time) {
		if (time < 0.01) {
			scaleK = newScaleK;
			ApplyScalePos();
			yield break;
		}
		float startScale = scaleK;
		float t = 0f;
		do {
    		t += Time.deltaTime;
			scaleK = Mathf.Lerp(startScale, newScaleK, t / time);
			ApplyScalePos();
			yield return 0;
		} while (t < time);
	}

}
