/*
 * Moves the camera smoothly after a target each frame, starting centred on it at the camera's own
 * depth.
 */
using UnityEngine;

public class Camera : MonoBehaviour
{
    public Transform target;
    
    public bool  calculateOffset = true;
    private Vector3 offset;
    private Vector3 velocity;
    
    public float damping = 1f;

    private void Start()
    {
        transform.position = new Vector3(target.transform.position.x, target.transform.position.y, transform.position.z);

        if (calculateOffset)
        {
            // The camera was just centred on the target, so the offset is only a depth gap, e.g. z
            // −10 against 0 gives (0, 0, −10).
            offset = transform.position - target.position;        
        }
    }

    private void LateUpdate()
    {
        // damping is SmoothDamp's rough catch-up time in seconds.
        transform.position = Vector3.SmoothDamp(transform.position,
            target.position + offset, ref velocity, damping);
    }
}
