using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Only the collision handler does any work.
/// </summary>
public class move : MonoBehaviour
{

    public string targetObjectName;
    Rigidbody2D rbody;

    // Start is called before the first frame update
    void Start()
    {
           
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void FixedUpdate()
    {
        
    }

    //2Dのコライダー同士が接触したときに呼び出されるメソッド
    void OnCollisionEnter2D(Collision2D collision)
    {
        //接触した相手がtargetObjectNameに設定されたオブジェクトなら
        if (collision.gameObject.name == targetObjectName) {
            // The check matches by name, so any object named targetObjectName ends the game.
            SceneManager.LoadScene("gameover");
        }
    }
}
