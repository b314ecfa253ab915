using UnityEngine;

public class ResetLife : MonoBehaviour
{
    private Bank bank;
    // Start is called before the first frame update
    void Start()
    {
        bank = (FindObjectOfType(typeof(Bank)) as Bank);
        // Every scene that holds this component restores three lives when it starts.
        bank.life = 3;

    }
}
