/*
 * Persistent singleton that plays one-shot clips. Each PlaySound call adds its own AudioSource, so
 * clips can overlap, and removes that source after the clip's length. It also plays the game over
 * clip on entering the GameOver scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundController : MonoBehaviour
{
    public AudioClip button;
    public AudioClip coupAli;
    public AudioClip ecrabouillement;
    public AudioClip gameOver;
    public AudioClip monsterEater;
    public AudioClip loseLife;
    public AudioClip swipe;
    public AudioClip win;
    bool gameOvertester;

    public static SoundController _instanceSound;

    public static SoundController InstanceSound
    {
        get
        {
            if (_instanceSound == null)
            {
                _instanceSound = FindObjectOfType<SoundController>();
                if (_instanceSound == null)
                {
                    _instanceSound = new GameObject("SoundObject").AddComponent<SoundController>();
                }
            }
            return _instanceSound;
        }
    }

    private void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        // A duplicate brought in by a new scene destroys itself, so the first instance is kept.
        if (_instanceSound != null && _instanceSound != this)
        {
            Destroy(this.gameObject);
        }
        else
        {
            _instanceSound = this;
            DontDestroyOnLoad(this.gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {

        if (SceneManager.GetActiveScene().name == "GameOver")
        {
            // gameOvertester is never cleared here, so the clip plays only on the first visit to
            // GameOver in this object's lifetime.
            if (gameOvertester ==false)
            {
                gameOvertester = true;
                PlaySound(gameOver);
            }
            
        }
    }
    public void PlaySound(AudioClip sound)
    {
        AudioSource audio = gameObject.AddComponent<AudioSource>();
        audio.clip = sound;
        audio.Play();
        // Removes only the AudioSource component, not the game object, once the clip has had time
        // to finish.
        Destroy(audio, sound.length);
    }

    public void ButtonSound()
    {
        PlaySound(button);
    }

    public void GameOverSound()
    {
        PlaySound(gameOver);
    }
}
