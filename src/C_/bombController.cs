/*
 * Makes this object a click target. A left click that ray-hits a collider with this object's name
 * plays a sound, turns off its circle collider and starts a frame-counted explosion that swaps
 * sprites and then hides the object. Touching the object named targetObjectName loads the gameover
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class bombController : MonoBehaviour
{
    public Sprite defaultImage;
    public Sprite explodeImage01;
    public Sprite explodeImage02;
    private SpriteRenderer sr;
    public AudioClip se1;
     AudioSource audioSource;
    private int imageChangeFlg;

    public string targetObjectName;
    // Start is called before the first frame update
    void Start()
    {
        sr = gameObject.GetComponent<SpriteRenderer>();
        audioSource = GetComponent<AudioSource>();
        imageChangeFlg = 0;
    }

    // Update is called once per frame
    void Update()
    {
            if (Input.GetMouseButtonDown(0))
            {
                // A zero-length ray from the clicked world point returns the collider under the
                // cursor, if any.
                RaycastHit2D hit2D =
                    Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

                // マウスがあたっているオブジェクトが自分であれば
                if (hit2D && hit2D.collider.gameObject.name == this.name)
                {
                    // Matching is by name, so a click on any same-named object triggers this one
                    // too.
                    imageChangeFlg = 1;

                    audioSource.PlayOneShot(se1);    // ダメージを受けたときのSEの再生
                    Debug.Log("se1 start");
                  CircleCollider2D myCollider = GetComponent<CircleCollider2D>();
                 // With the collider off, raycasts no longer hit it, so later clicks cannot reset
                 // the counter to 1.
                 myCollider.enabled = false;
                }
            }

        // 爆発アニメーション
            if (imageChangeFlg > 0)
            {
                // The counter runs from 2 to 20 showing explodeImage01, then from 21 to 40 showing
                // explodeImage02, and at 41 the object is hidden.
                imageChangeFlg++;

                if (imageChangeFlg > 40)
                {
                    gameObject.SetActive(false);
                    imageChangeFlg = 0;
                }
                else if (imageChangeFlg > 20)
                {
                    sr.sprite = explodeImage02;
                }
                else
                {
                    sr.sprite = explodeImage01;
                }
            }

    }
         //2Dのコライダー同士が接触したときに呼び出されるメソッド
    void OnCollisionEnter2D(Collision2D collision)
    {
        //接触した相手がtargetObjectNameに設定されたオブジェクトなら
        if (collision.gameObject.name == targetObjectName) {
            Debug.Log("gameover");
            SceneManager.LoadScene("gameover");
        }
    }
}
