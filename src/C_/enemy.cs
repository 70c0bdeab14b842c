using UnityEngine;

public class enemy : MonoBehaviour
{
   //移動速度
    public float move_speed;
    public string targetObjectName; 
    GameObject PlayerObject;

    Rigidbody2D rbody;
    // Start is called before the first frame update
    void Start()
    {
        //移動対象を取得する
        PlayerObject = GameObject.Find(targetObjectName);
        //Rigidbody2Dを取得する
        rbody = GetComponent<Rigidbody2D>();
        // With no gravity and no rotation, only the velocity set below moves the enemy.
        rbody.gravityScale = 0;
        rbody.constraints  = RigidbodyConstraints2D.FreezeRotation;
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 PlayerPosition = PlayerObject.transform.position;

        // Normalizing keeps the speed at move_speed whatever the distance to the player.
        Vector3 diff = (PlayerPosition - transform.position).normalized;
         
         //Rigidbody2D速度指定してあげる
        float x = diff.x * move_speed;
         
         float y = diff.y * move_speed;
         
         rbody.velocity = new Vector2(x, y);
        //flipX = trueですなわち左向き
         GetComponent<SpriteRenderer>().flipX = x < 0;
    }
}
