/*
 * This script keeps the player marker on the tile whose name is stored under the PlayerPrefs key
 * curTileName. When nothing is stored, it saves and uses z1_start. Update re-reads the key every
 * frame, so whatever writes it, such as a tile click, moves the marker on the next frame. It also
 * recounts the tagged tiles.
 */
using UnityEngine;

public class ZONEMAP_PLAYER : MonoBehaviour
{
    public Transform Player;
    public string curTileName;

    public float zonemaptiles_num;
    public GameObject[] allzonemaptiles;

    public Transform[] PlyMoveOptions;
    // Start is called before the first frame update
    void Start()
    {
        curTileName = PlayerPrefs.GetString("curTileName");
        if (curTileName == string.Empty)
        {
            curTileName = "z1_start";
            PlayerPrefs.SetString("curTileName", curTileName);
        }

        // GameObject.Find only finds active objects, so the saved name must match an active tile
        // in the scene.
        this.gameObject.transform.position = GameObject.Find(curTileName).transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        allzonemaptiles = GameObject.FindGameObjectsWithTag("zonemap_tiles");
        zonemaptiles_num = allzonemaptiles.Length;

        curTileName = PlayerPrefs.GetString("curTileName");
        // Moving the marker is a snap to the tile's position, with no interpolation.
        this.gameObject.transform.position = GameObject.Find(curTileName).transform.position;
    }
}
