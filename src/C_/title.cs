using UnityEngine;
using UnityEngine.SceneManagement;


public class title : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
            {
            Debug.Log("gameStart");
            // Any left click starts the game; "SampleScene" must be in the build's scene list.
            SceneManager.LoadScene("SampleScene");
        }
    }
}
