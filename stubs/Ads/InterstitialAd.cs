// Stand-in for the ad service's component on the title's main camera: it answers ShowInterstisials by
// printing that an interstitial ad would show here, and shows none.
public class InterstitialAd : UnityEngine.MonoBehaviour {
	void ShowInterstisials() => UnityEngine.Engine.Print("ad: an interstitial ad would show here (stand-in: none shown)");
}
