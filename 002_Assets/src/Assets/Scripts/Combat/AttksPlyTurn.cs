/// <summary>
/// Serializable list that pairs each enemy's name with the player attacks used against it.
/// </summary>
[System.Serializable]
public class AttksPlyTurn
{
    public data[] AllPlyAttkHolder = new data[1];

    [System.Serializable]
    public struct data
    {
        public string nameOfEnemy;
        public PlyAttks allPlyerAttks;
    }
}
