/*
 * Each frame, derives a look rotation turned from the camera's forward toward TargetVec3 and
 * stores it in rotation and updatedRot; the turn speed scales with the Target–Player distance.
 */
using UnityEngine;

public class ConvoCam : MonoBehaviour
{
    public bool enablez;
    public float LockOnSpeed;
    public float LockOnRate;
    public Vector3 LockOnDir;
    public Quaternion rotation;
    public Vector3 position;
    public Quaternion updatedRot;
    public Transform Target;
    public Transform Player;
    public float xpos;

    public float distance;
    public float height;
    public Vector3 TargetVec3;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        float multiplier = LockOnSpeed * Time.deltaTime;
        LockOnDir = (TargetVec3 - transform.position);
        Vector3 newDir = Vector3.RotateTowards(transform.forward, LockOnDir, multiplier, 0.0f);

        rotation = Quaternion.LookRotation(newDir);


        // This is set after the turn above, so it sets the next frame's rate: LockOnRate 0.5 at
        // distance 4 gives 2 radians per second.
        LockOnSpeed = LockOnRate * Vector3.Distance(Target.position, Player.position);
        updatedRot = rotation;
    }
}
