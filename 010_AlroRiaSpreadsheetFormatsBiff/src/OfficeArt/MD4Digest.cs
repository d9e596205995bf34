/*
 * Holds the 16-byte MD4 digest of a blip, which can be read from a stream, written back as raw
 * bytes, or computed from data. Compute pads the message, runs three rounds of sixteen Step calls
 * over each 64-byte block, and returns the four state words as the digest bytes. ToString shows
 * the digest as hexadecimal.
 */
using System;
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    /// <summary>
    /// The 16-byte MD4 digest (RFC 1320) that identifies the bytes of a blip.
    /// </summary>
    internal class MD4Digest
    {
        private readonly byte[] _bytes;

        private MD4Digest(byte[] bytes)
        {
            _bytes = bytes;
        }

        /// <summary>
        /// Takes the next 16 bytes of the stream as the digest; ReadBytes returns fewer than 16 at
        /// the end of the stream.
        /// </summary>
        public MD4Digest(BinaryReader reader)
            : this(reader.ReadBytes(16))
        {
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(_bytes);
        }

        public static MD4Digest Compute(byte[] data)
        {
            // Padding: a 1 bit, zeros up to 56 mod 64, then the bit length as 64 bits.
            long length = data.LongLength;
            // Rounds the size up to a multiple of 64 with room for the 0x80 byte and the 8 length
            // bytes: 55 bytes of data give 64, and 56 give 128.
            var message = new byte[((length + 8) / 64 + 1) * 64];
            Array.Copy(data, message, length);
            message[length] = 0x80;
            BitConverter.GetBytes(length * 8).CopyTo(message, message.Length - 8);

            // The state words start from the MD4 initial values and carry over from block to
            // block.
            uint a = 0x67452301, b = 0xefcdab89, c = 0x98badcfe, d = 0x10325476;
            var x = new uint[16];
            for (int block = 0; block < message.Length; block += 64)
            {
                for (int i = 0; i < 16; i++)
                    x[i] = BitConverter.ToUInt32(message, block + i * 4);
                // Saves the state from before this block so it can be added back after the three
                // rounds.
                uint aa = a, bb = b, cc = c, dd = d;
                int[] s1 = { 3, 7, 11, 19 }, s2 = { 3, 5, 9, 13 }, s3 = { 3, 9, 11, 15 };
                for (int i = 0; i < 16; i++)
                    Step(ref a, ref b, ref c, ref d, ((b & c) | (~b & d)) + x[i], s1[i % 4]);
                // Round two reads the words by column: i from 0 to 3 takes words 0, 4, 8 and 12,
                // then i = 4 takes word 1.
                for (int i = 0; i < 16; i++)
                    Step(ref a, ref b, ref c, ref d, ((b & c) | (b & d) | (c & d)) + x[(i % 4) * 4 + i / 4] + 0x5a827999, s2[i % 4]);
                int[] order = { 0, 8, 4, 12, 2, 10, 6, 14, 1, 9, 5, 13, 3, 11, 7, 15 };
                for (int i = 0; i < 16; i++)
                    Step(ref a, ref b, ref c, ref d, (b ^ c ^ d) + x[order[i]] + 0x6ed9eba1, s3[i % 4]);
                a += aa; b += bb; c += cc; d += dd;
            }
            var result = new byte[16];
            BitConverter.GetBytes(a).CopyTo(result, 0);
            BitConverter.GetBytes(b).CopyTo(result, 4);
            BitConverter.GetBytes(c).CopyTo(result, 8);
            BitConverter.GetBytes(d).CopyTo(result, 12);
            return new MD4Digest(result);
        }

        /// <summary>
        /// One operation: a = (a + f) rotated left by s, then the words turn so the next operation
        /// works on d, a, b, c.
        /// </summary>
        private static void Step(ref uint a, ref uint b, ref uint c, ref uint d, uint f, int s)
        {
            uint t = a + f;
            // The values of s in all three rounds lie between 3 and 19, so neither shift is by 32
            // or more.
            t = (t << s) | (t >> (32 - s));
            a = d; d = c; c = b; b = t;
        }

        public override string ToString()
        {
            // Gives two hex digits per byte with the dashes of BitConverter.ToString removed, so
            // 32 characters in all.
            return BitConverter.ToString(_bytes).Replace("-", "");
        }
    }
}
