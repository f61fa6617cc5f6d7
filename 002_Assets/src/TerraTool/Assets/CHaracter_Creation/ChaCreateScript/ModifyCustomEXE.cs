using UnityEngine;
using UnityEngine.UI;

public class ModifyCustomEXE : MonoBehaviour
{
    public int curEXEtype;
    public RawImage EXEimage;
    public Texture2D[] allEXEtypes;
    public InputField input;
    public string EXE_Name;
    // Use this for initialization
    void Start()
    { 
    }

    // Update is called once per frame
    void Update()
    {
        EXE_Name = input.text;
        // Refreshed every frame; curEXEtype must index allEXEtypes.
        EXEimage.texture = allEXEtypes[curEXEtype];
    }
}
