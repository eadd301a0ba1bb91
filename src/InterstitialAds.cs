using UnityEngine;
using System.Collections;

/// <summary>
/// Placeholder for an interstitial ad, kept as a single instance across scenes.
/// </summary>
public class InterstitialAds : MonoBehaviour {

	// The singleton instance.
	private static InterstitialAds instance;

	// The time that the last interstitial ad was shown.
	private static float timestampLastInterstitialShown;

	/// <summary>
	/// Initializes this instance by ensuring that only one instance of
	/// interstitial ads exists (a singleton pattern).
	/// </summary>
	void Awake() {
		if (null == instance) {
			DontDestroyOnLoad(gameObject);
			instance = this;
		} else { // There is already an instance.
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Called on the initial frame.
	/// </summary>
	void Start() {
		if (instance != this) return;  // Skip if there's more than one instance.
	}

	/// <summary>
	/// Placeholder for showing an interstitial ad.  This method is static so that
	/// it can be called from other scripts without needing a reference.
	/// </summary>
	public static void Show() {
	}

	/// <summary>
	/// Shows an interstitial ad if 1 minute has elapsed since the last one.
	/// </summary>
	public static void ShowSometimes() {
		// The timestamp starts at zero, so nothing shows in the first 60 seconds of play. If an ad
		// was shown at 100 s, the next may show once Time.time passes 160.
		if (Time.time - timestampLastInterstitialShown > 60) {
			Show();
			timestampLastInterstitialShown = Time.time;
		}
	}

	/// <summary>
	/// After a specified delay, shows an interstitial ad if 1 minute has elapsed
	/// since the last one.  This static method starts a coroutine in a singleton
	/// instance of this InterstitialAds class so that calling classes need not
	/// have a reference to an InterstitialAds object.
	/// </summary>
	public static void ShowSometimesAfterDelay(float delaySecs) {
		// With no live instance, the request is dropped without notice.
		if (null != instance) {
			// The coroutine runs on the persistent instance, so it keeps running across scene
			// loads.
			instance.StartCoroutine(instance.ShowSometimesAfterDelayCoroutine(delaySecs));
		}
	}

	/// <summary>
	/// Show a interstitial ad after a delay.
	/// </summary>
	/// <returns>None.</returns>
	/// <param name="delaySecs">The delay in seconds.</param>
	IEnumerator ShowSometimesAfterDelayCoroutine(float delaySecs) {
		// This uses scaled time, so the wait does not end while Time.timeScale is 0.
		yield return new WaitForSeconds(delaySecs);
		// The one-minute rule is checked when the delay ends, not when the delay was requested.
		ShowSometimes();
	}

	void OnDestroy () {
		if (instance == this) {
			instance = null;
		}
	}

	// The ad ID.
	private static string adMobInterstitialID = string.Empty;
}
