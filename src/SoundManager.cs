using UnityEngine;

public class SoundManager : MonoBehaviour
{

    public MonstreAI sMonstre;

    public AudioSource aSource;
    // Start is called before the first frame update
    void Start()
    {
        aSource.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The monster's presence sound plays only while MonstreAI says it shares the player's
        // room.
        if (sMonstre.together)
        {
            aSource.enabled = true;
        }
        else
        {
            aSource.enabled = false;
        }
    }
}
