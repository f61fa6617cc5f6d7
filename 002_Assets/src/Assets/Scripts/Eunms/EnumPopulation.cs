/// <summary>
/// Five population levels, valued 0 for extinct up to 4 for overpopulated.
/// </summary>
public enum EnumPopulation
{
    extinct,
    endangered,
    normal,
    large,
    overpopulated
}
