/*
 * Shows the panel for Bank's current level, waits time seconds, then loads the scene "Minigame"
 * plus that level, so level 2 loads Minigame2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class transitionManager : MonoBehaviour
{
    public GameObject[ ] paneau;
    private Bank bank;
    public float time;

    private void Start()
    {
        bank = (FindObjectOfType(typeof(Bank)) as Bank);
        paneau[bank.level].active = true;
        StartCoroutine(Couldown());
        
    }

    private IEnumerator Couldown()
    {
        yield return new WaitForSeconds(time);
        SceneManager.LoadScene("Minigame" + bank.level);
    }
}
