/// <summary>
/// Three settlement names, valued 0 to 2 in the order declared.
/// </summary>
public enum SettlementName
{
    City_Tovaa,
    Village_Ashaaja,
    Yana_Palace
}
