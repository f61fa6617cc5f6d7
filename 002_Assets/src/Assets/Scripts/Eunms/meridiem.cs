/// <summary>
/// Two halves of a twelve-hour clock, AM valued 0 and PM valued 1.
/// </summary>
public enum meridiem
{
    AM,
    PM
}
