// Stand-in for the USB key signing component (DIGITALSIGNLib.signClass, a COM library that can't be
// had here). It plays one inserted key that holds two certificates of one unit: the signing
// certificate (SelectCert(1)) and the encryption certificate (SelectCert(2)). What it returns about
// a file is computed from that file with the key's own secret.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace DIGITALSIGNLib
{
    public class signClass
    {
        // The inserted key: a test certificate of one unit.
        private const string KeyUnitName = "南京测试采购代理有限公司";
        private const string KeyOperNo = "TEST-KEY-0001";
        private const string KeyValidDate = "2030-12-31";
        private static readonly byte[] KeySecret = Encoding.UTF8.GetBytes("secret of " + KeyOperNo);

        // 0 until a certificate is selected; 1 signing, 2 encryption.
        private int nCertType = 0;

        /// <summary>Selects the key's certificate of the given type; 0 on success, -1 for an unknown type.</summary>
        public int SelectCert(int nType)
        {
            if (nType != 1 && nType != 2) return -1;
            nCertType = nType;
            return 0;
        }

        /// <summary>The selected certificate's data (Base64), "" when none is selected.</summary>
        public string GetCertConext()
        {
            if (nCertType == 0) return string.Empty;
            string strCert = string.Format("CN={0};SN={1};TYPE={2};VALID={3}", KeyUnitName, KeyOperNo, nCertType == 1 ? "SIGN" : "ENCRYPT", KeyValidDate);
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(strCert));
        }

        public string GetCertUnitName()
        {
            return nCertType == 0 ? string.Empty : KeyUnitName;
        }

        public string GetCertValidDate()
        {
            return nCertType == 0 ? string.Empty : KeyValidDate;
        }

        public string GetCertOperNo()
        {
            return nCertType == 0 ? string.Empty : KeyOperNo;
        }

        /// <summary>The signing certificate's data, when it is the one selected.</summary>
        public string GetSelCertSign()
        {
            return nCertType == 1 ? GetCertConext() : string.Empty;
        }

        /// <summary>The encryption certificate's data, when it is the one selected.</summary>
        public string GetSelCertEncrypt()
        {
            return nCertType == 2 ? GetCertConext() : string.Empty;
        }

        /// <summary>The key's signature of the file: HMAC-SHA256 of its bytes with the key's secret, Base64; "" for a missing file.</summary>
        public string SignFile(string strFile, int nFlag)
        {
            if (!File.Exists(strFile)) return string.Empty;
            using (HMACSHA256 hmac = new HMACSHA256(KeySecret))
            {
                return Convert.ToBase64String(hmac.ComputeHash(File.ReadAllBytes(strFile)));
            }
        }
    }
}
