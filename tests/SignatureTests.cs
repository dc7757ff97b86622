using System.Numerics;
using System.Security.Cryptography;
using System.Text;
using Xunit;

public class SignatureTests
{
    private static readonly byte[] Data = Encoding.UTF8.GetBytes("the signed data");

    // Signs as the key holder would: P = k.G, e = hash(digest * 2^degree + P.x) mod n, keeping
    // the low rBits of e as R, and S = k - R.q mod n; the bytes hold R above the S bits.
    private static byte[] Sign(CodecState state, BigInteger k, uint rBits, out uint bits)
    {
        CurveSigner signer = new CurveSigner((int)state.ji());
        BigInteger n = CurveSigner.Order((int)state.ji()).Value, q = state.j().Value;
        BigInteger digest = Words(SHA1.Create().ComputeHash(Data));
        BitVector value = new BitVector((digest << 16) + signer.Multiply(k, signer.Base).X);
        uint[] words;
        value.ls(out words);
        byte[] bytes;
        ByteWordConverter.WordsToBytes(words, value.j(), out bytes);
        BigInteger r = Words(SHA1.Create().ComputeHash(bytes)) % n & ((BigInteger.One << (int)rBits) - 1);
        BigInteger s = ((k - r * q) % n + n) % n;
        bits = state.i() + rBits;
        new BitVector((r << (int)state.i()) | s).ls(out words);
        ByteWordConverter.WordsToBytes(words, bits, out bytes);
        return bytes;
    }

    private static BigInteger Words(byte[] bytes)
    {
        uint[] words;
        ByteWordConverter.BytesToWords(bytes, out words);
        BitVector vector = new BitVector();
        vector.ls(words, (uint)words.Length);
        return vector.Value;
    }

    private static SignatureVerifier Verifier(CodecState state, uint threshold)
    {
        SignatureVerifier verifier = new SignatureVerifier();
        verifier.SetConfiguration(state);
        verifier.SetThreshold(threshold);
        return verifier;
    }

    [Fact]
    public void CreatedParametersVerifyTheirSignature()
    {
        KeyBlob key;
        CodecState state;
        ByteWordConverter.CreateParameters(ByteWordConverter.CodeVersion.Version1, out key, out state);
        BigInteger order = key.j().Value;
        Assert.InRange(state.j().Value, BigInteger.One, order - 1);

        // the base point has the order of the parameter set
        CurveSigner signer = new CurveSigner(0);
        Assert.NotNull(signer.Multiply(order - 1, signer.Base));
        Assert.Null(signer.Multiply(order, signer.Base));

        uint bits;
        byte[] signature = Sign(state, 4321, state.i(), out bits);
        Assert.True(Verifier(state, 0).Verify(Data, signature, bits));
    }

    [Fact]
    public void VerifyRejectsTamperingAndComparesThresholdBits()
    {
        CodecState state = new CodecState();
        state.j(ByteWordConverter.CodeVersion.Version1);
        state.WorkingBits((BitVector)1234u);
        uint bits;
        byte[] signature = Sign(state, 777, state.i(), out bits);
        Assert.True(Verifier(state, 0).Verify(Data, signature, bits));
        Assert.False(Verifier(state, 0).Verify(Encoding.UTF8.GetBytes("other data"), signature, bits));
        signature[0] ^= 1;
        Assert.False(Verifier(state, 0).Verify(Data, signature, bits));

        // a short signature carries only the low 8 bits of R
        byte[] shortSignature = Sign(state, 777, 8, out bits);
        Assert.True(Verifier(state, 8).Verify(Data, shortSignature, bits));
        Assert.False(Verifier(state, 0).Verify(Data, shortSignature, bits));
        Assert.False(Verifier(state, state.i()).Verify(Data, shortSignature, bits));
    }

    [Fact]
    public void BytesAndWordsRoundTrip()
    {
        foreach (int length in new[] { 1, 3, 4, 7, 8 })
        {
            byte[] bytes = new byte[length], back;
            for (int index = 0; index < length; index++)
            {
                bytes[index] = (byte)(0x11 * (index + 1));
            }
            uint[] words;
            ByteWordConverter.BytesToWords(bytes, out words);
            Assert.Equal((length + 3) / 4, words.Length);
            Assert.Equal(0x44332211u & (uint)((1L << (8 * System.Math.Min(length, 4))) - 1), words[0]);
            ByteWordConverter.WordsToBytes(words, (uint)length * 8, out back);
            Assert.Equal(bytes, back);
        }
    }
}
