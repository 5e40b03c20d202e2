using System.Collections;

namespace COMPortManager
{
    public static class ByteArrayExtensionClass
    {
        /// <summary>
        /// Packs bits most significant first, so bits 0 and 7 set give 0x81; a last, partial byte is
        /// filled with zero bits.
        /// </summary>
        public static byte[] ToByteArray(this BitArray bits)
        {
            int numBytes = (bits.Count + 7) / 8;
            byte[] bytes = new byte[numBytes];

            int byteIndex = 0, bitIndex = 0;

            for (int i = 0; i < bits.Count; i++)
            {
                if (bits[i])
                    bytes[byteIndex] |= (byte)(1 << (7 - bitIndex));

                bitIndex++;
                if (bitIndex == 8)
                {
                    bitIndex = 0;
                    byteIndex++;
                }
            }
            return bytes;
        }
    }
}
