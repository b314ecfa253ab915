/*
 * Keeps the animator's "Frapper" flag true while the left mouse button is held.
 */
using UnityEngine;

public class PlayerMarteau : MonoBehaviour
{
    public Animator animator;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
                animator.SetBool("Frapper", true);
        }

        if (Input.GetMouseButtonUp(0))
        {
            animator.SetBool("Frapper", false);
        }
    }
}
