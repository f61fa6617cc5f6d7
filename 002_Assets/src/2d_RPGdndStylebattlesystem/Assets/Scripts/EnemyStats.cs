using System;
using UnityEngine;


[Serializable]
public class EnemyStats
{
    [Serializable]
    public struct data
    {
        //enemies name
        public string name;
        //maximum health for enemies
        public float maxHealth;
        public float maxDC;
        public float maxStamina;
        //how many attacks do they have
        public int attkoptions;
        //how much damage for each num(max = the num of attks per enemy)
        public float[] damageNum;
        //the effects of each attack
        public float[] EffectsNum;
    }
    /// <summary>
    /// Indexed by curEnemy. damageNum needs at least attkoptions entries, since attacks are picked
    /// from 0 to attkoptions minus 1.
    /// </summary>
    public data[] EnemyHolders = new data[1];
}
