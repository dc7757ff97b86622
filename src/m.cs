// <summary>
//    The names of the service.
// </summary>
internal static class m {

    public static readonly string hw = f.ut();
}
