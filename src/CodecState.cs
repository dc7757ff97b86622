// <summary>
//   The verification state: the version of the parameters and the
//   scalar of the verification key.
// </summary>

internal sealed class CodecState {

    private ByteWordConverter.CodeVersion version;

    private BitVector workingBits = new BitVector();

    public CodecState() {
    }

    public CodecState(CodecState other) {
        this.version = other.version;
        this.workingBits = other.workingBits;
    }

    // <summary>
    //   Sets the version of the parameters.
    // </summary>
    public void j(ByteWordConverter.CodeVersion value) {
        this.version = value;
    }

    // <summary>
    //   Returns the version of the parameters.
    // </summary>
    public ByteWordConverter.CodeVersion ji() {
        return this.version;
    }

    // <summary>
    //   Returns the bit length of the group order.
    // </summary>
    public uint i() {
        return CurveSigner.Order((int)this.version).j();
    }

    // <summary>
    //   Sets the scalar of the verification key.
    // </summary>
    public void WorkingBits(BitVector value) {
        this.workingBits = value;
    }

    // <summary>
    //   Returns the scalar of the verification key.
    // </summary>
    public BitVector j() {
        return this.workingBits;
    }
}
