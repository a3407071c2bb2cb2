using System.Security.Cryptography;
using System.Text;

namespace Server.Tools
{
    public static class MD5Helper
    {
        /// <summary>
        /// 数据的 MD5, 小写十六进制
        /// </summary>
        public static string get_md5_string(byte[] data)
        {
            byte[] hash = MD5.HashData(data);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("x2"));
            }
            return sb.ToString();
        }
    }
}
