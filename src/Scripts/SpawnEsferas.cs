/*
 * Pools maxEsfera spheres that are created inactive at start. Each time the timer exceeds
 * rateSpawn seconds, it activates the first inactive one at the spawner's x and a height of
 * minheight or maxheight.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpawnEsferas : MonoBehaviour
{

    public float maxheight;
    public float minheight;

    public float rateSpawn;
    private float currentRateSpawn;

    public int maxEsfera;

    public GameObject prefab;
    public List<GameObject> esfera;

    private float randPosition;



    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < maxEsfera; i++)
        {
            GameObject go = Instantiate(prefab);
            esfera.Add(go);
            go.SetActive(false);
        }

    }

    // Update is called once per frame
    void Update()
    {
        // The timer restarts at zero after a spawn, so leftover time beyond rateSpawn is dropped.
        currentRateSpawn += Time.deltaTime;
        if (currentRateSpawn > rateSpawn)
        {
            currentRateSpawn = 0;
            Spawn();
        }

    }

    private void Spawn()
    {
        // Integer Random.Range returns 0 to 8. Values 0 to 4 choose minheight and 5 to 8 choose
        // maxheight, so the low lane is picked 5 times in 9.
        float rand = Random.Range(0, 9);
        if (rand < 5)
        {
            randPosition = minheight;
        }
        else
        {
            randPosition = maxheight;
        }

        GameObject go = null;
        for (int i = 0; i < maxEsfera; i++)
        {
            if (!esfera[i].activeSelf)
            {
                go = esfera[i];
                break;
            }
        }

        // If no pooled sphere is inactive, nothing spawns this time.
        if (go != null)
        {
            go.transform.position = new Vector3(transform.position.x, randPosition, transform.position.z);
            go.SetActive(true);
        }
    }


}
