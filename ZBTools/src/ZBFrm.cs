/*
 * Main ribbon window of a tendering tool. It builds skin galleries, decodes a bundled web UI into
 * a working folder, fills a left navigation bar from zfcg_zb.xml and shows HTML pages in the
 * WebMain browser. Project state lives in g_xmlPrj and in a working folder named after the .yzf
 * file plus ydtmp~. The new, open and save handlers move the form between no-project and project
 * states through SetControlState, and rebuild navigation with AfterLoadProject. Pages receive data
 * through a payload and a command name written into two HTML inputs, followed by a script call. A
 * virtual printer's saved-file event either feeds a batch queue or stores one PDF in the working
 * folder.
 */
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using PXCComLib5;
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Management;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevExpress.Skins;
using DevComponents.AdvTree;
using ZBTools.BLL;
using BurnCD;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;
using DevExpress.XtraNavBar;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Newtonsoft.Json;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using Aspose.Words;
using iTextSharp.text.pdf;


namespace ZBTools
{
    public partial class ZBFrm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Created once by InitXPrinter and kept for the form's lifetime; null means the virtual
        /// printer has not been set up yet.
        /// </summary>
        private CPXCPrinter PDFPrinter = null;

        /// <summary>
        /// Counts the new projects created in this session; bNew_ItemClick uses it to number window
        /// titles after the first one.
        /// </summary>
        private int g_nNewPrjCount = 0;

        private void rgbiFontColor_Gallery_ItemClick(object sender, GalleryItemClickEventArgs e)
        {
        }

        private void gddFontColor_Gallery_CustomDrawItemImage(object sender, GalleryItemCustomDrawEventArgs e)
        {
        }

        private void gddFontColor_Gallery_ItemClick(object sender, GalleryItemClickEventArgs e)
        {
        }

        private void gddFont_Gallery_ItemClick(object sender, GalleryItemClickEventArgs e)
        {
        }

        private void gddFont_Gallery_CustomDrawItemText(object sender, GalleryItemCustomDrawEventArgs e)
        {
        }

        private void rgbiSkins_Gallery_InitDropDownGallery(object sender, InplaceGalleryEventArgs e)
        {

        }

        private void rgbiFont_Gallery_ItemClick(object sender, GalleryItemClickEventArgs e)
        {
        }

        /// <summary>
        /// Forwards to bNew_ItemClick with the same arguments, so both ribbon items behave
        /// identically.
        /// </summary>
        private void iNew_ItemClick(object sender, ItemClickEventArgs e)
        {
            bNew_ItemClick(sender, e);
        }

        private void rgbiSkins_Gallery_ItemClick(object sender, GalleryItemClickEventArgs e)
        {

        }

        private void ribbonControl1_Click(object sender, EventArgs e)
        {

        }

        private void xtraTabbedMdiManager1_SelectedPageChanged(object sender, EventArgs e)
        {
        }

        private System.Windows.Forms.HtmlDocument g_htmlDoc = null;
        private System.Windows.Forms.HtmlElement g_WebBtnClose = null;
        private System.Windows.Forms.HtmlElement g_Text_AcadCmd = null;
        private System.Windows.Forms.HtmlElement g_Text_AcadTxt = null;
        /// <summary>
        /// Set by ExHtml to the decoded wwwrootx folder. Navigation and InitTab's icon paths are
        /// resolved against it, so ExHtml must run before either.
        /// </summary>
        private string g_strWebRoot = String.Empty;
        /// <summary>
        /// Path of the open .yzf file. It is empty for a project never saved, which is how
        /// bSave_ItemClick decides to ask for a file name.
        /// </summary>
        private string g_strPrjPath = string.Empty;
        /// <summary>
        /// Working folder beside the project file: the file's folder plus its name without
        /// extension plus ydtmp~. It is empty for an unsaved new project.
        /// </summary>
        private string g_strPrjDir = string.Empty;
        private string g_strBillPath = string.Empty;

        private int g_nDYType = 0;

        /// <summary>
        /// The open project's XML. For a new project it is a load of the zfcg_zb.xml template; its
        /// tab items carry the pdf, signpdf, up, save and dy attributes read by the page builders.
        /// </summary>
        private System.Xml.XmlDocument g_xmlPrj = new System.Xml.XmlDocument();

