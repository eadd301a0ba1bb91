// The start: does the host's part, like a game that loads a scene holding one BannerAds and one
// InterstitialAds object a few times, and prints what is alive after each load.
using UnityEngine;
using UnityEngine.SceneManagement;

for (int scene = 1; scene <= 3; scene++) {
	SceneManager.LoadScene("Level");
	new GameObject().AddComponent<BannerAds>();
	new GameObject().AddComponent<InterstitialAds>();
	// A game script's calls.
	BannerAds.Show();
	InterstitialAds.ShowSometimesAfterDelay(5);
	Time.PlayFrames(40);
	System.Console.WriteLine($"Scene {scene} at {Time.time:0} s: {Object.FindObjectsOfType<BannerAds>().Length} BannerAds, {Object.FindObjectsOfType<InterstitialAds>().Length} InterstitialAds alive");
}
