/*
 * Hammer zone for the tofu minigame. A click swings the hammer, tofus that enter the zone are
 * killed and counted, and a monster touching the zone loses the round. Kills lower SpawnManager's
 * NbTofu so more tofus spawn, and the win or loss is passed to Bank through win and onPlay.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZoneAttackGestion : MonoBehaviour
{
    private SpawnManager spawnManager;
    private SoundController soundController;
    public Animator animator;
    public int tofuForKill;
    public Text counter;
    private int tofuKillCount;
    private bool won;
    private Bank bank;
    public GameObject sang;

    
    

  
    void Start()
    {
        spawnManager = (FindObjectOfType(typeof(SpawnManager)) as SpawnManager);
        soundController = (FindObjectOfType(typeof(SoundController)) as SoundController);
        bank = (FindObjectOfType(typeof(Bank)) as Bank);
    }

    // Update is called once per frame
    void Update()
    {
        // The swing animation stays on while the button is down.
        if (Input.GetMouseButtonDown(0))
        {
                animator.SetBool("Frapper", true);
        }

        if (Input.GetMouseButtonUp(0))
        {
            animator.SetBool("Frapper", false);
        }
        // The game is won once tofuForKill tofus are destroyed, and the win is given only once. The
        // label reads, for example, "3 / 5".
        if (tofuKillCount >= tofuForKill && !won)
        {
            won = true;
            soundController.PlaySound(soundController.win);
            bank.win = true;
            bank.onPlay = false;
        }
        counter.text = tofuKillCount + " / " + tofuForKill;

    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "tofuBall")
        {
            // Spawns the blood effect 0.7 units below the tofu before destroying it.
            Instantiate(sang, collision.gameObject.transform.position + new Vector3(0,-0.7f,0), collision.gameObject.transform.rotation);
            Destroy(collision.gameObject);
            // Frees a spawn slot so SpawnManager refills up to NbMaxTofu.
            spawnManager.NbTofu -= 1;
            tofuKillCount += 1;
            soundController.PlaySound(soundController.ecrabouillement);
        }

        if(collision.gameObject.tag == "Monstre")
        {
            // A monster entering ends the round as a loss; won is not checked here.
            Destroy(collision.gameObject);
            soundController.PlaySound(soundController.coupAli);
            bank.win = false;
            bank.onPlay = false;
            
        }
    }
}
