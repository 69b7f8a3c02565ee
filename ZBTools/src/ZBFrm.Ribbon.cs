/*
 * Ribbon and menu handlers of the main form. They create, open and save projects, validate the
 * entry pages, export the tender document to Word, compare the project with its last saved version
 * for Q&A documents, and launch helper tools. Form values travel as the string from
 * SerialValueFromXml, which SplitSerialValue splits into parallel name and value lists that share
 * indices. Several routines call SaveHtmlInput first so that those lists reflect what is on
 * screen. The project XML g_xmlPrj lists the pages (lantenia/tab/item) and the validation skip
 * rules (lantenia/skipvalidate/item).
 */
using System;
using System.IO;
using System.Drawing;
using System.Diagnostics;
using System.Xml;
using System.Collections;
using System.Windows.Forms;
using Ionic.Zip;
using ICSharpCode.SharpZipLib.Zip;

using Newtonsoft.Json;

using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;
using HtmlEngine;

namespace ZBTools
{
    public partial class ZBFrm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region 提取校验信息xml格式文件

        /// <summary>
        /// Validates every tab page listed in the project XML. For each page that has errors it
        /// appends the page name, its url and its error count as a string to the three ref lists at
        /// the same index; pages without errors add nothing. The lists are appended to, never
        /// cleared. Items that lack a name or url attribute, or have either one empty, are skipped.
        /// </summary>
        public void ValidateAllPage(ref ArrayList ArrName, ref ArrayList ArrUrl, ref ArrayList ArrError) {
            //在校验之前先保存
            SaveHtmlInput();
            ArrayList arrName = new ArrayList();
            ArrayList arrValue = new ArrayList();
            SplitSerialValue(SerialValueFromXml(), ref arrName, ref arrValue);

            // The skip list depends on the current field values, so it is built only after those
            // values have been read.
            ArrayList arrSkipName = GetSkipValidate(ref arrName, ref arrValue);

            String strPath = Path.GetDirectoryName(Application.ExecutablePath);

            String strWebPath = Path.Combine(strPath, "wwwroot\\zfcg\\zb");

            XmlNodeList nList;
            String strName;
            String strUrl;
            nList = g_xmlPrj.SelectNodes("lantenia/tab/item");
            foreach (XmlNode a in nList) {
                if (null == a.Attributes["name"] || null == a.Attributes["url"])
                    continue;
                strName = a.Attributes["name"].InnerText;
                strUrl = a.Attributes["url"].InnerText;
                if (String.IsNullOrEmpty(strName) || String.IsNullOrEmpty(strUrl)) {
                    continue;
                }
            
                // Each page is checked from the wwwroot\zfcg\zb folder next to the executable,
                // joined with the item's url, together with the current values and the skip list.
                String[] ArrTemp = HtmlErrorCheck.GetHtmlError(strWebPath + "\\" + strUrl, arrName, arrValue, arrSkipName);
                if (ArrTemp.Length > 0) {
                    ArrName.Add(strName);
                    ArrUrl.Add(strUrl);
                    ArrError.Add(ArrTemp.Length.ToString());
                }
            }
        }



        /// <summary>
        /// Reads the lantenia/skipvalidate/item rules. When the current value of the field named by
        /// a rule's name attribute equals the rule's value attribute, the name attributes of that
        /// rule's child item elements are added to the result. For example, a rule name="A"
        /// value="是" with children b and c yields [b, c] only while A currently holds 是. The method
        /// returns an empty list when there are no rules, and several matching rules can add the
        /// same ID more than once.
        /// </summary>
        private ArrayList GetSkipValidate(ref ArrayList arrXmlName, ref ArrayList arrXmlValue) {

            ArrayList arrSkipName = new ArrayList();
            XmlNodeList nList = g_xmlPrj.SelectNodes("lantenia/skipvalidate/item");
            if(nList.Count <= 0) return arrSkipName;

            String strSkipName = String.Empty;
            String strReqValue = String.Empty;
            String strRealValue = String.Empty;
            XmlNodeList childNodes;
            foreach (XmlNode a in nList) {
                strSkipName = XmlTools.XmlHelper.GetAttributeInnerTxt(a, "name");
                strReqValue = XmlTools.XmlHelper.GetAttributeInnerTxt(a, "value");

                strRealValue = GetValueByDisplayName(strSkipName, ref arrXmlName, ref arrXmlValue);
                // CompareTo performs a culture-aware comparison. A field missing from the lists
                // reads as an empty string, so a rule whose value is empty also matches absent
                // fields.
                if (0 == strReqValue.CompareTo(strRealValue)) {
                    childNodes = a.SelectNodes("item");
                    foreach (XmlNode item in childNodes) {
                        //获取待跳过的HTML元素ID
                        arrSkipName.Add(XmlTools.XmlHelper.GetAttributeInnerTxt(item, "name"));
                    }
                }
            }
            return arrSkipName;
        }

