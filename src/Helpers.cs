/// <summary>
/// Static class with no members; it cannot be instantiated.
/// </summary>
public static class Helpers
{
}
