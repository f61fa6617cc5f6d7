/*
 * Holds the data for one conversation step as a plain serializable record: a name, intro texts and
 * image, three choice slots with their response texts, images and labels, three goToConvo indexes,
 * up to three scene names to load and three groups of PlayerPrefs values to write. It has no
 * behaviour of its own; whatever reads it decides what the flags and indexes mean.
 */
using UnityEngine;

/// <summary>
/// Serializable lets Unity store and edit this class as a nested field of whatever component holds
/// it.
/// </summary>
[System.Serializable]
public class EnumConversationParts
{
    public string convoName;

    public bool beforeIntro;
    public bool choicesActive;
    public bool afterChoice;

    public bool shouldLoadlvl1;
    public bool shouldLoadlvl2;
    public bool shouldLoadlvl3;
    public bool endConvo;

    public int goToConvo00;
    public int goToConvo01;
    public int goToConvo02;

    public string loadlvl1;
    public string loadlvl2;
    public string loadlvl3;

    /// <summary>
    /// Each prefs group is a flag, a PrefsType and name and value arrays; groups 2 and 3 repeat
    /// this layout.
    /// </summary>
    public bool shouldSetPrefs1;
    public PrefsType PrefsType1;
    public string[] Name1;
    public int[] Int1;
    public float[] float1;
    public string[] String1;

    public bool shouldSetPrefs2;
    public PrefsType PrefsType2;
    public string[] Name2;
    public int[] Int2;
    public float[] float2;
    public string[] String2;

    public bool shouldSetPrefs3;
    public PrefsType PrefsType3;
    public string[] Name3;
    public int[] Int3;
    public float[] float3;
    public string[] String3;

    public int num;
    public int choiceChosen;
    /// <summary>
    /// Starts at 3, the number of choice slots declared below.
    /// </summary>
    public int NumOfChoices = 3;

    public Texture introImage;
    public string[] introTexts;

    public GameObject choice00;
    public GameObject choice01;
    public GameObject choice02;

    public string[] choice00Reponse;
    public Texture[] choice00Images;
    public string choice00text;

    public string[] choice01Reponse;
    public Texture[] choice01Images;
    public string choice01text;

    public string[] choice02Reponse;
    public Texture[] choice02Images;
    public string choice02text;

    void Start()
    {

    }

    void Update()
    {

    }
}
