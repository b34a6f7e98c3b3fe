using System;
using UnityEngine;

/// <summary>
/// Shows an info text while this object overlaps a collider tagged Door.
/// </summary>
public class TouchInteraction : MonoBehaviour
{
   public Boolean interaction;
   public GameObject txtInfo;
   // Start is called before the first frame update
   void Start()
   {
      txtInfo.SetActive(false);
   }

   // Update is called once per frame
   void Update()
   {
      if (interaction)
      {
         txtInfo.SetActive(true);
      }
      else
      {
         txtInfo.SetActive(false);
      }
   }
   public void OnTriggerEnter2D(Collider2D col)
   {
      if (col.gameObject.tag == "Door")
      {
         interaction = true;
      }
   }
   
   public void OnTriggerExit2D(Collider2D col)
   {
      if (col.gameObject.tag == "Door")
      {
         interaction = false;
      }
   }
}
