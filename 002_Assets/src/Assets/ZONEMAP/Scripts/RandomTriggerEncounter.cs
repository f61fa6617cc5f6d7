/*
 * While another collider stays inside this 2D trigger, a timer counts down, and each time it runs
 * out a roll is made against activeNum. A roll at or above activeNum sets active. From then on,
 * Update loads the chosen encounter scene every frame and writes a spawn flag and the player's x
 * and y into PlayerPrefs. Start picks the first encounter index and finds the object tagged
 * Player, whose position is saved.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RandomTriggerEncounter : MonoBehaviour
{
    public bool active;
    public string[] encounters;
    public int encounterNum;
    public int d10, activeNum;
    public float timer, maxTimer;

    public GameObject player;
    // Start is called before the first frame update
    void Start()
    {
        encounterNum = Random.Range(0, encounters.Length);
        player = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        if (active == true)
        {
            SceneManager.LoadScene(encounters[encounterNum]);
            PlayerPrefs.SetInt("EncounterSpawn", 1);
            PlayerPrefs.SetFloat("EncounterSpawn_Player_x", player.transform.position.x);
            PlayerPrefs.SetFloat("EncounterSpawn_Player_y", player.transform.position.y);
        }
    }

    void OnTriggerStay2D(Collider2D other)
    {
        // The countdown runs for any overlapping collider, because no tag is checked.
        timer -= Time.deltaTime;

        if(timer <= 0)
        {
            // The int overload of Random.Range excludes its max, so d10 is 0 to 9. With activeNum
            // 7, rolls 7, 8 and 9 trigger, a chance of 3 in 10.
            d10 = Random.Range(0, 10);
            if(d10 >= activeNum)
            {
                active = true;
            }
            // Resetting here spaces rolls maxTimer seconds apart, and the encounter index is
            // re-picked on every roll, not only on a hit.
            timer = maxTimer;
            encounterNum = Random.Range(0, encounters.Length);
        }
    }
}