        private ZBTools.BLL.ZBBLL zbBLL = new ZBTools.BLL.ZBBLL();
        private bool isCloseForm = false;
        private string g_strMakingPDF = string.Empty;
        /// <summary>
        /// g_ArrBatPDF_Xpdf, g_ArrBatPDF_XpdfDst and g_ArrBatPDF_PDF act as parallel queues.
        /// prn_OnFileSaved uses the head of g_ArrBatPDF_PDF as its destination and removes the head
        /// of all three together, so they must be filled in step.
        /// </summary>
        private ArrayList g_ArrBatPDF_Xpdf = new ArrayList();
        private ArrayList g_ArrBatPDF_XpdfDst = new ArrayList();
        private ArrayList g_ArrBatPDF_PDF = new ArrayList();
        private bool g_bValidate = false;
        private ArrayList g_ArrMarkWordApp = new ArrayList();
        private FrmProgress g_FrmProgress = new FrmProgress();
        private FrmErrorCheck g_FrmError = new FrmErrorCheck();

        /// <summary>
        /// Adds one gallery item per installed skin. Skins whose name contains Office go to group 0
        /// and the rest to group 1, so rgbSkins needs at least two groups.
        /// </summary>
        private void InitSkinGallery()
        {
            // A single off-screen button is re-skinned on every pass and painted into each
            // preview, so no control is created per skin.
            SimpleButton tempButton = new SimpleButton();

            foreach (SkinContainer skin in SkinManager.Default.Skins)
            {
                tempButton.LookAndFeel.SetSkinStyle(skin.SkinName);
                DevExpress.XtraBars.Ribbon.GalleryItem glrItem = new DevExpress.XtraBars.Ribbon.GalleryItem();
                int index = 1;
                if(skin.SkinName.IndexOf("Office")>-1) index = 0;
                rgbSkins.Gallery.Groups[index].Items.Add(glrItem);

                glrItem.Caption = skin.SkinName;
                // Each skin gets two previews: a 32x17 thumbnail for the ribbon and a 70x36 image
                // that rgbSkins_Gallery_InitDropDownGallery shows in the popup.
                glrItem.Image = GetSkinImage(tempButton, 32, 17, 2);
                glrItem.HoverImage = GetSkinImage(tempButton, 70, 36, 5);
                glrItem.Caption = skin.SkinName;
                glrItem.Hint = skin.SkinName;
            }
        }

        /// <summary>
        /// Paints the button's current skin into a new bitmap. The panel background and border
        /// cover the whole area, then a button is drawn inset by indent on every side; for 70x36
        /// with indent 5, the button fills a 60x26 rectangle at (5,5). The caller owns the returned
        /// bitmap.
        /// </summary>
        private Bitmap GetSkinImage(SimpleButton button, int width, int height, int indent)
        {
            Bitmap img = new Bitmap(width, height);
            using (Graphics gr = Graphics.FromImage(img))
            {
                //draw background image for skins with non-standard size
                StyleObjectInfoArgs info = new StyleObjectInfoArgs(new DevExpress.Utils.Drawing.GraphicsCache(gr));
                info.Bounds = new Rectangle(0, 0, width, height);
                button.LookAndFeel.Painter.GroupPanel.DrawObject(info);
                button.LookAndFeel.Painter.Border.DrawObject(info);
                //draw skin button
                info.Bounds = new Rectangle(indent, indent, width - indent * 2, height - indent * 2);
                button.LookAndFeel.Painter.Button.DrawObject(info);
            }
            return img;
        }

        private void rgbSkins_Gallery_InitDropDownGallery(object sender, InplaceGalleryEventArgs e)
        {
            e.PopupGallery.CreateFrom(rgbSkins.Gallery);
            e.PopupGallery.AllowFilter = false;
            e.PopupGallery.ShowItemText = true;
            e.PopupGallery.ShowGroupCaption = true;
            e.PopupGallery.AllowHoverImages = false;
            // Hover images are turned off in the popup, so each item's image is replaced by its
            // larger hover preview to show the 70x36 version.
            foreach (GalleryItemGroup group in e.PopupGallery.Groups)
                foreach (DevExpress.XtraBars.Ribbon.GalleryItem item in group.Items) item.Image = item.HoverImage;
            e.PopupGallery.ColumnCount = 2;//每行显示2列
            e.PopupGallery.ImageSize = new Size(70, 36);//每项大小
        }

        private void rgbSkins_Gallery_ItemClick(object sender, DevExpress.XtraBars.Ribbon.GalleryItemClickEventArgs e)
        {
            // The caption is the skin name set in InitSkinGallery, so it passes straight to
            // SetSkinStyle and affects every control using the default look and feel.
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(e.Item.Caption);
        }

        public ZBFrm()
        {
            InitializeComponent();
            //init skin
            InitSkinGallery();
            ribbonControl1.SelectedPage = ribbonControl1.Pages[0];
            InitfrmMain();
        }
        /// <summary>
        /// Takes a project path to open at startup. The opening waits for ZBFrm_Load, which skips
        /// it if the file does not exist.
        /// </summary>
        public ZBFrm(string strPrj)
        {
            InitializeComponent();
            //init skin
            InitSkinGallery();
            ribbonControl1.SelectedPage = ribbonControl1.Pages[0];
            InitfrmMain();
            g_strPrjPath = strPrj;
        }

