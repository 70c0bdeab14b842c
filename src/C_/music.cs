using UnityEngine;

public class music : MonoBehaviour
{
    public AudioClip bgm;
    AudioSource audioSource;
    // Start is called before the first frame update
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        // BGMの再生
            audioSource.PlayOneShot(bgm);
            Debug.Log("bgm start");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
