#if UNITY_EDITOR
#endif
using UnityEngine;
using System.Collections;

/// <summary>
/// Поворот, масштаб, позиция при измении аспекта
/// </summary>
public class AspectScaler : MonoBehaviour
{
	[Tooltip("Общее масштабирование, умножаем на результат Lerp, при старте всегда == 1!")]
	public	float	scaleK = 1f;
	[Tooltip("Позиция и масштаб для iPad, аспект 4/3; (x, y), z = масштаб")]
	public	Vector3	posScale_iPad = new Vector3(0, 0, 1);
	[Tooltip("Позиция и масштаб для Galaxy S8, аспект 2.1; (x, y), z = масштаб")]
	public	Vector3	posScale_S8   = new Vector3(0, 0, 1);

	
	public float scale_iPad { get { return posScale_iPad.z; } set { posScale_iPad.z = value; } }
	public float scale_S8 { get { return posScale_S8.z; } set { posScale_S8.z = value; } }

	Canvas	canvas;
    RectTransform rt;
	int savedPosScaleHash;
	
	public Vector3 CurrentPosScale {
		get {
			return new Vector3(CurrentPos.x, CurrentPos.y, CurrentScale);
		}
		set {
			CurrentPos = value;
			CurrentScale = value.z;
		}
	}	

	public float CurrentScale {
		get {
			return rt.localScale.x;
		}
		set {
			rt.localScale = new Vector3(value, value, 1);
		}
	}
	
	public Vector2 CurrentPos {
		get {
			return rt.anchoredPosition;
		}
		set {
			rt.anchoredPosition = value;
		}
	}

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

	/// <summary>
	/// Переопределить для нового аспекта
	/// </summary>
	public void SetPosScale(Vector3 posScale_iPad, Vector3 posScale_S8, float scaleK = 1f) {
		this.posScale_iPad = posScale_iPad;
		this.posScale_S8   = posScale_S8;
		this.scaleK = scaleK;
	}

	void LateUpdate () {
		if (savedPosScaleHash != GetPosScaleHash()) ApplyScalePos();
	}

	int GetPosScaleHash() {
		return (int)(posScale_iPad.sqrMagnitude * 100 + posScale_S8.sqrMagnitude * 100 + scaleK * 1000);
	}
	
	void OnScreenAspectChanged() {
		ApplyScalePos();
	}

	void ApplyScalePos() {
		var size = (canvas.transform as RectTransform).sizeDelta;
		float aspect = size.x/ size.y;
		aspect = (aspect - 4.0f / 3f) / (2.1f - 4.0f / 3f);
		rt.localScale = Vector3.Lerp(new Vector3(scale_iPad, scale_iPad, 1), new Vector3(scale_S8, scale_S8, 1), aspect) * scaleK;
		rt.anchoredPosition = Vector2.Lerp(posScale_iPad, posScale_S8, aspect);
		savedPosScaleHash   = GetPosScaleHash();
	}



	/// <summary>
	/// Установить общий масштаб (не зависящий от аспекта) - использовать TweenScaleK аналогичную из AspectScaleMove, если нужна интерполяция!
	/// </summary>
	/// <param name="newScaleK">Новое значение масштаба</param>
	/// <param name="time">Продолжительность</param>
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
