/*
 * Drains the player's health bar while the player stays inside this trigger, and shows the
 * game-over image once health reaches zero.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TouchZoneDegat : MonoBehaviour
{
    public Boolean isTouch;
    public Image imgVie;
    public float valueVie;
    public float degat;
    public GameObject ImgGameOver;
    // Start is called before the first frame update
    void Start()
    {
        // Health is a 0-to-1 fraction, matching the image's fillAmount.
        valueVie = 1;
        imgVie.fillAmount = valueVie;
    }

    // Update is called once per frame
    void Update()
    {
        if (isTouch)
        {
            // degat is the loss per second, e.g. 0.2 empties a full bar in 5 seconds of contact.
            valueVie -= degat * Time.deltaTime;
            imgVie.fillAmount = valueVie;
        }

        // Health only falls after Start, so the game-over image stays once shown.
        if (valueVie <= 0)
        {
            ImgGameOver.SetActive(true);
        }
        else
        {
            ImgGameOver.SetActive(false);
        }
    }
    
    public void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            isTouch = true;
        }
    }
    
    public void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            isTouch = false;
        }
    }
}
