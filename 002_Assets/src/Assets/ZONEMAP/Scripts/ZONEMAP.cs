using UnityEngine;

public class ZONEMAP : MonoBehaviour
{
    public GameObject[] allzonemaptiles;
    public float[] OnMouseOver;
    public int Turn;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Re-queried every frame, so tiles added or removed appear in the array on the next frame.
        allzonemaptiles = GameObject.FindGameObjectsWithTag("zonemap_tiles");
    }
}
