/// <summary>
/// Set by a successful in-app purchase.
/// </summary>
public static class StoreScript
{
    public static bool boughtIA;
}
