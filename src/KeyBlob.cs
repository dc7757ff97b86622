// <summary>
//   A signing key: the version of its parameters and its secret scalar.
// </summary>

internal sealed class KeyBlob {

    private ByteWordConverter.CodeVersion version;

    private BitVector secret;

    // <summary>
    //   Sets the version of the parameters.
    // </summary>
    public void j(ByteWordConverter.CodeVersion value) {
        this.version = value;
    }

    // <summary>
    //   Sets the secret scalar.
    // </summary>
    public void Secret(BitVector value) {
        this.secret = value;
    }

    // <summary>
    //   Returns the order of the group of the parameters.
    // </summary>
    public BitVector j() {
        return CurveSigner.Order((int)this.version);
    }
}
