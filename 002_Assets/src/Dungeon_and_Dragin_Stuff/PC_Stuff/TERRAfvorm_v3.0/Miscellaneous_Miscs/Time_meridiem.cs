using UnityEngine;

/// <summary>
/// Holds one meridiem value set in the inspector; it has no behaviour of its own.
/// </summary>
public class Time_meridiem : MonoBehaviour
{
    public meridiem types;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