        /// <summary>
        /// Searches the parallel lists in order and returns the value of the first equal name. An
        /// unknown name returns an empty string, the same result as a field whose value is empty.
        /// </summary>
        private String GetValueByDisplayName(String strDisplayName, ref ArrayList arrXmlName, ref ArrayList arrXmlValue) {
            for(int i = 0; i < arrXmlName.Count; i++) {
                if(0 == strDisplayName.CompareTo(arrXmlName[i].ToString())) {
                    return arrXmlValue[i].ToString();
                }
            }
            return String.Empty;
        }

#endregion
        private void AjaxUpdatePage() {
        }

        /// <summary>
        /// Sets g_bValidate before navigating, so the flag is already true when the page load
        /// begins; the url is taken relative to g_strWebRoot.
        /// </summary>
        public void OnValidatePage(String strUrl) {
            g_bValidate = true;
            String strWebPath = g_strWebRoot + "\\" + strUrl;
            WebMain.Navigate(strWebPath);
        }

        private void iNewYZF_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {

        }

        private void iNewYCF_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {

        }

        private void OnCreateNewYZF() {
        }

        /// <summary>
        /// Asks whether to save an open project. Yes saves and No discards, and both then remove
        /// the project folder; Cancel returns before anything is reset. After that, the chosen .yzf
        /// or .ycf file is loaded as a new project with no path of its own.
        /// </summary>
        private void OnCreateNewYCF() {
            DialogResult rlt;
            if (g_bProject) {  //有工程处于打开状态，询问是否保存工程
                rlt = MessageBox.Show("是否保存当前工程？", "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (DialogResult.No == rlt) {  //不保存，放弃所有修改
                }
                else if (DialogResult.Yes == rlt) { //保存当前工程

                    bSave_ItemClick(null, null);
                }
                else {  //Cancel
                    return;
                }

                //重置
                RemoveProjectDir();
            }
            openDlg.Title = "打开启明招标/答疑项目文件";
            openDlg.Filter = "启明招标/答疑项目文件(*.yzf,*.ycf)|*.yzf;*.ycf";
            if (DialogResult.OK != openDlg.ShowDialog()) {
                return;
            }
            if (!File.Exists(openDlg.FileName))
                return;
            Text = "启明招标工具";
            g_strPrjPath = String.Empty;
            // Starts from the chosen project file, with empty project path and directory.
            g_xmlPrj = new XmlDocument();
            SetControlState(true);
            String strFileXml = openDlg.FileName;
            g_xmlPrj.Load(strFileXml);

            g_strPrjDir = String.Empty;
            FixGuidAndCreateTime();

            WebMain.Navigate(g_strWebRoot + "\\" + navBarGroup_Basic.ItemLinks[0].Item.Name);
            // The counter numbers untitled projects: at 0 the title has no number, and at 2 it
            // reads 新建答疑项目 2 - 启明招标工具. The counter then increases for the next project.
            Text = String.Format("新建答疑项目 {0}- 启明招标工具",g_nNewPrjCount <= 0 ? "" : String.Format("{0} ",g_nNewPrjCount));
            g_nNewPrjCount++;

            
        }

