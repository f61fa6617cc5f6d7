using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class PlyAttksExtended
{
    [Serializable]
    public struct data
    {

        public string attkName;
        //images of the player being constituted
        //artwork of the player constituting the attack
        public Texture2D[] if_Constituted;
        //artwork of the player dodging
        public Texture2D[] if_Dodged;
        //artwork of the player attacking
        //results in player attacking results
        public Texture2D[] if_Damaged;
    }

    /// <summary>
    /// Battle code reads if_Damaged[0] of each used entry, so each needs at least one image.
    /// </summary>
    public data[] AttkResults = new data[1];
}
