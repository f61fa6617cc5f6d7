/*
 * Serializable per-enemy data that Battle reads from element 0's EnemyStatsHolder by enemy index:
 * combat stats, damage-type weaknesses and the scenes to load after the fight.
 */
using UnityEngine;

[System.Serializable]
public class BattleEnemyStats
{
    /// <summary>
    /// Starts with one entry; Battle indexes it by enemyNum, so there needs to be one entry per
    /// enemy.
    /// </summary>
    public data[] EnemyStatsHolder = new data[1];

    [System.Serializable]
    public struct data
    {
        public string EnemyName;
        public float EnemyAntiRetreat;
        public float EnemyHP;
        /// <summary>
        /// Used as the exclusive upper bound of an int Random.Range, so hits roll 1 to EnemyDMG−1.
        /// </summary>
        public int EnemyDMG;
        public Texture2D[] EnemyAttkArts;
        public float xpRewards;
        public Texture2D[] texture;
        public bool enemyhasArt;
        public bool GreaterMonster;
        public int STR;
        public int AGI;
        public int CON;
        public int INT;
        public int LUCK;
        public int RES;
        public bool doesAOE_EFFect;
        public int AOE_EffectDMG;

        public bool SlashingDMG;
        public bool PiercingDMG;
        public bool CrushingDMG;
        public bool PoisonDMG;
        public bool AcidDMG;
        public bool MagicDMG;
        public bool FireDMG;
        public bool IllusionDMG;
        public bool VoidDMG;
        public bool LightDMG;

        /// <summary>
        /// A value above 0 marks a weakness in Battle; weakFireDMG and weakPoisonDMG of 1 or more
        /// also raise racial damage.
        /// </summary>
        public int weakSlashingDMG;
        public int weakPiercingDMG;
        public int weakCrushingDMG;
        public int weakPoisonDMG;
        public int weakAcidDMG;
        public int weakMagicDMG;
        public int weakFireDMG;
        public int weakIllusionDMG;
        public int weakVoidDMG;
        public int weakLightDMG;
        /// <summary>
        /// Scene names; an empty string makes Battle fall back to its level or death_level.
        /// </summary>
        public string plyerwinlevel;
        public string plyerdefeatlevel;
    }

}
