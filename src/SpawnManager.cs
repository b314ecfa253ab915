/*
 * Keeps tofus spawning while NbTofu is below NbMaxTofu. ZoneAttackGestion lowers NbTofu as tofus
 * are killed, so the spawner refills.
 */
using UnityEngine;

public class SpawnManager : MonoBehaviour
{
    public GameObject Tofu;
    public int NbMaxTofu = 10;
    public int NbTofu;
    public static bool spawnAlllowed;
    public float divergenceNb;
    

    
    // Update is called once per frame
    void Update()
    {
        if (NbTofu < NbMaxTofu)
        {
            spawnAlllowed = true;
            
            SpawnATofu();
         
        }
        else
        {
            spawnAlllowed = false;
            
        }
    }

    void SpawnATofu()
    {
        // GetComponentInChildren returns this object's own Transform, and enumerating it visits
        // each direct child. So one tofu spawns per child per call, and NbTofu can go past the
        // cap.
        foreach (Transform child in GetComponentInChildren<Transform>())
        {
            var tofuPosition = new Vector3(transform.position.x + Random.Range(-divergenceNb, divergenceNb), transform.position.y , transform.position.z);
            Instantiate(Tofu, tofuPosition, child.transform.rotation);
            NbTofu += 1;
        }
    }

}
