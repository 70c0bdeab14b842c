using UnityEngine;
using UnityEngine.UI;

public class GameOverText : MonoBehaviour
{
    public Text overText;
    // Start is called before the first frame update
    void Start()
    {
      // The static score still holds the value from the play scene.
      overText.text = "移動距離: " + CountText.getScore() + "m";
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
