// Stand-in for the EncodeDecode library's file checksum: the file's MD5 as hex.
using System;
using System.IO;
using System.Security.Cryptography;

namespace EncodeDecode
{
    public class FileChecksum
    {
        public static string CalculateMD5(string strPath)
        {
            using (MD5 md5 = MD5.Create())
            using (FileStream fs = File.OpenRead(strPath))
            {
                return BitConverter.ToString(md5.ComputeHash(fs)).Replace("-", string.Empty);
            }
        }
    }
}
