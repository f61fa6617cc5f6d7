/*
 * Each zone-map tile checks every frame whether the mouse is inside its BoxCollider2D bounds. A
 * mouse release over a hovered tile moves the player there if that tile lists the player's current
 * tile among other_targets. The move writes the tile's name to curTileName and adds a day. On an
 * encounter tile, a non-empty random pick from Encounterlvls adds another day, writes the optional
 * PrefsName value and loads that scene. Hovering the current tile loads lvl on a release, or
 * without one when isEncounter is set. Tiles share state only through the PlayerPrefs keys
 * curTileName and day.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ZONEMAP_TILES : MonoBehaviour
{
    public string plyTileName;
    public string lvl;

    public string PrefsName;
    public int PrefsInt;
    public float PrefsFloat;
    public string PrefsString;

    public string[] Encounterlvls;

    public bool setPrefsInt, setPrefsFloat, setPrefsString;

    /// <summary>
    /// This is the z passed to ScreenToWorldPoint, the distance in front of Camera.main at which
    /// the mouse point is placed.
    /// </summary>
    internal float distanceFromCamera = 10;

    internal Vector3 mousepos;

    internal float zone_xmax, zone_xmin, zone_ymax, zone_ymin;

    /// <summary>
    /// The delay, in seconds, before the set path loads the chosen encounter scene. It is never
    /// reset in this script.
    /// </summary>
    internal float timer = 0.2f;
    public float timer2 = 0.3f;

    public bool CurTile, OnMouseOver, canMoveTo, isEncounter;
    public int EncounterNum;
    public bool set;

    public Transform target;
    public Transform[] other_targets;
    public GameObject[] allotherTiles;
    
    // Start is called before the first frame update
    void Start()
    {
        target = this.gameObject.transform;
        plyTileName = PlayerPrefs.GetString("curTileName");
        allotherTiles = GameObject.FindGameObjectsWithTag("zonemap_tiles");
    }

    // Update is called once per frame
    void Update()
    {
        plyTileName = PlayerPrefs.GetString("curTileName");
        mousepos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distanceFromCamera);
        mousepos = Camera.main.ScreenToWorldPoint(mousepos);

        // Bounds are in world space, so the hover test compares the world mouse point with the
        // collider's edges. For example, center x 2 with extents 0.5 gives the range 1.5 to 2.5.
        zone_xmax = this.gameObject.GetComponent<BoxCollider2D>().bounds.center.x + this.gameObject.GetComponent<BoxCollider2D>().bounds.extents.x;
        zone_xmin = this.gameObject.GetComponent<BoxCollider2D>().bounds.center.x - this.gameObject.GetComponent<BoxCollider2D>().bounds.extents.x;
        zone_ymax = this.gameObject.GetComponent<BoxCollider2D>().bounds.center.y + this.gameObject.GetComponent<BoxCollider2D>().bounds.extents.y;
        zone_ymin = this.gameObject.GetComponent<BoxCollider2D>().bounds.center.y - this.gameObject.GetComponent<BoxCollider2D>().bounds.extents.y;

        // The edges are inclusive, so a point on an edge shared by two tiles counts as over both.
        if (mousepos.x <= zone_xmax && mousepos.x >= zone_xmin && mousepos.y <= zone_ymax && mousepos.y >= zone_ymin)
        {
            OnMouseOver = true;
        }
        else
        {
            OnMouseOver = false;
            // Clearing canMoveTo here stops a tile that was reachable from staying armed after the
            // mouse leaves it.
            canMoveTo = false;
        }

        if (OnMouseOver == true)
        {
            // A tile becomes reachable when any other_targets entry has the player's current tile
            // name. The flag stays true until the mouse leaves or a move is made.
            for (int s = 0; s < other_targets.Length; s++)
            {
                if (plyTileName == other_targets[s].name)
                {
                    canMoveTo = true;
                }
            }
        }

        if (canMoveTo == true)
        {
            if (Input.GetMouseButtonUp(0))
            {
                // plyTileName was already read this frame, so every tile keeps seeing the old
                // current tile until the next Update. Day is stored as a float.
                PlayerPrefs.SetString("curTileName", this.gameObject.name);
                canMoveTo = false;
                float _day = PlayerPrefs.GetFloat("day");
                _day++;
                PlayerPrefs.SetFloat("day", _day);
                
                if(isEncounter == true)
                {
                    // Encounterlvls needs at least one entry. The int overload excludes its max,
                    // so the index is 0 to Length - 1, and an empty entry means this move has no
                    // encounter.
                    EncounterNum = Random.RandomRange(0, Encounterlvls.Length);
                    Debug.Log(EncounterNum);
                    if (Encounterlvls[EncounterNum] != string.Empty)
                    {
                        set = true;

                        // A move that triggers an encounter therefore advances day by two in
                        // total.
                        _day = PlayerPrefs.GetFloat("day");
                        _day++;
                        PlayerPrefs.SetFloat("day", _day);

                        if (setPrefsInt == true)
                        {
                            PlayerPrefs.SetInt(PrefsName, PrefsInt);
                        }
                        if (setPrefsFloat == true)
                        {
                            PlayerPrefs.SetFloat(PrefsName, PrefsFloat);
                        }
                        if (setPrefsString == true)
                        {
                            PlayerPrefs.SetString(PrefsName, PrefsString);
                        }
                        SceneManager.LoadScene(Encounterlvls[EncounterNum]);
                    }
                }
            }
        }

        // The comparison uses the name read before any move this frame. A release that just moved
        // the player here cannot also enter the tile, because CurTile only turns true on the next
        // frame.
        if (this.gameObject.name == plyTileName)
        {
            CurTile = true;
        }
        else
        {
            CurTile = false;
            // Leaving the current tile cancels a pending set, so the delayed encounter load below
            // stops.
            set = false;
        }

        if (CurTile == true && OnMouseOver == true)
        {
            // For an encounter tile, simply hovering while it is current loads lvl, with no
            // release needed.
            if(Input.GetMouseButtonUp(0) || isEncounter == true)
            {
                if (setPrefsInt == true)
                {
                    PlayerPrefs.SetInt(PrefsName, PrefsInt);
                }
                if (setPrefsFloat == true)
                {
                    PlayerPrefs.SetFloat(PrefsName, PrefsFloat);
                }
                if (setPrefsString == true)
                {
                    PlayerPrefs.SetString(PrefsName, PrefsString);
                }
                SceneManager.LoadScene(lvl);
            }
        }

        // While set stays true, the prefs values are rewritten every frame until timer reaches 0,
        // and then the scene at the last EncounterNum is loaded.
        if (set == true)
        {
            if (setPrefsInt == true)
            {
                PlayerPrefs.SetInt(PrefsName, PrefsInt);
            }
            if (setPrefsFloat == true)
            {
                PlayerPrefs.SetFloat(PrefsName, PrefsFloat);
            }
            if (setPrefsString == true)
            {
                PlayerPrefs.SetString(PrefsName, PrefsString);
            }

            timer -= Time.deltaTime;

            if (timer <= 0)
            {
                SceneManager.LoadScene(Encounterlvls[EncounterNum]);
            }
        }
    }

    void PTurn()
    {

    }
    void OTurn()
    {

    }
}
