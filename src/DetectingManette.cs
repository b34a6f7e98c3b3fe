using UnityEngine;

/// <summary>
/// Holds a name field only; both callbacks are empty.
/// </summary>
public class DetectingManette : MonoBehaviour
{
    public string nameManette;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
