/*
 * Exercises four talk components. ConvoSystem pages through intro lines and three choice buttons,
 * ConvoCam turns toward a target, NewConvo matches typed words against tags, and speechbox types
 * lines under an image tagged ConvoIcon. Input goes in through the Input stub's released-key and
 * released-mouse sets before a Frame, and button clicks are onClick.Invoke calls. Progress is read
 * from UI texts, the log, PlayerPrefs and Scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The branching conversation (ConvoSystem with Convobutton and ConvoButton), ConvoCam, NewConvo and speechbox.
public class ConvoTests : HostTest
{
    /// <summary>
    /// Marks the key as released, then runs one frame so the component can see it.
    /// </summary>
    void Release(KeyCode key)
    {
        Input.keysReleased.Add(key);
        Frame();
    }

    /// <summary>
    /// A Button carrying either a Convobutton or a ConvoButton, so both kinds are mixed in one
    /// conversation.
    /// </summary>
    Button Choice(int choice, bool unityScript)
    {
        var button = Add<Button>();
        if (unityScript) button.gameObject.AddComponent<Convobutton>().selectedChoice = choice;
        else button.gameObject.AddComponent<ConvoButton>().selectedChoice = choice;
        // The label is a child Text, which is where the test's GetComponentInChildren later finds
        // the choice text.
        Add<Text>().transform.parent = button.transform;
        return button;
    }

    /// <summary>
    /// Prefs 1, 2 and 3, one of each PrefsType, go with choices 0, 1 and 2, as the test checks.
    /// Only choice 2 loads a level, Road, and all three choices lead to conversation next.
    /// </summary>
    static EnumConversationParts Part(string intro, Button[] choices, int next) => new EnumConversationParts
    {
        introTexts = new[] { intro, "Choose" },
        choice00 = choices[0].gameObject, choice01 = choices[1].gameObject, choice02 = choices[2].gameObject,
        choice00text = "Fight", choice01text = "Talk", choice02text = "Leave",
        choice00Reponse = new[] { "You fight" }, choice01Reponse = new[] { "You talk" }, choice02Reponse = new[] { "You leave" },
        shouldSetPrefs1 = true, PrefsType1 = PrefsType.Int, Name1 = new[] { "courage" }, Int1 = new[] { 3 },
        shouldSetPrefs2 = true, PrefsType2 = PrefsType.Float, Name2 = new[] { "trust" }, float2 = new[] { 0.5f },
        shouldSetPrefs3 = true, PrefsType3 = PrefsType.String, Name3 = new[] { "ending" }, String3 = new[] { "left" },
        shouldLoadlvl3 = true, loadlvl3 = "Road", goToConvo00 = next, goToConvo01 = next, goToConvo02 = next
    };

    [Fact]
    public void ChoicesShowTheirResponsesStoreTheirPrefsAndLeadOn()
    {
        var convo = Add<ConvoSystem>("Convo", "MainConvo");
        convo.UItext = Add<Text>();
        var choices = new[] { Choice(0, true), Choice(1, false), Choice(2, true) };
        convo.convos = new[] { Part("Hello", choices, 1), Part("Again", choices, 0) };
        Begin();
        // The first frame shows the first intro line and keeps the choices hidden.
        Frame();
        Assert.Equal("Hello", convo.UItext.text);
        Assert.False(choices[0].gameObject.activeSelf);
        Release(KeyCode.Space);
        Frame();
        Assert.Equal("Choose", convo.UItext.text);
        Release(KeyCode.Space);
        // After the last intro line, two frames bring up all three choices, each labelled from its
        // choiceNNtext.
        Frame(2);
        Assert.All(choices, c => Assert.True(c.gameObject.activeSelf));
        Assert.Equal("Talk", choices[1].gameObject.GetComponentInChildren<Text>().text);

        // A click with no mouse button released does nothing yet, so afterChoice stays false.
        choices[1].onClick.Invoke();
        Assert.False(convo.convos[0].afterChoice);
        // Console output is captured because the stub's Debug.Log writes there. The click made
        // with mouse button 0 released must log exactly one "Sent" line.
        var console = Console.Out;
        var log = new System.IO.StringWriter();
        Console.SetOut(log);
        Input.mouseReleased.Add(0);
        choices[1].onClick.Invoke();
        Input.mouseReleased.Clear();
        Console.SetOut(console);
        Assert.Equal("Sent" + Environment.NewLine, log.ToString());
        Assert.Equal("You talk", convo.UItext.text);
        // Releasing Space after choice 1's response stores its float pref, and the next frame
        // moves on to conversation 1.
        Release(KeyCode.Space);
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("trust"));
        Frame();
        Assert.Equal("Again", convo.UItext.text);

        // Conversation 1's choice 0 leads back to conversation 0's first line, not on through its old choice.
        Release(KeyCode.Space);
        // The two releases page past "Again" and "Choose", and the frame brings the choices back
        // up.
        Release(KeyCode.Space);
        Frame();
        choices[0].onClick.Invoke();
        Assert.Equal("You fight", convo.UItext.text);
        Release(KeyCode.Space);
        Assert.Equal(3, PlayerPrefs.GetInt("courage"));
        Frame();
        Assert.Equal("Hello", convo.UItext.text);

        // The same paging in conversation 0 reaches its choices again. Choice 2 then stores the
        // string pref and loads Road.
        Release(KeyCode.Space);
        Release(KeyCode.Space);
        Frame();
        choices[2].onClick.Invoke();
        Release(KeyCode.Space);
        Assert.Equal("left", PlayerPrefs.GetString("ending"));
        Assert.Equal("Road", Scene);
    }

    [Fact]
    public void TheCameraTurnsFasterTheFartherTheTarget()
    {
        // The player is at the origin, the target at x 3, and TargetVec3 at x 10. After two frames
        // at delta 0.1 and LockOnRate 1, the expected turn is 0.3 rad. Moving the target to x 6
        // doubles it to 0.6, so the turn scales with the target's distance.
        var cam = Add<ConvoCam>();
        cam.Player = Add<Text>().transform;
        cam.Target = Add<Text>().transform;
        cam.Target.position = new Vector3(3, 0, 0);
        cam.TargetVec3 = new Vector3(10, 0, 0);
        cam.LockOnRate = 1;
        Time.deltaTime = 0.1f;
        // Recovers the rotation's total angle in radians as 2·acos|w|. Min keeps the acos argument
        // at or below 1 when |w| rounds slightly above it.
        float Turned() => 2 * MathF.Acos(Math.Min(1f, Math.Abs(cam.rotation.w)));
        Frame(2);
        Assert.Equal(0.3f, Turned(), 3);
        Assert.True(cam.rotation.y > 0);
        cam.Target.position = new Vector3(6, 0, 0);
        Frame(2);
        Assert.Equal(0.6f, Turned(), 3);
    }

    [Fact]
    public void TypedWordsPickTheTaggedResponseOrTheError()
    {
        var convo = Add<NewConvo>();
        convo.input = Add<InputField>();
        convo.AI_Text = Add<Text>();
        convo.Toon = Add<RawImage>();
        // Three tags are set. The input "hello there, farewell" matches greet and leave but not
        // trade, which is the pattern hasTagged must show.
        convo.taggedwords.taggedWord = new[]
        {
            new EnumTagWord.data { Tag = "greet", words = new[] { "hello", "hi" } },
            new EnumTagWord.data { Tag = "trade", words = new[] { "buy" } },
            new EnumTagWord.data { Tag = "leave", words = new[] { "bye", "farewell" } }
        };
        convo.commandInput = new int[3];
        convo.inputs.commandInputs = new[] { new EnumCommandInputs.data { cmdInputString = new[] { "CMD-INPUT:101" } } };
        convo.All_responses.responses = new[] { new EnumRespones.data { Different_Response = new[] { "Welcome back" }, image = new Texture2D() } };
        convo.All_Narrative_Responses.All_Narratives = new[] { new EnumNarrativeResponses.data { Narrative_DialogueTree = new[] { "", " The gate opens." } } };
        convo.error_response = "Pardon?";
        convo.error_response_image = new Texture2D();
        convo.log = new string[3];
        convo.convoContext = new string[3];

        convo.input.text = "hello there, farewell";
        Release(KeyCode.Return);
        Assert.Equal("CMD-INPUT:101", convo.commandString);
        Assert.Equal(new[] { true, false, true }, Array.ConvertAll(convo.taggedwords.taggedWord, t => t.hasTagged));
        Assert.Equal("hello there, farewell", convo.log[0]);
        // The reply is typed out: "W" after one frame, and the whole "Welcome back" within the
        // next 20.
        Frame();
        Assert.Equal("W", convo.AI_Text.text);
        Frame(20);
        Assert.Equal("Welcome back", convo.AI_Text.text);

        // With the scripted response on, the narrative entry for this second turn, index 1, is
        // appended to the reply.
        convo.useScriptedResponse = true;
        convo.input.text = "hi, bye";
        Release(KeyCode.Return);
        Frame(40);
        Assert.Equal("Welcome back The gate opens.", convo.AI_Text.text);
        Assert.Same(convo.All_responses.responses[0].image, convo.Toon.texture);

        // No tagged word matches, so the error text and error image are shown, and the input is
        // logged as entry 2.
        convo.input.text = "what?";
        Release(KeyCode.Return);
        Frame(20);
        Assert.Equal("Pardon?", convo.AI_Text.text);
        Assert.Same(convo.error_response_image, convo.Toon.texture);
        Assert.Equal("what?", convo.log[2]);

        // Past the length of the log, the context and the narrative, the talk goes on.
        for (var turn = 3; turn < 5; turn++)
        {
            // Turns 3 and 4 run past the three-entry log, context and narrative arrays. log[3] and
            // log[4] can only be read if NewConvo has grown the log.
            convo.input.text = "hello, bye";
            Release(KeyCode.Return);
            Frame(20);
            Assert.Equal("Welcome back", convo.AI_Text.text);
            Assert.Equal("hello, bye", convo.log[turn]);
        }
    }

    [Fact]
    public void TheSpeechBoxTypesEachLineAndEndsTheCutscene()
    {
        // The speech box's current image is read from this tagged icon's texture.
        var icon = Add<RawImage>("Icon", "ConvoIcon");
        var box = Add<speechbox>();
        box.convoText = Add<Text>();
        box.texts = new[] { "Hi", "Bye" };
        box.images = new Texture[] { new Texture2D(), new Texture2D() };
        box.maxTimers = new[] { 0.01f, 0.01f };
        box.cutscene = true;
        box.lvl = "Harbor";
        box.SetInt = true;
        box.prefsNameInt = new[] { "met" };
        box.prefsInt = new[] { 1 };
        // A second box with no image and its own text-box object, which the test expects to be
        // hidden within a few frames.
        var note = Add<speechbox>();
        note.hasImage = false;
        note.convoText = Add<Text>();
        note.convoTextBox = note.convoText.gameObject;
        note.texts = new[] { "Ok" };
        note.maxTimers = new[] { 0.01f };
        Begin();
        Frame();
        // A mouse release starts the typing: "H" after one frame with count still 0, then "Hi"
        // after the next frame, shown with the first image.
        Input.mouseReleased.Add(0);
        Frame();
        Assert.Equal("H", box.mainText);
        Assert.Equal(0, box.count);
        Frame();
        Assert.Equal("Hi", box.mainText);
        Assert.Same(box.images[0], icon.texture);

        // Another release moves to "Bye" and the second image without loading a scene. The release
        // after the last line stores met = 1 and, since cutscene is set, loads Harbor.
        Input.mouseReleased.Add(0);
        Frame();
        Frame(5);
        Assert.False(note.convoTextBox.activeSelf);
        Assert.Equal("Bye", box.convoText.text);
        Assert.Same(box.images[1], icon.texture);
        Assert.Equal("", Scene);
        Input.mouseReleased.Add(0);
        Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("met"));
        Assert.Equal("Harbor", Scene);
    }
}
