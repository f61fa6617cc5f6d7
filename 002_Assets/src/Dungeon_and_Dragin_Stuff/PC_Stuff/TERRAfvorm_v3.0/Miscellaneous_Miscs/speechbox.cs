/*
 * Typewriter dialogue: shows texts[count] one character at a time, waiting maxTimers[count]
 * seconds between characters and swapping the ConvoIcon image to images[count]. A left-click on a
 * fully shown line moves to the next one. After the last line it either writes the configured
 * PlayerPrefs and loads lvl when cutscene is set, or hides convoTextBox. texts, images and
 * maxTimers are read at the same index, so each needs an entry per line.
 */
using UnityEngine;
using UnityEngine.UI;

public class speechbox : MonoBehaviour {
    public string[] texts;
    public GameObject convoTextBox;
    public Text convoText;

    public bool hasImage = true;
    public Texture[] images;
    public RawImage image;

    public int count;
    public int maxcount;

    public bool cutscene;
    public string lvl;
    public int spawnpoint;

    public string mainText;
    public int mainTextmax;
    public int curmainTextlength;

    public float[] maxTimers;
    public float timer;


    public bool SetInt;
    public bool SetFloat;
    public bool SetString;

    public string[] prefsNameInt;
    public string[] prefsNameFloat;
    public string[] prefsNameString;
    public int[] prefsInt;
    public float[] prefsFloat;
    public string[] prefsString;
    void Start() {
        // Index of the last line.
        maxcount = texts.Length - 1;
        timer = maxTimers[count];
        
    }

    // Update is called once per frame
    void Update()
    {
        // Once count passes the last line, Update does nothing more.
        if (count > maxcount)
        {
            return;
        }

        if (hasImage == true)
        {
            image = GameObject.FindGameObjectWithTag("ConvoIcon").GetComponent<RawImage>();
            image.texture = images[count];
        }

        // Shows the mainText built on the previous frame, so the display lags the reveal by one
        // frame.
        convoText.text = mainText;

        mainTextmax = texts[count].Length;

        // Example: "Hi" with 0.05 seconds shows "" after 0.05, "H" after 0.10 and "Hi" after 0.15;
        // curmainTextlength then reaches 3 and the reveal stops.
        if (curmainTextlength <= mainTextmax)
        {
            timer -= Time.deltaTime;

            if (timer <= 0)
            {
                mainText = texts[count].Substring(0, curmainTextlength);
                curmainTextlength += 1;
                timer = maxTimers[count];
            }
        }

        PlayerPrefs.SetInt("spawnpoint", spawnpoint);

        // Clicks while a line is still typing are ignored, because mainText only equals the full
        // line once it is fully revealed.
        if (Input.GetMouseButtonUp(0) == true && mainText == texts[count])
        {
            if (cutscene == true && count == maxcount)
            {
                if (SetInt == true)
                {
                    // Names and values are read at the same index, so prefsInt needs at least as
                    // many entries as prefsNameInt.
                    for (int i = 0; i < prefsNameInt.Length; i++)
                    {
                        PlayerPrefs.SetInt(prefsNameInt[i], prefsInt[i]);
                    }
                }

                if (SetFloat == true)
                {
                    for (int i = 0; i < prefsNameFloat.Length; i++)
                    {
                        PlayerPrefs.SetFloat(prefsNameFloat[i], prefsFloat[i]);
                    }
                }

                if (SetString == true)
                {
                    for (int i = 0; i < prefsNameString.Length; i++)
                    {
                        PlayerPrefs.SetString(prefsNameString[i], prefsString[i]);
                    }
                }
                
                Application.LoadLevel(lvl);
            }
            else if (count == maxcount)
            {
                convoTextBox.SetActive(false);
            }

            // After the last line this pushes count past maxcount, which stops Update; resetting
            // the length starts the next line from empty.
            count++;
            curmainTextlength = 0;
        }
    }
}
