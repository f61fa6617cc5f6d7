/// <summary>
/// Names three value types: integer, floating-point and string.
/// </summary>
public enum PrefsType
{
    Int,
    Float,
    String
}
