/*
 * Gives the hero image the main sprite of whichever hero the store marks as equipped; with none
 * equipped, the image keeps its sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using Soomla.Store;

public class HeroSpritesLoader : MonoBehaviour {

	public Image heroImage;

	public void LoadSprites() {
		foreach (var hero in SoomlaStart.Heroes) {
			if (StoreInventory.IsVirtualGoodEquipped(hero.ItemId))
				heroImage.sprite = Resources.Load<Sprite>("Hero/" + hero.ItemId + "/main");
		}
	}
}
