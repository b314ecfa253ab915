/*
 * Runs one scene's countdown and, in LifeScene, the life display and routing. A coroutine counts
 * whole seconds. In a minigame, reaching the limit reports a loss to Bank; in LifeScene it moves
 * on to Transition, or to GameOver when no lives remain. Hearts and labels are refreshed from Bank
 * every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public int timeMinutesMax;
    public int timeSecondsMax;

    private int timeSeconds;

    private float timeCumul;

    public Text lifeTxt;
    public Text scoreTxt;
    public Text levelTxt;

    public Image[] Heart;
    public Image[] HeartDead;

    private Bank bank;

    void Start()
    {
        StartCoroutine("CalculateTime");
        bank = (FindObjectOfType(typeof(Bank)) as Bank);
        if (SceneManager.GetActiveScene().name != "LifeScene")
        {
            // The minigame limit is scaled by difficulty, so 0 min 20 s at speedDifficult 80 gives
            // 16 s. LifeScene keeps the plain limit.
            timeCumul = (timeMinutesMax * 60 + timeSecondsMax) * bank.speedDifficult / 100;
        }
        else
        {
            timeCumul = (timeMinutesMax * 60 + timeSecondsMax);
        }
        
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 mousePos = Input.mousePosition;
            Ray ray = Camera.main.ScreenPointToRay(mousePos);
            // Uses 3D physics, so only 3D colliders are hit; the hit name is only logged.
            if (Physics.Raycast(ray, out RaycastHit hit))
            {
                if (hit.collider != null)
                {
                    Debug.Log(hit.collider.name);
                }
            }
        }

        if (timeSeconds >= timeCumul)
        {
            if (SceneManager.GetActiveScene().name != "LifeScene")
            {
                // Loose only sets Bank flags; Bank's Update then loads LifeScene.
                Loose();
            }


        }
        if (timeSeconds >= timeCumul)
        {
            if (SceneManager.GetActiveScene().name == "LifeScene")
            {
                if (bank.life > 0)
                {
                    // Levels 3 and above are reset to 0 before the transition, so
                    // transitionManager picks a panel between 0 and 2.
                    if (bank.level < 3)
                    {
                        SceneManager.LoadScene("Transition");
                    }
                    else
                    {
                        bank.level = 0;
                        SceneManager.LoadScene("Transition");
                    }
                }
                else
                {
                    SceneManager.LoadScene("GameOver");
                }

            }

        }
        if (SceneManager.GetActiveScene().name == "LifeScene")
        {
            lifeTxt.text = "Life: " + bank.life;
            scoreTxt.text = "Score: " + bank.score;
            levelTxt.text = "Level: " + bank.levelCount;

            // Shows one live heart per life, up to three. Any other value, such as 4, shows all
            // three.
            if (bank.life == 0)
            {
                for (int i = 0; i < 3; i++)
                {
                    setHeart(i, false);
                }
            }
            else if (bank.life == 1)
            {
                for (int i = 1; i < 3; i++)
                {
                    setHeart(i, false);
                }
                setHeart(0, true);
            }
            else if (bank.life == 2)
            {
                for (int i = 0; i < 2; i++)
                {
                    setHeart(i, true);
                }
                setHeart(2, false);
            }
            else
            {
                for (int i = 0; i < 3; i++)
                {
                    setHeart(i, true);
                }
            }

        }
    }

    /// <summary>
    /// Swaps the live and dead image for slot id. Both arrays need at least three entries, since
    /// ids up to 2 are used.
    /// </summary>
    void setHeart(int id, bool active)
    {
        if (active)
        {
            Heart[id].gameObject.SetActive(true);
            HeartDead[id].gameObject.SetActive(false);
        }
        else
        {
            Heart[id].gameObject.SetActive(false);
            HeartDead[id].gameObject.SetActive(true);
        }
    }

    private IEnumerator CalculateTime()
    {
        // Counts whole seconds of scaled time by restarting itself after each one-second wait.
        yield return new WaitForSeconds(1);
        timeSeconds += 1;
        StartCoroutine("CalculateTime");
    }

    public void Loose()
    {
        bank.win = false;
        bank.onPlay = false;
    }
}