        /// <summary>
        /// The progress bar is shown at a fixed 70 of 100 while the document is built. The first
        /// tab item whose pdf attribute ends with zip\招标文件文字部分.pdf supplies both paths: its xpdf
        /// attribute, passed through Xpdf_Trans, is placed under g_strWebRoot as the source and
        /// under the project folder as the target. The file at the target path is finally copied,
        /// overwriting, to the .docx path the user picks.
        /// </summary>
        private void bExportToWord_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {

            g_FrmProgress.SetTitle("导出WORD招标文件");
            g_FrmProgress.SetMessage(String.Format("正在导出WORD招标文件，请稍等......"));
            g_FrmProgress.SetRange(0, 100);
            g_FrmProgress.SetPos(70);
            g_FrmProgress.g_FrmZB = this;
            g_FrmProgress.Show(this);

            //  需要导出到PDF的文件为：招标文件文字部分
            //  查找XML文档中<item pdf="xxx">，xxx包含指定文件名，其他的含有pdf属性的item元素不作处理
            String strFileZB = @"zip\招标文件文字部分.pdf";
            XmlNodeList nList = g_xmlPrj.SelectNodes(@"lantenia/tab/item[@pdf]");
            XmlNode xn = null;//<tab>
            foreach (XmlNode item in nList) {
                String strFileXpdf = XmlTools.XmlHelper.GetAttributeInnerTxt(item, "pdf");
                if (strFileXpdf.EndsWith(strFileZB)) {
                    xn = item;
                    break;
                }
            }
            // Without a matching item there is nothing to export, so the progress window is closed
            // before returning.
            if (null == xn) { g_FrmProgress.SetClose(); return; }   //一般情况下>lantenia/tab<至少存在一个符合条件的item，在这个item里才对应指定的pdf文件

            //<item pdf=value1 xpdf=value2 signpdf=value3>
            String strFileXpdf2 = XmlTools.XmlHelper.GetAttributeInnerTxt(xn, "xpdf");
            String strFilePdf = XmlTools.XmlHelper.GetAttributeInnerTxt(xn, "pdf");//value1

            strFileXpdf2 = Xpdf_Trans(strFileXpdf2);
            String strFileSummaryPdf = Path.Combine(g_strWebRoot, strFileXpdf2);//root\\zip\\招标文件文字部分.pdf

            //删除工程目录中原有的pdf文件，避免因为下面生成OK生成失败导致的附件不全
            String strFileProjPdf = Path.Combine(g_strPrjDir, strFileXpdf2);
            if (File.Exists(strFileProjPdf))
                File.Delete(strFileProjPdf);

            g_strMakingPDF = strFilePdf;
            // The target folder is created when it is missing so that the generator can write into
            // it.
            if (!Directory.Exists(Path.GetDirectoryName(strFileProjPdf)))
                Directory.CreateDirectory(Path.GetDirectoryName(strFileProjPdf));

            ArrayList arrName = new ArrayList();
            ArrayList arrValue = new ArrayList();
            SplitSerialValue(SerialValueFromXml(), ref arrName, ref arrValue);
            if (g_nCurrentVersion == 0) {
                YDWord.GetZBDocFile(strFileSummaryPdf, strFileProjPdf, ref arrName, ref arrValue);
            }
            else if (g_nCurrentVersion > 0) {
                ArrayList listName = new ArrayList();
                ArrayList listOldValue = new ArrayList();
                ArrayList listNewValue = new ArrayList();
                ArrayList listPageName = new ArrayList();
                ComparePreProject( ref listName, ref listOldValue, ref listNewValue, ref listPageName);
                // The Q&A type is derived from the pages that changed and is stored in g_nDYType
                // before GetDYDocFile runs.
                g_nDYType = GetDYTypeByArrPageName(listPageName);
                YDWord.GetDYDocFile(strFileSummaryPdf, strFileProjPdf, ref arrName, ref arrValue,ref listName, ref listOldValue, ref listNewValue, ref listPageName);
            }

            // The progress window closes before the save dialog opens; cancelling that dialog
            // leaves the generated file only in the project folder.
            g_FrmProgress.SetClose();
            saveDlg.Title = "导出招标文件";
            saveDlg.Filter = "导出招标文件(*.docx)|*.docx";
            if (DialogResult.OK != saveDlg.ShowDialog())
                return;
            File.Copy(strFileProjPdf, saveDlg.FileName, true);
            MessageBox.Show(this, String.Format("招标文件：\n {0}\n已成功导出！", saveDlg.FileName), "导出", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }


        private void navBarCtrl_Left_Click(object sender, EventArgs e) {

        }

        /// <summary>
        /// Compares the current field values with those in the last saved history entry. Each
        /// difference is appended to the four ref lists at the same index: the field name, the old
        /// value, the new value and the page that holds the field. For example, previous values
        /// A=1, B=2 and current values A=1, B=3, C=4 add B (2 to 3) and C ("" to 4). Fields that
        /// exist only in the previous version are not reported, and with no history nothing is
        /// added.
        /// </summary>
        private void ComparePreProject( ref ArrayList ArrName, ref ArrayList ArrOldValue, ref ArrayList ArrNewValue,ref ArrayList ArrPageName) {

            //在比较之前先保存
            SaveHtmlInput();
            VersionHistory vh = new VersionHistory(g_xmlPrj);
            if (!vh.HasHistory())
                return;
            String strHistoryLast = vh.GetLastHistory();
            if (String.IsNullOrEmpty(strHistoryLast))
                return;
            XmlDocument doc = new XmlDocument();
            // The history entry is a full XML document, so SerialValueFromXml reads the old values
            // from it the same way it reads them from the current project.
            doc.LoadXml(strHistoryLast);

            ArrayList arrPreName = new ArrayList();
            ArrayList arrPreValue = new ArrayList();
            ArrayList arrName = new ArrayList();
            ArrayList arrValue = new ArrayList();
            SplitSerialValue(SerialValueFromXml(doc), ref arrPreName, ref arrPreValue);
            SplitSerialValue(SerialValueFromXml(), ref arrName, ref arrValue);

            for (int j = 0; j < arrName.Count; j++) {
                Boolean bFind = false;
                String strName = arrName[j].ToString();
                String strValue = arrValue[j].ToString();
                for (int k = 0; k < arrPreName.Count; k++) {//上个版本的各项指标和值  arrPreName表示保存的指标; strName表示的是当前的指标;
                    String strPreName = arrPreName[k].ToString();
                    String strPreValue = arrPreValue[k].ToString();
                    if (0 == strName.CompareTo(strPreName)) {
                        bFind = true;
                        if (0 != strValue.CompareTo(strPreValue)) {
                            ArrName.Add(strName);
                            ArrOldValue.Add(strPreValue);
                            ArrNewValue.Add(strValue);
                            ArrPageName.Add(GetContainPageName(strName));
                        }
                        break;
                    }
                }
                if (!bFind) {
                    ArrName.Add(strName);
                    ArrOldValue.Add("");
                    ArrNewValue.Add(strValue);
                    ArrPageName.Add(GetContainPageName(strName));
                }
            }
        }

        /// <summary>
        /// Returns the url of the first tab page whose display names include strDspName, or an
        /// empty string if none does. Each call reads and parses the page HTML again, so
        /// ComparePreProject parses the pages once for every changed field.
        /// </summary>
        private String GetContainPageName(String strDspName) {
            String strPath = Path.GetDirectoryName(Application.ExecutablePath);
            String strWebPath = Path.Combine(strPath, "wwwroot\\zfcg\\zb");

            XmlNodeList nList = g_xmlPrj.SelectNodes("lantenia/tab/item");
            String strName, strUrl;
            foreach (XmlNode item in nList) {
                if (null == item.Attributes["name"] || null == item.Attributes["url"])
                    continue;
                strName = item.Attributes["name"].InnerText;
                strUrl = item.Attributes["url"].InnerText;
                if (String.IsNullOrEmpty(strName) || String.IsNullOrEmpty(strUrl)) {
                    continue;
                }

                ArrayList arlDspName = HtmlErrorCheck.GetHtmlDisplayName(strWebPath + "\\" + strUrl);
                if (arlDspName.Contains(strDspName))
                    return strUrl;
            }
            return String.Empty;
        }

        //新建答疑
        private void bNewDY_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            // Starts a Q&A from an existing .yzf project. After the same save prompt as above, it
            // loads the project, fixes its display names, GUID and creation time, creates a new
            // history version, and shows that version's number in the title.
            DialogResult rlt;
            if (g_bProject) {  //有工程处于打开状态，询问是否保存工程
                rlt = MessageBox.Show("是否保存当前工程？", "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (DialogResult.No == rlt) {  //不保存，放弃所有修改
                    SetControlState(false);
                }
                else if (DialogResult.Yes == rlt) { //保存当前工程
                    bSave_ItemClick(null, null);
                    SetControlState(false);
                }
                else {  //Cancel
                    return;
                }

                //重置
                RemoveProjectDir();
            }
            openDlg.Title = "新建答疑，第一步，请打开启明招标项目文件";
            openDlg.Filter = "启明招标项目文件(*.yzf)|*.yzf";
            if (DialogResult.OK != openDlg.ShowDialog()) {
                return;
            }
            SetControlState(true);
            g_strPrjPath = openDlg.FileName;
            // The working folder sits next to the file and is named after it with ydtmp~ appended;
            // for example D:\p\a.yzf gives D:\p\aydtmp~.
            g_strPrjDir = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");

            g_xmlPrj.Load(g_strPrjPath);
            FixDisplayNameValue();  //进行Html显示名称（显示名称为当前纤细格式的第一部分）为xml属性“显示名”重新赋值
            // CreateProjectDir runs before UnPackProjectFile, so the project folder already exists
            // when the project is loaded.
            CreateProjectDir();
            UnPackProjectFile();//加载工程
            FixGuidAndCreateTime();

            VersionHistory vh = new VersionHistory(g_xmlPrj);
            vh.CreateHistory();
            g_nCurrentVersion = vh.GetCurrentVersion();
            AfterLoadProject();
            WebMain.Navigate(g_strWebRoot + "\\" + navBarGroup_Basic.ItemLinks[0].Item.Name);
            Text = String.Format("{0} - 启明招标工具 - 答疑 [{1}]",g_strPrjPath,g_nCurrentVersion);
        }

