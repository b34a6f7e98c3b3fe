using UnityEngine;

public class PassRoom : MonoBehaviour
{
   public Transform player;
   public bool faceDoor;
   public Transform exitDoor;
   public GameObject room;
   public AudioSource aSource;
   // Start is called before the first frame update
   void Start()
   {
      faceDoor = false;
      aSource.Stop();
   }

   // Update is called once per frame
   void Update()
   {
      // The player must be inside this door's trigger and press Open to be moved to exitDoor.
      if (faceDoor && Input.GetButtonDown("Open"))
      {
         aSource.Play();
         Debug.Log("lance sound porte");
         player.transform.position = new Vector3(exitDoor.transform.position.x, exitDoor.transform.position.y, -2);
         // Updates the player's room so MonstreAI compares against the new room.
         player.GetComponent<Player>().Room = room;
         // A change of room counts down the monster's moveIn, so it chases at once after two.
         player.GetComponent<Player>().monstre.GetComponent<MonstreAI>().moveInDec();
      }
   }

   public void OnTriggerEnter2D(Collider2D col)
   {
      if (col.gameObject.tag == "Player")
      {
         faceDoor = true;
      }
   }
   
   public void OnTriggerExit2D(Collider2D col)
   {
      if (col.gameObject.tag == "Player")
      {
         faceDoor = false;
      }
   }

}
