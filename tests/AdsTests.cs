using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// One class, as the scripts' state is static; each test starts at time 0 and leaves no object behind.
public class AdsTests : IDisposable {

	// The only trace of InterstitialAds.Show().
	static readonly FieldInfo lastShown = typeof(InterstitialAds).GetField("timestampLastInterstitialShown", BindingFlags.NonPublic | BindingFlags.Static);

	public AdsTests() {
		Time.time = 0;
		lastShown.SetValue(null, 0f);
	}

	public void Dispose() {
		foreach (var script in Object.FindObjectsOfType<MonoBehaviour>()) Object.Destroy(script.gameObject);
	}

	static float LastShown => (float)lastShown.GetValue(null);

	static void KeepsOneInstance<T>() where T : MonoBehaviour, new() {
		var kept = new GameObject().AddComponent<T>();
		// The second load catches a copy whose OnDestroy cleared the kept instance.
		for (int i = 0; i < 2; i++) {
			SceneManager.LoadScene("Level");
			new GameObject().AddComponent<T>();
		}
		Assert.Equal(new[] { kept }, Object.FindObjectsOfType<T>());
		Object.Destroy(kept.gameObject);
		var next = new GameObject().AddComponent<T>();
		SceneManager.LoadScene("Level");
		Assert.Equal(new[] { next }, Object.FindObjectsOfType<T>());
	}

	[Fact]
	public void BannerAdsKeepsOneInstanceAcrossScenes() => KeepsOneInstance<BannerAds>();

	[Fact]
	public void InterstitialAdsKeepsOneInstanceAcrossScenes() => KeepsOneInstance<InterstitialAds>();

	[Fact]
	public void ShowSometimesNeedsMoreThanAMinute() {
		Time.time = 60;
		InterstitialAds.ShowSometimes();
		Assert.Equal(0, LastShown);
		Time.time = 60.5f;
		InterstitialAds.ShowSometimes();
		Assert.Equal(60.5f, LastShown);
	}

	[Fact]
	public void ShowSometimesAfterDelayAppliesTheRuleWhenTheDelayEnds() {
		new GameObject().AddComponent<InterstitialAds>();
		Time.time = 30;
		InterstitialAds.ShowSometimesAfterDelay(40);
		Time.PlayFrames(35);
		Assert.Equal(0, LastShown);
		SceneManager.LoadScene("Level");
		Time.PlayFrames(10);
		Assert.InRange(LastShown, 70f, 70.1f);
		// With no instance the request is dropped.
		Dispose();
		Time.time = 200;
		InterstitialAds.ShowSometimesAfterDelay(1);
		Time.PlayFrames(2);
		Assert.InRange(LastShown, 70f, 70.1f);
	}
}
