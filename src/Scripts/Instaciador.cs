using UnityEngine;
using UnityEngine.UIElements;

public class Instaciador : MonoBehaviour
{
    public GameObject[] objetos;
    public float maxDealy;
    public int valorMinimoRandom;
    public float velocidade = 5;
    public float instanciadorTime = 5;
    public float instanciadorDelay = 3;

    // Start is called before the first frame update
    void Start()
    {
        // Spawn is looked up by name, so renaming it stops spawning. The first call comes after
        // instanciadorTime seconds, then it repeats every instanciadorDelay seconds.
        InvokeRepeating("Spawn", instanciadorTime, instanciadorDelay);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void Spawn()
    {
        // The int overload excludes the upper bound, so id runs from valorMinimoRandom to
        // objetos.Length - 1.
        int id = Random.Range(valorMinimoRandom, objetos.Length);
        Instantiate(objetos[id], transform.position, objetos[id].transform.rotation);
    }
}
