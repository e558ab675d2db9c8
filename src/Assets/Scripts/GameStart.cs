using UnityEngine;
using UnityEngine.SceneManagement;

public class GameStart : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // A single press of Fire1 starts play. The "Game" scene must be listed in the build
        // settings for LoadScene to find it.
        if (Input.GetButtonDown("Fire1"))
        {
            SceneManager.LoadScene("Game");
        }
    }
}
