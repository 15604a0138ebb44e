/*
 * Handles the purchase-completed callback. For product id "zcoin100" it adds amount to the float
 * saved under the PlayerPrefs key AddTo. Any other id is only logged.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class Get100 : MonoBehaviour
{
    public string AddTo;
    public float amount;


    public void OnPurchaseCompleted(Product product)
    {
        if (product != null)
        {
            switch (product.definition.id)
            {
                case "zcoin100":
                    print("You have successfully purchased 100 Zcoins ");
                    // A key not yet saved reads as 0, so the first purchase stores amount itself.
                    PlayerPrefs.SetFloat(AddTo, PlayerPrefs.GetFloat(AddTo) + amount);

                    break;
                default:
                    print("Sorry, this product is not defined : (");
                    break;
            }
        }
    }
}
