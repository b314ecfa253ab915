using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WinCondition : MonoBehaviour
{
   
    CubeGenerator cubeGenerator;
    public int count;
    private Bank bank;
    public tofuBallLineGameController[] tofuBall;

    private SoundController soundController;
    public Animator animator;
   
    // Start is called before the first frame update
    void Start()
    {
        cubeGenerator =(FindObjectOfType(typeof(CubeGenerator)) as CubeGenerator);
        bank = (FindObjectOfType(typeof(Bank)) as Bank);
        soundController = (FindObjectOfType(typeof(SoundController)) as SoundController);
    
    }
    // Update is called once per frame
    void Update()
    {
        // Searches the whole scene every frame. When no tofu balls are left, the result is a loss.
        tofuBall = FindObjectsOfType(typeof(tofuBallLineGameController)) as tofuBallLineGameController[];
        if (tofuBall.Length == 0)
        {
            bank.win = false;
            bank.onPlay = false;
        }
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "tofuBall")
        {   
            Debug.Log("Le tofu est rentrer en collision");
            Debug.Log(count);
            // Each ball is eaten with a jaw snap. The one that makes count 3 also falls through to
            // the win branch below in the same call. A ball that comes after the win scores nothing.
            if (count < 3)
            {
                StartCoroutine(AnimationManger());
                
                Debug.Log("Le score est inférieur à 3");
                
                animator.SetBool("Fermer", true);
                soundController.PlaySound(soundController.monsterEater);
                count++;
                Destroy(collision.gameObject);
            }
            if (count == 3 && bank.onPlay)
            {
                Debug.Log("Le score est égale à 3");
                soundController.PlaySound(soundController.monsterEater);
                // Winning this minigame is worth 10 points.
                bank.score += 10;
                Destroy(collision.gameObject);
                bank.win = true;
                bank.onPlay = false;
            }

        }
    }

    /// <summary>
    /// Closes the jaw for a quarter of a second, then opens it again.
    /// </summary>
    private IEnumerator AnimationManger()
    {
        animator.SetBool("Fermer", true);
        yield return new WaitForSeconds(.25f);
        animator.SetBool("Fermer", false);
    }
}