        public void InitfrmMain()
        {
        }

        bool g_bProject = false;

        /// <summary>
        /// Startup order matters. ExHtml sets g_strWebRoot, which InitTab needs for icons and
        /// SetControlState needs for start.html. The constructor's project is opened only after the
        /// no-project state is in place.
        /// </summary>
        private void ZBFrm_Load(object sender, EventArgs e)
        {
            BarCheckItem check_item;
            foreach (SkinContainer skin in SkinManager.Default.Skins)
            {
                // Each skin also becomes a check item in iPaintStyle, whose Tag carries the skin
                // name for OnPaintStyleClick.
                check_item = ribbonControl1.Items.CreateCheckItem(skin.SkinName, false);
                check_item.Tag = skin.SkinName;
                check_item.ItemClick += new ItemClickEventHandler(OnPaintStyleClick);
                iPaintStyle.ItemLinks.Add(check_item);
            }
            ExHtml();
            InitTab();

            // The nav bar height is the primary screen height minus 215 pixels; a 1080-pixel-high
            // screen gives 865.
            navBarCtrl_Left.Height = Screen.PrimaryScreen.Bounds.Height - 215;
            SetControlState(false);

            if (File.Exists(g_strPrjPath)) OnOpenProject(g_strPrjPath);
            CommonBLL.WriteApp();
        }

