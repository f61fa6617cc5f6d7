/// <summary>
/// Four parts of the day, valued 0 for Morning up to 3 for Night.
/// </summary>
public enum StateOfDay
{
    Morning,
    Afternoon,
    Evening,
    Night
}
