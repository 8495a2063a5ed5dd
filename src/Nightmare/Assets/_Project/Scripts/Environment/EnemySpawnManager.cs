/*
 * Has empty Start and Update methods, so it does nothing at runtime.
 */
using UnityEngine;

public class EnemySpawnManager : MonoBehaviour
{

    void Start()
    {
        
    }

   
    void Update()
    {
        
    }
}
