/*
 * Handles the project side of the main form. A project is one XML document, g_xmlPrj, whose
 * lantenia/file items hold every file of a hidden working folder; the folder is named after the
 * project file plus "ydtmp~". Each item carries its file Base64-encoded along with size, write
 * times, md5 and a sign flag. UnPackProjectFile writes the items out to the folder,
 * PackProjectFile folds the folder back into the XML, and the Add, Update and Remove helpers keep
 * each item in step with its file. Commands from the embedded pages arrive through
 * HtmlBtnClose_Click and go to the upload, view, batch-PDF and navigation handlers. Form field
 * values travel between page and XML as one delimited string.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Diagnostics;
using System.Threading;
using System.Collections;
using System.Windows.Forms;
using PXCComLib5;
using DevExpress.XtraBars;
using ZBTools.BLL;
using DevExpress.XtraNavBar;
using ZBTools.XmlTools;


namespace ZBTools
{
    public partial class ZBFrm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Saves the project under a new path. The project path and the working-folder path are
        /// switched before anything is written, so the save and everything after it use the new
        /// location.
        /// </summary>
        private void bSaveAs_ItemClick(object sender, ItemClickEventArgs e)
        {
            saveDlg.Title = "另存项目文件";
            saveDlg.Filter = "恒通招标项目文件(*.yzf)|*.yzf";

            if (System.Windows.Forms.DialogResult.OK != saveDlg.ShowDialog())
                return;

            g_strPrjPath = saveDlg.FileName;
            // For example, D:\bid\a.yzf gives the working folder D:\bid\aydtmp~.
            g_strPrjDir = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");

            // The values typed into the current page are pulled into g_xmlPrj first; otherwise
            // they would be missing from the saved file.
            SaveHtmlInput();

            g_xmlPrj.Save(g_strPrjPath);
            VersionHistory History = new VersionHistory(g_xmlPrj);
            g_nCurrentVersion = History.GetCurrentVersion();
            AfterLoadProject();

            // A current version above zero adds the 答疑 version number to the window title.
            if (g_nCurrentVersion > 0)
                this.Text = String.Format("{0} - 恒通招标工具 - 答疑 [{1}]", g_strPrjPath, g_nCurrentVersion);
            else
                this.Text = String.Format("{0} - 恒通招标工具", g_strPrjPath);

            UpdateLastProject();
        }

        /// <summary>
        /// Returns the file-dialog filter of the first tab item that has an up attribute and whose
        /// pdf attribute ends with strPdf. When no item matches, or the match has no filter, it
        /// falls back to a plain PDF filter.
        /// </summary>
        private string GetUploadFilter(string strPdf)
        {
            string strFilter = String.Empty;
            XmlNodeList xmlTabs = g_xmlPrj.SelectNodes("lantenia/tab/item[@up]");
            foreach (XmlNode xmlTab in xmlTabs)
            {
                if (XmlHelper.GetAttributeInnerTxt(xmlTab, "pdf").EndsWith(strPdf))
                {
                    strFilter = XmlHelper.GetAttributeInnerTxt(xmlTab, "filter");
                    break;
                }
            }
            
            if (String.IsNullOrEmpty(strFilter))
                strFilter = "PDF文档|*.pdf";
            return strFilter;
        }

        /// <summary>
        /// Uploads a file chosen by the user for the page entry strPdf. Any old target PDF is
        /// deleted first. The raw file is copied to its upsrc path when one is defined, and then a
        /// PDF is produced according to the file's extension. Finally the current page is reloaded
        /// so that it shows the new state.
        /// </summary>
        private void OnUpPDF(string strPdf)
        {
            openDlg.Title = strPdf;
            openDlg.Filter = GetUploadFilter(strPdf);
            if (System.Windows.Forms.DialogResult.OK != openDlg.ShowDialog())
                return;

            string strUpPdf = GetPdfSavePath(strPdf);
            if (File.Exists(strUpPdf))
                File.Delete(strUpPdf);
            Directory.CreateDirectory(Path.GetDirectoryName(strUpPdf));

            string strSrc = GetPdfUpsrc(strPdf);
            if (!String.IsNullOrEmpty(strSrc))
            {
                if (File.Exists(strSrc))
                    File.Delete(strSrc);
                Directory.CreateDirectory(Path.GetDirectoryName(strSrc));
                // Copying the bytes replaces the earlier upsrc file, so a later upload of another
                // type leaves no stale source behind.
                File.WriteAllBytes(strSrc, File.ReadAllBytes(openDlg.FileName));
            }

            FileInfo fi = new FileInfo(openDlg.FileName);
            // The extension is lowercased, so .PDF and .pdf take the same branch. An .enzf file
            // only gets the upsrc copy and no PDF. Any extension not listed here leaves no PDF at
            // all, because the old one has already been deleted.
            switch (fi.Extension.ToLower())
            {
                case ".pdf":
                    File.WriteAllBytes(strUpPdf, File.ReadAllBytes(openDlg.FileName));
                    break;

                case ".jpg":
                    g_FrmProgress.SetTitle("上传 jpg 文件");
                    g_FrmProgress.SetMessage("正在生成PDF文件......");
                    g_FrmProgress.SetRange(0,100);
                    g_FrmProgress.SetPos(70);
                    g_FrmProgress.g_FrmZB = this;
                    g_FrmProgress.Show(this);
                    // The conversion runs on this thread and blocks it; the short sleep comes
                    // right after the progress form is shown and before the blocking call.
                    Thread.Sleep(50);
                    PDFHelper.Jpg2PDF(openDlg.FileName, strUpPdf);
                    g_FrmProgress.SetClose();
                    break;

                case ".doc":
                case ".docx":
                    g_FrmProgress.SetTitle("上传 word 文件");
                    g_FrmProgress.SetMessage("正在生成PDF文件......");
                    g_FrmProgress.SetRange(0, 100);
                    g_FrmProgress.SetPos(70);
                    g_FrmProgress.g_FrmZB = this;
                    g_FrmProgress.Show(this);
                    Thread.Sleep(50);
                    PDFHelper.MSWord2PDF(openDlg.FileName, strUpPdf);
                    g_FrmProgress.SetClose();
                    break;

                case ".enzf":
                    break;
            }
            
            WebMain.Navigate(WebMain.Url.ToString());
        }

        /// <summary>
        /// Previews the saved PDF of a page entry in a view-only FrmSign dialog. The extension test
        /// ignores case, so .ENZF bill files also get the message instead of a preview. An empty
        /// name does nothing, and so does a PDF that does not exist.
        /// </summary>
        private void OnViewPDF(string strPdf)
        {
            if (String.IsNullOrEmpty(strPdf))
                return;

            if (String.Compare(Path.GetExtension(strPdf), ".enzf", true) == 0)
            {
                MessageBox.Show(this, "清单文件无法直接预览\r\n\r\n请到制作标书页面生成PDF再预览。", "不可预览", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                string strViewPdf = GetPdfSavePath(strPdf);
                if (File.Exists(strViewPdf))
                {
                    FrmSign dlg = new FrmSign();
                    dlg.SetViewOnlyPdf(strViewPdf);
                    dlg.ShowDialog(this);
                    dlg.Dispose();
                }
            }
        }

        /// <summary>
        /// Syncs the pack items with the working folder. When the folder is missing or empty, the
        /// list stays empty and RemovePackFilesNotIn drops every item. Otherwise, items whose file
        /// is gone are removed first, and then each remaining file is either refreshed or appended.
        /// </summary>
        private void PackProjectFile()
        {
            string[] strArrFile = new String[0];

            string strProjectDir = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");
            if (Directory.Exists(strProjectDir))
            {
                strArrFile = GetFiles(strProjectDir);
            }

            if (strArrFile.Length>0)
                strArrFile = SkipProjectFile(strArrFile);
            RemovePackFilesNotIn(strArrFile);
            foreach (string strFile in strArrFile)
            {
                if (HasPackFile(strFile))
                    UpdatePackFile(strFile);
                else
                    AddPackFile(strFile);
            }
        }

        /// <summary>
        /// Writes every pack item back to disk under the working folder, creating that folder and
        /// any subfolders as needed. Each file's last-write time is set from the lastwriteutc
        /// string saved by AddPackFile or UpdatePackFile. That string has seconds precision, so any
        /// fraction of a second is lost.
        /// </summary>
        private void UnPackProjectFile()
        {
            string strProjectDir = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");
            if (!Directory.Exists(strProjectDir))
            {
                Directory.CreateDirectory(strProjectDir);
            }

            XmlNodeList xmlPackFiles = g_xmlPrj.SelectNodes("lantenia/file/item");
            foreach (XmlNode xmlPackFile in xmlPackFiles)
            {
                string strName = XmlHelper.GetAttributeInnerTxt(xmlPackFile, "name");
                string strLastWriteUtc = XmlHelper.GetAttributeInnerTxt(xmlPackFile, "lastwriteutc");
                byte[] bBase64File = Convert.FromBase64String(xmlPackFile.InnerText);
                string strProjectFile = Path.Combine(strProjectDir, strName);
                // A name such as ..\..\x.txt resolves outside the working folder, so that item is
                // skipped and nothing is written for it.
                if (!IsInProjectDir(strProjectDir, strProjectFile))
                    continue;

                Directory.CreateDirectory(Path.GetDirectoryName(strProjectFile));
                File.WriteAllBytes(strProjectFile, bBase64File);
                File.SetLastWriteTimeUtc(strProjectFile, Convert.ToDateTime(strLastWriteUtc));
            }
        }

        /// <summary>
        /// Both paths are made absolute, and the base gets exactly one trailing separator. For
        /// example, C:\aydtmp~2\f does not count as inside C:\aydtmp~, because the base compared is
        /// C:\aydtmp~\. The comparison ignores case, matching Windows paths.
        /// </summary>
        private static bool IsInProjectDir(string strDir, string strFile)
        {
            string strBase = Path.GetFullPath(strDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(strFile).StartsWith(strBase, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Leaves out zbwj.doc and body.zip when they sit directly in a folder ending in ydtmp~.
        /// The path is lowercased first, so the match ignores case. Those two files are never
        /// packed, and because they are not in the list, RemovePackFilesNotIn also drops any items
        /// already stored for them.
        /// </summary>
        private string[] SkipProjectFile(string[] strArrFile)
        {
            ArrayList arrFile = new ArrayList();
            foreach (string strFile in strArrFile)
            {

            if (strFile.ToLower().IndexOf("ydtmp~\\zbwj.doc") > 0)
                continue;
            if (strFile.ToLower().IndexOf("ydtmp~\\body.zip") > 0)
                continue;

                arrFile.Add(strFile);
            }
                return (string[])arrFile.ToArray(typeof(string));
        }

        /// <summary>
        /// Finds the pack item for a full path by its relative name. The path must end with the
        /// name and be exactly one separator longer than GetProjectDir() plus the name. For
        /// example, with a folder of length 20 and the name doc\1.pdf (9 characters), only a path
        /// of length 30 matches, so ...\xdoc\1.pdf is rejected. Returns null when nothing matches.
        /// </summary>
        private XmlNode GetPackFile(string strFile)
        {
            XmlNodeList xmlPackFiles = g_xmlPrj.SelectNodes("lantenia/file/item");
            foreach (XmlNode xmlPackFile in xmlPackFiles)
            {
                string strPackName = XmlHelper.GetAttributeInnerTxt(xmlPackFile, "name");
                // The name is relative to the working folder, so it must be all that follows it.
                if (strFile.EndsWith(strPackName) && strFile.Length == GetProjectDir().Length + 1 + strPackName.Length)
                    return xmlPackFile;
            }
            return null;
        }

        private bool HasPackFile(string strFile)
        {
            return (null != GetPackFile(strFile));
        }

        /// <summary>
        /// Only an issign value of exactly "1" counts as signed. A missing item or any other value
        /// gives false.
        /// </summary>
        private bool IsPackFileSign(string strFile)
        {
            XmlNode xmlPackFile = GetPackFile(strFile);
            if (null != xmlPackFile)
            {
                string strIsSign = XmlHelper.GetAttributeInnerTxt(xmlPackFile, "issign");
                // The comparison is ordinal-culture and case-sensitive, so a value such as " 1" is
                // not treated as signed.
                return (0 == String.Compare(strIsSign, "1"));
            }
            return false;
        }

        private void SetPackFileSign(string strFile, bool bSign)
        {
            XmlNode xmlPackFile = GetPackFile(strFile);
            if (null != xmlPackFile)
            {
                XmlHelper.SetAttributeInnerTxt(xmlPackFile, "issign", bSign?"1":"0");
            }
        }

        /// <summary>
        /// True only when an item exists and its stored md5 equals the file's current md5; letter
        /// case is ignored, so upper- and lower-case hex compare equal.
        /// </summary>
        private bool ComparePackFile(string strFile)
        {
            XmlNode xmlPackFile = GetPackFile(strFile);
            if (null == xmlPackFile)
                return false;

            string strMd5Pack = XmlHelper.GetAttributeInnerTxt(xmlPackFile, "md5");
            string strMd5Cal = EncodeDecode.FileChecksum.CalculateMD5(strFile);
            return (0 == String.Compare(strMd5Pack, strMd5Cal,true));
        }

        /// <summary>
        /// Refreshes an existing item's metadata and content from disk. The issign flag is left
        /// untouched. A path without an item does nothing, so callers pick between this and
        /// AddPackFile through HasPackFile.
        /// </summary>
        private void UpdatePackFile(string strFile)
        {
            XmlNode xmlPackFile = GetPackFile(strFile);
            if (null == xmlPackFile)
                return;

            FileInfo fi = new FileInfo(strFile);
            string strSize = fi.Length.ToString();
            string strLastWrite = fi.LastWriteTime.ToString("yyyy-MM-dd HH:mm:ss");
            string strLastWriteUtc = fi.LastWriteTimeUtc.ToString("yyyy-MM-dd HH:mm:ss");
            string strMd5 = EncodeDecode.FileChecksum.CalculateMD5(strFile);
            XmlHelper.SetAttributeInnerTxt(xmlPackFile, "size", strSize);
            XmlHelper.SetAttributeInnerTxt(xmlPackFile, "lastwrite", strLastWrite);
            XmlHelper.SetAttributeInnerTxt(xmlPackFile, "lastwriteutc",  strLastWriteUtc);
            XmlHelper.SetAttributeInnerTxt(xmlPackFile, "md5", strMd5);
            xmlPackFile.InnerText = Convert.ToBase64String(File.ReadAllBytes(strFile));
        }

        /// <summary>
        /// Appends a new item for a file under the working folder, with issign set to "0". When the
        /// file element is missing, it is created under the document's second child node, which the
        /// lantenia paths here expect to be the root.
        /// </summary>
        private void AddPackFile(string strFile)
        {
            XmlNode xmlPack = g_xmlPrj.SelectSingleNode("lantenia/file");
            if (null == xmlPack)
            {
                xmlPack = g_xmlPrj.CreateElement("file");
                g_xmlPrj.ChildNodes[1].AppendChild(xmlPack);
            }

            XmlNode xmlPackFile = xmlPack.OwnerDocument.CreateElement("item");

            string strProjectDir = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");
            FileInfo fi = new FileInfo(strFile);
            // The name is stored relative to the working folder. For example,
            // D:\bid\aydtmp~\zip\b.pdf is stored as zip\b.pdf, which is the form GetPackFile and
            // UnPackProjectFile rely on.
            string strName = strFile.Substring(strProjectDir.Length + 1);
            string strSize = fi.Length.ToString();
            string strLastWrite = fi.LastWriteTime.ToString("yyyy-MM-dd HH:mm:ss");
            string strLastWriteUtc = fi.LastWriteTimeUtc.ToString("yyyy-MM-dd HH:mm:ss");
            string strMd5 = EncodeDecode.FileChecksum.CalculateMD5(strFile);
            XmlHelper.SetAttributeInnerTxt(xmlPackFile, "name", strName);
            XmlHelper.SetAttributeInnerTxt(xmlPackFile, "size", strSize);
            XmlHelper.SetAttributeInnerTxt(xmlPackFile, "lastwrite", strLastWrite);
            XmlHelper.SetAttributeInnerTxt(xmlPackFile, "lastwriteutc", strLastWriteUtc);
            XmlHelper.SetAttributeInnerTxt(xmlPackFile, "issign", "0");
            XmlHelper.SetAttributeInnerTxt(xmlPackFile, "md5", strMd5);
            xmlPackFile.InnerText = Convert.ToBase64String(File.ReadAllBytes(strFile));

            xmlPack.AppendChild(xmlPackFile);
        }

        /// <summary>
        /// Removes every item whose name matches none of the given paths, using the same
        /// length-and-suffix rule as GetPackFile.
        /// </summary>
        private void RemovePackFilesNotIn(string[] strArrFile)
        {
            XmlNode xmlPack = g_xmlPrj.SelectSingleNode("lantenia/file");
            if (null == xmlPack)
                return;

            XmlNodeList xmlPackFiles = g_xmlPrj.SelectNodes("lantenia/file/item");
            // The loop walks from the last item to the first, so removing an item does not shift
            // the positions of the items still to be visited.
            for (int i = xmlPackFiles.Count - 1; i >= 0; i--)
            {
                bool bFound = false;
                string strName = XmlHelper.GetAttributeInnerTxt(xmlPackFiles[i], "name");
                foreach (string strFile in strArrFile)
                {
                    if (strFile.EndsWith(strName) && strFile.Length == GetProjectDir().Length + 1 + strName.Length)
                    {
                        bFound = true;
                        break;
                    }
                }
                if (bFound == false)
                {
                    xmlPack.RemoveChild(xmlPackFiles[i]);
                }
            }
        }

        /// <summary>
        /// Removes only the first item that matches, counting from the end, and then stops.
        /// </summary>
        private void RemovePackFile(string strFile)
        {
            XmlNode xmlPack = g_xmlPrj.SelectSingleNode("lantenia/file");
            if (null == xmlPack)
                return;
            XmlNodeList xmlPackFiles = g_xmlPrj.SelectNodes("lantenia/file/item");
            for (int i = xmlPackFiles.Count - 1; i >= 0; i--)
            {
                string strPackName = XmlHelper.GetAttributeInnerTxt(xmlPackFiles[i], "name");
                if (strFile.EndsWith(strPackName) && strFile.Length == GetProjectDir().Length + 1 + strPackName.Length)
                {
                    xmlPack.RemoveChild(xmlPackFiles[i]);
                    return;
                }
            }
        }

        /// <summary>
        /// Creates the working folder and marks it hidden, but only when the project file exists on
        /// disk. A folder that is already there keeps its attributes.
        /// </summary>
        private void CreateProjectDir()
        {
            if (!File.Exists(g_strPrjPath))
                return;

            string strProjectDir = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");
            if (!Directory.Exists(strProjectDir))
            {
                Directory.CreateDirectory(strProjectDir);

                FileAttributes attributes = File.GetAttributes(strProjectDir);
                File.SetAttributes(strProjectDir, FileAttributes.Hidden | attributes);
            }
        }

        /// <summary>
        /// Deletes the whole working folder, but only when the project file exists on disk.
        /// </summary>
        private void RemoveProjectDir()
        {
            if (!File.Exists(g_strPrjPath))
                return;

            string strProjectDir = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");
            if (Directory.Exists(strProjectDir))
            {
                RemoveDirTree(strProjectDir);
            }
        }

        /// <summary>
        /// Works depth-first, so subfolders are emptied and removed before their parent. Attributes
        /// are reset to Normal so that read-only or hidden entries can be deleted. A file or folder
        /// that still cannot be deleted stays in place, and the walk carries on.
        /// </summary>
        private void RemoveDirTree(string strDir)
        {
            string[] strArrDir = Directory.GetDirectories(strDir);
            foreach (string it in strArrDir)
            {
                RemoveDirTree(it);
            }

            string[] strArrFile = Directory.GetFiles(strDir);
            foreach (string it in strArrFile)
            {
                File.SetAttributes(it, FileAttributes.Normal);
                try
                {
                    File.Delete(it);  
                }
                catch (Exception ex)
                {
                }
            }

            File.SetAttributes(strDir, FileAttributes.Normal);
            try
            {
                Directory.Delete(strDir);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Gives the root element a new guid and a createtime when either one is missing or empty.
        /// Values that are already there are never overwritten. A document with fewer than two
        /// child nodes is left unchanged.
        /// </summary>
        private void FixGuidAndCreateTime()
        {
            if (!g_xmlPrj.HasChildNodes)
                return;
            if (g_xmlPrj.ChildNodes.Count < 2)
                return;

            XmlNode xmlNodeBase = g_xmlPrj.ChildNodes[1];
            string strGuid = XmlHelper.GetAttributeInnerTxt(xmlNodeBase, "guid");
            string strCreateTime = XmlHelper.GetAttributeInnerTxt(xmlNodeBase, "createtime");
            if (String.IsNullOrEmpty(strGuid))
                XmlHelper.SetAttributeInnerTxt(xmlNodeBase, "guid", Guid.NewGuid().ToString());
            if (String.IsNullOrEmpty(strCreateTime))
                XmlHelper.SetAttributeInnerTxt(xmlNodeBase, "createtime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        /// <summary>
        /// Brings the displayfield, tab and skipvalidate sections up to date from zfcg_zb.xml,
        /// which sits next to the executable. The entered values are captured before displayfield
        /// is replaced and then written back by display name. A value whose name is not in the
        /// template is added again as a new item.
        /// </summary>
        private void FixDisplayNameValue()
        {
            ArrayList ArrFldName = new ArrayList();
            ArrayList ArrFldValue = new ArrayList();
            SplitSerialValue(SerialValueFromXml(), ref ArrFldName, ref ArrFldValue);

            XmlNode xmlFldBase = g_xmlPrj.SelectSingleNode("lantenia/displayfield");
            string strPath = Path.GetDirectoryName(Application.ExecutablePath);
            string strXdoc = Path.Combine(strPath, "zfcg_zb.xml");
            XmlDocument xmlTmpDoc = new XmlDocument();
            xmlTmpDoc.Load(strXdoc);
            XmlNode xmlTmpFld = xmlTmpDoc.SelectSingleNode("lantenia/displayfield");
            // When the project has no displayfield, or the template lacks one, the method returns
            // before making any change.
            if (xmlFldBase == null || null == xmlTmpFld)
                return;
            xmlFldBase.InnerXml = xmlTmpFld.InnerXml;

            for (int i = 0; i < ArrFldName.Count; i++)
            {
                if (ArrFldName[i].ToString().Length > 0) SetXmlDisplay(ArrFldName[i].ToString(), ArrFldValue[i].ToString());
            }

            // The tab section is replaced as a whole: the old one is removed and a fresh one is
            // filled from the template. If the template has no tab, the method returns after the
            // removal, so the project is left without a tab section and skipvalidate is not
            // touched.
            xmlFldBase = g_xmlPrj.SelectSingleNode("lantenia/tab");
            if (null != xmlFldBase)       // 整体 删
            {
                g_xmlPrj.ChildNodes[1].RemoveChild(xmlFldBase);
            }
            xmlFldBase = g_xmlPrj.SelectSingleNode("lantenia/tab");        // 再 读
            xmlTmpFld = xmlTmpDoc.SelectSingleNode("lantenia/tab");
            if (null == xmlTmpFld)
                return;
            if (null == xmlFldBase)//没找到 则添加
            {
                xmlFldBase = g_xmlPrj.CreateElement("tab");
                // InsertAfter with a null reference node places the new element as the root's
                // first child.
                g_xmlPrj.ChildNodes[1].InsertAfter(xmlFldBase, null);
            }
            xmlFldBase.InnerXml = xmlTmpFld.InnerXml;          //  整体 加       


            xmlFldBase = g_xmlPrj.SelectSingleNode("lantenia/skipvalidate");
            if (null != xmlFldBase)       // 整体 删
            {
                g_xmlPrj.ChildNodes[1].RemoveChild(xmlFldBase);
            }
            xmlFldBase = g_xmlPrj.SelectSingleNode("lantenia/skipvalidate");        // 再 读
            xmlTmpFld = xmlTmpDoc.SelectSingleNode("lantenia/skipvalidate");
            if (null == xmlTmpFld)
                return;
            if (null == xmlFldBase)//没找到 则添加
            {
                xmlFldBase = g_xmlPrj.CreateElement("skipvalidate");
                g_xmlPrj.ChildNodes[1].InsertAfter(xmlFldBase, null);
            }
            xmlFldBase.InnerXml = xmlTmpFld.InnerXml;          //  整体 加       

        }

        /// <summary>
        /// Closes the current project after asking whether to save. Cancel returns with everything
        /// as it was. Yes saves first, and both Yes and No then disable the controls and delete the
        /// working folder.
        /// </summary>
        private void bClosePrj_ItemClick(object sender, ItemClickEventArgs e)
        {
            DialogResult result = MessageBox.Show("是否保存当前工程？", "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (DialogResult.No == result)
            {
                SetControlState(false);
            }
            else if (DialogResult.Yes == result)
            {
                bSave_ItemClick(null,null);
                SetControlState(false);
            }
            else
            {
                return;
            }

            RemoveProjectDir();
            this.Text = "恒通招标文件制作工具";
        }

        private void bExit_ItemClick(object sender, ItemClickEventArgs e)
        {
            ZBFrm_FormClosing(sender, null);
        }

        /// <summary>
        /// The isCloseForm flag stops a second round: this.Close() raises FormClosing again, and
        /// that second call now skips both branches, so the close goes ahead. With no project open,
        /// the form closes without asking. bExit_ItemClick passes a null e, which is why Cancel is
        /// set only when e is not null.
        /// </summary>
        private void ZBFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!g_bProject && !isCloseForm)
            {
                if (null != PDFPrinter)
                {
                    PDFPrinter.RestoreDefaultPrinter();
                    PDFPrinter = null;
                }
                isCloseForm = true;
                this.Close();
            }
            else if (!isCloseForm)//标识是整个流程结束后刷新页面时得到isCloseForm:true再关闭线程
            {
                DialogResult result = MessageBox.Show("是否保存当前工程？", "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (DialogResult.No == result)
                {
                    if (null != PDFPrinter)
                    {
                        PDFPrinter.RestoreDefaultPrinter();
                        PDFPrinter = null;
                    }
                    RemoveProjectDir();
                    isCloseForm = true;
                    this.Close();
                }
                else if (DialogResult.Yes == result)
                {
                    this.bSave_ItemClick(null, null);
                    if (null != PDFPrinter)
                    {
                        PDFPrinter.RestoreDefaultPrinter();
                        PDFPrinter = null;
                    }
                    RemoveProjectDir();
                    isCloseForm = true;
                    this.Close();
                }
                else
                {
                    if (e!=null) e.Cancel = true; //在FormClosing方法的参数里，会有CancelEventArgs e传入，将e.Cancel设置为true，会终止窗口关闭方式。
                }

            }
        }

        /// <summary>
        /// DocumentCompleted also fires for each frame. Only the event for the top page's URL
        /// counts, and only once that page is fully loaded; then m_Timer is enabled.
        /// </summary>
        private void WebMain_DocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
        {
            if (e.Url.ToString() != WebMain.Url.ToString())
                return;

            if (WebMain.ReadyState != WebBrowserReadyState.Complete)
                return;

            m_Timer.Enabled = true;
        }

        /// <summary>
        /// Joins the display name and value of each displayfield item into one string. 0x8
        /// separates a name from its value, and 0xC separates one pair from the next. Items lacking
        /// any of field, displayname or value are skipped. For example, A=1 and B=2 give A, 0x8, 1,
        /// 0xC, B, 0x8, 2, and no items give an empty string.
        /// </summary>
        private string SerialValueFromXml()
        {
            ArrayList ArrFldName = new ArrayList();
            ArrayList ArrFldValue = new ArrayList();

            XmlNodeList xmlFlds = g_xmlPrj.SelectNodes("lantenia/displayfield/item");
            foreach (XmlNode xmlFld in xmlFlds)
            {
                if (null == xmlFld.Attributes["field"] || null == xmlFld.Attributes["displayname"] || null == xmlFld.Attributes["value"])
                    continue;
                ArrFldName.Add(xmlFld.Attributes["displayname"].InnerText);
                ArrFldValue.Add(xmlFld.Attributes["value"].InnerText);
            }

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < ArrFldName.Count; i++)
            {
                if (sb.Length > 0)
                    sb.Append((char)0XC);
                sb.Append(ArrFldName[i].ToString()).Append((char)0X8).Append(ArrFldValue[i].ToString());
            }
            return sb.ToString();
        }

        /// <summary>
        /// Same encoding as the parameterless overload, but it reads the given document instead of
        /// g_xmlPrj.
        /// </summary>
        private string SerialValueFromXml(XmlDocument xmlDoc)
        {
            ArrayList ArrFldName = new ArrayList();
            ArrayList ArrFldValue = new ArrayList();

            XmlNodeList xmlFlds = xmlDoc.SelectNodes("lantenia/displayfield/item");
            foreach (XmlNode xmlFld in xmlFlds)
            {
                if (null == xmlFld.Attributes["field"] || null == xmlFld.Attributes["displayname"] || null == xmlFld.Attributes["value"])
                    continue;
                ArrFldName.Add(xmlFld.Attributes["displayname"].InnerText);
                ArrFldValue.Add(xmlFld.Attributes["value"].InnerText);
            }

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < ArrFldName.Count; i++)
            {
                if (sb.Length > 0)
                    sb.Append((char)0XC);
                sb.Append(ArrFldName[i].ToString()).Append((char)0X8).Append(ArrFldValue[i].ToString());
            }
            return sb.ToString();
        }

        /// <summary>
        /// Writes each name/value pair from a serialized string into g_xmlPrj through
        /// SetXmlDisplay, matching items by display name.
        /// </summary>
        private void SerialValueToXml(string strData)
        {
            ArrayList ArrFldName = new ArrayList();
            ArrayList ArrFldValue = new ArrayList();
            SplitSerialValue(strData, ref ArrFldName, ref ArrFldValue);
            for (int i = 0; i < ArrFldName.Count; i++)
            {
                SetXmlDisplay(ArrFldName[i].ToString(), ArrFldValue[i].ToString());
            }
        }

        /// <summary>
        /// Sets the value of the item whose displayname is strName. When no item has that name, a
        /// new one is appended with field and displayname both set to strName. Nothing happens when
        /// the project has no displayfield element.
        /// </summary>
        private void SetXmlDisplay(string strName, string strValue)
        {
            XmlNode xmlFld = g_xmlPrj.SelectSingleNode(String.Format("lantenia/displayfield/item[@displayname='{0}']", strName));
            if (null == xmlFld)
            {
                XmlNode xmlBaseFld = g_xmlPrj.SelectSingleNode("lantenia/displayfield");
                if (null == xmlBaseFld)
                    return;

                xmlFld = g_xmlPrj.CreateNode(XmlNodeType.Element, "item", "");
                // SerialValueFromXml reads only items with field, displayname and value.
                XmlHelper.SetAttributeInnerTxt(xmlFld, "field", strName);
                XmlHelper.SetAttributeInnerTxt(xmlFld, "displayname", strName);

                XmlAttribute xmlValue = g_xmlPrj.CreateAttribute("value");
                xmlValue.InnerText = strValue;
                xmlFld.Attributes.Append(xmlValue);

                xmlBaseFld.AppendChild(xmlFld);
            }
            else
            {
                if (null == xmlFld.Attributes["value"])
                {
                    XmlAttribute xmlValue = g_xmlPrj.CreateAttribute("value");
                    xmlValue.InnerText = strValue;
                    xmlFld.Attributes.Append(xmlValue);
                }
                else
                {
                    xmlFld.Attributes["value"].InnerText = strValue;
                }
            }
        }

        /// <summary>
        /// Splits on 0xC into pairs and then on 0x8 into name and value. A pair without a 0x8 is
        /// skipped, and anything after a second 0x8 is dropped: a, 0x8, b, 0x8, c gives name a and
        /// value b. An empty string yields no pairs. Results are appended to the caller's lists,
        /// not written over them.
        /// </summary>
        private void SplitSerialValue(string strData, ref ArrayList ArrName, ref ArrayList ArrValue)
        {
            string[] ArrKV = strData.Split((char)0XC);
            if (ArrKV.Length <= 0)
                return;
            foreach (string kv in ArrKV)
            {
                string[] ArrN_V = kv.Split((char)0x8);
                if (ArrN_V.Length < 2)
                    continue;
                ArrName.Add(ArrN_V[0]);
                ArrValue.Add(ArrN_V[1]);
            }
        }

        /// <summary>
        /// Before leaving the current page, its SerialData script result is saved into the XML; any
        /// script error is ignored so that navigation can still go ahead. Navigation is skipped
        /// unless m_Timer is enabled, which DocumentCompleted does once a page has loaded.
        /// </summary>
        private void navBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            if (null != g_htmlDoc)
            {
                try
                {
                    object objRet = g_htmlDoc.InvokeScript("SerialData");
                    string strData = objRet.ToString();
                    SerialValueToXml(strData);
                }
                catch (Exception ex)
                {
                }
            }

            if (!m_Timer.Enabled)
                return;

            WebMain.Navigate(g_strWebRoot + "\\" + e.Link.Item.Name);
        }

        /// <summary>
        /// Runs a command that the page has put in its hidden ACAD_Cmd and ACAD_Txt inputs. On
        /// mainfrm.aspx those inputs are looked for in the banner frame; doc/mainfrm.aspx is tested
        /// first because it also contains mainfrm.aspx. Command names ignore case. An unknown
        /// command, or a missing input, does nothing. g_htmlDoc stays set to the document the
        /// inputs were read from.
        /// </summary>
        private void HtmlBtnClose_Click(object sender, HtmlElementEventArgs Args)
        {
            g_htmlDoc = WebMain.Document;//doc/mainfrm.aspx
            string thisUrl = g_htmlDoc.Url.ToString().ToLower();
            if (thisUrl.IndexOf("doc/mainfrm.aspx") > 0)
            {
            }
            else if (thisUrl.IndexOf("mainfrm.aspx") > 0)
            {
                if(null!= g_htmlDoc.Window.Frames["banner"])
                    g_htmlDoc = g_htmlDoc.Window.Frames["banner"].Document;
            }

            g_Text_AcadCmd = g_htmlDoc.All["ACAD_Cmd"];
            g_Text_AcadTxt = g_htmlDoc.All["ACAD_Txt"];

            string strCmd = string.Empty; //返回txt中输入框中的命令
            string strTxt = string.Empty;//返回txt中输入框中的文字 

            if (null == g_Text_AcadTxt || null == g_Text_AcadCmd)
                return;

            strCmd = g_Text_AcadCmd.GetAttribute("value");
            strTxt = g_Text_AcadTxt.GetAttribute("value");

            if (0 == String.Compare(strCmd, "OnBatPDF", true))
            {
                OnBatPDF();
            }
            else if (0 == String.Compare(strCmd, "OnMakePDF", true))
            {
                OnMakePDF(strTxt);
            }
            else if (0 == String.Compare(strCmd, "OnSignPDF", true))
            {
                OnSignPDF(strTxt);
            }
            else if (0 == String.Compare(strCmd, "OnUpPDF", true))
            {
                OnUpPDF(strTxt);
            }
            else if (0 == String.Compare(strCmd, "OnViewPDF", true))
            {
                OnViewPDF(strTxt);
            }
            else if (0 == String.Compare(strCmd, "OnDeletePDF", true))
            {
                OnDeletePDF(strTxt);
            }
            else if (0 == String.Compare(strCmd, "OnGenPBZB", true))
            {
                OnGenPBZB();
            }
            else if (0 == String.Compare(strCmd, "OnGenZBFile", true))
            {
                OnGenZBFile();
            }
            else if (0 == String.Compare(strCmd, "OnOpenProject", true))
            {
                OnOpenProject(strTxt);
            }
            else if (0 == String.Compare(strCmd, "OnDeleteProject", true))
            {
                bool isDelete = zbBLL.DeleteZBProjectSummary(strTxt);//删除 发包方案里的 项目记录，p_id
                if (isDelete)
                    SetControlState(false);
            }
            else if (0 == String.Compare(strCmd, "OnNavigate", true))
            {
                OnNavigate(strTxt);
            }
        }

        /// <summary>
        /// Page inputs are saved before navigating; the relative URL is resolved against
        /// g_strWebRoot. An empty URL does nothing.
        /// </summary>
        private void OnNavigate(string strUrl)
        {
            if (String.IsNullOrEmpty(strUrl))
                return;

            SaveHtmlInput();
            string strHtml = Path.Combine(g_strWebRoot,strUrl);
            WebMain.Navigate(strHtml);
        }

        /// <summary>
        /// Records the ids of the WINWORD processes already running, so that later cleanup only
        /// touches processes started after this point.
        /// </summary>
        private void MarkWordApp()
        {
            g_ArrMarkWordApp.Clear();
            Process[] ps = Process.GetProcesses();
            foreach (Process p in ps)
            {
                if (0 == String.Compare(p.ProcessName, "WINWORD", true))
                {
                    g_ArrMarkWordApp.Add(p.Id);
                }
            }
        }

        /// <summary>
        /// True when any WINWORD process is running whose id was not recorded by MarkWordApp.
        /// </summary>
        private bool HasNewWordApp()
        {
            int nCount = 0;
            Process[] ps = Process.GetProcesses();
            foreach (Process p in ps)
            {
                if (0 == String.Compare(p.ProcessName, "WINWORD", true))
                {
                    if (!g_ArrMarkWordApp.Contains(p.Id))
                    {
                        nCount++;
                    }
                }
            }
            return (nCount > 0);
        }

        private void KillNewWordApp()
        {
            Process[] ps = Process.GetProcesses();
            foreach (Process p in ps)
            {
                if (0 == String.Compare(p.ProcessName, "WINWORD", true))
                {
                    if (!g_ArrMarkWordApp.Contains(p.Id))
                    {
                        p.Kill();
                    }
                }
            }
        }

        private void UnMarkWordApp()
        {
            g_ArrMarkWordApp.Clear();
        }

        /// <summary>
        /// Polls up to 50 times at 40 ms intervals, about 2 seconds in all, for newly started
        /// WINWORD processes to exit. Any still running after that are killed. The wait place is
        /// not used.
        /// </summary>
        private void WaitWordApp(string strWaitPlace)
        {
            int i = 0;
            for (i = 0; i < 50; i++)
            {
                if (!HasNewWordApp())
                    break;

                Thread.Sleep(40);
            }
            KillNewWordApp();
        }

        /// <summary>
        /// Prepares batch PDF generation. Tab items that have a pdf attribute and are not uploads
        /// (up is neither 1 nor 2) are collected into three lists that stay aligned by index:
        /// template source, copied template, and target PDF. Old outputs are deleted first, except
        /// for the 商务标文件 PDF under zip. The progress bar's range equals the number of targets, and
        /// m_TimerPDF then takes over the work.
        /// </summary>
        private void OnBatPDF()
        {
            // WINWORD processes running before the batch are recorded, so the cleanup done
            // afterwards through KillNewWordApp leaves them alone.
            MarkWordApp();
            g_ArrBatPDF_Xpdf.Clear();
            g_ArrBatPDF_XpdfDst.Clear();
            g_ArrBatPDF_PDF.Clear();

            string strProjectDir = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");
            XmlNodeList xmlTabs = g_xmlPrj.SelectNodes("lantenia/tab/item[@pdf]");
            foreach (XmlNode xmlTab in xmlTabs)
            {
                string fileup = XmlHelper.GetAttributeInnerTxt(xmlTab, "up");
                string strXpdf = XmlHelper.GetAttributeInnerTxt(xmlTab, "xpdf");
                string strPdf = XmlHelper.GetAttributeInnerTxt(xmlTab, "pdf");

                if (fileup.CompareTo("1") == 0 || fileup.CompareTo("2") == 0)
                {
                    continue;
                }

                strXpdf = Xpdf_Trans(strXpdf);
                string strXpdfSrc = Path.Combine(g_strWebRoot, strXpdf);
                string strXpdfDst = Path.Combine(strProjectDir, strXpdf);
                string strPdfDst = Path.Combine(strProjectDir, strPdf);
                if (strPdf.IndexOf("zip\\商务标文件.pdf") < 0)
                {
                    if (File.Exists(strXpdfDst)) File.Delete(strXpdfDst);
                    if (File.Exists(strPdfDst)) File.Delete(strPdfDst);
                }

                g_ArrBatPDF_Xpdf.Add(strXpdfSrc);
                g_ArrBatPDF_XpdfDst.Add(strXpdfDst);
                g_ArrBatPDF_PDF.Add(strPdfDst);
            }

            // An empty list leaves the progress form hidden and the timer stopped.
            if (g_ArrBatPDF_PDF.Count > 0)
            {
                g_FrmProgress.SetTitle("批量生成PDF文件");
                g_FrmProgress.SetMessage("正在生成PDF文件......");
                g_FrmProgress.SetRange(0, g_ArrBatPDF_PDF.Count);
                g_FrmProgress.SetPos(1);
                g_FrmProgress.g_FrmZB = this;
                g_FrmProgress.Show(this);
                ClearOnBatPDF_Flag();
                m_TimerPDF.Enabled = true;
            }
        }

    }
}
