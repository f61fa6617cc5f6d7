using UnityEngine;
/// <summary>
/// Holds attitude values for the inspector; there is no logic here.
/// </summary>
[System.Serializable]
public class NPC_View : MonoBehaviour
{
    public float love;
    public float indifferent;
    public float hate;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
