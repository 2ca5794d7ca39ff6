// Stand-in for the Soomla store (billing, Soomla.Store). No market is reached: the market answers
// unpaid, so every market purchase is cancelled, unless a test itself sets MarketPays.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store
{
    public interface IStoreAssets
    {
        int GetVersion();
        VirtualCurrency[] GetCurrencies();
        VirtualGood[] GetGoods();
        VirtualCurrencyPack[] GetCurrencyPacks();
        VirtualCategory[] GetCategories();
    }

    public class VirtualItem
    {
        public string Name, Description, ID;
        public VirtualItem(string name, string description, string itemId) { Name = name; Description = description; ID = itemId; }
    }

    public class PurchasableVirtualItem : VirtualItem
    {
        public PurchaseWithMarket PurchaseType;
        public PurchasableVirtualItem(string name, string description, string itemId, PurchaseWithMarket purchaseType)
            : base(name, description, itemId) { PurchaseType = purchaseType; }
    }

    public class VirtualCurrency : VirtualItem
    {
        public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId) { }
    }

    public class VirtualCurrencyPack : PurchasableVirtualItem
    {
        public int CurrencyAmount;
        public string CurrencyItemId;
        public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseWithMarket purchaseType)
            : base(name, description, itemId, purchaseType) { CurrencyAmount = currencyAmount; CurrencyItemId = currencyItemId; }
    }

    public class VirtualGood : PurchasableVirtualItem
    {
        public VirtualGood(string name, string description, string itemId, PurchaseWithMarket purchaseType) : base(name, description, itemId, purchaseType) { }
    }

    public class VirtualCategory { }

    public class PurchaseWithMarket
    {
        public string ProductId;
        public double Price;
        public PurchaseWithMarket(string productId, double price) { ProductId = productId; Price = price; }
    }

    public static class StoreEvents
    {
        public static Action OnSoomlaStoreInitialized;
        public static Action<PurchasableVirtualItem> OnMarketPurchaseStarted;
        public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
        public static Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;
        public static Action<PurchasableVirtualItem, string> OnItemPurchased;
    }

    public static class SoomlaStore
    {
        // Only a test's own call sets this: then the market pays for what is bought.
        public static bool MarketPays;
        internal static readonly Dictionary<string, VirtualItem> items = new Dictionary<string, VirtualItem>();
        internal static readonly Dictionary<string, int> balances = new Dictionary<string, int>();

        public static void Initialize(IStoreAssets assets)
        {
            foreach (VirtualItem item in assets.GetCurrencies()) items[item.ID] = item;
            foreach (VirtualItem item in assets.GetGoods()) items[item.ID] = item;
            foreach (VirtualItem item in assets.GetCurrencyPacks()) items[item.ID] = item;
            if (StoreEvents.OnSoomlaStoreInitialized != null) StoreEvents.OnSoomlaStoreInitialized();
        }

        /// <summary>
        /// Only logs. The real store asks the market to restore earlier purchases.
        /// </summary>
        public static void RestoreTransactions() { Debug.Log("[store: nothing to restore]"); }

        internal static void Reset()
        {
            MarketPays = false;
            items.Clear();
            balances.Clear();
            StoreEvents.OnSoomlaStoreInitialized = null;
            StoreEvents.OnMarketPurchaseStarted = null;
            StoreEvents.OnMarketPurchase = null;
            StoreEvents.OnMarketPurchaseCancelled = null;
            StoreEvents.OnItemPurchased = null;
        }
    }

    public static class StoreInventory
    {
        public static void BuyItem(string itemId)
        {
            VirtualItem item;
            PurchasableVirtualItem pvi = SoomlaStore.items.TryGetValue(itemId, out item) ? item as PurchasableVirtualItem : null;
            if (pvi == null) throw new UnityException("virtual item not found: " + itemId);
            if (StoreEvents.OnMarketPurchaseStarted != null) StoreEvents.OnMarketPurchaseStarted(pvi);
            if (!SoomlaStore.MarketPays)
            {
                Debug.Log("[store: purchase of " + itemId + " cancelled, unpaid]");
                if (StoreEvents.OnMarketPurchaseCancelled != null) StoreEvents.OnMarketPurchaseCancelled(pvi);
                return;
            }
            if (StoreEvents.OnMarketPurchase != null) StoreEvents.OnMarketPurchase(pvi, "", new Dictionary<string, string>());
            VirtualCurrencyPack pack = pvi as VirtualCurrencyPack;
            // Only currency packs change a balance here. A bought VirtualGood keeps balance 0,
            // while the real store gives it the good.
            if (pack != null) SoomlaStore.balances[pack.CurrencyItemId] = GetItemBalance(pack.CurrencyItemId) + pack.CurrencyAmount;
            if (StoreEvents.OnItemPurchased != null) StoreEvents.OnItemPurchased(pvi, "");
        }

        public static int GetItemBalance(string itemId)
        {
            int balance;
            return SoomlaStore.balances.TryGetValue(itemId, out balance) ? balance : 0;
        }
    }

    public static class VirtualCurrencyStorage
    {
        public static void SetBalance(VirtualItem item, int balance) { SoomlaStore.balances[item.ID] = balance; }
    }
}
