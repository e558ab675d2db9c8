using UnityEngine;

public class Esfera : MonoBehaviour
{
    public AudioClip clip;

    private float timeVida;
    public float tempoMaximoVida;


    // Start is called before the first frame update
    void Start()
    {
        timeVida = 0;
    }

    // Update is called once per frame
    void Update()
    {
        timeVida += Time.deltaTime;
        // With tempoMaximoVida at zero or below, the object is destroyed on its first Update.
        if(timeVida >= tempoMaximoVida){
            Destroy(gameObject);
            timeVida = 0;
        }
    }
}
