using UnityEngine;

public class moveEnemy : MonoBehaviour
{
    // Start is called before the first frame update
    private Rigidbody2D rbody;
    public float move_speed;
    void Start()
    {
        //Rigidbody2Dを取得する
        rbody = GetComponent<Rigidbody2D>();
                rbody.gravityScale = 0;
        rbody.constraints  = RigidbodyConstraints2D.FreezeRotation;
        
    }

    // Update is called once per frame
    void Update()
    {
       
    }
    void FixedUpdate() {
     // Velocity is reapplied every physics step, so horizontal speed stays constant and vertical
     // speed stays zero.
     rbody.velocity = new Vector2(move_speed, 0);
    }
     
    private void OnCollisionEnter2D(Collision2D collision)
 {

     // Any collision, including floor contact, reverses the direction.
     move_speed = -move_speed;
     //flipX = trueですなわち左向き
     GetComponent<SpriteRenderer>().flipX = move_speed < 0;

 }
}
