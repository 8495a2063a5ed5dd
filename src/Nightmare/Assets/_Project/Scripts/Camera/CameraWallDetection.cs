/*
 * Casts a ray each frame from the main camera toward the assigned player, only as far as the
 * player and only against wallLayer, to detect a wall lying between them.
 */
using UnityEngine;

public class CameraWallDetection : MonoBehaviour
{
    [Header("Wall Detection Settings")] 
    [SerializeField] private Transform player;
    [SerializeField] private LayerMask wallLayer;

    private CameraMovement _cameraMovement;

    private void Awake()
    {
        _cameraMovement = GetComponent<CameraMovement>();
    }
    
    void Update()
    {
        // If no player is assigned, no ray is cast.
        if (!player)
        {
            return;
        }
        
        // Calculate direction to target and distance of target
        Vector3 toTarget = player.position - Camera.main.transform.position;
        float distance = toTarget.magnitude;

        Physics.Raycast(Camera.main.transform.position, toTarget.normalized, out var hit,
                distance, wallLayer);
    }
}
