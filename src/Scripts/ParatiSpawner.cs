using UnityEngine;

public class ParatiSpawner : MonoBehaviour
{

    [SerializeField]
    private GameObject parati;
    private float      spawnRate = 3f;
    
    private void Update()
    {
      
        spawnRate -= Time.deltaTime;
        
        if (spawnRate <= 0)
        {
            Instantiate(parati, transform.position, Quaternion.identity);
            spawnRate = 3f;

        }
         
    }
}
