/*
 * Plays a random clip from soundeffect at random intervals: a wait of 0 to maxTimer seconds counts
 * down, then a clip plays for sfTimerMax seconds while objt is shown, and afterwards a new random
 * wait starts.
 */
using UnityEngine;

public class PlayRandom : MonoBehaviour
{
    public float Timer;
    public float maxTimer;

    public float sfTimer;
    public float sfTimerMax;

    public int num;
    public AudioClip[] soundeffect;

    public AudioSource obj;

    public bool playing;

    public bool reset;

    public GameObject objt;

    // Use this for initialization
    void Start()
    {
        // With float arguments Random.Range returns a value in [0, maxTimer], so the first sound
        // can come almost at once.
        Timer = Random.Range(0, maxTimer);
    }

    // Update is called once per frame
    void Update()
    {
        
        objt.SetActive(playing);

        if (playing == false)
        {
            Timer -= Time.deltaTime;

            reset = true;
        }

        if (Timer <= 0 && playing == false)
        {
            sfTimer = sfTimerMax;
            playing = true;
            num = Random.Range(0, soundeffect.Length);

            obj.clip = soundeffect[num];
            obj.Play();
        }

        if (playing == true)
        {
            sfTimer -= Time.deltaTime;
        }

        if (sfTimer <= 0 && playing == true)
        {
            playing = false;
            Timer = Random.Range(0, maxTimer);
        }
    }
}
