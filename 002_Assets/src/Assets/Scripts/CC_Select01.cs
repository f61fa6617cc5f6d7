using UnityEngine;
using UnityEngine.UI;

public class CC_Select01 : MonoBehaviour
{
    public int RaceType;
    public Text text;
    public GameObject[] biographyArt;
    public string[] biographyTexts;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Reread every frame, and it must index both arrays. Art shown earlier is never hidden.
        RaceType = PlayerPrefs.GetInt("RaceType");
        biographyArt[RaceType].SetActive(true);
        text.text = biographyTexts[RaceType];
    }
}
