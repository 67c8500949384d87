// Small working replacement of the Soomla store, in memory. Market billing always answers unpaid.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Soomla.Store {
	public class VirtualItem { public string Name, ItemId; }
	public class VirtualCurrency : VirtualItem { }
	public class PurchasableVirtualItem : VirtualItem { public PurchaseType PurchaseType; }
	public class VirtualGood : PurchasableVirtualItem { }
	public class EquippableVG : VirtualGood { }
	public class PurchaseType { }
	public class PurchaseWithVirtualItem : PurchaseType { public string TargetItemId; public int Amount; }
	public class PurchaseWithMarket : PurchaseType { public MarketItem MarketItem; }
	public class MarketItem { public string MarketPriceAndCurrency; }

	public static class StoreEvents {
		public static Action<EquippableVG> OnGoodEquipped;
		public static Action<PurchasableVirtualItem, string> OnItemPurchased;
		public static Action<VirtualGood, int, int> OnGoodBalanceChanged;
	}

	public static class StoreInfo {
		static Dictionary<string, VirtualItem> items;

		// Each start is a new player.
		public static void Initialize(params VirtualItem[] assets) {
			items = assets.ToDictionary(i => i.ItemId);
			StoreInventory.balances.Clear();
			StoreInventory.equipped = null;
		}

		public static VirtualItem GetItemByItemId(string itemId) => items[itemId];
	}

	public static class StoreInventory {
		internal static Dictionary<string, int> balances = new();
		internal static string equipped;

		public static int GetItemBalance(string itemId) => balances.GetValueOrDefault(itemId);
		public static bool IsVirtualGoodEquipped(string itemId) => equipped == itemId;

		public static bool CanAfford(string itemId) =>
			StoreInfo.GetItemByItemId(itemId) is not PurchasableVirtualItem { PurchaseType: PurchaseWithVirtualItem p } || GetItemBalance(p.TargetItemId) >= p.Amount;

		public static void GiveItem(string itemId, int amount) {
			balances[itemId] = GetItemBalance(itemId) + amount;
			if (StoreInfo.GetItemByItemId(itemId) is VirtualGood good) StoreEvents.OnGoodBalanceChanged?.Invoke(good, balances[itemId], amount);
		}

		public static void BuyItem(string itemId) {
			var item = (PurchasableVirtualItem)StoreInfo.GetItemByItemId(itemId);
			if (item.PurchaseType is not PurchaseWithVirtualItem p) { Console.WriteLine("billing: " + itemId + " not paid"); return; }
			// This stub takes the price without checking the balance, so currency can drop below
			// zero. Soomla's BuyItem throws an insufficient-funds exception instead.
			GiveItem(p.TargetItemId, -p.Amount);
			GiveItem(itemId, 1);
			StoreEvents.OnItemPurchased?.Invoke(item, "");
		}

		public static void EquipVirtualGood(string itemId) {
			// Equipping here needs no owned copy of the good; Soomla throws when asked to equip a
			// good whose balance is zero.
			equipped = itemId;
			StoreEvents.OnGoodEquipped?.Invoke((EquippableVG)StoreInfo.GetItemByItemId(itemId));
		}
	}
}
