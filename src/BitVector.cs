using System.Numerics;

// <summary>
//   An unsigned big integer, read and written as little-endian 32-bit words.
// </summary>

internal sealed class BitVector {

    // the value, never negative
    internal BigInteger Value;

    public BitVector() {
    }

    internal BitVector(BigInteger value) {
        this.Value = value;
    }

    // <summary>
    //   Returns the words of the value, the lowest first.
    // </summary>
    public void ls(out uint[] words) {
        byte[] bytes = this.Value.ToByteArray();
        words = new uint[(bytes.Length + 3) / 4];
        for (int index = 0; index < bytes.Length; index++) {
            words[index / 4] |= (uint)bytes[index] << (8 * (index % 4));
        }
    }

    // <summary>
    //   Sets the value from the first count words, the lowest first.
    // </summary>
    public void ls(uint[] words, uint count) {
        BigInteger value = BigInteger.Zero;
        for (int index = (int)count - 1; index >= 0; index--) {
            value = (value << 32) | words[index];
        }
        this.Value = value;
    }

    // <summary>
    //   Returns the number of significant bits.
    // </summary>
    public uint j() {
        uint bits = 0;
        for (BigInteger value = this.Value; !value.IsZero; value >>= 1) {
            bits++;
        }
        return bits;
    }

    // <summary>
    //   Returns 2 to the power of the supplied exponent.
    // </summary>
    public static BitVector vv(uint exponent) {
        return new BitVector(BigInteger.One << (int)exponent);
    }

    public static BitVector operator %(BitVector value, BitVector modulus) {
        return new BitVector(value.Value % modulus.Value);
    }

    public static BitVector operator >>(BitVector value, int shift) {
        return new BitVector(value.Value >> shift);
    }

    public static BitVector operator &(BitVector left, BitVector right) {
        return new BitVector(left.Value & right.Value);
    }

    public static BitVector operator -(BitVector left, BitVector right) {
        return new BitVector(left.Value - right.Value);
    }

    public static explicit operator BitVector(uint value) {
        return new BitVector(value);
    }
}
