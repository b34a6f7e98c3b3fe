/*
 * Drives the player. The Z, Q, S and D keys and an analog stick both add to a velocity that
 * friction damps each frame, and the sprite child turns to face the way of movement. Once the bow
 * and sword pickups have called bowFound and swordFound, it fires arrows and swings a sword, each
 * on its own cooldown. It also keeps the ammo counter and weapon icons on screen. PassRoom writes
 * the Room field, and MonstreAI compares it with its own room.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
    /// <summary>
    /// Looked up by the Monstre tag in Start when left unset.
    /// </summary>
    public GameObject monstre;
    public GameObject Room;
    
    [Header("Physics")]
    public float acceleration = 800; //accélération du joueur
    /// <summary>
    /// Each frame velocity loses velocity × friction × deltaTime; at 60 fps a value of 30 keeps
    /// about half of it (1 − 30 × 0.0167 ≈ 0.5).
    /// </summary>
    public float friction = 30;
    /// <summary>
    /// Kept across frames: input adds to it and friction decays it in Update.
    /// </summary>
    private Vector3 velocity;
    /// <summary>
    /// Scales each axis on diagonals, so a diagonal push is 0.8 × √2 ≈ 1.13 times a straight one.
    /// </summary>
    public float coefDiag = 0.8f;
    
    public GameObject sp;

    private Animator anim;

    /// <summary>
    /// Both stay false until the matching pickup calls bowFound or swordFound.
    /// </summary>
    private Boolean canShoot;
    public GameObject munition;
    public int ammo;
    public GameObject bow;

    private Boolean canSwing;
    public GameObject childSword;
    
    public Transform shootPosition;

    /// <summary>
    /// timetoshoot is set to 1 per shot and falls by CDTshoot per second, so 5 gives 0.2 seconds
    /// between shots.
    /// </summary>
    public float CDTshoot = 5;
    public float timetoshoot;

    public float CDTswing = 5;
    public float timetoswing;

    public Text ammoText;
    
    
    public GameObject swordIcon;
    public GameObject bowIcon;

    // Start is called before the first frame update
    void Start()
    {
        // Weapon icons start transparent and turn white in Update once the weapon is found.
        swordIcon.GetComponent<RawImage>().color = Color.clear;
        bowIcon.GetComponent<RawImage>().color = Color.clear;
        if (monstre == null) //si le monstre n'est pas trouvé 
        {
            monstre = GameObject.FindWithTag("Monstre"); //chercher avec le tag 'Monstre'
        }
        
        if (Room == null) //si la salle n'est pas trouvée 
        {
            Room = GameObject.FindWithTag("Chambre_1er");
        }
        
        anim = GetComponentInChildren<Animator>();

    }

    // Update is called once per frame
    void Update()
    {
        // The walking animation is started only by G; the movement keys do not play it.
        if (Input.GetKey(KeyCode.G))
        {
            anim.Play("walking");
        }

        #region body_Position

        // Key pairs are tested before single keys, so Z with Q takes this branch and skips the
        // plain Z and Q ones; angle 0 goes with moving down (S), 90 right (D), 180 up (Z), 270
        // left (Q), and diagonals sit halfway.
        if (Input.GetKey(KeyCode.Z) && Input.GetKey(KeyCode.Q))
        {
            velocity += Vector3.up * acceleration * coefDiag * Time.deltaTime;
            velocity += Vector3.left * acceleration * coefDiag * Time.deltaTime;

            Quaternion dirSprite = Quaternion.Euler(new Vector3(0, 0, 225));
            sp.transform.SetPositionAndRotation(sp.transform.position, dirSprite);
        }
        else if (Input.GetKey(KeyCode.Z) && Input.GetKey(KeyCode.D))
        {
            velocity += Vector3.up * acceleration * coefDiag * Time.deltaTime;
            velocity += Vector3.right * acceleration * coefDiag * Time.deltaTime;
            
            Quaternion dirSprite = Quaternion.Euler(new Vector3(0, 0, 135));
            sp.transform.SetPositionAndRotation(sp.transform.position, dirSprite);
        }
        else if (Input.GetKey(KeyCode.S) && Input.GetKey(KeyCode.Q))
        {
            velocity += Vector3.down * acceleration * coefDiag * Time.deltaTime;
            velocity += Vector3.left * acceleration * coefDiag * Time.deltaTime;
            
            Quaternion dirSprite = Quaternion.Euler(new Vector3(0, 0, 315));
            sp.transform.SetPositionAndRotation(sp.transform.position, dirSprite);
        }
        else if (Input.GetKey(KeyCode.S) && Input.GetKey(KeyCode.D))
        {
            velocity += Vector3.down * acceleration * coefDiag * Time.deltaTime;
            velocity += Vector3.right * acceleration * coefDiag * Time.deltaTime;

            Quaternion dirSprite = Quaternion.Euler(new Vector3(0, 0, 45));
            sp.transform.SetPositionAndRotation(sp.transform.position, dirSprite);
        }
        else if(Input.GetKey(KeyCode.Z))
        {
            velocity += Vector3.up * acceleration * Time.deltaTime;

            Quaternion dirSprite = Quaternion.Euler(new Vector3(0, 0, 180));
            sp.transform.SetPositionAndRotation(sp.transform.position, dirSprite);
        }
        else if(Input.GetKey(KeyCode.S))
        {
            velocity += Vector3.down * acceleration * Time.deltaTime;

            Quaternion dirSprite = Quaternion.Euler(new Vector3(0, 0, 0));
            sp.transform.SetPositionAndRotation(sp.transform.position, dirSprite);
        }
        else if(Input.GetKey(KeyCode.Q))
        {
            velocity += Vector3.left * acceleration * Time.deltaTime;

            Quaternion dirSprite = Quaternion.Euler(new Vector3(0, 0, 270));
            sp.transform.SetPositionAndRotation(sp.transform.position, dirSprite);
        }
        else if(Input.GetKey(KeyCode.D))
        {
            velocity += Vector3.right * acceleration* Time.deltaTime;

            Quaternion dirSprite = Quaternion.Euler(new Vector3(0, 0, 90));
            sp.transform.SetPositionAndRotation(sp.transform.position, dirSprite);
        }
        #endregion
        
        #region Joystick
        // Stick input adds on top of any keyboard input in the same frame.
        float x;
        float y;
        x = Input.GetAxisRaw("Horizontal");
        // Vertical is negated, so a raw −1 is treated as up.
        y = -Input.GetAxisRaw("Vertical");


        // A straight direction needs one axis at exactly ±1 and the other within ±0.1, and a
        // diagonal needs both axes at least 0.1 from zero; (0.5, 0.05) fits no branch and adds
        // nothing, while (0.5, 0.5) moves up and right.
        if (x == 1 && (y <= 0.1 && y >= -0.1))
        {
            velocity += Vector3.right * acceleration* Time.deltaTime;
            Quaternion dirSprite = Quaternion.Euler(new Vector3(0, 0, 90));
            sp.transform.SetPositionAndRotation(sp.transform.position, dirSprite);
        }
        else if( (x<= 0.1 && x >= -0.1)&& y == 1)
        {
            velocity += Vector3.up * acceleration* Time.deltaTime;
            Quaternion dirSprite = Quaternion.Euler(new Vector3(0, 0, 180));
            sp.transform.SetPositionAndRotation(sp.transform.position, dirSprite);
        }
        else if(x == -1 && ( y <= 0.1 && y >= -0.1))
        {
            velocity += Vector3.left * acceleration* Time.deltaTime;
            Quaternion dirSprite = Quaternion.Euler(new Vector3(0, 0, 270));
            sp.transform.SetPositionAndRotation(sp.transform.position, dirSprite);
        }
        else if( (x <= 0.1 && x >= -0.1) && y == -1)
        {
            velocity += Vector3.down * acceleration* Time.deltaTime;
            Quaternion dirSprite = Quaternion.Euler(new Vector3(0, 0, 0));
            sp.transform.SetPositionAndRotation(sp.transform.position, dirSprite);
        }
        else if(x <= 1 && x >= 0.1 && y <= 1 && y >= 0.1)
        {
            velocity += Vector3.right * acceleration * coefDiag * Time.deltaTime;
            velocity += Vector3.up * acceleration * coefDiag * Time.deltaTime;
            Quaternion dirSprite = Quaternion.Euler(new Vector3(0, 0, 135));
            sp.transform.SetPositionAndRotation(sp.transform.position, dirSprite);
        }
        else if(x <= 1 && x >= 0.1 && (y <= -0.1 && y >= -1))
        {
            velocity += Vector3.right * acceleration * coefDiag * Time.deltaTime;
            velocity += Vector3.down * acceleration * coefDiag * Time.deltaTime;
            Quaternion dirSprite = Quaternion.Euler(new Vector3(0, 0, 45));
            sp.transform.SetPositionAndRotation(sp.transform.position, dirSprite);
        }
        else if((x <= -0.1 && x >= -1) && (y <= 1 && y>=0.1))
        {
            velocity += Vector3.left * acceleration * coefDiag * Time.deltaTime;
            velocity += Vector3.up * acceleration * coefDiag * Time.deltaTime;
            Quaternion dirSprite = Quaternion.Euler(new Vector3(0, 0, 225));
            sp.transform.SetPositionAndRotation(sp.transform.position, dirSprite);
        }
        else if( (x <= -0.1 && x >= -1) && (y <= -0.1 && y >= -1))
        {
            velocity += Vector3.left * acceleration * coefDiag * Time.deltaTime;
            velocity += Vector3.down * acceleration * coefDiag * Time.deltaTime;
            Quaternion dirSprite = Quaternion.Euler(new Vector3(0, 0, 315));
            sp.transform.SetPositionAndRotation(sp.transform.position, dirSprite);
        }
        #endregion
        
        
        
        
        // Speed settles where input and friction balance, at acceleration × (1 − friction ×
        // deltaTime) / friction, e.g. 800 × 0.5 / 30 ≈ 13 units per second at 60 fps.
        velocity -= velocity * friction * Time.deltaTime;
        transform.position += velocity * Time.deltaTime;

        #region Shoot

        // A press with no bow, no ammo or a running cooldown does nothing; the bow model shows
        // only when an arrow is fired.
        if (Input.GetButtonDown("Shoot") || Input.GetKeyDown(KeyCode.L))
        {
            if (canShoot && ammo > 0 && timetoshoot <= 0)
            {
                bow.SetActive(true);
                // The arrow takes shootPosition's rotation, and bulletScript then moves it along
                // its local down axis.
                Instantiate(munition, shootPosition.position, shootPosition.rotation);
                ammo--;
                timetoshoot = 1;
            }
        }

        // Releasing always hides the bow, even if no shot was fired.
        if (Input.GetButtonUp("Shoot") || Input.GetKeyUp(KeyCode.L))
        {
            bow.SetActive(false);
        }
        
        

        #endregion

        #region swordSwing

        if (Input.GetButtonDown("SwordSwing") || Input.GetKeyDown(KeyCode.M))
        {
            // Pressing during the cooldown hides the sword instead of swinging.
            if (canSwing)
            {
                if (timetoswing <= 0)
                {
                    childSword.SetActive(true);
                    timetoswing = 1;
                }
                else
                {
                    childSword.SetActive(false);
                }
            }
        }

        if (Input.GetButtonUp("SwordSwing") || Input.GetKeyUp(KeyCode.M))
        {
            childSword.SetActive(false);
        }
        #endregion
        
        // The shot cooldown may end slightly below 0, which still passes the <= 0 check above.
        if (timetoshoot > 0)
        {
            timetoshoot -= CDTshoot * Time.deltaTime;
        }
        
        if (timetoswing > 0)
        {
            // Each swing sets timetoswing to 1, which CDTswing at 5 drains in 0.2 seconds.
            timetoswing -= CDTswing * Time.deltaTime;
        }

        // Refreshed every frame, so pickups that add to ammo show without any extra call.
        ammoText.text = ammo.ToString();

        // Icons are only ever turned on, so a found weapon stays shown.
        if (canSwing)
        {
            swordIcon.GetComponent<RawImage>().color = Color.white;
        }

        if (canShoot)
        {
            bowIcon.GetComponent<RawImage>().color = Color.white;
        }
    }

    /// <summary>
    /// Called by the bow pickup on touch.
    /// </summary>
    public void bowFound()
    {
        canShoot = true;
    }

    /// <summary>
    /// Called by the sword pickup on touch.
    /// </summary>
    public void swordFound()
    {
        canSwing = true;
    }
    
    
}
