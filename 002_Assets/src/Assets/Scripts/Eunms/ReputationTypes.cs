/// <summary>
/// Eight reputation standings, valued 0 for Hated up to 7 for Exalted.
/// </summary>
public enum ReputationTypes
{
    Hated,
    Hostile,
    Unfriendly,
    Neutral,
    Friendly,
    Honored,
    Revered,
    Exalted
    
}
