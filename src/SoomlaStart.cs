using UnityEngine;
using Soomla.Store;

public class SoomlaStart : MonoBehaviour {

	// The first hero is free, so that a new player can play.
	public static EquippableVG[] Heroes = { Hero("ninja", "Ninja", 0), Hero("samurai", "Samurai", 150) };

	static EquippableVG Hero(string id, string name, int gp) {
		return new EquippableVG { ItemId = id, Name = name, PurchaseType = new PurchaseWithVirtualItem { TargetItemId = "gp", Amount = gp } };
	}

	// Before the tiles and the no-ads button read the store.
	void Awake() {
		var noAds = new VirtualGood { ItemId = "no_ads", Name = "No Ads", PurchaseType = new PurchaseWithMarket { MarketItem = new MarketItem { MarketPriceAndCurrency = "$0.99" } } };
		StoreInfo.Initialize(new VirtualCurrency { ItemId = "gp", Name = "GP" }, Heroes[0], Heroes[1], noAds);
	}

	public static void EquipCharacter(string id) {
		StoreInventory.EquipVirtualGood(id);
	}

	public static bool DisplayAds() {
		return StoreInventory.GetItemBalance("no_ads") == 0;
	}
}
