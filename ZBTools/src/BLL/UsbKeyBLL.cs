/*
 * Reads identity data from a USB key through COM. GetSelCertOperNo gets a device serial number by
 * trying two late-bound COM objects in turn. The other methods each create a new DIGITALSIGNLib
 * signClass and select certificate 1 (signing) or 2 (encryption) before reading details from it,
 * so no state is shared between calls.
 */
using DIGITALSIGNLib;
using System;
using System.Reflection;
using CryptoKitLib;

namespace ZBTools.BLL
{
    public class UsbKeyBLL
    {
        public static string GetSelCertOperNo() 
        {
            string strSn = "";
           
            if (strSn == "")
            {
                // First source is a COM class looked up by ProgID; if that ProgID is not
                // registered, objType is null and this step is skipped.
                Type objType = Type.GetTypeFromProgID("HD_GETDEVID_JH.HDGetID");
                
                if (objType != null)
                {
                    object objectValue = Activator.CreateInstance(objType);
                    // The cast lets a null result through, which is why the next check tests for
                    // null as well as empty.
                    strSn = (string)objType.InvokeMember("HD_GetDeviceID",BindingFlags.InvokeMethod, null, objectValue, null);
                }             
            }
            if (strSn == "" || strSn==null)
            {
               
                // Fallback COM class found by CLSID, reached only when the first source was
                // missing or gave an empty or null value.
                Type typeFromCLSID = System.Type.GetTypeFromCLSID(new System.Guid("E5C44C76-610A-4C1F-9083-6CE933E3DC1D")); 
                object obj = System.Activator.CreateInstance(typeFromCLSID);
                object objRet = obj.GetType().InvokeMember("WebGetKeySn", System.Reflection.BindingFlags.InvokeMethod, null, obj,null);
                if (objRet != null)
                {
                    strSn = objRet.ToString();
                }
            }
            // Can return null when the first call yielded null and the fallback returned nothing.
            return strSn;
        }
        /// <summary>
        /// 获取证书的单位名称
        /// </summary>
        public static string GetCertUnitName()
        {
            DIGITALSIGNLib.signClass signl = new signClass();
            // SelectCert(2) is the same selection GetEnCryptSC uses, so the unit name here comes
            // from that certificate.
            int isValid = signl.SelectCert(2);
            String isban = signl.GetCertConext();
            return signl.GetCertUnitName();
        }

        /// <summary>
        /// 获取签名证书的有效日期
        /// </summary>
        public static string GetCertValidDate()
        {
            DIGITALSIGNLib.signClass signl = new signClass();
            int isValid = signl.SelectCert(1);
            String isban = signl.GetCertConext();
            // Read from certificate selection 1, the same one GetSignSC makes.
            string ValidDate = signl.GetCertValidDate();
            return ValidDate;
        }
      

        /// <summary>
        /// 获取签名证书的类
        /// </summary>
        public static DIGITALSIGNLib.signClass GetSignSC()
        {
            DIGITALSIGNLib.signClass sc = new DIGITALSIGNLib.signClass();
            int Error = sc.SelectCert(1);
            return sc;
        }

        /// <summary>
        /// 获取加密证书
        /// </summary>
        public static DIGITALSIGNLib.signClass GetEnCryptSC()
        {
            DIGITALSIGNLib.signClass sc = new DIGITALSIGNLib.signClass();
            int Error = sc.SelectCert(2);
            return sc;
        }

        /// <summary>
        /// 获取唯一识别码
        /// </summary>
        public static string GetAssID()
        {
            // The operator number comes from the signing certificate, selection 1.
            DIGITALSIGNLib.signClass sc = GetSignSC();
            String assId = sc.GetCertOperNo();
            return assId;
        }
    }
}
