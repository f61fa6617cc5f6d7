/*
 * Tag entries, each with the words to look for; NewConvo sets hasTagged and that tag's
 * commandInput slot when the input contains any listed word.
 */
using UnityEngine;
[System.Serializable]
public class EnumTagWord
{
    [System.Serializable]
    public struct data
    {
        public string Tag;

        public bool freeResponse;
        public bool NarrativeResponse;
        public bool PersonalResponse;
        public bool Index_Response;
        public bool hasTagged;

        public string textInput;

        public string[] words;
    }
    public data[] taggedWord = new data[0];
}
