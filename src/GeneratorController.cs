/*
 * Spawns a copy of bgPrefabs at this object's position once more than spawnObstacleTime seconds
 * have built up.
 */
using UnityEngine;

public class GeneratorController : MonoBehaviour
{
    
    public float spawnObstacleTime = 4f;
    public GameObject bgPrefabs;


    private float bgMoveTime = 0f;




    private void Update()
    {
        // BG迴圈生成

        bgMoveTime += Time.deltaTime;

        if (spawnObstacleTime < bgMoveTime)
        {
            Instantiate(bgPrefabs, transform.position, Quaternion.identity);
            // Setting the timer to zero rather than subtracting drops any overshoot, so each
            // interval runs slightly past spawnObstacleTime.
            bgMoveTime = 0f;
        }
    }

    private void SpawnObstacle()
    {
        
    }

}