        /// <summary>
        /// Returns 1 when any changed page is 基本信息.html or one of 1.html through 4.html, and 2
        /// otherwise, which includes an empty list.
        /// </summary>
        private int GetDYTypeByArrPageName(ArrayList listPageName ) {
            for (int j = 0; j < listPageName.Count; j++) {
                if (0 == listPageName[j].ToString().CompareTo("基本信息.html"))
                    return 1;
                if (0 == listPageName[j].ToString().CompareTo("1.html"))
                    return 1;
                if (0 == listPageName[j].ToString().CompareTo("2.html"))
                    return 1;
                if (0 == listPageName[j].ToString().CompareTo("3.html"))
                    return 1;
                if (0 == listPageName[j].ToString().CompareTo("4.html"))
                    return 1;
            }
            return 2;
        }

        //援引ribbon控件的“外观图标”做法
        private void ribbonControl1_MouseHover(object sender, EventArgs e) {
            // Each hover, leave or click loads a new Bitmap from the images folder under
            // g_strWebRoot; if the file is missing, the constructor throws.
            Bitmap bmp = new Bitmap(g_strWebRoot + "\\images\\appicon2.png");
            pmAppMain.Ribbon.ApplicationIcon = bmp;
        }

        private void ribbonControl1_MouseLeave(object sender, EventArgs e) {
            Bitmap bmp = new Bitmap(g_strWebRoot + "\\images\\appicon1.png");
            pmAppMain.Ribbon.ApplicationIcon = bmp;
        }

