// <summary>
//   A signature: the check value R and the response S.
// </summary>

internal sealed class Signature {

    public BitVector R = new BitVector();

    public BitVector S = new BitVector();
}
