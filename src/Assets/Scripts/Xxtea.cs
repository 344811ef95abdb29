/*
 * Turns strings into Base64 ciphertext and back with a built-in key. UTF-8 bytes are packed into
 * little-endian 32-bit words, with the byte count appended as an extra word on encryption, then
 * mixed in rounds over the whole array and unpacked. Decrypt uses that stored count to drop
 * padding and returns null when it cannot fit.
 */
using System;
using System.Text;

public static class Xxtea
{
    private const uint DELTA = 0x9E3779B9;
    private static readonly uint[] KEY = ToUInt32Array(Encoding.UTF8.GetBytes("FrontierWar@2017"), false);

    public static string Encrypt(string data)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(data);
        if (bytes.Length == 0) return data;
        return Convert.ToBase64String(ToByteArray(Encrypt(ToUInt32Array(bytes, true)), false));
    }

    public static string Decrypt(string data)
    {
        if (string.IsNullOrEmpty(data)) return data;
        byte[] bytes = ToByteArray(Decrypt(ToUInt32Array(Convert.FromBase64String(data), false)), true);
        return bytes == null ? null : Encoding.UTF8.GetString(bytes);
    }

    private static uint MX(uint sum, uint y, uint z, int p, uint e, uint[] k)
    {
        return (z >> 5 ^ y << 2) + (y >> 3 ^ z << 4) ^ (sum ^ y) + (k[p & 3 ^ e] ^ z);
    }

    private static uint[] Encrypt(uint[] v)
    {
        int n = v.Length - 1;
        // A single word is returned as is; Encrypt's input always has at least two words, because
        // the length word is added to any non-empty text.
        if (n < 1) return v;
        uint z = v[n], y, sum = 0, e;
        // Round count example: 5 bytes pack into 2 words plus the length word, so n is 2 and q = 6
        // + 52/3 = 23 rounds.
        int p, q = 6 + 52 / (n + 1);
        while (0 < q--)
        {
            sum = unchecked(sum + DELTA);
            e = sum >> 2 & 3;
            for (p = 0; p < n; p++)
            {
                y = v[p + 1];
                z = unchecked(v[p] += MX(sum, y, z, p, e, KEY));
            }
            y = v[0];
            z = unchecked(v[n] += MX(sum, y, z, p, e, KEY));
        }
        return v;
    }

    private static uint[] Decrypt(uint[] v)
    {
        int n = v.Length - 1;
        if (n < 1) return v;
        uint z, y = v[0], sum, e;
        int p, q = 6 + 52 / (n + 1);
        // Starts from the sum the encrypt loop ends with, after q additions wrapping mod 2^32. It
        // subtracts DELTA each round until the sum is zero, undoing the q rounds in reverse order.
        sum = unchecked((uint)(q * DELTA));
        while (sum != 0)
        {
            e = sum >> 2 & 3;
            for (p = n; p > 0; p--)
            {
                z = v[p - 1];
                y = unchecked(v[p] -= MX(sum, y, z, p, e, KEY));
            }
            z = v[n];
            y = unchecked(v[0] -= MX(sum, y, z, p, e, KEY));
            sum = unchecked(sum - DELTA);
        }
        return v;
    }

    private static uint[] ToUInt32Array(byte[] data, bool includeLength)
    {
        int length = data.Length;
        int n = (length & 3) == 0 ? length >> 2 : (length >> 2) + 1;
        uint[] result = new uint[includeLength ? n + 1 : n];
        if (includeLength) result[n] = (uint)length;
        for (int i = 0; i < length; i++)
        {
            // Little-endian: byte i goes into word i/4 at bit 8*(i%4), so bytes 01 02 give the
            // word 0x0201.
            result[i >> 2] |= (uint)data[i] << ((i & 3) << 3);
        }
        return result;
    }

    private static byte[] ToByteArray(uint[] data, bool includeLength)
    {
        int n = data.Length << 2;
        if (includeLength)
        {
            int m = (int)data[data.Length - 1];
            n -= 4;
            // The stored count must land within the last data word. With 3 words, n is 8, so m
            // must be 5 to 8; otherwise the result is null.
            if (m < n - 3 || m > n) return null;
            n = m;
        }
        byte[] result = new byte[n];
        for (int i = 0; i < n; i++)
        {
            result[i] = (byte)(data[i >> 2] >> ((i & 3) << 3));
        }
        return result;
    }
}
