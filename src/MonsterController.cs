using UnityEngine;

public class MonsterController : MonoBehaviour
{
    public float speed;
    public Transform[] waypoints;
    private int waypointValue = 1;
    Vector3 deplacement = Vector3.up;
    private Bank bank;
    private SoundController soundController;

    // Start is called before the first frame update
    void Start()
    {
        
        bank = (FindObjectOfType(typeof(Bank)) as Bank);
        soundController = (FindObjectOfType(typeof(SoundController)) as SoundController);
        // A speedDifficult below 100 speeds the monster up: at 90, a speed of 5 becomes 5 + 5 ×
        // 0.1 = 5.5.
        speed = speed + (speed * (-bank.speedDifficult/100+1));
        
    }

    // Update is called once per frame
    void Update()
    {
        // A l'aide de la souris gérer l'envoie pour le monstre
        // Releasing the left button moves one waypoint up the list and the right button one down.
        // The monster starts at index 1.
        if (Input.GetMouseButtonUp(0))
        {
            waypointValue += 1;
            soundController.PlaySound(soundController.swipe);
        }

        if (Input.GetMouseButtonUp(1))
        {
            waypointValue -= 1;
            soundController.PlaySound(soundController.swipe);
        }
        waypointValue = Mathf.Clamp(waypointValue, 0, 2);

        // The monster moves along x at a constant speed. Its y snaps to the chosen waypoint.
        transform.position = new Vector3(transform.position.x+speed*Time.deltaTime, waypoints[waypointValue].position.y, 0);
    }

    private void OnTriggerEnter(Collider other)
    {
        // Touching the goal wins. Any other trigger is a loss.
        if(other.tag == "Goal")
        {
            soundController.PlaySound(soundController.ecrabouillement);
            Win();
         }
        else
        {
            Debug.Log(other);
            FindObjectOfType<GameManager>().Loose();
        }

    }

    public void Win()
    {
        // Reaching the goal is worth 5 points.
        bank.score += 5;
        bank.win = true;
        bank.onPlay = false;
    }
}
