/*
 * Drives a branching dialog from the convos array, indexed by convoNum: each entry moves from
 * intro lines, to up to three choice buttons, to the response lines of the picked choice. Update
 * reads each entry's beforeIntro, choicesActive and afterChoice flags and its line counter num,
 * and moves one line per Space release. A choice arrives through selectedChoice, which ConvoButton
 * reaches by SendMessage on the MainConvo-tagged object. When a response ends, the entry may write
 * PlayerPrefs and load a scene, then convoNum jumps to that choice's goToConvo target, whose intro
 * restarts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ConvoSystem : MonoBehaviour
{
    //to determine wether to analyze the code
    public bool Analysis;
    //background images
    public Texture background_images;
    //text display context
    public Text UItext;
    //player images
    public RawImage Image;
    //will character art change while text changes?
    public bool differentImages;
    //this can allow thee amount of convos per script
    public int convoNum;
    //this is what should be typed first before choices
    public string beginningText;
    /// <summary>
    /// Loop counters for the three PlayerPrefs loops; they are public fields and are reset to 0
    /// after each hand-over.
    /// </summary>
    public int x;
    public int y;
    public int z;
    //used for the in page mouse over/selection events
    public Ray2D ray;
    public RaycastHit2D hit;
    //holds the enum information
    public EnumConversationParts[] convos;

    // Use this for initialization
    void Start()
    {
        // Only the starting entry is put into intro mode here; entries reached later get
        // beforeIntro set when a response hands over to them.
        convos[convoNum].choicesActive = false;
        convos[convoNum].beforeIntro = true;
        if (differentImages)
        {
            // With differentImages, the portrait starts on the entry's introImage, and during
            // responses it follows the per-line image arrays.
            Image.texture = convos[convoNum].introImage;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Buttons are hidden every frame while choices are inactive, so they disappear once
        // selectedChoice clears choicesActive.
        if (convos[convoNum].choicesActive == false)
        {
            if (convos[convoNum].choice00 != null)
            {
                convos[convoNum].choice00.SetActive(false);
            }

            if (convos[convoNum].choice01 != null)
            {
                convos[convoNum].choice01.SetActive(false);
            }

            if (convos[convoNum].choice02 != null)
            {
                convos[convoNum].choice02.SetActive(false);
            }
        }

        //above is for the choices
        if (convos[convoNum].choicesActive)
        {
            //clears text for choices
            UItext.text = string.Empty;

            // NumOfChoices decides which buttons show: 1 shows only choice01, 2 adds choice00, and
            // 3 adds choice02.
            if (convos[convoNum].choice00 != null &&
                convos[convoNum].NumOfChoices >= 2)
            {
                convos[convoNum].choice00.SetActive(true);
                // The label is rewritten every frame from choice00text, into the first Text found
                // on the button or its children.
                convos[convoNum].choice00.GetComponentInChildren<Text>().text =
                    convos[convoNum].choice00text;
               
            }

            if (convos[convoNum].choice01 != null &&
                convos[convoNum].NumOfChoices >= 1)
            {
                convos[convoNum].choice01.SetActive(true);
                convos[convoNum].choice01.GetComponentInChildren<Text>().text =
                    convos[convoNum].choice01text;
            }

            if (convos[convoNum].choice02 != null &&
                convos[convoNum].NumOfChoices >= 3)
            {
                convos[convoNum].choice02.SetActive(true);
                convos[convoNum].choice02.GetComponentInChildren<Text>().text =
                    convos[convoNum].choice02text;
            }
        }

        //this is for the dialog available before choices are given
        if (convos[convoNum].beforeIntro)
        {
            // num indexes the intro lines; the end check below resets it in the same frame it
            // passes the last line, so this index stays in range.
            UItext.text = convos[convoNum].introTexts[convos[convoNum].num];


            // GetKeyUp is true only in the release frame, so each Space press advances exactly one
            // line.
            if (Input.GetKeyUp(KeyCode.Space))
            {
                convos[convoNum].num += 1;
            }

            // Example: with three intro lines, num reaches 3 on the third release; choices turn on
            // and num returns to 0, which selectedChoice and the response phase then index from.
            if (convos[convoNum].num >= convos[convoNum].introTexts.Length)
            {
                convos[convoNum].choicesActive = true;
                convos[convoNum].beforeIntro = false;
                convos[convoNum].num = 0;
            }
        }

        //if the player has made a choice and the after choice is ticked
        //then carry out the displayed choice
        if (convos[convoNum].afterChoice)
        {
            //because we skip to the preffered conversation
            if (convos[convoNum].choiceChosen == 0)
            {
                //this allows for different artwork at certain points of the conversation
                if (differentImages)
                {
                    // Images use the same num as the responses, so with differentImages
                    // choice00Images needs at least as many entries as choice00Reponse.
                    Image.texture =
                        convos[convoNum].choice00Images[convos[convoNum].num];
                }

                //display context
                UItext.text =
                    convos[convoNum].choice00Reponse[convos[convoNum].num];
                //when pressing space, the text will change
                if (Input.GetKeyUp(KeyCode.Space))
                {
                    // num advances before the end check, so the last line stays up until its
                    // release and the hand-over then happens in the same frame.
                    convos[convoNum].num += 1;
                    //when at the end
                    if (convos[convoNum].num >= convos[convoNum].choice00Reponse.Length)
                    {
                        if (convos[convoNum].shouldSetPrefs1)
                        {
                            // Each Name1[x] is paired with entry x of Int1, float1 or String1,
                            // picked by PrefsType1, so that array needs at least Name1.Length
                            // entries.
                            for (x = 0; x < convos[convoNum].Name1.Length; x++)
                            {
                                if (convos[convoNum].PrefsType1 == PrefsType.Int)
                                {
                                    Debug.Log("setInt" + x);
                                    PlayerPrefs.SetInt(convos[convoNum].Name1[x],convos[convoNum].Int1[x]);
                                }

                                if (convos[convoNum].PrefsType1 == PrefsType.Float)
                                {
                                    PlayerPrefs.SetFloat(convos[convoNum].Name1[x],convos[convoNum].float1[x]);
                                }
                                if (convos[convoNum].PrefsType1 == PrefsType.String)
                                {
                                    PlayerPrefs.SetString(convos[convoNum].Name1[x],convos[convoNum].String1[x]);
                                }
                            }
                        }
                        
                        if (convos[convoNum].shouldLoadlvl1)
                        {
                            // LoadScene takes effect on the next frame, so the reset and hand-over
                            // below still run.
                            SceneManager.LoadScene(convos[convoNum].loadlvl1);
                        }

                        //it only goes to the next conversation when finished
                        convos[convoNum].num = 0;
                        // afterChoice is cleared on the old entry before convoNum changes, which
                        // leaves the finished entry idle.
                        convos[convoNum].afterChoice = false;
                        convoNum = convos[convoNum].goToConvo00;
                        convos[convoNum].beforeIntro = true;

                        //prefs
                        x = 0;
                        // This reset applies to the new entry because convoNum has already
                        // changed; the earlier reset applied to the old one.
                        convos[convoNum].num = 0;
                    }
                }
            }

            //too keep consistency, this as well
            else if (convos[convoNum].choiceChosen == 1)
            {
                if (differentImages)
                {
                    Image.texture =
                        convos[convoNum].choice01Images[convos[convoNum].num];
                }

                UItext.text =
                    convos[convoNum].choice01Reponse[convos[convoNum].num];
                if (Input.GetKeyUp(KeyCode.Space))
                {
                    convos[convoNum].num += 1;

                    if (convos[convoNum].num >= convos[convoNum].choice01Reponse.Length)
                    {
                        // Same pairing as in the first branch: Name2[y] goes with Int2, float2 or
                        // String2, chosen by PrefsType2.
                        if (convos[convoNum].shouldSetPrefs2)
                        {
                            for (y = 0; y < convos[convoNum].Name2.Length; y++)
                            {
                                if (convos[convoNum].PrefsType2 == PrefsType.Int)
                                {
                                    PlayerPrefs.SetInt(convos[convoNum].Name2[y],convos[convoNum].Int2[y]);
                                }

                                if (convos[convoNum].PrefsType2 == PrefsType.Float)
                                {
                                    PlayerPrefs.SetFloat(convos[convoNum].Name2[y],convos[convoNum].float2[y]);
                                }

                                if (convos[convoNum].PrefsType2 == PrefsType.String)
                                {
                                    PlayerPrefs.SetString(convos[convoNum].Name2[y],convos[convoNum].String2[y]);
                                }
                            }
                        }

                        if (convos[convoNum].shouldLoadlvl2)
                        {
                            SceneManager.LoadScene(convos[convoNum].loadlvl2);
                        }

                        convos[convoNum].num = 0;
                        convos[convoNum].afterChoice = false;
                        convoNum = convos[convoNum].goToConvo01;
                        // choicesActive is cleared on the target entry so that its buttons stay
                        // hidden until its intro ends.
                        convos[convoNum].choicesActive = false;
                        convos[convoNum].beforeIntro = true;
                        //for prefs
                        y = 0;
                        convos[convoNum].num = 0;
                    }
                }
            }

            else if (convos[convoNum].choiceChosen == 2)
            {
                if (differentImages)
                {
                    Image.texture =
                        convos[convoNum].choice02Images[convos[convoNum].num];
                }

                UItext.text =
                    convos[convoNum].choice02Reponse[convos[convoNum].num];
                if (Input.GetKeyUp(KeyCode.Space))
                {
                    convos[convoNum].num += 1;
                    if (convos[convoNum].num >= convos[convoNum].choice02Reponse.Length)
                    {
                        if (convos[convoNum].shouldSetPrefs3)
                        {
                            // Name3[z] pairs with Int3, float3 or String3, chosen by PrefsType3.
                            for (z = 0; z < convos[convoNum].Name3.Length; z++)
                            {
                                if (convos[convoNum].PrefsType3 == PrefsType.Int)
                                {
                                    PlayerPrefs.SetInt(convos[convoNum].Name3[z],convos[convoNum].Int3[z]);
                                }

                                if (convos[convoNum].PrefsType3 == PrefsType.Float)
                                {
                                    PlayerPrefs.SetFloat(convos[convoNum].Name3[z],convos[convoNum].float3[z]);
                                }

                                if (convos[convoNum].PrefsType3 == PrefsType.String)
                                {
                                    PlayerPrefs.SetString(convos[convoNum].Name3[z],convos[convoNum].String3[z]);
                                }
                            }
                        }

                        if (convos[convoNum].shouldLoadlvl3)
                        {
                            SceneManager.LoadScene(convos[convoNum].loadlvl3);
                        }
                        convos[convoNum].num = 0;
                        convos[convoNum].afterChoice = false;
                        // Hands over to goToConvo02 and resets the target entry the same way the
                        // choice 1 branch does.
                        convoNum = convos[convoNum].goToConvo02;
                        convos[convoNum].choicesActive = false;
                        convos[convoNum].beforeIntro = true;

                        //for prefs
                        z = 0;
                        convos[convoNum].num = 0;
                    }
                }
            }
        }
    }

    /// <summary>
    /// SendMessage finds this method by name even though it is private. Index 0, 1 or 2 selects a
    /// response list; any other value still sets afterChoice, but Update then skips all its
    /// response branches.
    /// </summary>
    private void selectedChoice(int choice)
    {
        convos[convoNum].choiceChosen = choice;
        convos[convoNum].afterChoice = true;
        // Clearing choicesActive makes the next Update hide the choice buttons.
        convos[convoNum].choicesActive = false;
       
        // Shows the first response line at once, since num is 0 after the intro ends.
        if (convos[convoNum].choiceChosen == 0)
        { UItext.text =convos[convoNum].choice00Reponse[convos[convoNum].num];}
      
        if (convos[convoNum].choiceChosen ==1)
        { UItext.text =convos[convoNum].choice01Reponse[convos[convoNum].num];}
        if (convos[convoNum].choiceChosen ==2)
        { UItext.text =convos[convoNum].choice02Reponse[convos[convoNum].num];}

    }
}
