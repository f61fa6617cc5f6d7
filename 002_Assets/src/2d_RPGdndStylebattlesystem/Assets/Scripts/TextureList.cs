using System;
using UnityEngine;

[Serializable]
public class TextureList
{
    [Serializable]
    public struct rowData
    {
        //this enemy to player artwork
        public Texture2D[] ArtPerAttk;
    }
    
    /// <summary>
    /// Indexed by enemyAttackNum; the default three rows cover attacks 0 to 2.
    /// </summary>
    public rowData[] WhatAttk = new rowData[3];
}
