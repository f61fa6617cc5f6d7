/// <summary>
/// Seven weekdays, valued 0 for Monday up to 6 for Sunday.
/// </summary>
public enum Weekday
{
    Monday,
    Tuesday,
    Wednesday,
    Thursday,
    Friday,
    Saturaday,
    Sunday
}
