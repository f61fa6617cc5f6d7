using UnityEngine;

public class WORLDSCRIPT : MonoBehaviour
{
    /// <summary>
    /// Serializable data, so factions are edited inline on this component.
    /// </summary>
    public FactionScript AllFactions;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
