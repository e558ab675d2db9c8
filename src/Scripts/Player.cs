using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UIElements;

public class Player : MonoBehaviour
{
    private int totalesferas;

    private controleVertical player;

    private bool passou;
    // Start is called before the first frame update
    void Start()
    {
        // Takes the first controleVertical found. The score calls below need one to exist in the
        // scene.
        player = FindObjectOfType(typeof(controleVertical)) as controleVertical;
        position();
    }

    void position()
    {
        transform.position = new Vector3(-2.16f, 0f, 0f); //POSIÇÃO DO PLAYER NA CENA
    }

    // Update is called once per frame
    void Update()
    {
        

    }

    private void OnCollisionEnter2D(Collision2D collision) //COLETA DE OBJETO
    {      
        
       
        // Each sphere gives 11 points: 1 from addscoore plus 10 added here.
        if(collision.gameObject.tag == "esfera")
        {
          player.addscoore();
          player.scoore += 10;
          Destroy(collision.gameObject);  //DESTRUIR OBJETO DENTRO DO PLAYER
        }

    }


    /// <summary>
    /// Any trigger contact ends the run, whatever its tag.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {
        SceneManager.LoadScene("GameOver");
    }
   
}
