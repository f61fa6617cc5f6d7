using System;
using UnityEngine;

[Serializable]
public class PlyAttks
{
    [Serializable]
    public struct data
    {
       //holds images for all of the players attacks combat phase
       // MaxTurnAttks                                AttkImages[n]
       // curPlyAttks                                 Atk00,AtkO1,Atk02
       // PlyTurnArt[Player]                          Ply01 - Ply Number
        public string curPlyerAttks;
        //this holds all the player attk results, useful when expanding
        // allPlyAttkResults[n]                        result
        // Ply01                                       atk01,atk02,atkSpecial
        public PlyAttksExtended AllPlyAttkResults;
        
        //player flee attempt artworks
        public Texture2D[] FleeImages;
    }

    /// <summary>
    /// Indexed by curPlyer. AttkResults slot 0 is attack 1, slot 1 attack 2, slot 2 the spear item.
    /// FleeImages[0] shows a flee.
    /// </summary>
    public data[] AllPlyTurnArt = new data[1];
}
