using UnityEngine;

public class Trig_Vaccum : MonoBehaviour
{
    public float X_force, Y_force;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Replaces the player's velocity each physics step it stays inside, rather than adding to it.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            other.GetComponent<Rigidbody2D>().velocity = new Vector2(X_force, Y_force);
        }
    }
}
