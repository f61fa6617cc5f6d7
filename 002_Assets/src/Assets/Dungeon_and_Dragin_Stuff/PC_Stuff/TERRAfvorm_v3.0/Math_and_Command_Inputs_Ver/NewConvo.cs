/*
 * Runs a typed chat. Each frame the InputField text is copied, and when Return is released after
 * the current reply has fully typed out, the input is logged and scanned for each tag's words in
 * taggedwords. A found tag sets its commandInput slot to 1, and the slots are appended as digits
 * to "CMD-INPUT:" to form commandString. A match with entry q of inputs picks a random reply from
 * All_responses.responses[q], so both arrays must share one order, and a missed match leaves
 * error_response. Once Timer runs out, AI_Text reveals one more character of CurResponse each
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewConvo : MonoBehaviour
{
    public RawImage Toon;

    public InputField input;
    public Text AI_Text;
    public string textInput;

    int currentTag;
    int currentWord;

    public bool useScriptedResponse;

    public bool freeResponse;
    public float freeResponse_value;

    public bool NarrativeResponse;

    public bool personalResponse;

    int logNum;
    public string[] log;

    public EnumTagWord NarrativeInputs;
    public EnumTagWord taggedwords;
    int i;
    public int[] commandInput;
    public string commandString;
    public string[] AllCommandInputs;
    public EnumCommandInputs inputs;
    public EnumRespones All_responses;

    public string error_response;
    public Texture2D error_response_image;
    public Texture2D default_image;

    int q;


    /// <summary>
    /// Delay in seconds before a matched reply starts typing; set to maxTimer on each match and
    /// counted down every frame.
    /// </summary>
    float Timer;
    public float maxTimer;
    public float maxString;
    public int stringLength;

    int CurResponseChoice;
    public string CurResponse;

    public string[] convoContext;
    int convoNum;

    public int CurNarrative;
    public int NarrativeNum;
    public EnumNarrativeResponses All_Narrative_Responses;

    public int v;

    public NPC_Index all_NPCs_known;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        textInput = input.text;

        if (Input.GetKeyUp(KeyCode.Return))
        {

            if (stringLength >= maxString)
            {
                // The error reply is set first and replaced only if a command string matches
                // below; Timer is not reset for it, so it starts typing at once.
                CurResponse = error_response;
                Toon.texture = error_response_image;
                commandString = "CMD-INPUT:";

                maxString = CurResponse.Length;

                stringLength = 0;

                // Grows log by one slot when full, so every input is kept whatever its Inspector
                // size.
                if (logNum >= log.Length) System.Array.Resize(ref log, logNum + 1);
                log[logNum] = textInput;
                logNum++;

                // Any input containing "yes" advances NarrativeNum, on top of the advance each
                // match makes.
                if (textInput.Contains("yes"))
                {
                    NarrativeResponse = true;
                    NarrativeNum++;
                }


                currentTag = 0;

                while (currentTag < taggedwords.taggedWord.Length)
                {
                    currentWord = 0;

                    while (currentWord < taggedwords.taggedWord[currentTag].words.Length)
                    {
                        i = 0;
                        // An empty input skips this loop, so no tag is marked.
                        while (i < textInput.Length)
                        {
                            if (textInput.Contains(taggedwords.taggedWord[currentTag].words[currentWord]))
                            {
                                taggedwords.taggedWord[currentTag].hasTagged = true;
                                commandInput[currentTag] = 1;
                            }

                            if (i >= textInput.Length)
                            {
                                currentWord++;
                            }
                            i++;
                        }

                        if (currentWord >= taggedwords.taggedWord[currentTag].words.Length)
                        {
                            currentTag++;
                            currentWord = 0;
                        }
                        currentWord++;

                    }
                    currentTag++;
                }

                // Example: three tags with only tag 1 found gives commandInput {0,1,0} and
                // commandString "CMD-INPUT:010".
                for (int a= 0; a < commandInput.Length; a++)
                {
                    commandString += commandInput[a];
                }


                q = 0;

                while (q < inputs.commandInputs.Length)
                {

                    v = 0;

                    while (v < inputs.commandInputs[q].cmdInputString.Length)
                    {
                        // Every matching entry runs this block, so when several match, the last
                        // one sets CurResponse while each adds to convoContext and NarrativeNum.
                        if (commandString == inputs.commandInputs[q].cmdInputString[v])
                        {

                            CurResponseChoice = Random.Range(0, All_responses.responses[q].Different_Response.Length);

                            if (useScriptedResponse == true)
                            {
                                CurResponse = All_responses.responses[q].Different_Response[CurResponseChoice];
                                // Past the end of the current Narrative_DialogueTree nothing is
                                // appended.
                                string narrative = NarrativeNum < All_Narrative_Responses.All_Narratives[CurNarrative].Narrative_DialogueTree.Length ? All_Narrative_Responses.All_Narratives[CurNarrative].Narrative_DialogueTree[NarrativeNum] : string.Empty;
                                CurResponse += narrative;
                                // maxString becomes the combined length, so the reveal covers both
                                // reply and narrative.
                                maxString = All_responses.responses[q].Different_Response[CurResponseChoice].Length + narrative.Length;

                                Toon.texture = All_responses.responses[q].image;
                            }
                            if (useScriptedResponse == false)
                            {
                                CurResponse = All_responses.responses[q].Different_Response[CurResponseChoice];
                                maxString = All_responses.responses[q].Different_Response[CurResponseChoice].Length;

                                Toon.texture = default_image;
                            }
                            if (convoNum >= convoContext.Length) System.Array.Resize(ref convoContext, convoNum + 1);
                            convoContext[convoNum] = CurResponse;
                            convoNum++;
                            NarrativeNum++;

                            stringLength = 0;
                            Timer = maxTimer;
                        }

                        v+=1;
                    }
                    q+=1;
                }

                input.text = string.Empty;

                q = 0;
                i = 0;
                v = 0;
                currentTag = 0;
                currentWord = 0;

                // Slots are zeroed so the next input starts with no tags set.
                for (int a = 0; a < commandInput.Length; a++)
                {
                    commandInput[a] = 0;
                }
            }
        }
        Timer -= Time.deltaTime;
        if (Timer <= 0)
        {
            // stringLength runs from 0 to maxString inclusive, so the last Substring shows the
            // whole reply; it then passes maxString and the reveal stops.
            if (stringLength <= maxString)
            {
                AI_Text.text = CurResponse.Substring(0, stringLength);
                stringLength++;
            }
        }
    }
}
