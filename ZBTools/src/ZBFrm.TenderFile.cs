/*
 * Builds tender outputs from the project XML, the form values and a work folder beside the project
 * file. The outputs are filled Word documents, PDFs made from them or sent to print, a bill PDF,
 * signed or deleted PDFs and a packaged envelope file. Batch PDF work is a queue of three parallel
 * lists: a timer takes the head entry on each tick, and a flag file in the project directory marks
 * a step as running. Form values come from SerialValueFromXml, split into parallel name and value
 * lists that most methods search by display name. SaveHtmlInput writes the page's current values
 * back through SerialValueToXml.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using System.Diagnostics;
using System.IO;

namespace ZBTools
{
    public partial class ZBFrm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Handles the head entry of the batch queue. It works on index 0 of g_ArrBatPDF_Xpdf
        /// (template), g_ArrBatPDF_XpdfDst (filled document) and g_ArrBatPDF_PDF (output PDF).
        /// Where entries are removed, all three lists are trimmed together, so they must keep equal
        /// lengths and stay aligned. The method runs again on each timer tick until the PDF list is
        /// empty.
        /// </summary>
        private void OnBatPDF_Step()
        {
            // Only the PDF list's count is checked, so the other two lists are assumed to be the
            // same length.
            if (!(g_ArrBatPDF_PDF.Count > 0))
            {
                ClearOnBatPDF_Flag();
                UnMarkWordApp();

                // Ends the batch: closes the progress window, releases TopMost, stops the timer
                // and reloads the current page so it shows the new files.
                g_FrmProgress.SetTitle("批量生成PDF文件完成");
                g_FrmProgress.SetMessage("生成PDF文件完成");
                g_FrmProgress.SetMoveNext();
                g_FrmProgress.SetClose();
                this.TopMost = false;
                m_TimerPDF.Enabled = false;
                WebMain.Navigate(WebMain.Url.ToString());
                
                MessageBox.Show(this, "PDF生成完毕", "PDF生成完毕", MessageBoxButtons.OK, MessageBoxIcon.Information);
                
                return;
            }

            // The flag is written before any work, so a timer tick that arrives while this step is
            // running sees ExistOnBatPDF_Flag as true and skips.
            SetOnBatPDF_Flag();

            string strXpdf = g_ArrBatPDF_Xpdf[0].ToString();
            string fnXpdf = g_ArrBatPDF_XpdfDst[0].ToString();
            string fnPDF = g_ArrBatPDF_PDF[0].ToString();

            // The counter comes from the progress form's position and maximum, for example "( 3/7
            // )", followed by the bare file name of the output PDF.
            g_FrmProgress.SetMessage(string.Format("正在生成PDF......( {0}/{1} )\r\n\r\n   {2}", g_FrmProgress.GetPos(), g_FrmProgress.GetMaxnum(), System.IO.Path.GetFileName(fnPDF)));
            g_FrmProgress.SetMoveNext();

            System.Collections.ArrayList ArrAcadName = new System.Collections.ArrayList();
            System.Collections.ArrayList ArrAcadValue = new System.Collections.ArrayList();
            // Only the Word branch below uses these name and value lists, which fill the
            // template's fields.
            SplitSerialValue(SerialValueFromXml(), ref ArrAcadName, ref ArrAcadValue);

            // IndexOf > 0 matches the fixed bill file name anywhere after the first character of
            // the full path. Such entries go to the bill generator instead of Word.
            if (fnPDF.IndexOf("zip\\商务标文件.pdf") > 0)	// 商务标
            {
                OnMakeQdPDF("zip\\商务标文件.pdf");
                g_ArrBatPDF_Xpdf.RemoveAt(0);
                g_ArrBatPDF_XpdfDst.RemoveAt(0);
                g_ArrBatPDF_PDF.RemoveAt(0);

                ClearOnBatPDF_Flag();
            }
            else
            {
                // In this branch the flag is cleared before the Word work starts, not after it.
                ClearOnBatPDF_Flag();

                WaitWordApp("PDFHelper.MSWord2PDF");	// 启动生成PDF的Word程序之前不能有其他的Word进程

                // Fills the template strXpdf with the form values and writes the result to fnXpdf,
                // which is then either converted or printed.
                YDWord.GetZBDocFile(strXpdf, fnXpdf, ref ArrAcadName, ref ArrAcadValue);

                WaitWordApp("YDWord.GetZBDocFile");

                // g_bSaveAsPdf chooses between converting the filled document to PDF directly and
                // printing it after InitXPrinter has run.
                if (g_bSaveAsPdf)
                {
                    PDFHelper.MSWord2PDF(fnXpdf, fnPDF);

                    g_ArrBatPDF_Xpdf.RemoveAt(0);
                    g_ArrBatPDF_XpdfDst.RemoveAt(0);
                    g_ArrBatPDF_PDF.RemoveAt(0);

                    ClearOnBatPDF_Flag();
                }
                else
                {
                    InitXPrinter();

                    // The shell "print" verb hands the file to its registered application. The
                    // Process object is disposed right after Start, and the method does not wait
                    // for printing to finish.
                    System.Diagnostics.Process WordPrinter = new System.Diagnostics.Process();
                    WordPrinter.StartInfo.FileName = fnXpdf;
                    WordPrinter.StartInfo.UseShellExecute = true;
                    WordPrinter.StartInfo.Verb = "print";
                    WordPrinter.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    WordPrinter.Start();
                    WordPrinter.Dispose();
                }
            }
        }

        /// <summary>
        /// Marks a batch step as running by creating OnBatPDF.txt in g_strPrjDir. Only the file's
        /// presence matters to the shown code; its timestamp text is not read.
        /// </summary>
        private void SetOnBatPDF_Flag()
        {
            string fnFlag = System.IO.Path.Combine(g_strPrjDir, "OnBatPDF.txt");
            System.IO.File.WriteAllText(fnFlag, "OnBatPDF   ---  " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        }
        /// <summary>
        /// Removes the flag file. Calling it when the file does not exist does nothing.
        /// </summary>
        private void ClearOnBatPDF_Flag()
        {
            string fnFlag = System.IO.Path.Combine(g_strPrjDir, "OnBatPDF.txt");
            if (System.IO.File.Exists(fnFlag)) System.IO.File.Delete(fnFlag);
        }

        /// <summary>
        /// Timer handler that drives the batch: it runs one step per tick, and only while no flag
        /// file exists.
        /// </summary>
        private void m_TimerPDF_Tick(object sender, EventArgs e)
        {
            if (!ExistOnBatPDF_Flag()) OnBatPDF_Step();
        }

        private bool ExistOnBatPDF_Flag()
        {
            string fnFlag = System.IO.Path.Combine(g_strPrjDir, "OnBatPDF.txt");
            return System.IO.File.Exists(fnFlag);
        }

        /// <summary>
        /// Chooses a template file from a conditional spec. For example,
        /// "[评标方法=1]a.docx|[评标方法=2]b.docx" becomes the items "[评标方法=1]a.docx" and "[评标方法=2]b.docx".
        /// Each item is split into a name, a value and a file, and if the form value of 评标方法 is "2"
        /// the method returns "b.docx".
        /// </summary>
        private string Xpdf_Trans(string strXpdf)
        {
            // The spec is returned unchanged when it has no '|' after its first character, so a
            // plain file name passes straight through.
            if (!(strXpdf.IndexOf('|') > 0)) return strXpdf;

            System.Collections.ArrayList ArrAcadName = new System.Collections.ArrayList();
            System.Collections.ArrayList ArrAcadValue = new System.Collections.ArrayList();
            SplitSerialValue(SerialValueFromXml(), ref ArrAcadName, ref ArrAcadValue);

            string strRet = string.Empty;

            string[] strItems = strXpdf.Split('|');
            string strCond;

            for (int i = 0; i < strItems.Length; i++)
            {
                // Removing '[' and splitting on ']' turns "[评标方法=1]a.docx" into "评标方法=1" and
                // "a.docx". Items without ']' are skipped.
                strCond = strItems[i].Replace("[", "");
                string[] strCondDst = strCond.Split(']');
                if (strCondDst.Length < 2) continue;

                string strKey = strCondDst[0];
                string[] strKeyDst = strKey.Split('=');
                // Only the text before the first '=' and the text between the first and second '='
                // are used as the name and value. Items without '=' are skipped.
                if (strKeyDst.Length < 2) continue;

                string strCondName = strKeyDst[0];
                string strCondValue = strKeyDst[1];
                string strCondFile = strCondDst[1];

                string strDisplayValue = GetValueByDisplayName(strCondName, ref ArrAcadName, ref ArrAcadValue);
                // CompareTo uses a culture-aware comparison, and a result of 0 counts as a match.
                // The first matching item wins and the rest are not checked.
                if (0 == strDisplayValue.CompareTo(strCondValue))
                {
                    strRet = strCondFile;
                    break;
                }
            }

            // Returns an empty string when no condition matched the form values.
            return strRet;
        }

        /// <summary>
        /// Makes one PDF, or sends one document to print, for the first item node whose pdf
        /// attribute ends with strPdfName. The bill PDF goes to OnMakeQdPDF. Any other PDF has its
        /// template resolved through Xpdf_Trans, filled from the form values, then converted or
        /// printed.
        /// </summary>
        private void OnMakePDF(string strPdfName)
        {
            System.Xml.XmlNodeList nd = g_xmlPrj.SelectNodes("lantenia/tab/item[@pdf]");
            System.Xml.XmlNode ndAimPDF = null;
            foreach (System.Xml.XmlNode ndNow in nd)
            {
                string strNowPdf = XmlTools.XmlHelper.GetAttributeInnerTxt(ndNow, "pdf");

                // EndsWith is a suffix match, so a short name can also match a longer pdf
                // attribute; nodes are checked in document order.
                if (strNowPdf.EndsWith(strPdfName))
                {
                    ndAimPDF = ndNow;
                    break;
                }
            }
            // When no item matches, the method returns without any message.
            if (null == ndAimPDF) return;

            string strXpdf = XmlTools.XmlHelper.GetAttributeInnerTxt(ndAimPDF, "xpdf");
            string strPdf = XmlTools.XmlHelper.GetAttributeInnerTxt(ndAimPDF, "pdf");

            if (strPdf.IndexOf("\\商务标文件.pdf") > 0)
            {
                g_FrmProgress.SetTitle("生成PDF文件");
                g_FrmProgress.SetMessage(string.Format("正在生成PDF文件......\r\n{0}", g_strMakingPDF));
                g_FrmProgress.SetRange(0, 100);
                // The progress bar stays at a fixed 70 of 100 while the work runs; it is not
                // advanced.
                g_FrmProgress.SetPos(70);

                g_FrmProgress.g_FrmZB = this;
                g_FrmProgress.Show(this);

                OnMakeQdPDF(strPdfName);

                g_FrmProgress.SetClose();
                return;
            }

            // A conditional spec is reduced here to a single relative file name before any path is
            // built.
            strXpdf = Xpdf_Trans(strXpdf);

            // The same relative path is combined with two roots. For example, "doc\a.docx" gives
            // the template under g_strWebRoot and the filled copy at the same relative place under
            // g_strPrjDir.
            string fnXpdf = System.IO.Path.Combine(g_strWebRoot, strXpdf);
            string fnPDF = System.IO.Path.Combine(g_strPrjDir, strXpdf);

            // An old filled document is deleted first. The final PDF is deleted just before its
            // conversion below, so the existence check after it sees no stale file.
            if (System.IO.File.Exists(fnPDF)) System.IO.File.Delete(fnPDF);
            // g_strMakingPDF keeps the item's pdf attribute, both for the progress text and as the
            // relative destination of the PDF further down.
            g_strMakingPDF = strPdf;

            // The filled document's folder is created if it does not exist, because the Word step
            // writes into it.
            if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(fnPDF))) System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(fnPDF));

            g_FrmProgress.SetTitle("生成PDF文件");
            g_FrmProgress.SetMessage(string.Format("正在生成PDF文件......\r\n{0}", g_strMakingPDF));
            g_FrmProgress.SetRange(0, 100);
            g_FrmProgress.SetPos(70);

            g_FrmProgress.g_FrmZB = this;
            g_FrmProgress.Show(this);

            System.Collections.ArrayList ArrAcadName = new System.Collections.ArrayList();
            System.Collections.ArrayList ArrAcadValue = new System.Collections.ArrayList();
            SplitSerialValue(SerialValueFromXml(), ref ArrAcadName, ref ArrAcadValue);

            // Version 0 fills a normal tender document. A positive version compares against the
            // previous project, keeping the changed names, their old and new values and the
            // affected pages, and fills a clarification document instead. A negative value runs
            // neither fill.
            if (g_nCurrentVersion == 0)
            {
                YDWord.GetZBDocFile(fnXpdf, fnPDF, ref ArrAcadName, ref ArrAcadValue);
            }
            else if (g_nCurrentVersion > 0)
            {
                System.Collections.ArrayList ArrDYName = new System.Collections.ArrayList();
                System.Collections.ArrayList ArrDYOldValue = new System.Collections.ArrayList();
                System.Collections.ArrayList ArrDYNewValue = new System.Collections.ArrayList();
                System.Collections.ArrayList ArrPageName = new System.Collections.ArrayList();
                ComparePreProject(ref ArrDYName, ref ArrDYOldValue, ref ArrDYNewValue, ref ArrPageName);
                // g_nDYType is kept on the form and later passed to generateZBXML when the tender
                // XML is built.
                g_nDYType = GetDYTypeByArrPageName(ArrPageName);

                YDWord.GetDYDocFile(fnXpdf, fnPDF, ref ArrAcadName, ref ArrAcadValue, ref ArrDYName, ref ArrDYOldValue, ref ArrDYNewValue, ref ArrPageName);
            }

            if (g_bSaveAsPdf)
            {
                // The PDF goes under g_strPrjDir at the pdf attribute's relative path, and its
                // folder is created first.
                string fnDst = System.IO.Path.Combine(g_strPrjDir, g_strMakingPDF);
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(fnDst));
                if (System.IO.File.Exists(fnDst)) System.IO.File.Delete(fnDst);

                PDFHelper.MSWord2PDF(fnPDF, fnDst);

                g_FrmProgress.SetClose();

                // Conversion failure is detected only by the file being absent, because the output
                // path was cleared just before it.
                if (!System.IO.File.Exists(fnDst))
                {
                    MessageBox.Show(this, "PDF未能生成。", "PDF未能生成!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                WebMain.Navigate(WebMain.Url.ToString());
            }
            else
            {
                InitXPrinter();

                System.Diagnostics.Process WordPrinter = new System.Diagnostics.Process();
                // The print branch sends the filled Word document, not a PDF, to the shell print
                // verb.
                WordPrinter.StartInfo.FileName = fnPDF;
                WordPrinter.StartInfo.UseShellExecute = true;
                WordPrinter.StartInfo.Verb = "print";
                WordPrinter.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                WordPrinter.Start();
                WordPrinter.Dispose();
            }
        }

        /// <summary>
        /// Generates the bill PDF only when zb.enzf, cover.jpg and totaldescription.pdf all exist
        /// in the work folder's qd subfolder. It stores the bill path in g_strBillPath, which
        /// generateZBXML later reads. The page is reloaded whether or not anything was generated.
        /// </summary>
        private void OnMakeQdPDF(string strPdfName)
        {
            // The work folder is the project file's folder plus its name without extension plus
            // "ydtmp~". For example, C:\p\a.prj gives C:\p\aydtmp~, the same path GetProjectDir
            // returns.
            string fnPrjTemp = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(g_strPrjPath), System.IO.Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");
            string fnQdFoldTemp = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(g_strPrjPath), System.IO.Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~\\qd");
            if (System.IO.Directory.Exists(fnQdFoldTemp))
            {
                string fnBillFile = System.IO.Path.Combine(fnQdFoldTemp, "zb.enzf");
                string fnQdCoverFile = System.IO.Path.Combine(fnQdFoldTemp, "cover.jpg");
                string fnQdPdfFile = System.IO.Path.Combine(fnQdFoldTemp, "totaldescription.pdf");
                if (System.IO.File.Exists(fnBillFile) && System.IO.File.Exists(fnQdCoverFile) && System.IO.File.Exists(fnQdPdfFile))
                {
                    g_strBillPath = fnBillFile;
                    // The output always goes to zip\商务标文件.pdf inside the work folder, the folder
                    // that OnGenZBFile later zips.
                    string fnQdPDF = System.IO.Path.Combine(fnPrjTemp, "zip\\商务标文件.pdf");
                    BLL.BILLBLL objBillBLL = new BLL.BILLBLL();
                    objBillBLL.GenZBBillPDF(fnBillFile, fnQdPDF, fnQdCoverFile, fnQdPdfFile);
                }
            }

            WebMain.Navigate(WebMain.Url.ToString());
        }

        /// <summary>
        /// Lets the user sign a PDF and records whether it is signed. The signed state is true when
        /// the dialog reports at least one signature, and it is compared with the state stored for
        /// the pack file. Only when they differ is the file added to the pack list if needed and
        /// its flag updated, and only then is the page reloaded.
        /// </summary>
        private void OnSignPDF(string strPdf)
        {
            bool bChged = false;

            if (string.IsNullOrEmpty(strPdf)) return;
            strPdf = GetPdfSavePath(strPdf);

            FrmSign frm = new FrmSign();

            frm.SetPdf(strPdf);
            frm.ShowDialog(this);

            // The signature count is read before Dispose, while the dialog object is still usable.
            bool bNowSign = frm.GetSignCount() > 0;
            frm.Dispose();
            bool bOldSign = IsPackFileSign(strPdf);
            if (bNowSign != bOldSign)
            {
                if (!HasPackFile(strPdf)) AddPackFile(strPdf);
                SetPackFileSign(strPdf, bNowSign);

                bChged = true;
            }

            if (bChged) WebMain.Navigate(WebMain.Url.ToString());
        }

        /// <summary>
        /// Deletes both the saved PDF and its uploaded source file. Each one is removed from the
        /// pack list only if the file actually existed. The page is reloaded in every case except
        /// an empty name.
        /// </summary>
        private void OnDeletePDF(string strPdf)
        {
            if (string.IsNullOrEmpty(strPdf)) return;

            string f = GetPdfSavePath(strPdf);
            if (System.IO.File.Exists(f))
            {
                System.IO.File.Delete(f);
                RemovePackFile(f);
            }

            // GetPdfUpsrc returns an empty string when the node has no upsrc attribute, and
            // File.Exists("") is false, so that case is skipped.
            string fr = GetPdfUpsrc(strPdf);
            if (System.IO.File.Exists(fr))
            {
                System.IO.File.Delete(fr);
                RemovePackFile(fr);
            }

            WebMain.Navigate(WebMain.Url.ToString());
        }

        /// <summary>
        /// Maps a PDF name to a full path in the work folder. It uses the first item whose pdf
        /// attribute ends with strPdf, and prefers that item's save attribute over the pdf
        /// attribute. Returns an empty string when no item matches.
        /// </summary>
        private string GetPdfSavePath(string strPdf)
        {
            System.Xml.XmlNodeList arrNd = GetPdfNodes();
            foreach (System.Xml.XmlNode nd in arrNd)
            {
                string strPdfName = XmlTools.XmlHelper.GetAttributeInnerTxt(nd, "pdf");
                string strPdfSave = XmlTools.XmlHelper.GetAttributeInnerTxt(nd, "save");
                if (strPdfName.EndsWith(strPdf))
                {
                    if (string.IsNullOrEmpty(strPdfSave)) return System.IO.Path.Combine(GetProjectDir(), strPdfName);
                    return System.IO.Path.Combine(GetProjectDir(), strPdfSave);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Same lookup as GetPdfSavePath, but it returns the upsrc path. It returns an empty string
        /// when the matching item has no upsrc attribute or when no item matches.
        /// </summary>
        private string GetPdfUpsrc(string strPdf)
        {
            System.Xml.XmlNodeList arrNd = GetPdfNodes();
            foreach (System.Xml.XmlNode nd in arrNd)
            {
                string strPdfName = XmlTools.XmlHelper.GetAttributeInnerTxt(nd, "pdf");
                string strPdfSrc = XmlTools.XmlHelper.GetAttributeInnerTxt(nd, "upsrc");
                if (strPdfName.EndsWith(strPdf))
                {
                    if (string.IsNullOrEmpty(strPdfSrc)) return string.Empty;
                    return System.IO.Path.Combine(GetProjectDir(), strPdfSrc);
                }
            }
            return string.Empty;
        }

        private System.Xml.XmlNodeList GetPdfNodes()
        {
            return g_xmlPrj.SelectNodes("lantenia/tab/item[@pdf]");
        }

        /// <summary>
        /// Builds the "ydtmp~" work folder path; several methods here compute the same path inline.
        /// </summary>
        private string GetProjectDir()
        {
            return System.IO.Path.Combine(System.IO.Path.GetDirectoryName(g_strPrjPath), System.IO.Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");
        }

        /// <summary>
        /// Polls the browser document for an ACAD_Btn element that differs from the one already
        /// stored. This happens once per element that appears, so the click handler is attached
        /// only once per element. The page is then given the serialized form data and the
        /// "initdata" command, its OnNetDialog script is run, and OnUrlPageLoad is called.
        /// </summary>
        private void m_Timer_Tick(object sender, EventArgs e)
        {
            g_htmlDoc = WebMain.Document;
            string strUrl = g_htmlDoc.Url.ToString().ToLower();

            HtmlElement btnClose = g_htmlDoc.All["ACAD_Btn"];

            if (btnClose != null && !btnClose.Equals(g_WebBtnClose))
            {
                g_WebBtnClose = btnClose;
                btnClose.Click += new HtmlElementEventHandler(HtmlBtnClose_Click);
                btnClose.SetAttribute("value", "ACAD_Btn_Catch");

                g_Text_AcadCmd = g_htmlDoc.All["ACAD_Cmd"];
                g_Text_AcadTxt = g_htmlDoc.All["ACAD_Txt"];

                string strValue = SerialValueFromXml();

                // Both text fields are set before OnNetDialog is invoked, so the script can read
                // the data and command when it runs.
                g_Text_AcadTxt.SetAttribute("value", strValue);
                g_Text_AcadCmd.SetAttribute("value", "initdata");

                g_htmlDoc.InvokeScript("OnNetDialog");

                OnUrlPageLoad(g_htmlDoc.Url.ToString());

                if (g_bValidate)
                {
                    // The flag is cleared before CheckData is invoked, so one validation request
                    // runs the script only once.
                    g_bValidate = false;
                    g_htmlDoc.InvokeScript("CheckData");
                }
            }
        }

        /// <summary>
        /// Reads the page's serialized values through its SerialData script and stores them. Any
        /// exception is swallowed, including a missing script or a null result hitting ToString,
        /// and then the stored values stay as they were. Does nothing when no page has been
        /// captured yet.
        /// </summary>
        private void SaveHtmlInput()
        {
            if (null != g_htmlDoc)
            {
                try
                {
                    string strValue = g_htmlDoc.InvokeScript("SerialData").ToString();
                    SerialValueToXml(strValue);
                }
                catch (System.Exception ex)
                {

                }
            }
        }


        private void ZBFrm_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the split container sized relative to the form; for example, a 1000×800 form
            // gives a 980×630 container.
            splitContainerControl1.Width = this.Width - 20;
            splitContainerControl1.Height = this.Height - 170;
        }

        private void bGenZBFile_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The page's input is saved before navigating away, so values typed into the current
            // page are not lost.
            SaveHtmlInput();

            string fnUrl = g_strWebRoot + "\\pdf.html";
            WebMain.Navigate(fnUrl);
        }

        /// <summary>
        /// Builds the tender XML from the form values, the bill path and g_nDYType, and saves it as
        /// PBZB.xml in the work folder's zip subfolder. The file is saved before validation, so it
        /// stays on disk even when validation fails. The caller is not told about validation
        /// errors; they only appear in a message box.
        /// </summary>
        private void OnGenPBZB()
        {
            System.Collections.ArrayList ArrXmlName = new System.Collections.ArrayList();
            System.Collections.ArrayList ArrXmlValue = new System.Collections.ArrayList();
            SplitSerialValue(SerialValueFromXml(), ref ArrXmlName, ref ArrXmlValue);
            // The value of 评标方法 defaults to "1" when the form has no such field. The first field
            // with that name wins.
            string strPbff = "1";
            for (int i = 0; i < ArrXmlName.Count; i++)
            {
                if (ArrXmlName[i].ToString() == "评标方法")
                {
                    strPbff = ArrXmlValue[i].ToString();
                    break;
                }
            }
            System.Xml.XmlDocument dom = zbBLL.generateZBXML(ref ArrXmlName, ref ArrXmlValue, g_strBillPath, g_nDYType);

            string fnZipTemp = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(g_strPrjPath), System.IO.Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~\\zip");
            // CreateDirectory does nothing when the folder already exists.
            System.IO.Directory.CreateDirectory(fnZipTemp);

            string fnTemp = System.IO.Path.Combine(fnZipTemp, "PBZB.xml");
            dom.Save(fnTemp);

            //招标接口 xsd文件校验  保存成功后校验
            if (strPbff == "2") return;
            string fnXSD = System.IO.Path.Combine(g_strWebRoot, "南京政府购买服务招标文件.xsd");
            if (!System.IO.File.Exists(fnXSD))
            {
                MessageBox.Show("招标接口校验XSD文件不存在！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            ZBTools.BLL.XSDValidate xsdValidate = new ZBTools.BLL.XSDValidate();
            xsdValidate.xmlURL = fnTemp;
            xsdValidate.xsdURL = fnXSD;
            // Each entry in the returned list counts as one validation error, and only the total
            // count is shown.
            System.Collections.ArrayList al = xsdValidate.ECSValueValidation();
            if (al.Count > 0)
            {
                MessageBox.Show(string.Format("招标文件接口XSD校验失败，存在{0}个错误！", al.Count), "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sets g_strBillPath to qd\zb.enzf when all three bill inputs exist in the work folder's
        /// qd subfolder. Otherwise g_strBillPath keeps its previous value.
        /// </summary>
        private void OnGenBillPDF()
        {
            string fnPrjTemp = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(g_strPrjPath), System.IO.Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");
            string fnQdFoldTemp = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(g_strPrjPath), System.IO.Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~\\qd");
            if (System.IO.Directory.Exists(fnQdFoldTemp))
            {
                string fnBillFile = System.IO.Path.Combine(fnQdFoldTemp, "zb.enzf");
                string fnQdCoverFile = System.IO.Path.Combine(fnQdFoldTemp, "cover.jpg");
                string fnQdPdfFile = System.IO.Path.Combine(fnQdFoldTemp, "totaldescription.pdf");
                if (System.IO.File.Exists(fnBillFile) && System.IO.File.Exists(fnQdCoverFile) && System.IO.File.Exists(fnQdPdfFile))
                {
                    g_strBillPath = fnBillFile;
                    string fnQdPDF = System.IO.Path.Combine(fnPrjTemp, "zip\\商务标文件.pdf");
                }
            }
        }

        /// <summary>
        /// Produces the final envelope file. It needs a selected certificate first, then
        /// regenerates PBZB.xml and zips the work folder's zip subfolder into body.zip. It fills
        /// the envelope template and saves it where the user chooses. body.zip must exist before
        /// SetZbValue runs, because the zipzb and zipds actions read it.
        /// </summary>
        private void OnGenZBFile()
        {
            if (string.IsNullOrEmpty(BLL.UsbKeyBLL.GetSelCertOperNo()))
            {
                MessageBox.Show("系统没有检测到加密锁，请检查加密锁是否正确连接，加密锁驱动是否正常安装！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else
            {
                OnGenPBZB();
            }
            bool bIsDY = false;
            // A positive g_nCurrentVersion selects the clarification template and the .nzfc
            // extension; otherwise the tender template and .nzfz are used.
            if (g_nCurrentVersion > 0) bIsDY = true;

            string fnXfFile = System.IO.Path.Combine(Application.StartupPath, @"xf\xf_zb_zbfile.xml");
            if (bIsDY) fnXfFile = System.IO.Path.Combine(Application.StartupPath, @"xf\xf_zb_dyfile.xml");
            if (!System.IO.File.Exists(fnXfFile))
            {
                MessageBox.Show(this, "没找到信封定义文件 xf_zb_zbfile.xml或xf_zb_dyfile.xml，请确定招标工具已正确安装！", "缺失信封定义文件", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string fnZbTemp = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(g_strPrjPath), System.IO.Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");

            string fnZbZip = System.IO.Path.Combine(fnZbTemp, "body.zip");
            // A stale body.zip is deleted first, so the archive holds only the current contents of
            // the zip folder.
            if (System.IO.File.Exists(fnZbZip)) System.IO.File.Delete(fnZbZip);
            BLL.CommonBLL.zipDir(fnZbTemp + "\\zip", fnZbZip);

            System.Xml.XmlDocument dom = new System.Xml.XmlDocument();
            dom.Load(fnXfFile);

            if (!dom.HasChildNodes) return;
            System.Collections.ArrayList ArrName = new System.Collections.ArrayList();
            System.Collections.ArrayList ArrValue = new System.Collections.ArrayList();
            SplitSerialValue(SerialValueFromXml(), ref ArrName, ref ArrValue);
            // ChildNodes[1] is the second top-level node; when the template starts with an XML
            // declaration, this is the root element. The root is numbered 1.
            SetZbValue(dom.ChildNodes[1], ref ArrName, ref ArrValue, 1);

            if (bIsDY)
            {
                saveDlg.Title = "制作答疑文件";
                saveDlg.Filter = "制作答疑文件(*.nzfc)|*.nzfc";
            }
            else
            {
                saveDlg.Title = "制作招标文件";
                saveDlg.Filter = "制作招标文件(*.nzfz)|*.nzfz";
            }

            if (DialogResult.OK != saveDlg.ShowDialog()) return;

            System.Xml.XmlWriterSettings xmlsetting = new System.Xml.XmlWriterSettings();
            xmlsetting.Indent = true;
            xmlsetting.IndentChars = "\t\t";
            // The writer indents with two tabs and encodes as UTF-8, whatever encoding the
            // template file used.
            xmlsetting.Encoding = Encoding.UTF8;
            using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(saveDlg.FileName, xmlsetting))
            {
                dom.Save(writer);
            }

            // The temporary archive is deleted after a successful save, since its content is
            // already embedded in or signed into the envelope.
            if (System.IO.File.Exists(fnZbZip)) System.IO.File.Delete(fnZbZip);

            if (bIsDY)
            {
                MessageBox.Show(this, "答疑文件制作成功：\n " + saveDlg.FileName, "成功", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(this, "招标文件制作成功：\n " + saveDlg.FileName, "成功", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Rebuilds PBZB.xml exactly as OnGenPBZB does, but without the XSD validation, and
        /// overwrites the same file.
        /// </summary>
        private void GenZBBody()
        {
            System.Collections.ArrayList ds_ArrXmlName = new System.Collections.ArrayList();
            System.Collections.ArrayList ds_ArrXmlValue = new System.Collections.ArrayList();
            SplitSerialValue(SerialValueFromXml(), ref ds_ArrXmlName, ref ds_ArrXmlValue);

            System.Xml.XmlDocument dom_xml = zbBLL.generateZBXML(ref ds_ArrXmlName, ref ds_ArrXmlValue, g_strBillPath, g_nDYType);

            string fnZipTemp = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(g_strPrjPath), System.IO.Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~\\zip");
            System.IO.Directory.CreateDirectory(fnZipTemp);

            string fnTemp = System.IO.Path.Combine(fnZipTemp, "PBZB.xml");

            dom_xml.Save(fnTemp);
        }

        /// <summary>
        /// Lists all files under strDir recursively as full paths, with each subdirectory's files
        /// coming before the directory's own files. Directories named ".svn" are skipped. Files
        /// named Thumbs.db or _desktop.ini are skipped without regard to case.
        /// </summary>
        private string[] GetFiles(string strDir)
        {
            System.Collections.ArrayList ArList = new System.Collections.ArrayList();

            string[] fd_array = System.IO.Directory.GetDirectories(strDir);
            foreach (string fd in fd_array)
            {
                string strDName = System.IO.Path.GetFileName(fd);
                if (0 == strDName.CompareTo(".") || 0 == strDName.CompareTo("..") || 0 == strDName.CompareTo(".svn")) continue;

                string[] arrFile = GetFiles(fd);
                if (fd.Length > 0) ArList.AddRange(arrFile);
            }

            string[] arrFile2 = System.IO.Directory.GetFiles(strDir);
            foreach (string fd in arrFile2)
            {
                System.IO.FileInfo f = new System.IO.FileInfo(fd);
                string strFName = f.Name;

                if (0 == string.Compare(strFName, "Thumbs.db", true)) continue;
                if (0 == string.Compare(strFName, "_desktop.ini", true)) continue;
                ArList.Add(fd);
            }

            return (string[])(ArList.ToArray(typeof(string)));
        }

        /// <summary>
        /// Fills a template subtree. Children are processed first, each given its position among
        /// its siblings starting at 1, and then the node itself. A displayname attribute sets the
        /// node text to the matching form value. Otherwise a known action attribute sets the text.
        /// Finally, any attribute whose value starts with "displayname_" is replaced with the form
        /// value named by the rest of that value.
        /// </summary>
        private void SetZbValue(System.Xml.XmlNode nd, ref System.Collections.ArrayList ArrName, ref System.Collections.ArrayList ArrValue, int nXh)
        {
            if (nd.HasChildNodes)
            {
                int nNowXh = 1;
                foreach (System.Xml.XmlNode ndItem in nd.ChildNodes)
                {
                    // The counter runs over every child node, including text nodes, so an Xh of
                    // "auto" gets the position among all children.
                    SetZbValue(ndItem, ref ArrName, ref ArrValue, nNowXh++);
                }
            }

            string strDisplayName = GetNodeDisplayName(nd);
            if (strDisplayName.Length > 0)
            {
                // Setting InnerText replaces all child nodes, so a node with displayname loses
                // whatever its children were just filled with. A name missing from the form gives
                // an empty string.
                nd.InnerText = GetDispValue(ref ArrName, ref ArrValue, strDisplayName);
                // Only the exact, case-sensitive value "auto" is replaced with the sequence
                // number.
                if (0 == string.Compare("auto", XmlTools.XmlHelper.GetAttributeInnerTxt(nd, "Xh")))
                {
                    XmlTools.XmlHelper.SetAttributeInnerTxt(nd, "Xh", nXh.ToString());
                }
                RemoveNodeDisplayName(nd);
            }
            else
            {
                string strAction = GetNodeAction(nd);

                // Each handled action writes the node text and then removes the action attribute.
                // An unknown action leaves both the text and the attribute unchanged.
                if (0 == strAction.CompareTo("prjguid"))
                {
                    nd.InnerText = System.Guid.NewGuid().ToString();
                    RemoveNodeAction(nd);
                }
                else if (0 == strAction.CompareTo("usbcertsn"))
                {
                    nd.InnerText = BLL.UsbKeyBLL.GetSelCertOperNo();
                    RemoveNodeAction(nd);
                }
                else if (0 == strAction.CompareTo("usbcertsign"))
                {
                    nd.InnerText = BLL.UsbKeyBLL.GetSignSC().GetSelCertSign();
                    RemoveNodeAction(nd);
                }
                else if (0 == strAction.CompareTo("usbcertencrypt"))
                {
                    nd.InnerText = BLL.UsbKeyBLL.GetEnCryptSC().GetSelCertEncrypt();
                    RemoveNodeAction(nd);
                }
                else if (0 == strAction.CompareTo("usbcertunitname"))
                {
                    nd.InnerText = BLL.UsbKeyBLL.GetCertUnitName();
                    RemoveNodeAction(nd);
                }
                else if (0 == strAction.CompareTo("datetimenow"))
                {
                    nd.InnerText = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    RemoveNodeAction(nd);
                }
                else if (0 == strAction.CompareTo("zipzb"))
                {
                    string fnZbTemp = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(g_strPrjPath), System.IO.Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");
                    string fnZbZip = System.IO.Path.Combine(fnZbTemp, "body.zip");
                    // The whole body.zip is embedded in the node as Base64 text, so the envelope
                    // grows by about four thirds of the archive's size.
                    byte[] bArray = System.IO.File.ReadAllBytes(fnZbZip);
                    nd.InnerText = System.Convert.ToBase64String(bArray);
                    RemoveNodeAction(nd);
                }
                else if (0 == strAction.CompareTo("zipds"))
                {
                    string fnZbTemp = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(g_strPrjPath), System.IO.Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");
                    string fnZbZip = System.IO.Path.Combine(fnZbTemp, "body.zip");
                    DIGITALSIGNLib.signClass eSig = new DIGITALSIGNLib.signClass();
                    nd.InnerText = eSig.SignFile(fnZbZip, 0);
                    RemoveNodeAction(nd);
                }
                else if (0 == strAction.CompareTo("machinekey"))
                {
                    nd.InnerText = BLL.CommonBLL.getMachineKey();
                    RemoveNodeAction(nd);
                }
                else if (0 == strAction.CompareTo("checkno"))
                {
                    nd.InnerText = "";
                    RemoveNodeAction(nd);
                }
                else if (0 == strAction.CompareTo("book"))
                {
                    // A "book" node keeps its text; instead, its MarkValue attribute is set to the
                    // form value named by its BookMarkName attribute.
                    if (0 == string.Compare("auto", XmlTools.XmlHelper.GetAttributeInnerTxt(nd, "Xh")))
                    {
                        XmlTools.XmlHelper.SetAttributeInnerTxt(nd, "Xh", nXh.ToString());
                    }
                    string bookname = XmlTools.XmlHelper.GetAttributeInnerTxt(nd, "BookMarkName");
                    string bookvalue = GetDispValue(ref ArrName, ref ArrValue, bookname);
                    XmlTools.XmlHelper.SetAttributeInnerTxt(nd , "MarkValue", bookvalue);
                    RemoveNodeAction(nd);
                }
            }

            System.Collections.ArrayList ArrAttributeName = new System.Collections.ArrayList();
            System.Collections.ArrayList ArrAttributeValue = new System.Collections.ArrayList();
            // The names and values are copied first, so attribute values can be changed inside the
            // loop without touching the collection being read.
            GetAttributes(nd, ref ArrAttributeName, ref ArrAttributeValue);
            for (int i = 0; i < ArrAttributeName.Count; i++)
            {
                if (ArrAttributeValue[i].ToString().StartsWith("displayname_"))
                {
                    // Substring(12) removes the 12-character prefix "displayname_". For example,
                    // "displayname_项目名称" becomes the form value of 项目名称.
                    nd.Attributes[ArrAttributeName[i].ToString()].InnerText = GetDispValue(ref ArrName, ref ArrValue, ArrAttributeValue[i].ToString().Substring(12));
                }
            }
        }

        /// <summary>
        /// Returns the value of the attribute named exactly "action", with case counting, or an
        /// empty string. Text nodes have null Attributes and also give an empty string.
        /// </summary>
        private string GetNodeAction(System.Xml.XmlNode nd)
        {
            string strRet = string.Empty;
            if (null == nd.Attributes) return strRet;
            foreach (System.Xml.XmlAttribute att in nd.Attributes)
            {
                if (0 != string.Compare("action", att.Name)) continue;

                strRet = att.InnerText;
                break;
            }
            return strRet;
        }

        private void RemoveNodeAction(System.Xml.XmlNode nd)
        {
            if (null == nd.Attributes) return;
            foreach (System.Xml.XmlAttribute att in nd.Attributes)
            {
                if (0 != string.Compare("action", att.Name)) continue;

                // The loop must stop right after Remove, because continuing a foreach over a
                // collection that has just changed would throw.
                nd.Attributes.Remove(att);
                break;
            }
        }

        /// <summary>
        /// Returns the value of the attribute named exactly "displayname", or an empty string when
        /// the node has none or has no attributes.
        /// </summary>
        private string GetNodeDisplayName(System.Xml.XmlNode nd)
        {
            string strRet = string.Empty;
            if (null == nd.Attributes) return strRet;
            foreach (System.Xml.XmlAttribute att in nd.Attributes)
            {
                if (0 != string.Compare("displayname", att.Name)) continue;

                strRet = att.InnerText;
                break;
            }
            return strRet;
        }

        private void RemoveNodeDisplayName(System.Xml.XmlNode nd)
        {
            if (null == nd.Attributes) return;
            foreach (System.Xml.XmlAttribute att in nd.Attributes)
            {
                if (0 != string.Compare("displayname", att.Name)) continue;

                // The loop breaks right after Remove for the same reason as in RemoveNodeAction.
                nd.Attributes.Remove(att);
                break;
            }
        }

        /// <summary>
        /// Appends the attributes to two parallel lists in document order; the lists are not
        /// cleared first.
        /// </summary>
        private void GetAttributes(System.Xml.XmlNode nd, ref System.Collections.ArrayList ArrAttName, ref System.Collections.ArrayList ArrAttValue)
        {
            if (null == nd.Attributes) return;
            foreach (System.Xml.XmlAttribute att in nd.Attributes)
            {
                ArrAttName.Add(att.Name);
                ArrAttValue.Add(att.InnerText);
            }
        }

        /// <summary>
        /// Linear search of the parallel lists. The first name that matches gives the value, and
        /// the result is an empty string when no name matches.
        /// </summary>
        private string GetDispValue(ref System.Collections.ArrayList ArrName, ref System.Collections.ArrayList ArrValue, string strDspName)
        {
            string strRet = string.Empty;
            for (int i = 0; i < ArrName.Count; i++)
            {
                if (0 != strDspName.CompareTo(ArrName[i].ToString())) continue;

                strRet = ArrValue[i].ToString();
                break;
            }
            return strRet;
        }

        private void UpdateLastProject()
        {
            // The recent-project record is updated only when the project file exists on disk.
            if (File.Exists(g_strPrjPath)) zbBLL.UpdateLastProject(g_strPrjPath);
        }

        public void bCheckErr_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The error window gets a reference to this form before it is shown. If it is already
            // visible it is hidden first, then shown owned by this form, so it stays above the
            // form.
            this.g_FrmError.g_FrmZB = this;
            if (g_FrmError.Visible) g_FrmError.Hide();
            g_FrmError.Show(this);
        }


        /// <summary>
        /// Public so that other windows can raise or release this form's TopMost setting; the batch
        /// PDF step also clears it when it finishes.
        /// </summary>
        public void SetTopMost(bool bTop)
        {
            this.TopMost = bTop;
        }
    }
}
