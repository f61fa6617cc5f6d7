using UnityEngine;

/// <summary>
/// Holds one Weekday value set in the inspector; it has no behaviour of its own.
/// </summary>
public class Time_Weekday : MonoBehaviour
{
    public Weekday types;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
