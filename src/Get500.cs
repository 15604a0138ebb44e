/*
 * Credits a completed purchase. Id "zcoin500" adds amount to the PlayerPrefs float named by AddTo,
 * and other ids only print a message.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class Get500 : MonoBehaviour
{
    public string AddTo;
    public float amount;


    public void OnPurchaseCompleted(Product product)
    {
        if (product != null)
        {
            switch (product.definition.id)
            {
                case "zcoin500":
                    print("You have successfully purchased 500 Zcoins ");
                    // Missing keys read as 0, so the first credit stores amount alone.
                    PlayerPrefs.SetFloat(AddTo, PlayerPrefs.GetFloat(AddTo) + amount);

                    break;
                default:
                    print("Sorry, this product is not defined : (");
                    break;
            }
        }
    }
}
