using UnityEngine;

public class esferaBehavior : MonoBehaviour
{
    public float speed;
    public GameObject esfera;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Positive speed moves right and negative moves left, in units per second.
        transform.position += new Vector3(speed, 0, 0) * Time.deltaTime;
    }
}
