/*
 * Keeps one music player alive across scene loads and plays tension1 or tension2, picked at
 * random, back to back. Start destroys later copies and starts the first clip; Update schedules
 * nextClip after the current clip's length and sets isCalled so it schedules once; nextClip swaps
 * the clip and clears isCalled so the next Update schedules again.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public AudioClip tension1;
    public AudioClip tension2;
    private AudioSource audioSource;
    private bool isCalled;
    private int randCount;


    /// <summary>
    /// Shared by every instance; the first one to run Start sets it, so later copies destroy
    /// themselves.
    /// </summary>
    static bool isExists = false;
    // Start is called before the first frame update
    void Start()
    {
        isCalled = false;

        if (!isExists)
        {
            DontDestroyOnLoad(gameObject);
            isExists = true;
        }
        else
        {
            Destroy(gameObject); 
        }

        // The integer overload of Random.Range excludes its upper bound, so randCount is 1 or 2,
        // each equally likely.
        randCount = Random.Range(1, 3);
        audioSource = GetComponent<AudioSource>();
        if (randCount == 1)
        {
            audioSource.clip = tension1;
            audioSource.Play();
        }
        else
        {
            audioSource.clip = tension2;
            audioSource.Play();
        }
        
    }

    // Update is called once per frame
    void Update()
    {

        if (!isCalled) //garip hack lazim
        {
            Invoke("nextClip", audioSource.clip.length);
            isCalled = true;
        }


    }

    public void nextClip()
    {
        audioSource.Stop();
        randCount = Random.Range(1, 3);
        if (randCount == 1)
        {
            audioSource.clip = tension1;
            audioSource.Play();
        }
        else
        {
            audioSource.clip = tension2;
            audioSource.Play();
        }
        audioSource.Play();
        isCalled = false;

    }
}
