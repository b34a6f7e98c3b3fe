/*
 * Adds 3 to 9 ammo (the upper bound of Random.Range is exclusive) when the player touches this
 * pickup, then destroys the pickup.
 */
using System;
using UnityEngine;

public class AmmoPile : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().ammo += UnityEngine.Random.Range(3, 10);
            Destroy(gameObject);
        }
    }
}
