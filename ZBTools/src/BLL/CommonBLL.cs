/*
 * Static helpers for the tool: building a machine identifier from WMI hardware data, MD5 and
 * Base64 encoding of strings and files, zip packing and unpacking with GB2312 entry names,
 * recursive file listing, lookups in parallel name/value ArrayLists, registering shell file
 * associations, downloading files and producing default SMTP settings. Zipping a folder runs
 * zipDir → GetFiles → zipFile(string[]), with GetRelateDir giving each entry's folder, and the
 * ArrayList overload converts into the array one. GetValue relies on GetIndex, so both lists must
 * be kept in the same order. WriteApp keeps a marker file in the startup folder and writes the
 * registry only while that file is absent.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Management;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using ZBTools.Model;

namespace ZBTools.BLL
{
    public class CommonBLL
    {
        /// <summary>
        /// 返回机器Key值
        /// </summary>
        /// <returns></returns>
        public static string getMachineKey()
        {
            // The result joins three parts with "@": the MAC address of the first IP-enabled
            // adapter, the Signature of the first disk drive and the ProcessorId of the first
            // processor. A part that is not found stays empty, e.g. "MAC@@CPUID" when no disk
            // reports a signature.
            string str1 = "";
            ManagementObjectSearcher cnQuery2 = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc2 = cnQuery2.Get();

            foreach (ManagementObject mo in moc2)
            {
                // Only the first adapter with IPEnabled true contributes, so when several qualify
                // the WMI enumeration order decides which MAC is used.
                if ((bool)mo["IPEnabled"] == true)
                {
                    str1 = mo["MacAddress"].ToString();
                    break;
                }
            }

            //有U盘 移动硬盘信息的

            string disk = "";
            ManagementObjectSearcher driver1 = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive");
            foreach (ManagementObject disk1 in driver1.Get())
            {
                // Convert.ToString turns a null Signature into an empty string, so a disk without
                // one gives an empty middle part.
                disk = Convert.ToString(disk1.GetPropertyValue("Signature"));
                break;
            }

            //基本配置信息

            string cpuid = "";
            ManagementClass mc = new ManagementClass("Win32_Processor");
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                // Only the first processor instance is read, so a machine with several processors
                // still yields a single ID.
                cpuid = mo.Properties["ProcessorId"].Value.ToString();
                break;

            }

            return str1 + "@" + disk + "@" + cpuid;
        }

        /// <summary>
        /// The text is encoded as UTF-8 before Base64, e.g. "ab" becomes "YWI=".
        /// </summary>
        public static string ToBase64(string srcContent)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(srcContent));
        }

        /// <summary>
        /// 得到文件md5值
        /// </summary>
        /// <param name="encFilePath">要加密的文件</param>
        /// <param name="e">通过便利base64较快 out返回base64加密后的字符串</param>
        /// <returns>md5</returns>
        public static string GetEncMD5Hash(string encFilePath, out string e)
        {
            // The whole file is read into memory in one Read call. Those bytes are hashed with MD5
            // and also returned as Base64 through e, and then the file is deleted, so callers must
            // not need the file afterwards. The length is converted to int, so a file longer than
            // int range throws here.
            FileStream r = new FileStream(encFilePath, FileMode.Open);
            int len = Convert.ToInt32(r.Length);
            byte[] bytes = new byte[len];
            r.Read(bytes, 0, len);
            System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] md5Bytes = md5.ComputeHash(bytes);
            r.Flush();
            r.Close();
            e = Convert.ToBase64String(bytes);
            System.IO.File.Delete(encFilePath);
            string md5Hash = "";
            for (int i = 0; i < md5Bytes.Length; i++)
            {
                // Each byte becomes two uppercase hex digits. ToString("X") drops a leading zero
                // and PadLeft puts it back, e.g. 0x0A gives "A" and then "0A", which makes a
                // 32-character hash.
                md5Hash += md5Bytes[i].ToString("X").PadLeft(2, '0');
            }
            return md5Hash;
        }

        /// <summary>
        /// 查找字符串索引
        /// </summary>
        /// <param name="arrName"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static int GetIndex(ArrayList arrName, string name)
        {
            // Returns the position of the first element whose ToString is exactly equal to name
            // (ordinal, case-sensitive). It returns -1 when the name is absent or the list is
            // empty, and later duplicates are never reached.
            int index = -1;
            for (int i = 0; i < arrName.Count; i++)
            {
                if (arrName[i].ToString() == name)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// 根据“键”查找值
        /// </summary>
        /// <param name="arrName"></param>
        /// <param name="arrValue"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetValue(ArrayList arrName, ArrayList arrValue, string name)
        {
            string value = "";
            int index = GetIndex(arrName, name);
            // The bound check means a name found past the end of a shorter value list gives ""
            // instead of throwing, e.g. a name at index 3 with only 2 values.
            if (index > -1 && index < arrValue.Count)
            {
                value = arrValue[index].ToString();
            }
            return value;
        }

        /// <summary>
        /// 字符串加密
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string StringMD5Value(string str)
        {
            // The hex formatting is the same as in GetEncMD5Hash, applied to the UTF-8 bytes of
            // the string, so the result is a 32-character uppercase MD5.
            System.Security.Cryptography.MD5CryptoServiceProvider md5CSP = new System.Security.Cryptography.MD5CryptoServiceProvider();
            //utf8 中文是3位 utf-16是2位   
            byte[] md5SourceBuffer = System.Text.Encoding.UTF8.GetBytes(str);
            byte[] md5Buffer = md5CSP.ComputeHash(md5SourceBuffer);
            md5CSP.Clear();
            string md5Value = "";
            for (int i = 0; i < md5Buffer.Length; i++)
            {
                md5Value += md5Buffer[i].ToString("X").PadLeft(2, '0');
            }
            return md5Value;
        }

        /// <summary>
        /// Zip解压
        /// </summary>
        /// <param name="srcFile">压缩文件</param>
        /// <param name="strDest">解压文件夹</param>
        /// <returns></returns>
        public static bool unZipFile(string srcFile, string strDest)
        {
            // Returns false only when the archive is missing. Otherwise the destination folder is
            // created (an existing one is kept) and true is returned after extraction.
            if (!File.Exists(srcFile))
                return false;
            Directory.CreateDirectory(strDest);
            // Entry names are decoded as GB2312, the same encoding zipFile uses when writing them.
            using (Ionic.Zip.ZipFile zipFile = new Ionic.Zip.ZipFile(srcFile, Encoding.GetEncoding("gb2312")))
            {
                string destRoot = Path.GetFullPath(strDest);
                // The trailing separator stops the prefix test from matching a sibling folder,
                // e.g. "C:\out\" is not a prefix of "C:\out2\a.txt", whereas "C:\out" would be.
                if (!destRoot.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    destRoot += Path.DirectorySeparatorChar;
                foreach (Ionic.Zip.ZipEntry entry in zipFile)
                {
                    string entryPath = Path.GetFullPath(Path.Combine(destRoot, entry.FileName));
                    // Entries whose resolved path lands outside the destination, such as names
                    // containing "..\", are skipped without error. The remaining entries overwrite
                    // existing files without prompting.
                    if (!entryPath.StartsWith(destRoot, StringComparison.OrdinalIgnoreCase))
                        continue;
                    entry.Extract(strDest, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
                }
            }
            return true;
        }

        /// <summary>
        /// Zips every file that GetFiles finds under strDir, storing each one under its folder
        /// relative to strDir.
        /// </summary>
        public static bool zipDir(string strDir, string strZipName)
        {
            return zipFile(GetFiles(strDir), strDir, strZipName);
        }

        public static bool zipFile(ArrayList ArrFile, string strRootDir, string strZipName)
        {
            return zipFile((string[])ArrFile.ToArray(typeof(string)), strRootDir, strZipName);
        }

        /// <summary>
        /// Returns true whenever it completes. Failures in AddFile or Save surface as exceptions,
        /// not as false.
        /// </summary>
        public static bool zipFile(string[] strArrFile, string strRootDir, string strZipName)
        {
            using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile(Encoding.GetEncoding("GB2312")))
            {
                foreach (string strFileName in strArrFile)
                    zip.AddFile(strFileName, GetRelateDir(strFileName, strRootDir));
                zip.Save(strZipName);
            }
            return true;
        }

        private static string GetRelateDir(string strFull, string strRoot)
        {
            // Returns the file's folder with the root prefix cut off, e.g. "C:\a\b\c.txt" with
            // root "C:\a" gives "\b", and a file directly in the root gives "". strRoot must be a
            // leading part of that folder path for Substring to yield a relative folder.
            string strDestDir = Path.GetDirectoryName(strFull);
            if (0 == strDestDir.CompareTo(strRoot))
                return string.Empty;
            return strDestDir.Substring(strRoot.Length);
        }

        /// <summary>
        /// 获取指定路径下所有文件
        /// </summary>
        /// <param name="strDir"></param>
        /// <returns></returns>
        public static string[] GetFiles(string strDir)
        {
            ArrayList arrFiles = new ArrayList();
            // Subfolders are walked first, depth-first, and then the folder's own files, so deeper
            // files come earlier in the result. Folders named ".svn" are skipped with all their
            // contents, and files named Thumbs.db or _desktop.ini (any case) are left out.
            string[] strDirs = Directory.GetDirectories(strDir);
            foreach (string str in strDirs)
            {
                if (str.CompareTo(".") == 0 || str.CompareTo("..") == 0 || 0 == Path.GetFileName(str).CompareTo(".svn"))
                    continue;
                string[] strTemps = GetFiles(str);
                if (str.Length > 0)
                    arrFiles.AddRange(strTemps);
            }
            string[] strFiles = Directory.GetFiles(strDir);
            foreach (string strFileName in strFiles)
            {
                System.IO.FileInfo fi = new FileInfo(strFileName);
                string strFName = fi.Name;
                if (0 == String.Compare(strFName, "Thumbs.db", true))
                    continue;
                if (0 == String.Compare(strFName, "_desktop.ini", true))
                    continue;
                arrFiles.Add(strFileName);
            }
            return (string[])arrFiles.ToArray(typeof(string));
        }

        /// <summary>
        /// 功能：注册文件类型
        /// </summary>
        public static void WriteApp()
        {
            // The marker file yzf.txt in the startup folder records that registration ran. While
            // it exists the method returns at once, and deleting it makes the next call register
            // again.
            string flag_1 = Path.Combine(Application.StartupPath, @"yzf.txt");
            if (File.Exists(flag_1))
                return;
            string runPath_1 = Path.Combine(Application.StartupPath, @"ZBTools.exe");
            string iconPath_name = Path.Combine(Application.StartupPath, @"yzf.ico");

            string runPath_2 = Path.Combine(Application.StartupPath, @"ZBTools.exe");
            string iconPath_Ycf = Path.Combine(Application.StartupPath, @"ycf.ico");

            string toolPath_1 = Path.Combine(Application.StartupPath, @"TBTools.exe");
            string iconPath_Ytf = Path.Combine(Application.StartupPath, @"ytf.ico");
            // 所有相关操作都从HKEY_CLASSES_ROOT开始            
            RegistryKey Key = Registry.ClassesRoot;

            ///注册文件名为 .yzf的文件
            RegistryKey subKey = Key.CreateSubKey("YD_ZBTools.yzf");
            // Each ProgID gets an open command that passes the double-clicked file as a quoted
            // "%1", so paths with spaces arrive as one argument. .yzf and .ycf open ZBTools.exe,
            // while .ytf opens TBTools.exe.
            subKey.CreateSubKey("Shell").CreateSubKey("Open").CreateSubKey("Command").SetValue("", "\"" + runPath_1 + "\" \"%1\"");
            subKey.CreateSubKey("DefaultIcon").SetValue("", iconPath_name);

            ///注册文件名为 .ycf的文件
            RegistryKey subKey2 = Key.CreateSubKey("YD_ZBTools.ycf");
            subKey2.CreateSubKey("Shell").CreateSubKey("Open").CreateSubKey("Command").SetValue("", "\"" + runPath_2 + "\" \"%1\"");
            subKey2.CreateSubKey("DefaultIcon").SetValue("", iconPath_Ycf);

            ///注册文件名为 .ytf的文件
            RegistryKey subkey3 = Key.CreateSubKey("YD_TBTools.ytf");
            subkey3.CreateSubKey("Shell").CreateSubKey("Open").CreateSubKey("Command").SetValue("", "\"" + toolPath_1 + "\" \"%1\"");
            subkey3.CreateSubKey("DefaultIcon").SetValue("", iconPath_Ytf);

            // The extensions are linked to the ProgIDs only through OpenWithProgids. The default
            // value of each extension key is not written here.
            Key.CreateSubKey(".yzf").CreateSubKey("OpenWithProgids").SetValue("YD_ZBTools.yzf", "");
            Key.CreateSubKey(".ycf").CreateSubKey("OpenWithProgids").SetValue("YD_ZBTools.ycf", "");
            Key.CreateSubKey(".ytf").CreateSubKey("OpenWithProgids").SetValue("YD_TBTools.ytf", "");
     

            // Notifies the shell that associations changed, so Explorer picks up the new icons and
            // open commands.
            WinAPI.SHChangeNotify(WinAPI.HChangeNotifyEventID.SHCNE_ASSOCCHANGED, WinAPI.HChangeNotifyFlags.SHCNF_IDLIST, IntPtr.Zero, IntPtr.Zero);

            // The marker is written last, so if any registry write throws, no marker is left and
            // the next call retries.
            File.WriteAllText(flag_1, string.Format("--------    {0}      ---------\r\n\r\n删除本文件，重新注册文件类型，双击直接打开招投标文件。", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        public static void Download(string strUrl, string strFile)
        {
            using (System.Net.WebClient client = new System.Net.WebClient())
            {
                // Blocks until the download finishes. Network or write failures surface as
                // exceptions.
                client.DownloadFile(strUrl, strFile);
            }
        }

        /// <summary>
        /// 获取一个默认的SMTP配置
        /// </summary>
        /// <returns></returns>
        public static SMTPSettingsModel GetDefaultSMTPSettingsModel()
        {
            // Builds a new model on every call with a fixed host, account, password and port 25,
            // so a caller that changes its copy does not affect other callers.
            return new SMTPSettingsModel()
            {
                Host = "smtp.qq.com",
                Account = "sender@mail.example",
                Password = "YOUR_SMTP_PASSWORD",
                Port = 25
            };
        }
    }
}
