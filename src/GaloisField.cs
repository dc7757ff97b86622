using System;

// <summary>
//   Lookup tables for the arithmetic of a binary Galois field GF(2^degree).
// </summary>

internal class GaloisField : System.ICloneable {

    /// <summary>
    /// Maps an exponent to the field element it represents.
    /// </summary>
    public ushort[] ExpTable;
    
    /// <summary>
    /// Maps a field element to its exponent.
    /// </summary>
    public ushort[] LogTable;
    
    /// <summary>
    /// The degree of the field.
    /// </summary>
    public uint Degree;
    
    /// <summary>
    /// The number of elements of the field (2^degree).
    /// </summary>
    public uint FieldSize;
    
    /// <summary>
    /// The order of the multiplicative group (2^degree - 1).
    /// </summary>
    public uint MaxIndex;

    /// <summary>
    ///   Builds the tables of the field from its degree and its
    ///   reduction polynomial.
    /// </summary>
    ///
    /// <param name="degree">
    ///      The degree of the field.
    /// </param>
    ///
    /// <param name="polynomial">
    ///      The reduction polynomial, without its leading term.
    /// </param>
    public GaloisField(uint degree, uint polynomial) {
        // setup the degree
        Degree = degree;
        // setup the size = 2^degree
        FieldSize = (uint)(1 << (int)degree);
        // setup the group order
        MaxIndex = (uint)((1 << (int)degree) - 1);
        LogTable = new ushort[1 << (int)degree];
        ExpTable = new ushort[1 << (int)degree];
        // add the leading term
        polynomial |= this.FieldSize;
        uint element = 1;
        for (uint exponent = 0; exponent < this.MaxIndex; exponent++) {
            this.LogTable[element] = (ushort)exponent;
            this.ExpTable[exponent] = (ushort)element;
            element *= 2;
            if ((element & this.FieldSize) != 0) {
                element = element ^ polynomial;
            }
        }
        this.LogTable[0] = (ushort)this.MaxIndex;
    }

    protected GaloisField(GaloisField other) {
        this.ExpTable = (ushort[])other.ExpTable.Clone();
        this.LogTable = (ushort[])other.LogTable.Clone();
        this.Degree = other.Degree;
        this.FieldSize = other.FieldSize;
        this.MaxIndex = other.MaxIndex;
    }

    public object Clone() {
        return new GaloisField(this);
    }

    /// <summary>
    ///   Counts, for every field element, how often it is reached by the
    ///   sums of cubes and products over the whole field.
    /// </summary>
    ///
    /// <returns>
    ///   The count for each field element.
    /// </returns>
    public uint[] ComputeWeightDistribution() {
        uint[] counts = new uint[FieldSize];
        uint index = 1;
        for (; index < FieldSize; index++) {
            counts[index] = 2;
        }
        for (uint x = 1; x < this.FieldSize; x++) {
            uint logX = this.LogTable[x];
            uint cube = this.ExpTable[3 * logX % this.MaxIndex];
            counts[cube] = counts[cube] + 2;

            uint y = 1;
            uint sum;
            for (; y < x; y++) {
                sum = (uint)(this.LogTable[y]) + (uint)(this.LogTable[x ^ y]);
                if (sum >= this.MaxIndex)
                    sum = sum - this.MaxIndex;
                index = cube ^ this.ExpTable[sum];
                counts[index] = counts[index] + 1;

            }
            y = x + 1;
            for (; y < this.FieldSize; y++) {

                sum = (uint)(this.LogTable[y]) + (uint)(this.LogTable[x ^ y]);
                if (sum >= this.MaxIndex)
                    sum = sum - this.MaxIndex;
                index = cube ^ this.ExpTable[sum];
                counts[index] = counts[index] + 1;
            }
        }
        return counts;
    }
}
