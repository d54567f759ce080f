/*
 * Controls a pickup item's visibility. At start the spawner survives with a one-in-three chance.
 * UnSpawnItem hides the item, and unless manualSpawner is set, it is shown again after
 * timeToRespawn seconds.
 */
using UnityEngine;

public class PickUpItemsSpawn : MonoBehaviour
{
    public GameObject itemModel;

    public bool manualSpawner;
    public bool isSpawn;

    private float respawnTimer;
    public float timeToRespawn = 30f; //in seconds

    // Use this for initialization
    void Start()
    {
		// Range with int arguments excludes the maximum, so random is 0, 1 or 2, and only 0 keeps
		// the object.
		int random = UnityEngine.Random.Range(0,3);
		if(random != 0){
			Destroy(gameObject);
		}
    }

    // Update is called once per frame
    void Update()
    {
        if (!manualSpawner)
        {
            if (!isSpawn)
            {
                UpdateTimer();
            }
        }
    }

    void UpdateTimer()
    {
        if (respawnTimer > 0)
            respawnTimer -= Time.deltaTime;
        else
            SpawnItem();
    }

    public void SpawnItem()
    {
        isSpawn = true;
        itemModel.SetActive(true);
    }

    public void UnSpawnItem()
    {
        //start timer to respawn item
        respawnTimer = timeToRespawn;

        isSpawn = false;
        itemModel.SetActive(false);
    }
}
