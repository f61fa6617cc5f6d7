/*
 * Serializable list holding one attack-phase set for each selected enemy, default one.
 */
using UnityEngine;

[System.Serializable]
public class AllEnemyCombatTurns
{
    public data[] SelectedEnemy = new data[1];
    [System.Serializable]
    public struct data
    {
        public AttkCombatPhase AllEnemyAttacks;

    }
}
