/*
 * Marks a spawn point as available, set to true when the object wakes.
 */
using UnityEngine;

public class SpawnPoint : MonoBehaviour {
    public bool available;

    void Awake()
    {
        available = true;
    }
}
