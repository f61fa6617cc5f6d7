using UnityEngine;

/// <summary>
/// Holds one StateOfDay value set in the inspector; it has no behaviour of its own.
/// </summary>
public class Time_StateOfDay : MonoBehaviour
{

    public StateOfDay types;
    // Use this for initialization
    void Start()
    {

    }
    
    // Update is called once per frame
    void Update()
    {

    }
}
