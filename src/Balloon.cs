/*
 * Moves a UI balloon upward each frame and removes it once it rises past a height limit. When
 * tapped, it shows a pop particle, hides its images, plays a pop sound and destroys itself after a
 * delay.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Balloon : MonoBehaviour, IPointerDownHandler {

	public float speed = 1;
	public float destroyDelay = 0.8f;

	[Tooltip("При достижении этой высоты уничтожаем")]
	public float destroyY = 500;

	public ParticleSystem balloonPopParticle;
	public AudioClip[] popSounds;

	private RectTransform rt;

	// Use this for initialization
	void Start () {
		rt = GetComponent<RectTransform> ();
	}
	
	// Update is called once per frame
	void Update () {
		rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, rt.anchoredPosition.y + speed * Time.deltaTime);
		// Subtracting the rect height delays removal by one balloon height, e.g. height 100 and
		// destroyY 500 remove it once y exceeds 600.
		if (rt.anchoredPosition.y - rt.rect.height > destroyY) {
			Destroy (gameObject);
		}
	}

 
     public void OnPointerDown(PointerEventData eventData)
     {
		balloonPopParticle.gameObject.SetActive (true);

		UnityEngine.UI.Image[] imgs = GetComponentsInChildren<UnityEngine.UI.Image>();
		foreach (UnityEngine.UI.Image img in imgs) {
			img.CrossFadeAlpha (0, 0.01f, true);
			// Disabling raycastTarget stops further taps on the fading images during the
			// destroyDelay wait.
			img.raycastTarget = false;
		}
		Destroy (gameObject, destroyDelay);

		AudioClip clip = popSounds[0];
		// Range(0, 100) yields 0 to 99, so about 30% of pops pick any clip, possibly the first;
		// popSounds needs at least one clip.
		if (Random.Range(0, 100) < 30) {
			clip = popSounds [Random.Range (0, popSounds.Length)];
		}
		MyUtils.PlayClip (clip, false);
     }
}
