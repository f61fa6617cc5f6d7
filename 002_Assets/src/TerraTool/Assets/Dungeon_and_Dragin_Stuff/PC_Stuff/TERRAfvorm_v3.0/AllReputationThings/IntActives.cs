/*
 * Checks a condition once, in Start. It optionally loads PrefName from PlayerPrefs into the field
 * chosen by the type flags, compares it with the needed value, and on success activates every
 * object in allObjs. Float, funds and string matches also deactivate allObjs2. Because nothing
 * runs in Update, later pref changes take effect only when the object starts again.
 */
using UnityEngine;

public class IntActives : MonoBehaviour
{
    public bool usePlayerPrefs = true;
    public bool PlyPrefsInt = true;
    public bool PlyPrefsFloat;
    public bool PlyPrefsString;
    public bool PlyPrefsFunds;

    public string curArea;

    public TimeActives time;

    public string PrefName;
    public int PrefInt;
    public float PrefFloat;
    public string PrefString;

    public bool isGreater;
    public bool isLesser;
    public int intNeeded;
    public float floatNeeded;
    public string stringNeeded;

    public float fundsNeeded;
    public int StateOfMap;

    public GameObject[] allObjs;
    public GameObject[] allObjs2;
    /// <summary>
    /// With usePlayerPrefs off, the Inspector values of PrefInt, PrefFloat and PrefString are
    /// compared as they are.
    /// </summary>
    void Start()
    {
        if (usePlayerPrefs)
        {
            if (PlyPrefsInt)
            {
                PrefInt = PlayerPrefs.GetInt(PrefName);
            }

            if (PlyPrefsFloat)
            {
                PrefFloat = PlayerPrefs.GetFloat(PrefName);
            }

            if (PlyPrefsString)
            {
                PrefString = PlayerPrefs.GetString(PrefName);
            }

            // Funds read into PrefFloat from the same key, so funds and float checks share one
            // stored value.
            if (PlyPrefsFunds)
            {
                PrefFloat = PlayerPrefs.GetFloat(PrefName);
            }
        }


        // Int modes: exact match when neither isGreater nor isLesser is set, >= with isGreater, <
        // with isLesser; with both set no int check passes. Example: PrefInt 3 and intNeeded 3
        // pass the equal and greater modes but not lesser.
        if (PrefInt == intNeeded && PlyPrefsInt == true && isGreater == false && isLesser == false)
        {
            for (int i = 0; i < allObjs.Length; i++)
            {
                allObjs[i].SetActive(true);
            }
        }


        if (PrefInt >= intNeeded && PlyPrefsInt == true && isGreater == true && isLesser == false)
        {
            for (int i = 0; i < allObjs.Length; i++)
            {
                allObjs[i].SetActive(true);
            }
        }

        if (PrefInt <intNeeded && PlyPrefsInt == true && isGreater == false && isLesser == true)
        {
            for (int i = 0; i < allObjs.Length; i++)
            {
                allObjs[i].SetActive(true);
            }
        }


        // && binds tighter than ||, so either pair passes: funds 150 against fundsNeeded 100
        // succeeds even with PlyPrefsFloat off.
        if (PrefFloat >= floatNeeded && PlyPrefsFloat == true || PrefFloat >= fundsNeeded && PlyPrefsFunds == true)
        {
            for (int i = 0; i < allObjs.Length; i++)
            {
                allObjs[i].SetActive(true);
            }

            for (int i = 0; i < allObjs2.Length; i++)
            {
                allObjs2[i].SetActive(false);

                if (i >= allObjs2.Length)
                {
                    i = 0;
                }
            }
        }

        if (PrefString == stringNeeded && PlyPrefsString == true)
        {
            for (int i = 0; i < allObjs.Length; i++)
            {
                allObjs[i].SetActive(true);
            }

            for (int i = 0; i < allObjs2.Length; i++)
            {
                allObjs2[i].SetActive(false);

                if (i >= allObjs2.Length)
                {
                    i = 0;
                }
            }
        }
    }

    void Update()
    {
        
    }
}
