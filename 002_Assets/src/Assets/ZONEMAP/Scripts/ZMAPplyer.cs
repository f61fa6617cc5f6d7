using UnityEngine;

public class ZMAPplyer : MonoBehaviour
{
    public int Spritetype;
    public GameObject[] allPlyerSprites;
    // Start is called before the first frame update
    void Start()
    {
        Spritetype = PlayerPrefs.GetInt("RaceType");
    }

    // Update is called once per frame
    void Update()
    {
        // RaceType selects the sprite; a missing key gives 0, the first sprite. Other sprites are
        // not deactivated here.
        allPlyerSprites[Spritetype].SetActive(true);
    }
}
