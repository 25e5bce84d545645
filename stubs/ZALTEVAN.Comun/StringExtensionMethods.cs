// Stands in for the outside ZALTEVAN.Comun library's StringExtensionMethods (no registry serves it):
// MD5 of a password in the form SQL Server prints a varbinary with convert(varchar(max), x, 1).
using System.Security.Cryptography;
using System.Text;

namespace ZALTEVAN.Comun
{
    public static class StringExtensionMethods
    {
        /// <summary>"0x" + upper-case hex of the MD5 of the text's bytes (UTF-8: the plainest choice; equal to ASCII for ASCII text).</summary>
        public static string GetMD5(string text)
        {
            using (var md5 = MD5.Create())
            {
                return md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty)).AsHexString();
            }
        }

        /// <summary>"0x" + upper-case hex of the bytes, the same form as GetMD5; null gives null.</summary>
        public static string AsHexString(this byte[] bytes)
        {
            if (bytes == null) return null;
            var sb = new StringBuilder("0x", 2 + bytes.Length * 2);
            foreach (var b in bytes) sb.Append(b.ToString("X2"));
            return sb.ToString();
        }
    }
}
