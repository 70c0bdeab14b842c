using UnityEngine;

public class CreateEnemy : MonoBehaviour
{
    public float timeOut = 1000;
    private float timeElapsed = 1;
    public GameObject newPrefab;
    GameObject newGameObject;
    // Start is called before the first frame update
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
        timeElapsed ++;
        // The test is an exact equality, so timeOut must be a whole number that the counter
        // reaches by counting up.
        if(timeElapsed == timeOut){
            Instantiate(newPrefab,new Vector3(Random.Range(0f,5f),Random.Range(5f,10f),Random.Range(0f,5f)),Quaternion.identity);
            timeElapsed = 0;
            // The spawn gap shrinks by 50 frames each time: 1000, 950, ..., 50, then 0, which is
            // clamped to 3.
            timeOut = timeOut - 50f;
            if(timeOut < 50f){
                timeOut = 3;
            }
        }

    }
}
