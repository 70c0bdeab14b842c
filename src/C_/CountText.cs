/*
 * Adds one to a static score every 61 frames and shows it as a distance label.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountText : MonoBehaviour
{
    public static int score = 0;
    public Text scoreText;
    public void AddScore(){
    }
    public static int getScore(){
        return score;
    }
    int i = 0;
    void Start()
    {
        // Static, so it is zeroed here on each scene start.
        score = 0;
    }
    void Update()
    {
        i ++;
        if(i > 60){
        score ++;
        scoreText.text = "移動距離: " + score.ToString() + "m";
        i = 0;
        }
    }
}
