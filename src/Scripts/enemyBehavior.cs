/*
 * Moves a pooled enemy left, sets its speed and the spawner's rate from the player's score,
 * deactivates it off screen for reuse, and scores once when it passes the player.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class enemyBehavior : MonoBehaviour
{
    public float speed;
    public GameObject enemy;

    private controleVertical player;

    private bool passou;

    private SpawnEnemy spawn;

    // Start is called before the first frame update
    void Start()
    {
        player = FindObjectOfType(typeof(controleVertical)) as controleVertical;

        spawn = FindObjectOfType(typeof(SpawnEnemy)) as SpawnEnemy;

    }

    void OnEnable() {
        // Resetting here lets a reused enemy award its point again.
        passou = false;
    }
    
    // Update is called once per frame
    void Update()
    {
        // Checked highest first. Below 20, speed and rate keep their set values, and every enemy
        // writes the same spawn rate.
        if(player.scoore >= 100){
            speed = -12;
            spawn.rateSpawn = 0.8f;
        }else if (player.scoore >= 50)
        {
            speed = -10;
            spawn.rateSpawn = 1;
        }else if (player.scoore >= 20)
        {
            speed = -8;
            spawn.rateSpawn = 1.3f;
        }

        transform.position += new Vector3(speed, 0, 0) * Time.deltaTime;

        if(transform.position.x < -10.91f){
            enemy.SetActive(false);
        }

        if(transform.position.x < player.transform.position.x && !passou){
            player.addscoore();
            passou = true;
            GetComponent<AudioSource>().Play();
            Debug.Log(player.scoore);
        }
    }
}