        private void OnPaintStyleClick(object sender, ItemClickEventArgs e)
        {
            // Tag holds the skin name stored in ZBFrm_Load. This changes defaultLookAndFeel1, not
            // the UserLookAndFeel.Default used by the skin gallery.
            defaultLookAndFeel1.LookAndFeel.SetSkinStyle(e.Item.Tag.ToString());
        }
        /// <summary>
        /// Looks for the nav bar view matching a skin. Office skins are sought as SkinNav:name and
        /// others as Skin:name, so "Office 2007 Blue" matches a view named SkinNav:Office 2007
        /// Blue. Returns the first matching index, or -1 when none matches.
        /// </summary>
        private int GetNavBarStyleIndex(string stylename)
        {
            for (int i = 0; i < navBarCtrl_Left.AvailableNavBarViews.Count; i++)
            {
                if (stylename.IndexOf("Office") > -1)
                {
                    if (navBarCtrl_Left.AvailableNavBarViews[i].ViewName == string.Format("SkinNav:{0}", stylename)) return i;
                }
                else
                {
                    if (navBarCtrl_Left.AvailableNavBarViews[i].ViewName == string.Format("Skin:{0}", stylename)) return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Rebuilds the three navigation groups from the tab items of zfcg_zb.xml next to the
        /// executable, not from the project XML; AfterLoadProject then removes the project-specific
        /// links.
        /// </summary>
        private void InitTab()
        {
            System.Drawing.Font ft = new System.Drawing.Font("Tahoma", 9, FontStyle.Bold, GraphicsUnit.Point, 1, false);

            int j = 0;
            // Links are removed from the last index down, so removing one never shifts the indexes
            // still to be visited.
            j = navBarGroup_Basic.ItemLinks.Count - 1;
            for (; j >= 0; j--) navBarGroup_Basic.ItemLinks.RemoveAt(j);
            j = navBarGroup_Page.ItemLinks.Count - 1;
            for (; j >= 0; j--) navBarGroup_Page.ItemLinks.RemoveAt(j);
            j = navBarGroup_More.ItemLinks.Count - 1;
            for (; j >= 0; j--) navBarGroup_More.ItemLinks.RemoveAt(j);
            string strApp = Path.GetDirectoryName(Application.ExecutablePath);
            string strXdoc = Path.Combine(strApp, "zfcg_zb.xml");
            XmlDocument doc = new XmlDocument();
            doc.Load(strXdoc);


            XmlNodeList xNodelist = doc.SelectNodes("lantenia/tab/item");
            foreach (XmlNode node in xNodelist)
            {
                // Items without a name or url attribute, with an empty value for either, or with
                // showtab equal to 0 get no link.
                if (null == node.Attributes["name"] || null == node.Attributes["url"]) continue;

                string strCaption = ZBTools.XmlTools.XmlHelper.GetAttributeInnerTxt(node, "name");
                string strUrl = ZBTools.XmlTools.XmlHelper.GetAttributeInnerTxt(node, "url");
                string strImg = ZBTools.XmlTools.XmlHelper.GetAttributeInnerTxt(node, "img");
                string strShowTab = ZBTools.XmlTools.XmlHelper.GetAttributeInnerTxt(node, "showtab");

                if (string.IsNullOrEmpty(strCaption) || string.IsNullOrEmpty(strUrl)) continue;
                if (0 == strShowTab.CompareTo("0")) continue;

                Image img = null;
                // The icon path is relative to the decoded web root; when the file is missing, the
                // image-list index below is used instead.
                string strImgPath = System.IO.Path.Combine(g_strWebRoot, strImg);
                if (System.IO.File.Exists(strImgPath)) img = System.Drawing.Image.FromFile(strImgPath);

                int nIndex = 16;
                // TryParse writes 0 into nIndex when parsing fails, so the default of 16 is
                // restored explicitly. A missing attribute keeps 16, and a value of "5" gives 5.
                if (null != node.Attributes["smallimageindex"] && !int.TryParse(node.Attributes["smallimageindex"].InnerText, out nIndex))
                    nIndex = 16;

                //标签分类
                string strGroup = ZBTools.XmlTools.XmlHelper.GetAttributeInnerTxt(node, "group");

                NavBarItemLink navItemLink = null;
                // The group attribute picks the nav group by exact, case-sensitive match: basic
                // and more map to their own groups, and any other value, including none, goes to
                // the Page group.
                if (0 == string.Compare(strGroup, "basic")) navItemLink = navBarGroup_Basic.AddItem();
                else if (0 == string.Compare(strGroup, "more")) navItemLink = navBarGroup_More.AddItem();
                else navItemLink = navBarGroup_Page.AddItem();

                navItemLink.Item.Appearance.Font = ft;
                navItemLink.Item.Appearance.Options.UseFont = true;
                navItemLink.Item.AppearancePressed.Font = ft;
                navItemLink.Item.AppearancePressed.ForeColor = Color.FromArgb(70, 70, 23);
                navItemLink.Item.AppearancePressed.Options.UseBackColor = true;

                // The link's item name holds the page url; the new and open handlers navigate to
                // the web root plus the name of the first Basic link.
                navItemLink.ItemName = strUrl;
                navItemLink.Item.Caption = strCaption;
                if (null == img) navItemLink.Item.SmallImageIndex = nIndex;
                else navItemLink.Item.SmallImage = img;
                navItemLink.Item.LinkClicked += new NavBarLinkEventHandler(navBarItem_LinkClicked);
            }
        }
        /* decode zfcg_zb */
        private void ExHtml()
        {
            // Decodes the pages under wwwroot\zfcg\zb into wwwrootx\zfcg\zb beside the executable,
            // driven by zfcg_zb.xml, then points g_strWebRoot at the output folder so pages are
            // loaded from there.
            string strApp = Path.GetDirectoryName(Application.ExecutablePath);
            string strXdoc = Path.Combine(strApp, "zfcg_zb.xml");
            string inputDir = Path.Combine(strApp, @"wwwroot\zfcg\zb");
            string outDir = System.IO.Path.Combine(strApp, @"wwwrootx\zfcg\zb");
            g_strWebRoot = outDir;
            HtmlEngine.HtmlEngine.Decode(strXdoc, true, inputDir, outDir);
        }

        /// <summary>
        /// Makes the virtual PDF printer the default printer and takes each file it saves.
        /// </summary>
        private void InitXPrinter()
        {
            // Repeated calls return here, so the printer is made default and the handler
            // subscribed only once.
            if (null != PDFPrinter) return;
            PDFPrinter = new CPXCPrinter();
            PDFPrinter.SetAsDefaultPrinter();
            PDFPrinter.OnFileSaved += new _IPXCPrinterEvents_OnFileSavedEventHandler(prn_OnFileSaved);
        }

        /// <summary>
        /// Receives the printer's output file each time a job is saved. A non-empty
        /// g_ArrBatPDF_Xpdf means a batch is running and the file belongs to the head of the queue;
        /// otherwise it is the single PDF named by g_strMakingPDF.
        /// </summary>
        private void prn_OnFileSaved(int JobID, string lpszFileName)
        {
            if (g_ArrBatPDF_Xpdf.Count > 0)
            {
                string strPath = g_ArrBatPDF_PDF[0].ToString();
                // The destination folder is created first. The file is then copied byte for byte
                // and the printer's file deleted, so an existing destination is overwritten.
                Directory.CreateDirectory(Path.GetDirectoryName(strPath));
                File.WriteAllBytes(strPath, File.ReadAllBytes(lpszFileName));
                File.Delete(lpszFileName);
                // All three queues drop their head together, so they stay aligned for the next
                // saved file.
                g_ArrBatPDF_Xpdf.RemoveAt(0);
                g_ArrBatPDF_XpdfDst.RemoveAt(0);
                g_ArrBatPDF_PDF.RemoveAt(0);

                Thread.Sleep(100);
                ClearOnBatPDF_Flag();
            }
            else
            {
                // Uses the same working-folder formula as g_strPrjDir: D:\p\a.yzf gives
                // D:\p\aydtmp~, and g_strMakingPDF is a path relative to that folder.
                string strPrjNameDir = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");
                string strPath = Path.Combine(strPrjNameDir, g_strMakingPDF);


                Directory.CreateDirectory(Path.GetDirectoryName(strPath));
                File.WriteAllBytes(strPath, File.ReadAllBytes(lpszFileName));
                File.Delete(lpszFileName);

                // Navigating to the current URL loads the page again, now with the new PDF present
                // on disk.
                WebMain.Navigate(WebMain.Url.ToString());
            }
        }
        /// <summary>
        /// Switches between no-project and project states. g_bProject, the project-only ribbon
        /// buttons and the nav bar follow the flag, and the timer is stopped either way. The
        /// browser always goes to start.html, so callers opening a project navigate to their first
        /// page afterwards.
        /// </summary>
        private void SetControlState(bool bProject)
        {
            g_bProject = bProject;

            navBarCtrl_Left.Enabled = bProject;
            bClosePrj.Enabled = bProject;
            bSave.Enabled = bProject;
            bSaveAs.Enabled = bProject;
            bExportToWord.Enabled = bProject;
            bFileAttach.Enabled = bProject;
            bUpdateLock.Enabled = bProject;
            bCheckErr.Enabled = bProject;
            bGenZBFile.Enabled = bProject;

            m_Timer.Enabled = false;

            string strWebPath = g_strWebRoot + "\\start.html";
            WebMain.Navigate(strWebPath);
        }
        private bool g_bSaveAsPdf = true;
        /// <summary>
        /// Fills a page after it loads, chosen by file name in the URL: start.html gets the project
        /// summary, pdf.html the PDF table and qd.html the up='2' file list. Each branch writes its
        /// payload into g_Text_AcadTxt and the callback name into g_Text_AcadCmd, then invokes that
        /// script function.
        /// </summary>
        private void OnUrlPageLoad(string strUrl)
        {
            if (strUrl.IndexOf("start.html") > 0)
            {
                string strPrjList = zbBLL.GetZBProjectSummaryJson();
                g_Text_AcadTxt.SetAttribute("value", strPrjList);
                g_Text_AcadCmd.SetAttribute("value", "OnProjectListCallback");
                g_htmlDoc.InvokeScript("OnProjectListCallback");
            }
            else if (strUrl.IndexOf("pdf.html") > 0)
            {
                OnInitPdfPage();
            }
            else if (strUrl.IndexOf("qd.html") > 0)
            {
                OnInitQdPage();
            }
        }
        /// <summary>
        /// Lists the tab items marked up='2', the same items OnInitPdfPage skips. Each row reports
        /// with 是 or 否 whether the PDF exists and whether it is signed. When an item has a save
        /// attribute, that path is checked instead, but the displayed file name still comes from
        /// pdf.
        /// </summary>
        private void OnInitQdPage()
        {
            DataTable tb = new DataTable("json");
            tb.Columns.Add("strFileName", typeof(System.String));
            tb.Columns.Add("HasPDF", typeof(System.String));
            tb.Columns.Add("Sign", typeof(System.String));
            tb.Columns.Add("HasSign", typeof(System.String));
            tb.Columns.Add("NodeName", typeof(System.String));
            tb.Columns.Add("Up", typeof(System.String));

            XmlNodeList xNodelist = g_xmlPrj.SelectNodes("lantenia/tab/item[@up='2']");
            foreach (XmlNode node in xNodelist)
            {
                string strSign = ZBTools.XmlTools.XmlHelper.GetAttributeInnerTxt(node, "signpdf");
                string strPath = ZBTools.XmlTools.XmlHelper.GetAttributeInnerTxt(node, "pdf");
                string strSave = ZBTools.XmlTools.XmlHelper.GetAttributeInnerTxt(node, "save");
                strPath = Path.Combine(g_strPrjDir, strPath);
                string strFileName = Path.GetFileName(strPath);
                if (!string.IsNullOrEmpty(strSave)) strPath = Path.Combine(g_strPrjDir, strSave);

                string strHasPDF = File.Exists(strPath) ? "是" : "否";
                // A file counts as signed only when the item requires signing (signpdf is 1) and
                // IsPackFileSign accepts the file; every other case gives 否.
                string strHasSign = (strSign == "1" && IsPackFileSign(strPath)) ? "是" : "否";
                var tr = tb.NewRow();
                tr["strFileName"] = strFileName;
                tr["HasPDF"] = strHasPDF;
                tr["HasSign"] = strHasSign;
                tr["Sign"] = strSign;
                tr["NodeName"] = ZBTools.XmlTools.XmlHelper.GetAttributeInnerTxt(node, "name");
                tr["Up"] = "1";
                tb.Rows.Add(tr);
            }
            // Json.NET writes a DataTable as an array of objects keyed by column name, for example
            // [{"strFileName":"x.pdf","HasPDF":"是",...}].
            string jsonText = JsonConvert.SerializeObject(tb);
            g_Text_AcadTxt.SetAttribute("value", jsonText);
            g_Text_AcadCmd.SetAttribute("value", "InitMakePDF");
            g_htmlDoc.InvokeScript("InitMakePDF");
        }
        /// <summary>
        /// Builds one row per tab item with a pdf attribute, except up='2' items, which belong to
        /// the qd page. Each row carries ready-made HTML: a grey icon calling OnMakePDF when the
        /// file is missing, or a sign icon plus a cancel icon calling OnDeletePDF when it exists.
        /// The sign column is filled only when signpdf is 1.
        /// </summary>
        private void OnInitPdfPage()
        {
            DataTable tb = new DataTable("json");
            tb.Columns.Add("strFileName", typeof(System.String));
            tb.Columns.Add("PDF", typeof(System.String));
            tb.Columns.Add("Sign", typeof(System.String));

            // A new project has no path yet and its working folder is empty.
            string strPrjNameDir = g_strPrjDir;

            XmlNodeList xNodelist = g_xmlPrj.SelectNodes("lantenia/tab/item[@pdf]");
            foreach (XmlNode node in xNodelist)
            {
                string strPath = ZBTools.XmlTools.XmlHelper.GetAttributeInnerTxt(node, "pdf");
                string strSignPdf = ZBTools.XmlTools.XmlHelper.GetAttributeInnerTxt(node, "signpdf");
                string strUp = ZBTools.XmlTools.XmlHelper.GetAttributeInnerTxt(node, "up");

                if (0 == strUp.CompareTo("2")) continue;

                // The 商务标文件.pdf item is offered only once cover.jpg, totaldescription.pdf and
                // zb.enzf all exist under qd in the working folder. The match needs the name to
                // follow a backslash that is not the first character.
                if (strPath.IndexOf("\\商务标文件.pdf") > 0)
                {
                    string fileCover = Path.Combine(g_strPrjDir, @"qd\cover.jpg");
                    string fileTotalDes = Path.Combine(g_strPrjDir, @"qd\totaldescription.pdf");
                    string fileXML = Path.Combine(g_strPrjDir, @"qd\zb.enzf");
                    if (File.Exists(fileCover) && File.Exists(fileTotalDes) && File.Exists(fileXML))
                    {
                    }
                    else continue;
                }


                if (strPath.IndexOf("\\答疑说明文件.pdf") > 0)
                {
                    // The 答疑说明文件.pdf item is listed only when the project version, read from
                    // VersionHistory on open or save, is 1 or more.
                    if (g_nCurrentVersion < 1) continue;
                }

                // With an empty working folder, as for a new project, Path.Combine returns the
                // relative pdf path unchanged.
                strPath = Path.Combine(strPrjNameDir, strPath);
                string strFileName = Path.GetFileName(strPath);

                string strPDF = string.Format("<img src='images/file_extension_pdf_bw.png' style='cursor:pointer;' title='生成PDF' onclick='OnMakePDF(\"{0}\")' />", strFileName);
                // Both icons pass only the bare file name, so the page callbacks identify files by
                // name.
                if (File.Exists(strPath)) strPDF = string.Format("<img src='images/file_extension_pdf.png' style='cursor:pointer;' title='对PDF签章' onclick='OnSignPDF(\"{0}\")' /><img src='images/cancel.gif'  style='cursor:pointer;'title='撤消PDF' onclick='OnDeletePDF(\"{0}\")' />", strFileName);

                string strSign = string.Format("<img src='images/document_mark_as_final_bw.png' style='cursor:pointer;' title='对PDF签章' onclick='OnSignPDF(\"{0}\")' />", strFileName);
                // For a file IsPackFileSign accepts, the sign icon switches to the coloured one
                // with a continue-signing title.
                if (IsPackFileSign(strPath)) strSign = string.Format("<img src='images/document_mark_as_final.png' style='cursor:pointer;' title='继续对PDF签章' onclick='OnSignPDF(\"{0}\")' />", strFileName);
                var tr = tb.NewRow();
                tr["strFileName"] = strFileName;
                tr["PDF"] = strPDF;
                tr["Sign"] = (0 == string.Compare(strSignPdf, "1")) ? strSign : "";
                tb.Rows.Add(tr);
            }
            string jsonText = JsonConvert.SerializeObject(tb);
            g_Text_AcadTxt.SetAttribute("value", jsonText);
            g_Text_AcadCmd.SetAttribute("value", "InitMakePDF");
            g_htmlDoc.InvokeScript("InitMakePDF");
        }

        private void SetValueByDisplayName(string strName, string strValue)
        {
            string[] strArrName = new string[] { };
            string[] strArrValue = new string[] { };
            SetValueByDisplayName(strArrName, strArrValue);

        }
        /// <summary>
        /// Sends name/value pairs to the page. Each pair is name, \x08, value, and pairs are
        /// separated by \x0C, so names {"a","b"} with values {"1","2"} give a\x081\x0Cb\x082.
        /// strArrValue must be at least as long as strArrName. Nothing is sent while any of the
        /// three HTML bridge fields is null.
        /// </summary>
        private void SetValueByDisplayName(string[] strArrName, string[] strArrValue)
        {
            if (null == g_htmlDoc || null == g_Text_AcadCmd || null == g_Text_AcadTxt) return;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < strArrName.Length; i++)
            {
                if (sb.Length > 0) sb.Append("\x0C");
                sb.Append(strArrName[i]).Append("\x08").Append(strArrValue[i]);
            }

            g_Text_AcadTxt.SetAttribute("value", sb.ToString());
            g_Text_AcadCmd.SetAttribute("value", "initdata");
            g_htmlDoc.InvokeScript("OnNetDialog");
        }

        private int g_nCurrentVersion = 0;
        /// <summary>
        /// Starts an unsaved project from the zfcg_zb.xml template. If a project is open, Yes saves
        /// it first, No discards it and any other answer cancels; after Yes or No its working
        /// folder is removed.
        /// </summary>
        private void bNew_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (g_bProject)
            {
                DialogResult res = MessageBox.Show("是否保存当前工程？", "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (DialogResult.No == res) { }
                else if (DialogResult.Yes == res) { bSave_ItemClick(null, null); }
                else return;

                RemoveProjectDir();
            }

            this.Text = "益得招标工具";
            g_strPrjPath = string.Empty;
            // A fresh XmlDocument replaces the old one, so no nodes of the previous project remain
            // when the template is loaded.
            g_xmlPrj = new XmlDocument();
            SetControlState(true);

            string strApp = Path.GetDirectoryName(Application.ExecutablePath);
            string strXdoc = Path.Combine(strApp, "zfcg_zb.xml");
            g_xmlPrj.Load(strXdoc);
            // An empty working folder marks a project with no files on disk yet; bSave_ItemClick
            // sets it once a file name is chosen.
            g_strPrjDir = string.Empty;
            this.FixGuidAndCreateTime();
            g_nCurrentVersion = 0;

            // Opens the first Basic link's page, so zfcg_zb.xml must yield at least one basic tab.
            WebMain.Navigate(g_strWebRoot + "\\" + navBarGroup_Basic.ItemLinks[0].Item.Name);
            // The counter is read before it is incremented: the first new project's title has no
            // number, the next shows 1, then 2.
            this.Text =  string.Format("新建招标项目 {0}- 益得招标工具", g_nNewPrjCount <= 0 ? "" : string.Format("{0} ", g_nNewPrjCount));
            g_nNewPrjCount++;
        }

        /// <summary>
        /// Closes any open project after the same save prompt, then asks for a .yzf file. The old
        /// project is already closed and its folder removed, so cancelling the dialog leaves the
        /// form with no project.
        /// </summary>
        private void bOpen_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (g_bProject)
            {
                DialogResult res = MessageBox.Show("是否保存当前工程？", "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (DialogResult.No == res) SetControlState(false);
                else if (DialogResult.Yes == res) { bSave_ItemClick(null, null); SetControlState(false); }
                else return;

                RemoveProjectDir();
            }

            openDlg.Title = "打开益得招标项目文件";
            openDlg.Filter = "益得招标项目文件(*.yzf)|*.yzf";
            if (DialogResult.OK != openDlg.ShowDialog()) return;

            SetControlState(true);
            g_strPrjPath = openDlg.FileName;
            g_strPrjDir = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");
            // Load order matters. Display values are fixed right after loading, and the working
            // folder exists before UnPackProjectFile fills it. The version is read before
            // AfterLoadProject, which uses it to hide links.
            g_xmlPrj.Load(g_strPrjPath);
            FixDisplayNameValue();
            CreateProjectDir();//建立项目临时文件夹
            UnPackProjectFile();
            FixGuidAndCreateTime();
            VersionHistory vh = new VersionHistory(g_xmlPrj);
            g_nCurrentVersion = vh.GetCurrentVersion();
            AfterLoadProject();

            WebMain.Navigate(g_strWebRoot + "\\" + navBarGroup_Basic.ItemLinks[0].Item.Name);
            // Projects with a version above 0 get the 答疑 marker and the version number in the
            // title.
            if(g_nCurrentVersion>0) this.Text = string.Format("{0} - 益得招标工具 - 答疑 [{1}]", g_strPrjPath,g_nCurrentVersion);
            else this.Text = string.Format("{0} - 益得招标工具", g_strPrjPath);
        }

        /// <summary>
        /// Runs the same opening sequence as bOpen_ItemClick for a known path and is used at
        /// startup. A missing file produces a warning and falls back to the open dialog.
        /// </summary>
        private void OnOpenProject(string strPrjPath)
        {
            if (g_bProject)
            {
                DialogResult res = MessageBox.Show("是否保存当前工程？", "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (DialogResult.No == res) SetControlState(false);
                else if (DialogResult.Yes == res) { bSave_ItemClick(null, null); SetControlState(false); }
                else return;

                RemoveProjectDir();
            }

            if (!File.Exists(strPrjPath))
            {
                MessageBox.Show(this, "工程文件不存在，可能已被移除！\n\n   " + strPrjPath, "工程文件缺失", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                bOpen_ItemClick(null, null);
                return;
            }


            SetControlState(true);
            g_strPrjPath = strPrjPath;
            g_strPrjDir = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");
            g_xmlPrj.Load(g_strPrjPath);
            FixDisplayNameValue();
            CreateProjectDir();//建立项目临时文件夹
            UnPackProjectFile();
            FixGuidAndCreateTime();
            VersionHistory vh = new VersionHistory(g_xmlPrj);
            g_nCurrentVersion = vh.GetCurrentVersion();
            AfterLoadProject();

            WebMain.Navigate(g_strWebRoot + "\\" + navBarGroup_Basic.ItemLinks[0].Item.Name);
            if (g_nCurrentVersion > 0) this.Text = string.Format("{0} - 益得招标工具 - 答疑 [{1}]", g_strPrjPath, g_nCurrentVersion);
            else this.Text = string.Format("{0} - 益得招标工具", g_strPrjPath);
        }
        /// <summary>
        /// Rebuilds navigation from the template. When the project has no version yet, it also
        /// removes from the More group each link whose caption equals the name of a project item
        /// marked dy='1'. Only the first matching link per name is removed, and with a version
        /// above 0 all links stay.
        /// </summary>
        private void AfterLoadProject()
        {
            InitTab();
            if (!(g_nCurrentVersion > 0))
            {
                    XmlNodeList xNodelist = g_xmlPrj.SelectNodes("lantenia/tab/item[@dy='1']");
                    foreach (XmlNode node in xNodelist)
                    {
                        string strNavName = ZBTools.XmlTools.XmlHelper.GetAttributeInnerTxt(node, "name");
                        for (int j = navBarGroup_More.ItemLinks.Count - 1; j >= 0; j--)
                        {
                            if (0 == strNavName.CompareTo(navBarGroup_More.ItemLinks[j].Caption))
                            {
                                navBarGroup_More.ItemLinks.RemoveAt(j);
                                break;
                            }
                        }
                    }
            }
            else
            {
            }
        }

        /// <summary>
        /// Saves to the current path, asking for a file first when the project has never been
        /// saved; cancelling that dialog saves nothing.
        /// </summary>
        private void bSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (string.IsNullOrEmpty(g_strPrjPath))
            {
                saveDlg.Title = "保存项目文件";
                saveDlg.Filter = "益得招标项目文件(*.yzf)|*.yzf";
                if (DialogResult.OK != saveDlg.ShowDialog()) return;
                g_strPrjPath = saveDlg.FileName;
                // The working folder comes from the chosen file: D:\p\a.yzf gives D:\p\aydtmp~.
                g_strPrjDir = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");
            }
            else
            {

            }

            // Page input is stored and the working files packed before the XML is written, so
            // whatever these two calls change in g_xmlPrj ends up in the saved file.
            SaveHtmlInput();
            PackProjectFile();
            g_xmlPrj.Save(g_strPrjPath);
            // Version, navigation and title are refreshed after writing, so the links hidden by
            // AfterLoadProject follow the saved state.
            VersionHistory vh = new VersionHistory(g_xmlPrj);
            g_nCurrentVersion = vh.GetCurrentVersion();
            AfterLoadProject();
            //更新标题栏
            if (g_nCurrentVersion > 0) this.Text = string.Format("{0} - 益得招标工具 - 答疑 [{1}]", g_strPrjPath, g_nCurrentVersion);
            else this.Text = string.Format("{0} - 益得招标工具", g_strPrjPath);
            UpdateLastProject();
        }
    }
}
