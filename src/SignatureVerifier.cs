using System.Security.Cryptography;

/// <summary>
/// Verifies a signature over some data with the configured codec state.
/// </summary>
internal sealed class SignatureVerifier {

    // The number of bits verified at a time; zero verifies the whole signature.
    private uint threshold;
    private CodecState state;
    private SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();

    public SignatureVerifier() {
    }

    // hashes the value with SHA1 and reduces the result by the modulus
    private BitVector HashModulo(BitVector value, BitVector modulus) {
        // turn the value into its bytes
        uint[] words;
        value.ls(out words);
        byte[] bytes;
        ByteWordConverter.WordsToBytes(words, value.j(), out bytes);
        byte[] digest = this.sha1.ComputeHash(bytes);
        uint[] digestWords;
        ByteWordConverter.BytesToWords(digest, out digestWords);
        BitVector result = new BitVector();
        result.ls(digestWords, (uint)digestWords.Length);
        return result % modulus;
    }


    // sets the codec state used for the verification
    public void SetConfiguration(CodecState configuration) {
        this.state = new CodecState(configuration);
    }

    public void SetThreshold(uint value) {
        this.threshold = value;
    }

    public bool Verify(byte[] data, byte[] signatureBytes, uint signatureBits) {
        uint[] digestWords, signatureWords;
        BitVector digest;
        Signature signature;
        CurveSigner signer = new CurveSigner((int)this.state.ji());
        digest = new BitVector();
        signature = new Signature();

        
        data = this.sha1.ComputeHash(data);

        // words of the digest
        ByteWordConverter.BytesToWords(data, out digestWords);
        // words of the signature
        ByteWordConverter.BytesToWords(signatureBytes, out signatureWords);

        // setting values to data structures
        digest.ls(digestWords, (uint)digestWords.Length);
        signature.R.ls(signatureWords, (uint)signatureWords.Length);
        signature.R = signature.R >> (int)this.state.i();
        // R = R & (1 << (bits - b)) - 1
        signature.R = signature.R & (BitVector.vv(signatureBits - this.state.i()) - ((BitVector)1u));

        signature.S.ls(signatureWords, (uint)signatureWords.Length);
        // S = S & (1 << b) - 1
        signature.S = signature.S & (BitVector.vv(this.state.i()) - ((BitVector)1u));

        if (this.threshold == 0 || this.threshold >= this.state.i()) {
            return signer.VerifyDigestSignature(digest, signature, this.state.j(), new CurveSigner.Combiner(this.HashModulo));
        } else {
            return signer.VerifySignature(digest, signature, this.state.j(), new CurveSigner.Combiner(this.HashModulo), this.threshold);
        }
    }

    
} // class SignatureVerifier
