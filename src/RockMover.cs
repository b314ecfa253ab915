using UnityEngine;

public class RockMover : MonoBehaviour
{
	 public float speed = 1;
	 private Bank bank;

	 // Use this for initialization
	 void Start ()
	 {
	 		bank = FindObjectOfType(typeof(Bank)) as Bank;
		 	// Speed becomes speed*(2 - speedDifficult/100); speed 1 at 50 gives 1.5.
		 	speed = speed + speed * (- bank.speedDifficult/100f + 1f);
 	 }

	 // Update is called once per frame
	 void Update ()
	 {
		 transform.position += Vector3.left * Time.deltaTime * speed;
	 }
}
