/*
 * Patrols by walking along its local right. It turns around wherever a downward ray of length
 * distance from groundDetection finds no collider, such as at a ledge.
 */
using UnityEngine;

public class Move : MonoBehaviour
{
    public float speed;
    public float distance;
    public Transform groundDetection;
    private bool movingRight = true;

    void Start()
    {
        
    }

    void Update()
    {
        transform.Translate(Vector2.right * speed * Time.deltaTime);
        RaycastHit2D ground = Physics2D.Raycast(groundDetection.position, Vector2.down, distance);

        if (!ground.collider)
        {
            if (movingRight)
            {
                // Rotating 180 degrees about y reverses the local right that Translate moves
                // along.
                transform.eulerAngles = new Vector3(0, -180, 0);
                movingRight = false;
            }
            else
            {
                transform.eulerAngles = new Vector3(0, 0, 0);
                movingRight = true;
            }
        }
    }
}
