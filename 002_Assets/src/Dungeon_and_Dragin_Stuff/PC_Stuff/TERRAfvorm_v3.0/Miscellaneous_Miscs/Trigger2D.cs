/*
 * While a collider tagged Player stays in this trigger and loadlevel is set, writes PrefName to
 * PlayerPrefs with each flagged value and then loads the scene named by level.
 */
using UnityEngine;

public class Trigger2D : MonoBehaviour
{
    public string level;
    public bool loadlevel;
    public bool objectloadlevel;

    public bool PlyPrefsInt;
    public bool PlyPrefsFloat;
    public bool PlyPrefsString;

    public string PrefName;
    public int PrefInt;
    public float PrefFloat;
    public string PrefString;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Unity calls this each physics step while another 2D collider overlaps this trigger.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {
        if (loadlevel == true && other.tag == "Player")
        {

            if (PlyPrefsInt)
            {
                PlayerPrefs.SetInt(PrefName, PrefInt);
            }

            if (PlyPrefsFloat)
            {
                PlayerPrefs.SetFloat(PrefName, PrefFloat);
            }

            if (PlyPrefsString)
            {
                PlayerPrefs.SetString(PrefName, PrefString);
            }

            // Loading by name succeeds only for a scene included in the build settings.
            UnityEngine.SceneManagement.SceneManager.LoadScene(level);
        }
    }
}
