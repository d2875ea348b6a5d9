using System;
using System.Text;

namespace RalveZa
{
  /// <summary>
  /// XXTEA (corrected Block TEA) encryption, the format of the share code
  /// </summary>
  public static class XXTEA
  {
    private const uint Delta = 0x9E3779B9;

    /// <summary>
    /// Encrypts the UTF-8 bytes of data, with their length appended, under the UTF-8 key (padded or cut to 16 bytes), as Base64
    /// </summary>
    public static string Encrypt(string data, string key)
    {
      byte[] keyBytes = Encoding.UTF8.GetBytes(key);
      Array.Resize(ref keyBytes, 16);
      uint[] v = ToUInt32s(Encoding.UTF8.GetBytes(data), true);
      uint[] k = ToUInt32s(keyBytes, false);

      int n = v.Length - 1;
      uint z = v[n], y, sum = 0;
      for (int q = 6 + 52 / (n + 1); q > 0; q--)
      {
        sum += Delta;
        uint e = (sum >> 2) & 3;
        int p;
        for (p = 0; p < n; p++)
        {
          y = v[p + 1];
          z = v[p] += Mx(sum, y, z, p, e, k);
        }
        y = v[0];
        z = v[n] += Mx(sum, y, z, p, e, k);
      }

      var result = new byte[v.Length * 4];
      Buffer.BlockCopy(v, 0, result, 0, result.Length);
      return Convert.ToBase64String(result);
    }

    private static uint Mx(uint sum, uint y, uint z, int p, uint e, uint[] k)
    {
      return (((z >> 5) ^ (y << 2)) + ((y >> 3) ^ (z << 4))) ^ ((sum ^ y) + (k[(p & 3) ^ e] ^ z));
    }

    private static uint[] ToUInt32s(byte[] data, bool includeLength)
    {
      int n = (data.Length + 3) / 4;
      var result = new uint[includeLength ? n + 1 : n];
      Buffer.BlockCopy(data, 0, result, 0, data.Length);
      if (includeLength)
      {
        result[n] = (uint)data.Length;
      }
      return result;
    }
  }
}
