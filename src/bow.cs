/*
 * Unlocks shooting and adds 3 to 9 ammo when the player touches this pickup, then destroys the
 * pickup.
 */
using System;
using UnityEngine;

public class bow : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().bowFound();
            GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().ammo += UnityEngine.Random.Range(3, 10);
            Destroy(gameObject);
        }
    }
}
