// Stand-in for Unity IAP (UnityEngine.Purchasing and .Security) and the store-key classes it
// generates. Not Unity's code. No store is reached: a purchase answers unpaid, and the receipt
// validator refuses every receipt, so the game's purchase check stays in force.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }

    public enum PurchaseProcessingResult
    {
        Complete
    }

    public interface IPurchasingModule
    {
    }

    public interface IExtensionProvider
    {
    }

    public interface IStoreController
    {
        void InitiatePurchase(string productId);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason error);
    }

    public static class GooglePlay
    {
        public const string Name = "GooglePlay";
    }

    /// <summary>
    /// Store-specific ids of a product: id, store name.
    /// </summary>
    public class IDs : Dictionary<string, string>
    {
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal readonly List<string> products = new List<string>();

        public static ConfigurationBuilder Instance(IPurchasingModule module) => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIds)
        {
            products.Add(id);
            return this;
        }
    }

    public class ProductMetadata
    {
        public decimal localizedPrice;
        public string isoCurrencyCode = "";
    }

    public class ProductDefinition
    {
        public string id;
    }

    public class Product
    {
        public ProductDefinition definition = new ProductDefinition();
        public ProductMetadata metadata = new ProductMetadata();
        public string receipt;
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public static class UnityPurchasing
    {
        /// <summary>
        /// Off: every purchase is declined. Only a test's own call turns it on; then the purchase
        /// is paid and handed to ProcessPurchase with a receipt.
        /// </summary>
        public static bool paidForTest;

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            listener.OnInitialized(new Store(listener, builder.products), null);
        }

        class Store : IStoreController
        {
            readonly IStoreListener listener;
            readonly List<string> products;
            int transactions;

            public Store(IStoreListener listener, List<string> products)
            {
                this.listener = listener;
                this.products = products;
            }

            public void InitiatePurchase(string productId)
            {
                if (!products.Contains(productId))
                    return;
                Product product = new Product { definition = { id = productId } };
                if (!paidForTest)
                {
                    Debug.Log("store: " + productId + " not paid");
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                    return;
                }
                product.receipt = "{\"Store\":\"" + GooglePlay.Name + "\",\"TransactionID\":\"" + ++transactions + "\"}";
                listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
            }
        }
    }
}

namespace UnityEngine.Purchasing.Security
{
    public class IAPSecurityException : Exception
    {
        public IAPSecurityException(string message) : base(message)
        {
        }
    }

    public interface IPurchaseReceipt
    {
        string productID { get; }
        string transactionID { get; }
    }

    /// <summary>
    /// Holds no key.
    /// </summary>
    public static class GooglePlayTangle
    {
        public static byte[] Data() => new byte[0];
    }

    /// <summary>
    /// Holds no key.
    /// </summary>
    public static class AppleTangle
    {
        public static byte[] Data() => new byte[0];
    }

    /// <summary>
    /// With no store key nothing can be checked: every receipt is refused.
    /// </summary>
    public class CrossPlatformValidator
    {
        public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId)
        {
        }

        public IPurchaseReceipt[] Validate(string unityIAPReceipt)
        {
            throw new IAPSecurityException("receipt refused: no store key to check it against");
        }
    }
}
