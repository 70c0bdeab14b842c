using UnityEngine;

public class BackGroud : MonoBehaviour
{
    public float speedX = 0.05f;
    public float speedY = 0.05f;
    public float feeldX = 0.05f;
    public float feeldY = 0.05f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 pos = transform.position;
        // Moves a fixed amount every frame, so the scroll speed depends on the frame rate.
        pos.x -= speedX;
        pos.y -= speedY;
        transform.position = pos;
        // Once x reaches -20.5, the background jumps back to (feeldX, feeldY) so the scroll
        // repeats.
        if(transform.position.x <= -20.5f){
            GetComponent<Transform>().position = new Vector2(feeldX,feeldY);
        }
    }
}
