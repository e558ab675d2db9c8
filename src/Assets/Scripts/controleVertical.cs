/*
 * Moves the player by input each frame, clamps its height between minheight and maxheight, and
 * shows scoore on a TextMesh that other scripts raise through addscoore or directly.
 */
using UnityEngine;
using UnityEngine.Audio;


public class controleVertical : MonoBehaviour
{


    public GameObject player;
    public float maxheight;
    public float minheight;
    public float speedY;
    public float speedX;
    public int scoore;
    public TextMesh points;


    void Start(){
    }
    
    void Update()
    {
        float speedMoveY = Input.GetAxis("Vertical") * speedY;
        float speedMoveX = Input.GetAxis("Horizontal") * speedX;
        // Axis values run from -1 to 1, so each frame moves the player at most speedX and speedY
        // units.
        player.transform.Translate(speedMoveX, speedMoveY, 0);

        // VERIFICAÇÃO DE LIMITE VERTICAL NA TELA DO CELULAR 
        Vector3 pos = player.transform.position;
        if (pos.y > maxheight)
        {
            player.transform.position = new Vector3(pos.x, maxheight, pos.z);
        }
        if (player.transform.position.y < minheight)
        {
            player.transform.position = new Vector3(pos.x, minheight, pos.z);
        }

        points.text = scoore.ToString();
    }
    public void addscoore()
    {
        scoore++;
    }
}
