/*
 * Camera follow: each frame finds the object tagged Player, targets its x and y while keeping the
 * camera's own z, clamps that target to minX..maxX and minY..maxY when hasBorders is set, then
 * moves part of the way there.
 */
using UnityEngine;

public class WCam : MonoBehaviour
{
    public GameObject Target;
    public Vector3 camera_position;
    public float camera_transition_speed;

    public bool hasBorders;
    public float maxX;
    public float minX;

    public float maxY;
    public float minY;
    // Use this for initialization
    void Start()
    {
        Target = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {

        // Looking the player up again each frame keeps the camera following if the tagged object
        // is replaced.
        Target = GameObject.FindGameObjectWithTag("Player");

        camera_position = new Vector3(Target.transform.position.x, Target.transform.position.y, transform.position.z);

        if (hasBorders == true)
        {
            if (camera_position.x <= minX)
            {
                camera_position.x = minX;
            }
            if (camera_position.x >= maxX)
            {
                camera_position.x = maxX;
            }

            if (camera_position.y <= minY)
            {
                camera_position.y = minY;
            }
            if (camera_position.y >= maxY)
            {
                camera_position.y = maxY;
            }
        }

        // Lerp clamps t to [0,1]: 0.1 closes 10% of the remaining gap per frame, so the follow
        // speed depends on frame rate, and 1 or more snaps straight to the target.
        transform.position = Vector3.Lerp(transform.position, camera_position, camera_transition_speed);
    }
}
