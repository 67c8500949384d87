/*
 * Shows either the buy-no-ads object or the ads-bought object, depending on
 * SoomlaStart.DisplayAds, and refreshes them and hides the Heyzap banner when the no_ads good's
 * balance changes.
 */
using UnityEngine;
using Soomla.Store;

public class NoAdsController : MonoBehaviour {

	public GameObject buyAdsGO;
	public GameObject adsBoughtGO;
	// Use this for initialization
	void Awake () {
		SetUpNoAdsButton ();
		StoreEvents.OnGoodBalanceChanged += GoodBalanceChanged;
	}

	void OnDestroy() {
		// Unsubscribing keeps the static store event from calling into this destroyed object.
		StoreEvents.OnGoodBalanceChanged -= GoodBalanceChanged;
	}

	void SetUpNoAdsButton() {

		if (SoomlaStart.DisplayAds ()) {
			buyAdsGO.SetActive (true);
			adsBoughtGO.SetActive (false);
		} else {
			buyAdsGO.SetActive (false);
			adsBoughtGO.SetActive (true);
		}

	}

	void GoodBalanceChanged(VirtualGood vg, int arg2, int arg3) {

		// Only the no_ads good matters here; changes to other goods leave the objects unchanged.
		if (vg.ItemId == "no_ads") {
			SetUpNoAdsButton ();
			Heyzap.HZBannerAd.Hide();
		}

	}

}
