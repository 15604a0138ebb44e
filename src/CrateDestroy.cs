/*
 * Destroys this object once a collider tagged Player leaves its trigger.
 */
using UnityEngine;

public class CrateDestroy : MonoBehaviour
{
    void OnTriggerExit(Collider player)
    {
        if (player.gameObject.tag == "Player")
        {
            Destroy(gameObject);
        }

    }
}
