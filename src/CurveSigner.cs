using System.Numerics;
using System.Security.Cryptography;

// <summary>
//   Signatures over the points of the curve y^2 + xy = x^3 + b on the
//   binary Galois field GF(2^degree).
// </summary>

internal sealed class CurveSigner {

    // <summary>
    //   Reduces a value to a scalar below the modulus.
    // </summary>
    public delegate BitVector Combiner(BitVector value, BitVector modulus);

    // a point of the curve; null stands for the point at infinity
    internal sealed class Point {
        public uint X;
        public uint Y;
    }

    // the parameter sets by version: degree, polynomial, b, base point
    // x and y, order of the base point and cofactor
    private static readonly CipherParameters[] parameterSets = new CipherParameters[] {
        new CipherParameters(16, 0x2D, 2052, 37824, 59913, 16447, 4)
    };

    private static readonly RandomNumberGenerator random = RandomNumberGenerator.Create();

    private readonly int version;

    private readonly CipherParameters parameters;

    private readonly GaloisField field;

    internal readonly Point Base;

    public CurveSigner(int version) {
        this.version = version;
        this.parameters = parameterSets[version];
        this.field = new GaloisField(this.parameters.Component1, this.parameters.Component2);
        this.Base = new Point { X = this.parameters.Component4, Y = this.parameters.Component5 };
    }

    // <summary>
    //   Returns the order of the base point of a parameter set.
    // </summary>
    internal static BitVector Order(int version) {
        return (BitVector)parameterSets[version].Component6;
    }

    // <summary>
    //   Returns a random scalar below the order.
    // </summary>
    public BitVector RandomScalar() {
        return this.RandomBelow(Order(this.version));
    }

    // <summary>
    //   Returns a random value from 1 to the bound, the bound excluded.
    // </summary>
    public BitVector RandomBelow(BitVector bound) {
        byte[] bytes = new byte[bound.Value.ToByteArray().Length + 8];
        random.GetBytes(bytes);
        bytes[bytes.Length - 1] = 0;
        return new BitVector(new BigInteger(bytes) % (bound.Value - 1) + 1);
    }

    // <summary>
    //   Verifies a signature of a digest against the key scalar.
    // </summary>
    public bool VerifyDigestSignature(BitVector digest, Signature signature, BitVector key, Combiner combiner) {
        return this.Check(digest, signature, key, combiner).Value == signature.R.Value;
    }

    // <summary>
    //   Verifies the low threshold bits of a signature of a digest.
    // </summary>
    public bool VerifySignature(BitVector digest, Signature signature, BitVector key, Combiner combiner, uint threshold) {
        BigInteger mask = (BigInteger.One << (int)threshold) - 1;
        return (this.Check(digest, signature, key, combiner).Value & mask) == (signature.R.Value & mask);
    }

    // e = combiner(digest * 2^degree + P.x, order) with P = S.G + R.(key.G)
    private BitVector Check(BitVector digest, Signature signature, BitVector key, Combiner combiner) {
        Point q = this.Multiply(key.Value, this.Base);
        Point p = this.Add(this.Multiply(signature.S.Value, this.Base), this.Multiply(signature.R.Value, q));
        BigInteger x = p == null ? 0 : p.X;
        return combiner(new BitVector((digest.Value << (int)this.field.Degree) + x), Order(this.version));
    }

    // <summary>
    //   Multiplies a point by a scalar, doubling and adding.
    // </summary>
    internal Point Multiply(BigInteger scalar, Point point) {
        Point result = null;
        for (; !scalar.IsZero; scalar >>= 1) {
            if (!scalar.IsEven) {
                result = this.Add(result, point);
            }
            point = this.Add(point, point);
        }
        return result;
    }

    private Point Add(Point left, Point right) {
        if (left == null || right == null) {
            return left ?? right;
        }
        uint slope;
        uint x;
        if (left.X == right.X) {
            // the opposite of (x, y) is (x, x + y), and a point with x = 0 is its own opposite
            if (left.Y != right.Y || left.X == 0) {
                return null;
            }
            slope = left.X ^ this.Divide(left.Y, left.X);
            x = this.Multiply(slope, slope) ^ slope;
        } else {
            slope = this.Divide(left.Y ^ right.Y, left.X ^ right.X);
            x = this.Multiply(slope, slope) ^ slope ^ left.X ^ right.X;
        }
        return new Point { X = x, Y = this.Multiply(slope, left.X ^ x) ^ x ^ left.Y };
    }

    private uint Multiply(uint left, uint right) {
        if (left == 0 || right == 0) {
            return 0;
        }
        return this.field.ExpTable[((uint)this.field.LogTable[left] + this.field.LogTable[right]) % this.field.MaxIndex];
    }

    private uint Divide(uint left, uint right) {
        if (left == 0) {
            return 0;
        }
        return this.field.ExpTable[((uint)this.field.LogTable[left] + this.field.MaxIndex - this.field.LogTable[right]) % this.field.MaxIndex];
    }
}
