using UnityEngine;
/// <summary>
/// Holds emotion values for the inspector; nothing here reads, updates or limits them.
/// </summary>
[System.Serializable]
public class NPC_EmotionalStates : MonoBehaviour {
    public float anger;
    public float stress;
    public float calm;
    public float joy;
    public float sorrow;
    public float despair;
    public float humored;
    public float annoyed;
    public float infatuation;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
