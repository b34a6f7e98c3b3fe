/*
 * Moves an arrow along its local down axis at 15 units per second and destroys it after about 10
 * seconds.
 */
using UnityEngine;

public class bulletScript : MonoBehaviour
{
    private float movementSpeed = 15;
    private float timer = 10;
    void Update()
    {
        transform.Translate(0, -movementSpeed * Time.deltaTime, 0);
        if(timer <= 0)
        {
            Destroy(gameObject);
        }
        timer -= Time.deltaTime;
    }
}
