/*
 * Places random obstacles at random child spawn points. A batch goes ahead of the monster at
 * Start, then one more each time the monster travels another distance.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SpawnerScript : MonoBehaviour
{
    private MonsterController monster;
    public float distance;
    public GameObject[] obstacles;
    private List<Transform> spawnPoints;
    private float monsterPositionBase;
    private float monsterDistanceCount;
    int count = 0;


    private void Awake()
    {
        monster = (FindObjectOfType(typeof(MonsterController)) as MonsterController);
        spawnPoints = GetComponentsInChildren<Transform>().ToList();
        spawnPoints.Remove(this.transform);

        monsterPositionBase = monster.transform.position.x;
        // Spawn points are children, so moving the spawner moves them too.
        transform.position = Vector3.zero;
    }

    private void Start()
    {
        int countForPlatformSpawn = 2;
        while (transform.position.x<20)
        {
            // With distance 4 the spawner moves to 12, 18 and 24, spawning at each, and is then
            // pinned at x 20.
            transform.position = new Vector3(distance * countForPlatformSpawn + countForPlatformSpawn*2,0,0);
            SpawnObject();
            countForPlatformSpawn++;
        }
        if (transform.position.x >= 20)
        {
            transform.position = new Vector3(20, 0, 0);
        }
    }
    void Update()
    {
        SpawnObjectEachDistance(distance);
    }

    void SpawnObjectEachDistance(float dst)
    {
        // This is the distance past the last spawn mark. With base 0, distance 4, count 1 and the
        // monster at 8, it gives 4, so one obstacle spawns and count becomes 2.
        monsterDistanceCount = monster.transform.position.x - dst * count - monsterPositionBase;
        if (monsterDistanceCount >= dst)
        {
            SpawnObject();
            count++;
        }
    }

    private void SpawnObject()
    {
        int rand = Random.Range(0, spawnPoints.Count);
        Instantiate(obstacles[Random.Range(0, obstacles.Length)], spawnPoints[rand].position, spawnPoints[rand].rotation);
    }
}
