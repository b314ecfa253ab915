using UnityEngine;

public class TofuController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Keeps x but puts the tofu at height 5.5 on the z = 0 plane.
        transform.position = new Vector3(transform.position.x, 5.5f, 0);
    }
}
