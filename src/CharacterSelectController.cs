/*
 * Drives one character tile in a Soomla store screen, keyed by char_id. The tile shows one of
 * three states: buy when the character is not owned (price shown, art hidden), choose when it is
 * owned but not equipped, and play when it is equipped. Start and every equip or purchase event
 * rerun ShopSetup, so the tile follows the current inventory. ItemClick acts on the same three
 * states: it buys the character, equips it, or opens the pre-play GUI and moves the camera.
 */
using UnityEngine;
using UnityEngine.UI;
using Soomla.Store;

public class CharacterSelectController : MonoBehaviour
{
    public string char_id;
    public Image mainImage;
    public GameObject chooseGO;
    public GameObject playGO;
    public GameObject buyGO;
    public Image charImage;
    public Text costText;
    public Text chooseText;
    public Color chooseColor;
    public Color playColor;
    public Color buyColor;

    void Awake()
    {
        // These are static store events, so the matching removal in OnDestroy stops them from
        // calling into a destroyed tile.
        StoreEvents.OnGoodEquipped += GoodEquipped;
        StoreEvents.OnItemPurchased += ItemPurchased;
    }

    void Start()
    {   
        ShopSetup();        
    }

    void GoodEquipped(EquippableVG eqVG)
    {
        // Any character's equip fires here, so every tile refreshes and the hero sprites are
        // reloaded for the newly equipped one.
        FindObjectOfType<HeroSpritesLoader>().LoadSprites();
        ShopSetup();
    }

	void ItemPurchased(PurchasableVirtualItem pvi, string s)
    {
		ShopSetup();
    }

    void OnDestroy()
    {
        StoreEvents.OnGoodEquipped -= GoodEquipped;
        StoreEvents.OnItemPurchased -= ItemPurchased;
    }

    public void ItemClick()
    {

        // A balance of zero or less counts as not owned, and CanAfford then picks between a
        // purchase and the error sound.
        if(StoreInventory.GetItemBalance(char_id) <= 0)
        {
            if(StoreInventory.CanAfford(char_id))
            {
                StoreInventory.BuyItem(char_id);
            }
            else
            {
                AudioManager.instance.PlayGUIError();
            }
        }
        else
        {
            if(StoreInventory.IsVirtualGoodEquipped(char_id))
            {
                // An owned and equipped character turns the tile into a play button.
                transform.GetComponentInParent<GuiViewController>().ShowPrePlayGUI();
                CameraController.instance.CameraOnStart();
            }
            else
            {
                SoomlaStart.EquipCharacter(char_id);
            }
        }

    }

    void ShopSetup()
    {
        // The Show call comes last in each branch because HideChoose and HidePlay switch charImage
        // off, and ShowChoose and ShowPlay switch it back on.
        if(StoreInventory.GetItemBalance(char_id) <= 0)
        {
            HideChoose();
            HidePlay();
            ShowBuy();
        }
        else if(StoreInventory.IsVirtualGoodEquipped(char_id))
        {
            HideBuy();
            HideChoose();
            ShowPlay();
        }
        else
        {
            HideBuy();
            HidePlay();
            ShowChoose();
        }
    }

    void ShowBuy()
    {
        charImage.enabled = false;
        buyGO.SetActive(true);
        // For a virtual-currency price with an Amount of 500, the text reads "500 GP".
        costText.text = GetAmountForItem(char_id) + " GP";
        mainImage.color = buyColor;
    }

    void ShowChoose()
    {
        // The sprite is loaded from the Resources path "Hero/<char_id>/main".
        charImage.sprite = Resources.Load<Sprite>("Hero/" + char_id + "/main");
        charImage.enabled = true;
        chooseText.text = StoreInfo.GetItemByItemId(char_id).Name;
        chooseGO.SetActive(true);
        mainImage.color = chooseColor;
    }

    void ShowPlay()
    {
        charImage.sprite = Resources.Load<Sprite>("Hero/" + char_id + "/main");
        charImage.enabled = true;
        playGO.SetActive(true);
        mainImage.color = playColor;
    }

    void HideBuy()
    { 
		if(buyGO == null)
            Debug.LogError("cosz to z: " + char_id);
        
		buyGO.SetActive(false);
    }

    void HideChoose()
    {
        chooseGO.SetActive(false);
        charImage.enabled = false;
    }

    void HidePlay()
    {
		playGO.SetActive(false);
        charImage.enabled = false;
    }

    /// <summary>
    /// Returns the virtual-currency amount or the market price string, and returns null when the
    /// item is not purchasable.
    /// </summary>
    private string GetAmountForItem(string itemID)
    {
        string amountInfo = null;
        VirtualItem vi = StoreInfo.GetItemByItemId(itemID);

        if (vi is PurchasableVirtualItem)
        {
            PurchasableVirtualItem pvi = (PurchasableVirtualItem)vi;
            PurchaseType pt = pvi.PurchaseType;

            if (pt is PurchaseWithVirtualItem)
            {
                PurchaseWithVirtualItem pwvi = (PurchaseWithVirtualItem)pt;
                amountInfo = pwvi.Amount.ToString();
            }
            else
            {
                // Any purchase type other than a virtual-item purchase is read here as a market
                // purchase.
                MarketItem mi = ((PurchaseWithMarket)pt).MarketItem;
                amountInfo = mi.MarketPriceAndCurrency;
            }
        }

        return amountInfo;
    }





}
