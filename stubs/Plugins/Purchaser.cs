// Stand-in for the store's billing (Purchaser): there is no store here, so every purchase fails and nothing unlocks.
using UnityEngine;

public class Purchaser : MonoBehaviour
{
	public static Purchaser purchaser;

	void Awake()
	{
		purchaser = this;
	}

	void OnDestroy()
	{
		if (ReferenceEquals(purchaser, this))
			purchaser = null;
	}

	public void BuyFullVersion()
	{
		Debug.Log("* Purchaser: purchase failed (no store): full version not bought");
	}
}
