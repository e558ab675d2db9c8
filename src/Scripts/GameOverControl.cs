using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOverControl : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Any Fire1 press on this screen goes back to the "GameStart" scene.
        if (Input.GetButtonDown("Fire1"))
        {
            SceneManager.LoadScene("GameStart");
        }
    }
}