        private void ribbonControl1_ApplicationButtonClick(object sender, EventArgs e) {
            Bitmap bmp = new Bitmap(g_strWebRoot + "\\images\\appicon3.png");
            pmAppMain.Ribbon.ApplicationIcon = bmp;
        }

        private void bUpdateLock_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            // An empty key number is taken to mean that no key is attached; otherwise the key info
            // form opens with the zb page.
            String certOperNo = ZBTools.BLL.UsbKeyBLL.GetSelCertOperNo();
            if (String.IsNullOrEmpty(certOperNo)) {
                MessageBox.Show("系统没有检测到加密锁，请检查加密锁是否正确连接，加密锁驱动是否正常安装！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else {
                FrmCA form = new FrmCA(true);
                form.Show();
            }
        }

        private void bUserPlat_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            // Opens the online user platform's login page inside the main browser control.
            WebMain.Navigate("http://tender-platform.example/hy/login_07.aspx");
        }

        /// <summary>
        /// The i-prefixed menu items forward to the matching b-prefixed ribbon handlers, so both
        /// run the same code.
        /// </summary>
        private void iNewDY_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            bNewDY_ItemClick(sender, e);
        }

        private void iOpen_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            bOpen_ItemClick(sender, e);
        }

        private void iSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            bSave_ItemClick(sender, e);
        }

        private void iSaveAs_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            bSaveAs_ItemClick(sender, e);
        }
        private void iClose_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            bClosePrj_ItemClick(sender, e);
        }

        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            bExit_ItemClick(sender, e);
        }




        private void ribbonControl1_SelectedPageChanged(object sender, EventArgs e) {

        }

        private void btnDWG2PDF_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {

            // The converter is looked for in the application's startup folder and is started as a
            // separate process without waiting for it to finish.
            String strFilePath = System.IO.Path.Combine(Application.StartupPath, "DWG2PDF.exe");
            if (System.IO.File.Exists(strFilePath))
                System.Diagnostics.Process.Start(strFilePath);
            else
                MessageBox.Show(this, "DWG2PDF 工具未加载，请检查安装目录", "工具未加载", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void bFileAttach_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            openDlg.Title = "打开需要上传的文件";
            openDlg.Filter = "文件格式(*.dwg,*.pdf)|*.dwg;*.pdf";
            if (DialogResult.OK != openDlg.ShowDialog()) {
                return;
            }
        }

        private void btnViewNZFZ_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            String strFile = String.Empty;
            String strFileName = String.Empty;
            openDlg.Title = "请选择招标/答疑文件";
            openDlg.Filter = "招标/答疑文件(*.NZFZ,*.NZFC)|*.NZFZ;*.NZFC";
            openDlg.Multiselect = false;
            if (DialogResult.OK != openDlg.ShowDialog()) {
                return;
            }

            //解密文件
            String strTmpRoot = g_strWebRoot + "\\tmpZBFile";
            // loadZBFile receives the tmpZBFile root under g_strWebRoot, and the detail form then
            // reads from its ZBFile subfolder; both folders are created here when missing.
            if (!Directory.Exists(strTmpRoot))
                Directory.CreateDirectory(strTmpRoot);
            if (!Directory.Exists(strTmpRoot + "\\ZBFile"))
                Directory.CreateDirectory(strTmpRoot + "\\ZBFile");

            ArrayList arlTitle = new ArrayList();
            ArrayList arlUrl = new ArrayList();
         
            strFile = openDlg.FileName;
            ZBTools.BLL.TBBLL mytb = new ZBTools.BLL.TBBLL();
            // loadZBFile fills the title and url lists and reports whether it succeeded; on
            // failure the user is told to restart and no detail form is shown.
            Boolean bLoad = mytb.loadZBFile(strTmpRoot, strFile, ref arlTitle, ref arlUrl);
            if (!bLoad) {
                MessageBox.Show("加载招标文件失败，请先关闭本系统，然后再重新创建投标工程文件！");
                return;
            }

            FrmZBDetail FrmDetail = new FrmZBDetail(strTmpRoot + "\\ZBFile", true);
            FrmDetail.Show();
        }

        private void btnHelp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            // Help opens from the zb destination folder under wwwrootx, not from the template
            // folder.
            String strFile = ZBTools.BLL.FileBLL.GetZBDstDir() + "\\"+ "帮助.html";
            WebMain.Navigate(strFile);
        }
    }
}
