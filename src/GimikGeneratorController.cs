/*
 * Every spawnObstacleTime seconds, creates a randomly chosen prefab from enemyPrefabs at this
 * position, moved right by a random distance.
 */
using UnityEngine;

public class GimikGeneratorController : MonoBehaviour
{
    public float spawnObstacleTime = 1.5f;
    public float spawnRandomMaxlength = 3f;

    public GameObject[] enemyPrefabs;

    
    private float time = 0f;
    
    

    private void Update()
    {
        time += Time.deltaTime;

        if (spawnObstacleTime < time)
        {
            // The int overload excludes the max, so index runs from 0 to Length-1.
            int index = Random.Range(0,enemyPrefabs.Length);

            Vector3 offset = Vector3.zero;
            // The float overload includes both ends, for example 0 to 3 with the defaults.
            offset.x = Random.Range(0f,spawnRandomMaxlength);

            Instantiate(enemyPrefabs[index], transform.position + offset, Quaternion.identity);

            time = 0f;
        }

      
    }
}
