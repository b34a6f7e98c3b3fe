/*
 * Moves a monster from room to room toward the player's room. While it shares that room, it shows
 * its health bar and grows an aura, and it takes damage from arrows and sword hits. Update counts
 * a timer down from 200 once per frame. When the timer runs out, or once the player has changed
 * rooms twice (PassRoom calls moveInDec), chase runs 100 random walks over each room's neighbour
 * list. It then jumps the monster into the first room of the shortest walk that reached the
 * player's room. The player's Room field, written by PassRoom, is the state both sides compare by
 * name.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Record of one random walk: the first room it entered and how many moves it took.
/// </summary>
public class PathTMP
{
    public GameObject firstroom;
    public int steps;
}


public class MonstreAI : MonoBehaviour
{
        public GameObject player;
        public float x, y;
        public GameObject Room;
        /// <summary>
        /// timer counts frames down to the next chase; moveIn counts the player's room changes, and
        /// a chase starts when it reaches 0.
        /// </summary>
        public int timer = 200, moveIn=2;
        /// <summary>
        /// Health from 1 down to 0, written straight into the health bar's fill amount.
        /// </summary>
        public float vie = 1;
        public Boolean together;
        public GameObject aura;
        /// <summary>
        /// Added to the aura's x and y scale every frame the monster shares the player's room, so
        /// it keeps growing until they part, then snaps back to 2.5.
        /// </summary>
        public float scaleAura;
        public GameObject imgVieEnnemie;
        public GameObject imgVictoire;

        // Start is called before the first frame update
        void Start()
        {
                imgVictoire.SetActive(false);
                imgVieEnnemie.SetActive(false);
                together = false;
                if (player == null) //si le joueur n'est pas trouvé 
                {
                        player = GameObject.FindWithTag("Player"); //chercher avec le tag 'Player'
                }

                if (Room == null) //si la salle n'est pas trouvée 
                {
                        Room =
                                GameObject.FindWithTag("Couloir_RC");
                }

                x = Room.transform.position.x;
                y = Room.transform.position.y;
        }

        // Update is called once per frame
        void Update()
        {

                // Reads together from the previous frame, since it is recomputed just below.
                if (together)
                {
                        imgVieEnnemie.SetActive(true);
                }
                else
                {
                        imgVieEnnemie.SetActive(false);
                }
                
                if(Room.name != player.GetComponent<Player>().Room.name)
                {
                        together = false;
                }
                else
                {
                        together = true;
                }

                // From 200 with one decrement per frame, a chase starts on the 201st frame after
                // the last one, about 3.3 seconds at 60 fps.
                if (timer <= 0)
                {
                        chase();
                }
                else if (moveIn == 0)
                {
                        chase();
                        moveIn = 2;
                }
                else
                {
                        timer--;
                }

                // Exact overlap with the player undoes this frame's decrement, holding the
                // countdown.
                if(transform.position == player.transform.position)
                {
                        timer++;
                }

                if (together)
                {
                        aura.transform.localScale = new Vector3(aura.transform.localScale.x + scaleAura, aura.transform.localScale.y + scaleAura, aura.transform.localScale.z);
                }
                else
                {
                        aura.transform.localScale = new Vector3(2.5f, 2.5f, 1f);                        
                }
        }
        public void chase()
        {
                // When the monster already shares the player's room it does not move; only the
                // countdown restarts.
                if (Room.name != player.GetComponent<Player>().Room.name)
                {
                        Room.GetComponent<SpriteRenderer>().color = Color.white;
                        // Holds a PathTMP for each walk that reached the player's room.
                        ArrayList path = new ArrayList(); //je créer un tableau

                        GameObject tempRoom = Room;
                        // Each walk restarts from tempRoom, because the Room field is reused as
                        // the walk's current position.
                        for (int chemin = 0; chemin < 100; chemin++)
                        {
                                Boolean find = false;
                                PathTMP pathTemp = new PathTMP();
                                Room = tempRoom;
                                while (!find) // tant qu'il ne trouve pas le joueur
                                {
                                        int MyListCount =
                                                Room.GetComponent<Room>()
                                                        .myAL
                                                        .Count; /*je trouve le nombre de case du tableau contenu dans la salle dans laquelle est le monstre */

                                        // Picks a neighbour at random; every room on the way needs
                                        // at least one entry in myAL, which Room fills in its
                                        // Start from R1 to R4.
                                        Room = (GameObject) Room.GetComponent<Room>().myAL[UnityEngine.Random.Range(0, MyListCount)];
                                                                /*je prend une salle au hasard */
                                        
                                        if (pathTemp.steps == 0)
                                        {
                                                pathTemp.firstroom = Room;
                                        }

                                        pathTemp.steps++;

                                        if (Room.name == player.GetComponent<Player>().Room.name) /*si la salle est celle du joueur */
                                        {
                                                find = true; /*je sors de la boucle */
                                                path.Add(pathTemp);
                                        }

                                        // A walk that reaches the player on its 21st move still
                                        // counts, because the match check runs first; longer walks
                                        // are dropped.
                                        if (pathTemp.steps > 20)
                                        {
                                                find = true;
                                        }
                                }
                                        
                        }

                        // If no walk reached the player, the monster stays in its room until the
                        // next try.
                        if (path.Count == 0)
                        {
                                Room = tempRoom;
                                timer = 200;
                                return;
                        }

                        // fewestSteps starts above the 21-move maximum, so the first successful
                        // walk always sets shortestIndex, and ties keep the earlier walk; walks of
                        // 5, 3 and 3 moves pick index 1.
                        int shortestIndex = 101;
                        int fewestSteps = 25;
                        for (int i=0; i<path.Count;i++) /*on enregistre l'index le plus court */
                        {
                                PathTMP temp = (PathTMP) path[i];
                                if (temp.steps < fewestSteps)
                                {
                                        shortestIndex = i;
                                        fewestSteps = temp.steps;
                                }
                        }

                        PathTMP finalPath = (PathTMP) path[shortestIndex];
                        // Finds the room by tag, using the Room component's name field, so each
                        // room's tag must equal that field.
                        Room = GameObject.FindWithTag(finalPath.firstroom.GetComponent<Room>().name);

                        // The monster advances only one room per chase, even when the chosen walk
                        // is long; z is −2, as PassRoom gives the player.
                        transform.position = new Vector3(Room.transform.position.x, Room.transform.position.y, -2);
                        
                        timer = 200;
                }
                else
                {
                        timer = 200;
                }
        }

        public void moveInDec() //méthode qui est appeler lorque le monstre change de salle************
        {
                moveIn--;
        }

        private void OnTriggerEnter2D(Collider2D other)
        {
                if (other.tag == "Bullet")
                {
                        // About 25 arrow hits empty the bar from 1; the sword's 0.025 below needs
                        // about 40.
                        vie -= 0.04f;
                        Destroy(other.gameObject);
                        if (vie <= 0)
                        {
                                imgVictoire.SetActive(true);
                                // Destroy takes effect at the end of the frame, so the fill update
                                // below still runs.
                                Destroy(gameObject);
                        }

                        imgVieEnnemie.GetComponent<Image>().fillAmount = vie;

                }
                // Unlike arrows, the sword's collider is not destroyed on a hit; each new trigger
                // entry deals damage again.
                if (other.tag == "sword")
                {
                        vie -= 0.025f;
                        if(vie <= 0)
                        {
                                imgVictoire.SetActive(true);
                                Destroy(gameObject);
                        }
                         imgVieEnnemie.GetComponent<Image>().fillAmount = vie;


                }
        }
}
