/*
 * This script tracks a roaming marker the same way the player marker is tracked, but under a
 * per-instance key. The key is curTileName followed by id, so id 2 reads curTileName2. When that
 * key is empty, idStarts[id] is saved and used, so idStarts needs at least id + 1 entries. Update
 * snaps the marker to the named tile every frame.
 */
using UnityEngine;

public class ZONEMAP_ROAMINGBOSS : MonoBehaviour
{
    public Transform Player;

    public int id;
    public string[] idStarts;
    public string curTileName;

    public float zonemaptiles_num;
    public GameObject[] allzonemaptiles;

    public string lvl;

    // Start is called before the first frame update
    void Start()
    {
        // Keying by id lets several instances keep separate saved tiles without overwriting each
        // other.
        curTileName = PlayerPrefs.GetString("curTileName" + id);
        if (curTileName == string.Empty)
        {
            curTileName = idStarts[id];
            PlayerPrefs.SetString("curTileName" + id, curTileName);
        }

        this.gameObject.transform.position = GameObject.Find(curTileName).transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        allzonemaptiles = GameObject.FindGameObjectsWithTag("zonemap_tiles");
        zonemaptiles_num = allzonemaptiles.Length;

        curTileName = PlayerPrefs.GetString("curTileName" + id);
        this.gameObject.transform.position = GameObject.Find(curTileName).transform.position;
    }
}
