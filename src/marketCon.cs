/*
 * Sells six consumable items through Unity IAP and credits them to saved currencies. The
 * controller and product ids are static, so Start sets up the store only while no controller has
 * been received, and purchase buttons do nothing until OnInitialized stores one. ProcessPurchase
 * checks each receipt with CrossPlatformValidator and logs an analytics transaction for each
 * receipt that passes. For valid purchases it adds gold or diamonds to PlayerPrefs through AddGold
 * or AddDia.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;


// IStoreListener 인터페이스 구현
public class marketCon : MonoBehaviour, IStoreListener
{
    private static IStoreController storeController;
    private static string[] sProductIds;

    void Start()
    {
        //구매코드
        if (storeController == null)
        {
            // Index order sets the rewards: 0 to 2 give 10000, 100000 and 500000 gold; 3 to 5 give
            // 10, 50 and 100 diamonds.
            sProductIds = new string[] { "gold_10000", "gold_100000", "gold_500000", "dia_10", "dia_50", "dia_100" };
            InitStore();
        }
    }
	
	// 초기화
    private void InitStore()
    {
        // Each product is registered with its own id as its Google Play id.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        builder.AddProduct(sProductIds[0], ProductType.Consumable, new IDs() { { sProductIds[0], GooglePlay.Name } });
        builder.AddProduct(sProductIds[1], ProductType.Consumable, new IDs() { { sProductIds[1], GooglePlay.Name } });
        builder.AddProduct(sProductIds[2], ProductType.Consumable, new IDs() { { sProductIds[2], GooglePlay.Name } });

        builder.AddProduct(sProductIds[3], ProductType.Consumable, new IDs() { { sProductIds[3], GooglePlay.Name } });
        builder.AddProduct(sProductIds[4], ProductType.Consumable, new IDs() { { sProductIds[4], GooglePlay.Name } });
        builder.AddProduct(sProductIds[5], ProductType.Consumable, new IDs() { { sProductIds[5], GooglePlay.Name } });

        UnityPurchasing.Initialize(this, builder);
    }
	
    // 초기화 성공!
    void IStoreListener.OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        storeController = controller;
    }
	
	// 초기화 실패
    void IStoreListener.OnInitializeFailed(InitializationFailureReason error)
    {
        
    }

    //클릭
    public void OnBtnPurchaseClicked(int index)
    {
        if (storeController != null)
        {
            // index must be 0 to 5 to match sProductIds.
            storeController.InitiatePurchase(sProductIds[index]);
        }
    }

    
     // 검증 처리
    PurchaseProcessingResult IStoreListener.ProcessPurchase(PurchaseEventArgs e)
    {
        bool validPurchase = true;
        // Receipt 검증에 GooglePlayTangle 사용
        CrossPlatformValidator validator = new CrossPlatformValidator(GooglePlayTangle.Data(),
                                                                    AppleTangle.Data(),
                                                                    Application.identifier);
        // Validate throws IAPSecurityException when a receipt fails the check; that is the only
        // path that clears validPurchase.
        try
        {
            IPurchaseReceipt[] result = validator.Validate(e.purchasedProduct.receipt);
            foreach (IPurchaseReceipt productReceipt in result)
            {
                // 애널리틱스 서비스에 트랜잭션 이벤트 로그 남겨줌.
                Analytics.Transaction(productReceipt.productID,
                                        e.purchasedProduct.metadata.localizedPrice,
                                         e.purchasedProduct.metadata.isoCurrencyCode,
                                         productReceipt.transactionID, null);
            }
        }
        catch (IAPSecurityException)
        {
            // Receipt Cheking 실패
            validPurchase = false;
        }
        // 검증 성공
        if (validPurchase)
        {
            Debug.Log("구매 완료");
            // Handle product purchased
            if (e.purchasedProduct.definition.id.Equals(sProductIds[0]))
                AddGold(10000);
            else if (e.purchasedProduct.definition.id.Equals(sProductIds[1]))
                AddGold(100000);
            else if (e.purchasedProduct.definition.id.Equals(sProductIds[2]))
                AddGold(500000);
            else if (e.purchasedProduct.definition.id.Equals(sProductIds[3]))
                AddDia(10);
            else if (e.purchasedProduct.definition.id.Equals(sProductIds[4]))
                AddDia(50);
            else if (e.purchasedProduct.definition.id.Equals(sProductIds[5]))
                AddDia(100);
        }

        // Complete is returned on both paths, telling Unity IAP the purchase is finished so it is
        // not delivered to ProcessPurchase again.
        return PurchaseProcessingResult.Complete;
    }

    void IStoreListener.OnPurchaseFailed(Product i, PurchaseFailureReason error)
    {
    }

    public void AddGold(int value)
    {
        // Reads the saved total (0 if the key is missing), adds value and writes it back. AddDia
        // does the same for greenDia, and both raise mainGoldDiaUpdate.
        Singleton.Instance.mainGoldDiaUpdate = true;
        int gold = PlayerPrefs.GetInt("goldMoney") + value;
        PlayerPrefs.SetInt("goldMoney", gold);
    }

    public void AddDia(int value)
    {
        Singleton.Instance.mainGoldDiaUpdate = true;
        int dia = PlayerPrefs.GetInt("greenDia") + value;
        PlayerPrefs.SetInt("greenDia", dia);
    }
}
