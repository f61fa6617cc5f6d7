/*
 * This script drives an orthographic camera on the zone map. While start is true, the next Update
 * snaps the camera to the object tagged Player and clears the flag. Each frame, the scroll wheel
 * changes viewsize, and a touch drag moves camera_position. Optional borders then clamp the
 * position before it is applied. Finally viewsize is clamped to minView..maxView and written to
 * the Camera's orthographicSize.
 */
using UnityEngine;

public class WCamMobile : MonoBehaviour
{
    public bool start;
    public GameObject Player;
    public Vector3 startCamPos;
    public float viewsize, speed, viewspeed;
    public Vector3 camera_position;
    public float camera_transition_speed;
    public float mouseX, mouseY;

    public bool hasBorders;
    public float maxX, minX, maxY, minY, maxView, minView;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (start == true)
        {
            Player = GameObject.FindGameObjectWithTag("Player");
            // Only x and y are copied, so the camera keeps the z stored in the serialized
            // camera_position.
            camera_position.x = Player.transform.position.x;
            camera_position.y = Player.transform.position.y;
            this.transform.position = camera_position;
            start = false;
        }

        // Scrolling forward gives a positive axis, which shrinks viewsize and zooms in. For
        // example, axis 0.1 with viewspeed 10 lowers viewsize by 1.
        viewsize -= Input.GetAxis("Mouse ScrollWheel") * viewspeed;

        // Panning needs both the mouse-button check and at least one touch. The drag is
        // subtracted, so the view moves against the finger and the map appears to follow it.
        if (Input.GetMouseButton(0) && Input.touchCount > 0)
        {
            camera_position.x -= Input.GetTouch(0).deltaPosition.x * Time.deltaTime;
            camera_position.y -= Input.GetTouch(0).deltaPosition.y * Time.deltaTime;
        }

        // Clamping happens before the position is applied, so the camera never renders outside
        // minX..maxX or minY..maxY when borders are on.
        if (hasBorders == true)
        {
            if( camera_position.x <= minX)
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

        gameObject.transform.position = camera_position;

        // The zoom is clamped after the scroll change, so viewsize 12 with maxView 10 becomes 10
        // before it reaches the camera.
        if (viewsize > maxView)
        {
            viewsize = maxView;
        }
        if(viewsize < minView)
        {
            viewsize = minView;
        }

        gameObject.GetComponent<Camera>().orthographicSize = viewsize;
    }
}
