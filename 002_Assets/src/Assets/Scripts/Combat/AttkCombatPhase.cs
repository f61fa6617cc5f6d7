/*
 * Serializable list of attacks, each naming its attacker and holding its image sequence.
 */
using UnityEngine;

[System.Serializable]
public class AttkCombatPhase
{
    public data[] AllAttks = new data[1];
    [System.Serializable]
    public struct data
    {
        public string WhatIsAttacking;
        public Texture2D[] attackImages;
    }
}
