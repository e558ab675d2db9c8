/*
 * Builds a pool of maxEnemy inactive enemies at start. Each time the timer passes rateSpawn
 * seconds, it activates the first inactive one at the spawner's x, at either minheight or
 * maxheight. enemyBehavior deactivates enemies, which returns them to the pool.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpawnEnemy : MonoBehaviour
{

    public float maxheight;
    public float minheight;

    public float rateSpawn;
    private float currentRateSpawn;

    public int maxEnemy;

    public GameObject prefab;
    public List<GameObject> enemy;

    private float randPosition;



    // Start is called before the first frame update
    void Start()
    {
        for(int i = 0; i < maxEnemy; i++){
            GameObject go = Instantiate(prefab);
            enemy.Add(go);
            go.SetActive(false);
        }

    }

    // Update is called once per frame
    void Update()
    {
        currentRateSpawn += Time.deltaTime;
        if (currentRateSpawn > rateSpawn)
        {
            currentRateSpawn = 0;
            Spawn();
        }

    }

    private void Spawn()
    {
        // Integer Random.Range excludes the top, so this gives 0 to 8. Values 0 to 4 pick
        // minheight, so the low lane wins 5 times in 9.
        float rand = Random.Range(0, 9);
        if (rand < 5)
        {
            randPosition = minheight;
        }else
        {
            randPosition = maxheight;
        }

        GameObject go = null;
        for(int i = 0; i < maxEnemy; i++){
            if(!enemy[i].activeSelf){
                go = enemy[i];
                break;
            }
        }

        // When every pooled enemy is already active, this spawn is skipped.
        if(go != null){
            go.transform.position = new Vector3(transform.position.x, randPosition, transform.position.z);
            go.SetActive(true);
        }
    }


}
