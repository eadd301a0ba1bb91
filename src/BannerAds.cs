using UnityEngine;

/// <summary>
/// Placeholder for a banner ad, kept as a single instance across scenes.
/// </summary>
public class BannerAds : MonoBehaviour {

	// The singleton instance.
	private static BannerAds instance = null;

	/// <summary>
	/// Initializes this instance by ensuring that only one instance of
	/// banner ads exists (a singleton pattern).
	/// </summary>
	void Awake() {
		// The first instance survives scene loads, and copies created when a scene loads again are
		// destroyed, so only one banner object exists.
		if (null == instance) {
			instance = this;
			DontDestroyOnLoad(gameObject);
		} else {  // There is already an instance.
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Called on the initial frame.
	/// </summary>
	void Start() {
		if (instance != this) return;  // Skip if there's more than one banner ad.
	}

	void OnDestroy () {
		// Only the kept instance clears the field, so a destroyed duplicate cannot erase the live
		// reference.
		if (instance == this) {
			instance = null;
		}
	}

	/// <summary>
	/// Placeholder for showing the banner ad.  This method is static so that it
	/// can be called from other scripts without needing a reference.
	/// </summary>
	public static void Show() {
	}

	/// <summary>
	/// Placeholder for hiding the banner ad.  This method is static so that it
	/// can be called from other scripts without needing a reference.
	/// </summary>
	public static void Hide() {
	}

}
