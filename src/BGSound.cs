/*
 * Keeps one persistent holder of three audio sources (background, button and play area) alive
 * across scene loads, with a play call and a stop call for each source.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BGSound : MonoBehaviour
{
    private static BGSound instance = null;
    public static BGSound Instance
    {
        get { return instance; }
    }

    public AudioSource BackGroundSound;
    public AudioSource BTSound;
    public AudioSource Playarea;


    void Awake()
    {

        // A copy that arrives with a later scene destroys itself and returns before reaching
        // DontDestroyOnLoad, so the first instance keeps playing.
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        else
        {
            instance = this;
        }
        DontDestroyOnLoad(this.gameObject);
    }

    void Start()
    {
    }




    public void bgPlay()
    {
        BackGroundSound.Play();
    }

    public void bgStop()
    {

        BackGroundSound.Stop();
    }

    public void playAreaPlay()
    {
        Playarea.Play();
    }

    public void playAreaStop()
    {
        Playarea.Stop();

    }

    public void BTEffect()
    {
        BTSound.Play();
    }

    public void BTStop()
    {
        BTSound.Stop();
    }

}
