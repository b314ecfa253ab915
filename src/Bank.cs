/*
 * Bank is a scene-persistent singleton holding the run's state: level index, levels played, score,
 * lives and a difficulty percentage. Minigame scripts end a round by setting win and clearing
 * onPlay. The next Update then plays a sound, advances the level and loads LifeScene, taking a
 * life on a loss. From LifeScene, GameManager routes to Transition or GameOver, and
 * transitionManager loads the minigame named after level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Bank : MonoBehaviour
{
    private SoundController soundController;
    /// <summary>
    /// Percentage that scales minigame timers and monster speed. Each time level wraps it drops by
    /// 10: going from 100 to 90 cuts a 30 s limit to 27 s and makes monsters 1.1 times faster.
    /// </summary>
    public float speedDifficult = 100;

    public int nbLevel;
    public int level;
    public int levelCount;
    public int score;
    public int life;

    public bool win;
    public bool onPlay;
    public static Bank _instance;

    public static Bank Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<Bank>();
                if (_instance == null)
                {
                    _instance = new GameObject("BankObject").AddComponent<Bank>();
                }
            }
            return _instance;
        }
    }

    private void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        speedDifficult = 100;
        // A second Bank that arrives with a newly loaded scene destroys itself, so the first one
        // keeps its state.
        if (_instance != null && _instance != this)
        {
            Destroy(this.gameObject);
        }
        else
        {
            _instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
    }
    private void Start()
    {
        soundController = (FindObjectOfType(typeof(SoundController)) as SoundController);
    }

    void Update()
    {        
        // onPlay is set back to true at once, so each round end is handled only once. With win
        // false in Menu or LifeScene, nothing else happens.
        if (onPlay == false)
        {
            onPlay = true;
            if (win == true)
            {
                soundController.PlaySound(soundController.win);
                levelCount++;
                // level runs from 0 up to nbLevel and then wraps, so nbLevel 2 gives 0, 1, 2, 0.
                if (level < nbLevel)
                {
                    level++;
                }
                else
                {
                    level = 0;
                    speedDifficult -= 10;
                }
                SceneManager.LoadScene("LifeScene");
                
            }
            else if (SceneManager.GetActiveScene().name != "Menu" && SceneManager.GetActiveScene().name != "LifeScene")
            {
                soundController.PlaySound(soundController.loseLife);
                levelCount++;
                if (level < nbLevel)
                {
                    level++;
                }
                else
                {
                    level = 0;
                    speedDifficult -= 10;
                }
                life--;
                SceneManager.LoadScene("LifeScene");
                
            }

        }
        
      
    }

    public void MenuPlayGame()
    {
        level = 0;
        levelCount = 0;
        score = 0;
        life = 3;
        speedDifficult = 100;
        SceneManager.LoadScene("LifeScene");
    }

    public void GameOverPlayGame()
    {
        SceneManager.LoadScene("Menu");
    }

    public void QuitGame()
    {
        Application.Quit();
    }


   
}
