using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Node of the room graph; up to four linked rooms from the inspector are collected into myAL.
/// </summary>
public class Room : MonoBehaviour
{
    public GameObject R1;
    public GameObject R2;
    public GameObject R3;
    public GameObject R4;
    /// <summary>
    /// Hides the name inherited from Object; MonstreAI uses this field as the tag to find rooms.
    /// </summary>
    public String name;
    public ArrayList myAL = new ArrayList();

    // Start is called before the first frame update
    void Start()
    {
        // Null slots are skipped, so myAL holds only the set neighbours; a room with none leaves
        // myAL empty.
        if (R1 != null)
        {
           myAL.Add(R1); 
        }

        if (R2 != null)
        {
            myAL.Add(R2);
        }

        if (R3 != null)
        {
            myAL.Add(R3);
        }

        if (R4 != null)
        {
            myAL.Add(R4);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
