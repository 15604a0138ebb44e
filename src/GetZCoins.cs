/*
 * Adds amount to the PlayerPrefs float under key AddTo each time getZcoins is called.
 */
using UnityEngine;

public class GetZCoins : MonoBehaviour
{
    public string getzcoins;
    public string AddTo;

    public float amount;

    public void getZcoins(string getzcoins)
    {

        PlayerPrefs.SetFloat(AddTo, PlayerPrefs.GetFloat(AddTo) + amount);
    }

}
