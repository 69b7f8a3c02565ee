/*
 * Detail form for a tender package. On load it shows a base-info HTML page in the browser tab and
 * opens the PDFs listed in PBZB.xml inside the temp folder. The optional answer-summary and list
 * tabs are shown only when their files exist. Once the page has loaded, the form finds the
 * ACAD_Btn, ACAD_Cmd and ACAD_Txt elements and fills the text fields with a serialized data string
 * and an "initdata" command. It then calls the page's OnNetDialog script, and button clicks are
 * read back through the same two fields. The parameterless constructor leaves _tempDir empty.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraEditors;
using System.Xml;
using ZBTools.BLL;

namespace ZBTools
{
    public partial class FrmZBDetail : XtraForm
    {
        /// <summary>
        /// Shared by the load and click handlers; the click handler may repoint it at the banner
        /// frame's document.
        /// </summary>
        private HtmlDocument g_htmlDoc = null;
        private HtmlElement g_WebBtnClose = null;
        private HtmlElement g_Text_AcadCmd = null;
        private HtmlElement g_Text_AcadTxt = null;
        private string g_strWebRoot = string.Empty;
        /// <summary>
        /// Folder that holds PBZB.xml and the tender files; names from the XML are resolved inside
        /// it by GetTenderFilePath.
        /// </summary>
        private string _tempDir = "";
        /// <summary>
        /// Chooses between the ZB and the TB base-info page URL in FrmZBDetail_Load.
        /// </summary>
        private bool _isZB = false;
        public FrmZBDetail()
        {
            InitializeComponent();
        }

        public FrmZBDetail(string tempDir, bool isZB)
        {
            InitializeComponent();
            _tempDir = tempDir;
            _isZB = isZB;
        }

        private void FrmZBDetail_Load(object sender, EventArgs e)
        {
            string url = _isZB ? FileBLL.GetZBDstUrlPath("招标文件基本信息.html") : FileBLL.GetTBDstUrlPath("招标文件基本信息.html");
            WebMain.Navigate(url);

            axPDF.ShowMenus = 0;
            axPDF.ShowTools = 0;
            axPDF.ShowSigns = 0;
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(_tempDir + "\\PBZB.xml");
            XmlNode xRoot = xDoc.DocumentElement;
            if (xRoot == null) return;

            // TenderLx 1 is read first. If it or the document root is missing, the method stops
            // and the optional tabs stay hidden.
            XmlNode tenderFile = xRoot.SelectSingleNode("BiaoShu/ZBFileTender/ZBFile[@TenderLx=1]");
            if (tenderFile == null) return;
            string strTenderPath = GetTenderFilePath(tenderFile.Attributes["TenderName"].Value);
            // Null means the name resolved outside the temp folder. Unlike types 8 and 9, this
            // file is opened without checking that it exists.
            if (strTenderPath != null)
                axPDF.WebOpenLocalFile(strTenderPath);

            //完成工程量清单答疑说明汇总
            XmlNode xNode = xRoot.SelectSingleNode("BiaoShu/ZBFileTender/ZBFile[@TenderLx=8]");
            // Types 8 and 9 are optional. Each tab becomes visible only when its node exists and
            // the resolved file exists, so without them the form keeps just two tabs.
            if (xNode != null)
            {
                strTenderPath = GetTenderFilePath(xNode.Attributes["TenderName"].Value);
                if (strTenderPath != null && File.Exists(strTenderPath))
                {
                    dySum.PageVisible = true;
                    axPDFDy.ShowMenus = 0;
                    axPDFDy.ShowTools = 0;
                    axPDFDy.ShowSigns = 0;
                    axPDFDy.WebOpenLocalFile(strTenderPath);
                }
            }
            //清单文件--必填 有发布者设置来决定
            xNode = xRoot.SelectSingleNode("BiaoShu/ZBFileTender/ZBFile[@TenderLx=9]");
            if (xNode != null)
            {
                strTenderPath = GetTenderFilePath(xNode.Attributes["TenderName"].Value);
                if (strTenderPath != null && File.Exists(strTenderPath))
                {
                    qingdanTab.PageVisible = true;
                    axQingdan.ShowMenus = 0;
                    axQingdan.ShowTools = 0;
                    axQingdan.ShowSigns = 0;
                    axQingdan.WebOpenLocalFile(strTenderPath);
                }
            }

        }

        private string GetTenderFilePath(string fileName)
        {
            // Resolves fileName under the temp folder, or under the current directory when
            // _tempDir is empty. It returns the full path, or null when the result falls outside
            // that folder, e.g. "..\x.pdf" or an absolute path on another drive. The separator is
            // added after combining, so it serves only the prefix test and keeps "C:\tmp2" from
            // matching "C:\tmp".
            string baseDir = Path.GetFullPath(string.IsNullOrEmpty(_tempDir) ? "." : _tempDir);
            string fullPath = Path.GetFullPath(Path.Combine(baseDir, fileName));
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseDir += Path.DirectorySeparatorChar;
            return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase) ? fullPath : null;
        }

        private void WebMain_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // DocumentCompleted also fires for frames and partial loads. These two checks limit
            // the setup to the fully loaded main document.
            if (e.Url.ToString() != WebMain.Url.ToString()) return;
            if (WebMain.ReadyState != WebBrowserReadyState.Complete) return;
            g_htmlDoc = WebMain.Document;
            HtmlElement btnClose = g_htmlDoc.All["ACAD_Btn"];
            if (btnClose != null)
            {
                g_WebBtnClose = btnClose;
                btnClose.Click += new HtmlElementEventHandler(HtmlBtnClose_Click);
                btnClose.SetAttribute("value", "ACAD_Btn_Catch");
                g_Text_AcadCmd = g_htmlDoc.All["ACAD_Cmd"];
                g_Text_AcadTxt = g_htmlDoc.All["ACAD_Txt"];
                string strSerialValue = SerialValueFromXml();
                // Both fields are filled before OnNetDialog is invoked, so the page script finds
                // the data in ACAD_Txt and the command in ACAD_Cmd.
                g_Text_AcadTxt.SetAttribute("value", strSerialValue);
                g_Text_AcadCmd.SetAttribute("value", "initdata");
                g_htmlDoc.InvokeScript("OnNetDialog");
                //----根据页面做出相应的加载命令
                OnUrlPageLoad(g_htmlDoc.Url.ToString());
            }
        }
        private void HtmlBtnClose_Click(object sender, HtmlElementEventArgs Args)
        {
            g_htmlDoc = WebMain.Document;
            string strLowerURL = g_htmlDoc.Url.ToString().ToLower();
            // On mainfrm.aspx pages outside doc/, the fields are read from the "banner" frame when
            // it exists. All other pages use the top document.
            if (strLowerURL.IndexOf("doc/mainfrm.aspx") > 0)
            { }
            else if (strLowerURL.IndexOf("mainfrm.aspx") > 0)
            {
                if (null != g_htmlDoc.Window.Frames["banner"])
                    g_htmlDoc = g_htmlDoc.Window.Frames["banner"].Document;
            }
            g_Text_AcadCmd = g_htmlDoc.All["ACAD_Cmd"];
            g_Text_AcadTxt = g_htmlDoc.All["ACAD_Txt"];
            string strACADCmd = string.Empty;
            string strACADTxt = string.Empty;
            if (null == g_Text_AcadTxt || null == g_Text_AcadCmd)
                return;
            strACADCmd = g_Text_AcadCmd.GetAttribute("value");
            strACADTxt = g_Text_AcadTxt.GetAttribute("value");
            switch (strACADCmd.ToLower())
            {
                default:
                    break;
                case "onopenproject":
                    break;

            }
        }

        private void OnUrlPageLoad(string strUrl)
        {
            if (strUrl.IndexOf("招标文件基本信息.html") > 0)//招标文件基本信息.htm  招标预告基本信息.htm
            {
            }
        }
        /// <summary>
        /// 点击[文件文件]后，抛出相应的XML文件--并返回相应的字符
        /// </summary>
        /// <returns></returns>
        private string SerialValueFromXml()
        {
            // Builds name/data pairs joined by "\b" and separated by "\f", e.g. one pair gives
            // "招标基本信息\b{json}". Here the only pair holds the base-info JSON from
            // TBBLL.GetZBBaseInfoJson.
            ArrayList arrCnName = new ArrayList();//节点对应值
            ArrayList arrData = new ArrayList();//节点值
            ZBTools.BLL.TBBLL bll = new BLL.TBBLL();
            string baseJsonStr = bll.GetZBBaseInfoJson(_tempDir);
            arrCnName.Add("招标基本信息");
            arrData.Add(baseJsonStr);

            StringBuilder strInitData = new StringBuilder();
            for (int i = 0; i < arrCnName.Count; i++)
            {
                if (strInitData.Length > 0)
                    strInitData.Append("\f");
                strInitData.Append(arrCnName[i].ToString()).Append("\b").Append(arrData[i].ToString());
            }
            return strInitData.ToString();
        }
    }
}
