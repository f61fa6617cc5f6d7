using UnityEngine;

/// <summary>
/// Holds one ReputationTypes value set in the inspector; it has no behaviour of its own.
/// </summary>
public class EnumReputation : MonoBehaviour
{
    public ReputationTypes types;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
