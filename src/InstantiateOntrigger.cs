/*
 * When a collider tagged Player enters this trigger, one medical crate and one ammo crate are
 * spawned at their spawn points' positions and rotations. Every entry spawns a new pair.
 */
using UnityEngine;

public class InstantiateOntrigger : MonoBehaviour
{
    public Transform MedicalSpawnPoint;
    public Transform AmmoSpawnPoint;
    public GameObject MedicalCrate;
    public GameObject AmmoCrate;
    void OnTriggerEnter(Collider player)
    {
        if (player.gameObject.tag == "Player")
        {
            Instantiate(MedicalCrate, MedicalSpawnPoint.position, MedicalSpawnPoint.rotation);
        }
        if (player.gameObject.tag == "Player")
        {
            Instantiate(AmmoCrate, AmmoSpawnPoint.position, AmmoSpawnPoint.rotation);
        }
    }
}
