/*
 * On a left click whose raycast hits a collider named like this object, plays se1 once and
 * disables the circle collider so later clicks miss it.
 */
using UnityEngine;

public class mouse : MonoBehaviour
{
    public AudioClip se1;
    AudioSource audioSource;

    // Start is called before the first frame update
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        //左クリックされたとき
        if (Input.GetMouseButtonDown(0))
        {
            
RaycastHit2D hit2D =
                    Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

                // マウスがあたっているオブジェクトが自分であれば
                if (hit2D && hit2D.collider.gameObject.name == gameObject.name)
                {
             
                 audioSource.PlayOneShot(se1);    // ダメージを受けたときのSEの再生
                    Debug.Log("se1 start");
                  CircleCollider2D myCollider = GetComponent<CircleCollider2D>();
                 myCollider.enabled = false;
        }
                }
    }

        void OnMouseDown()
        {
        }
}
