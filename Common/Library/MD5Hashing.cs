/*
 * Digests text with MD5 and writes each of the 16 digest bytes as two hex digits, so every result
 * is 32 characters long.
 */
using System.Security.Cryptography;
using System.Text;

namespace Common.Library
{
    /// <summary>
    /// 客户端与服务端共用的MD5摘要（UTF-8文本，小写十六进制）
    /// </summary>
    public static class MD5Hashing
    {
        public static string HashString(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder hex = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text)))
                {
                    // x2 keeps the leading zero: byte 10 gives 0a, not a.
                    hex.Append(b.ToString("x2"));
                }
                return hex.ToString();
            }
        }
    }
}
