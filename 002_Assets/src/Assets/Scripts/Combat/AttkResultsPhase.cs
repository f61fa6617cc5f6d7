/// <summary>
/// Serializable attack-result data: per target, texture lists shown for dodge, constitution, or
/// damage outcomes.
/// </summary>
[System.Serializable]
public class AttkResultsPhase
{
	public string WhatIsAttacking;
    public data[] AllEnemyResults = new data[1];

    [System.Serializable]
    public struct data
    {
        public string attkingWhat;
        public TextureList If_Dodge_Artwork;
        public TextureList If_Constitute_Artwork;
        public TextureList If_Damage_Artwork;
    }
}
