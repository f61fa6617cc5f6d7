/*
 * Every frame writes the PlayerPrefs key PrefsName with each value whose flag is set, in the order
 * int, float, string, so the stored value follows Inspector edits while the component runs.
 */
using UnityEngine;

public class SetJntBoolFloat : MonoBehaviour
{
    public bool setPrefsInt;
    public bool setPrefsFloat;
    public bool setPrefsString;


    public string PrefsName;

    public int PrefsInt;
    public float PrefsFloat;
    public string PrefsString;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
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
    }
}
