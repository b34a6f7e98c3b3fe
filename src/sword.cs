/*
 * Unlocks sword swings when the player touches this pickup, then destroys the pickup.
 */
using UnityEngine;

public class sword : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().swordFound();

            Destroy(gameObject);
        }    

        
    }
}
