/*
 * Response sets of alternative texts plus an image; NewConvo picks one text at random from the
 * matched set.
 */
using UnityEngine;
[System.Serializable]
public class EnumRespones
{
    [System.Serializable]
    public struct data
    {

        public string responseType;
        public string[] Different_Response;
        public Texture2D image;

    }

    public data[] responses = new data[0];
}
