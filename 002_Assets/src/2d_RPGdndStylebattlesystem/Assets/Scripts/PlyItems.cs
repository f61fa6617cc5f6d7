using System;

using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class PlyItems
{
    [Serializable]
    public struct data
    {
        //the enemy that attacks
        public string WhatIsAttacking;
        //the item0/1//2 are pretty basic items that the player has
        //if the item is consumed, the item's number goes down
        //if the item's num = 0, then the player can't use the item
        public string itemID;

        //are you healing or damaging the enemy
        public string[] effectType;
        /// <summary>
        /// Both arrays are indexed by item number, so both need entries at item00_Num and
        /// item01_Num.
        /// </summary>
        public float[] effectNum;
        public Texture2D[] allPlyerItemImages;
    }

    public data[] allPlyItem = new data[1];
}
