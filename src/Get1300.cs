/*
 * Handles the purchase-completed callback. For id "zcoin1300" it raises the PlayerPrefs float
 * under AddTo by amount, and it logs any other product id.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class Get1300 : MonoBehaviour
{
    public string AddTo;
    public float amount;


    public void OnPurchaseCompleted(Product product)
    {
        if (product != null)
        {
            switch (product.definition.id)
            {
                case "zcoin1300":
                    print("You have successfully purchased 1300 Zcoins ");
                    // An unsaved key reads as 0, so the first credit simply stores amount.
                    PlayerPrefs.SetFloat(AddTo, PlayerPrefs.GetFloat(AddTo) + amount);

                    break;
                default:
                    print("Sorry, this product is not defined : (");
                    break;
            }
        }
    }
}
