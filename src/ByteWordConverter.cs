// <summary>
//    Converts between bytes and little-endian 32-bit words and creates
//    the key parameters.
// </summary>

internal sealed partial class ByteWordConverter {

    // <summary>
    //   Creates a key and a codec state for the supplied version.
    // </summary>
    public static void CreateParameters(ByteWordConverter.CodeVersion version, out KeyBlob key, out CodecState state) {
        CurveSigner signer = new CurveSigner((int)version);
        key = new KeyBlob();
        key.j(version);
        key.Secret(signer.RandomScalar());
        state = new CodecState();
        state.j(version);
        state.WorkingBits(signer.RandomBelow(key.j()));
    }

    public static void WordsToBytes(uint[] words, uint bitCount, out byte[] bytes) {
        int byteCount = ((int)bitCount + 7) >> 3;
        bytes = new byte[byteCount];

        int offset = 0;
        int wordIndex = 0;
        if (byteCount > 3) {
            while (offset < byteCount - 3) {
                uint word = wordIndex < words.Length ? words[wordIndex] : 0;
                bytes[offset + 3] = (byte)(word >> 24);
                bytes[offset + 2] = (byte)((word >> 16) & 0xFFu);
                bytes[offset + 1] = (byte)((word >> 8) & 0xFFu);
                bytes[offset] = (byte)(word & 0xFFu);

                offset += 4;
                wordIndex++;
            }
        }
        // the remaining bytes of the last word
        uint lastWord = wordIndex < words.Length ? words[wordIndex] : 0;
        if (offset < byteCount)
            bytes[offset] = (byte)(lastWord & 0xFFu);
        offset++;
        if (offset < byteCount)
            bytes[offset] = (byte)((lastWord >> 8) & 0xFFu);
        offset++;
        if (offset < byteCount)
            bytes[offset] = (byte)((lastWord >> 16) & 0xFFu);
    }


    public static void BytesToWords(byte[] bytes, out uint[] words) {
        int wordCount = (bytes.Length + 4 - 1) / 4;
        words = new uint[wordCount];

        // convert to little endian words
        int wordIndex = 0;
        int offset = 0;
        while (wordIndex < wordCount - 1) {
            words[wordIndex] = ((uint)(bytes[offset + 3]) << 24)
              + ((uint)(bytes[offset + 2]) << 16)
              + ((uint)(bytes[offset + 1]) << 8)
              + (uint)(bytes[offset]);
            wordIndex++;
            offset += 4;
        }
        // completes the last word
        words[wordCount - 1] = 0;
        if (offset < bytes.Length)
            words[wordCount - 1] = (uint)(bytes[offset]);
        offset++;
        if (offset < bytes.Length)
            words[wordCount - 1] |= ((uint)(bytes[offset]) << 8);
        offset++;
        if (offset < bytes.Length)
            words[wordCount - 1] |= ((uint)(bytes[offset]) << 16);
        offset++;
        if (offset < bytes.Length)
            words[wordCount - 1] |= ((uint)(bytes[offset]) << 24);

    }
}
