/*
 * Spawns a copy of the parati prefab at this object's position on a repeating timer.
 */
using UnityEngine;

public class ParatiSpawner : MonoBehaviour
{

    [SerializeField]
    private GameObject parati;
    /// <summary>
    /// This counts down by frame time, so the first spawn comes 3 seconds after start. After each
    /// spawn it resets to exactly 3, dropping any overshoot.
    /// </summary>
    private float      spawnTimer = 3f;
    
    private void Update()
    {
      
        spawnTimer -= Time.deltaTime;
        
        if (spawnTimer <= 0)
        {
            Instantiate(parati, transform.position, Quaternion.identity);
            spawnTimer = 3f;

        }
         
    }
}
