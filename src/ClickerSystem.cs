using UnityEngine;
using UnityEngine.UI;

public class ClickerSystem : MonoBehaviour
{
    public GameObject Tofu;
    public GameObject ZoneCollision;

    public Text countText;

    public int count;

    // Start is called before the first frame update

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The counter only ever grows here, one step per left-button press.
        countText.text = "Coups: " + count;
        if (Input.GetMouseButtonDown(0))
        {
            count += 1;
        }
    }
}
