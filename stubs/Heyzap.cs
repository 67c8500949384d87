// A plain stand-in for the Heyzap ad service: it shows no ads.
namespace Heyzap {
	public static class HZBannerAd { public static void Hide() => UnityEngine.Engine.Say("ads: banner hidden"); }
}
