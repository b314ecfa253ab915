/*
 * Tags tofu balls; WinCondition counts these components every frame.
 */
using UnityEngine;

public class tofuBallLineGameController : MonoBehaviour
{
    public float yDestroy;
    
    void Update()
    {
    }
}
