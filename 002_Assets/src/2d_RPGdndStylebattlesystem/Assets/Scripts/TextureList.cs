using System;
using UnityEngine;
using UnityEngine.Serialization;

[Serializable]
public class TextureList
{
    [Serializable]
    public struct rowData
    {
        //this enemy to player artwork
        public Texture2D[] ArtPerAttk;
    }
    
    public rowData[] WhatAttk = new rowData[3];
}
