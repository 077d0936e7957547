/// <summary>
/// Transforms dataBytes in place and returns the same array, XORing each byte with header[1], a
/// generator byte and the previous input byte plus 3. The generator is seeded from header bytes 0
/// and 2 and the length, so header needs at least three bytes.
/// </summary>
internal static class ByteScrambler
{
    public static byte[] ScrambleBytes(byte[] header, byte[] dataBytes)
    {
        byte t = header[1];
        int dataLength = dataBytes.Length;

        byte adder = (byte)((unchecked(dataLength + 0x0B) ^ unchecked(t + 0x07)) & 0xFF);

        uint accumulator = (header[0] | ((uint)header[2] << 8)) + ((uint)adder << 3);

        ushort tempShort = 0;

        for (int i = 0; i < dataLength; i++)
        {
            if ((i & 1) == 0)
            {
                // One generator step serves two bytes: even indices use the low byte of its upper
                // half, and odd indices the high byte.
                accumulator = unchecked(accumulator * 0x00034FF1 + 0x00269EC3);

                tempShort = (ushort)(accumulator >> 0x10);
            }

            byte tempByte = (byte)tempShort;
            tempShort >>= 8;

            byte DataByte = dataBytes[i];

            dataBytes[i] = unchecked((byte)(DataByte ^ t ^ adder + 0x03 ^ tempByte));

            adder = DataByte;
        }

        return dataBytes;
    }
}
