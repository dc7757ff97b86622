// <summary>
//    The versions of the key parameters; cast to int, a version selects
//    the parameter set of CurveSigner.
// </summary>

internal sealed partial class ByteWordConverter {

    public enum CodeVersion {
        Version1 = 0
    }
}
