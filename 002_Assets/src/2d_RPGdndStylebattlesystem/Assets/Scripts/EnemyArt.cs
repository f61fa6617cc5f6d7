using System;
using UnityEngine;

[Serializable]
public class EnemyArt
{
    [Serializable]
    public struct data
    {
        //this isn't necessarily needed,
        //but it helps differentiate between the "already set enemies"
        public string EnemyName;
        //single Image holder
        public Texture2D[] texture;
    }

    /// <summary>
    /// Indexed by curEnemy; texture[0] is normal art, texture[1] injured art.
    /// </summary>
    public data[] EnemyArtHolder = new data[1];
}
