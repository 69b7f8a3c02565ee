namespace ZBTools
{
    public partial class ZBFrm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.pmAppMain = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.iNew = new DevExpress.XtraBars.BarButtonItem();
            this.iOpen = new DevExpress.XtraBars.BarButtonItem();
            this.iSave = new DevExpress.XtraBars.BarButtonItem();
            this.iSaveAs = new DevExpress.XtraBars.BarButtonItem();
            this.iClose = new DevExpress.XtraBars.BarButtonItem();
            this.iNewDY = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.bNew = new DevExpress.XtraBars.BarButtonItem();
            this.bOpen = new DevExpress.XtraBars.BarButtonItem();
            this.bSave = new DevExpress.XtraBars.BarButtonItem();
            this.bSaveAs = new DevExpress.XtraBars.BarButtonItem();
            this.bClosePrj = new DevExpress.XtraBars.BarButtonItem();
            this.bNewDY = new DevExpress.XtraBars.BarButtonItem();
            this.bExportToWord = new DevExpress.XtraBars.BarButtonItem();
            this.bFileAttach = new DevExpress.XtraBars.BarButtonItem();
            this.bGenZBFile = new DevExpress.XtraBars.BarButtonItem();
            this.bCheckErr = new DevExpress.XtraBars.BarButtonItem();
            this.bUpdateLock = new DevExpress.XtraBars.BarButtonItem();
            this.btnViewNZFZ = new DevExpress.XtraBars.BarButtonItem();
            this.bUserPlat = new DevExpress.XtraBars.BarButtonItem();
            this.btnDWG2PDF = new DevExpress.XtraBars.BarButtonItem();
            this.btnHelp = new DevExpress.XtraBars.BarButtonItem();
            this.bExit = new DevExpress.XtraBars.BarButtonItem();
            this.rgbSkins = new DevExpress.XtraBars.RibbonGalleryBarItem();
            this.iPaintStyle = new DevExpress.XtraBars.BarSubItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup7 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup6 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup5 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.navBarCtrl_Left = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarGroup_Basic = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroup_Page = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroup_More = new DevExpress.XtraNavBar.NavBarGroup();
            this.WebMain = new System.Windows.Forms.WebBrowser();
            this.openDlg = new System.Windows.Forms.OpenFileDialog();
            this.saveDlg = new System.Windows.Forms.SaveFileDialog();
            this.m_Timer = new System.Windows.Forms.Timer(this.components);
            this.m_TimerPDF = new System.Windows.Forms.Timer(this.components);
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBarCtrl_Left)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.ApplicationButtonDropDownControl = this.pmAppMain;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.iNew, this.iOpen, this.iSave, this.iSaveAs, this.iClose, this.iNewDY, this.barButtonItem1,
            this.bNew, this.bOpen, this.bSave, this.bSaveAs, this.bClosePrj, this.bNewDY,
            this.bExportToWord, this.bFileAttach, this.bGenZBFile, this.bCheckErr, this.bUpdateLock, this.btnViewNZFZ,
            this.bUserPlat, this.btnDWG2PDF, this.btnHelp, this.bExit, this.rgbSkins, this.iPaintStyle});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1,
            this.ribbonPage2});
            this.ribbonControl1.Size = new System.Drawing.Size(1000, 118);
            // 
            // pmAppMain
            // 
            this.pmAppMain.ItemLinks.Add(this.iNew);
            this.pmAppMain.ItemLinks.Add(this.iOpen);
            this.pmAppMain.ItemLinks.Add(this.iSave);
            this.pmAppMain.ItemLinks.Add(this.iSaveAs);
            this.pmAppMain.ItemLinks.Add(this.iNewDY);
            this.pmAppMain.ItemLinks.Add(this.iClose);
            this.pmAppMain.ItemLinks.Add(this.barButtonItem1);
            this.pmAppMain.Name = "pmAppMain";
            this.pmAppMain.Ribbon = this.ribbonControl1;
            // 
            // application menu items
            // 
            this.iNew.Caption = "新建招标项目";
            this.iNew.Name = "iNew";
            this.iNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iNew_ItemClick);
            this.iOpen.Caption = "打开招标项目";
            this.iOpen.Name = "iOpen";
            this.iOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iOpen_ItemClick);
            this.iSave.Caption = "保存";
            this.iSave.Name = "iSave";
            this.iSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSave_ItemClick);
            this.iSaveAs.Caption = "另存为";
            this.iSaveAs.Name = "iSaveAs";
            this.iSaveAs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSaveAs_ItemClick);
            this.iNewDY.Caption = "新建答疑";
            this.iNewDY.Name = "iNewDY";
            this.iNewDY.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iNewDY_ItemClick);
            this.iClose.Caption = "关闭项目";
            this.iClose.Name = "iClose";
            this.iClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iClose_ItemClick);
            this.barButtonItem1.Caption = "退出";
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // ribbon buttons
            // 
            this.bNew.Caption = "新建";
            this.bNew.Name = "bNew";
            this.bNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bNew_ItemClick);
            this.bOpen.Caption = "打开";
            this.bOpen.Name = "bOpen";
            this.bOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bOpen_ItemClick);
            this.bSave.Caption = "保存";
            this.bSave.Name = "bSave";
            this.bSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bSave_ItemClick);
            this.bSaveAs.Caption = "另存为";
            this.bSaveAs.Name = "bSaveAs";
            this.bSaveAs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bSaveAs_ItemClick);
            this.bClosePrj.Caption = "关闭";
            this.bClosePrj.Name = "bClosePrj";
            this.bClosePrj.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bClosePrj_ItemClick);
            this.bNewDY.Caption = "新建答疑";
            this.bNewDY.Name = "bNewDY";
            this.bNewDY.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bNewDY_ItemClick);
            this.bExportToWord.Caption = "导出Word";
            this.bExportToWord.Name = "bExportToWord";
            this.bExportToWord.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bExportToWord_ItemClick);
            this.bFileAttach.Caption = "附件";
            this.bFileAttach.Name = "bFileAttach";
            this.bFileAttach.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bFileAttach_ItemClick);
            this.bGenZBFile.Caption = "生成招标文件";
            this.bGenZBFile.Name = "bGenZBFile";
            this.bGenZBFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bGenZBFile_ItemClick);
            this.bCheckErr.Caption = "错误检查";
            this.bCheckErr.Name = "bCheckErr";
            this.bCheckErr.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bCheckErr_ItemClick);
            this.bUpdateLock.Caption = "加密锁信息";
            this.bUpdateLock.Name = "bUpdateLock";
            this.bUpdateLock.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bUpdateLock_ItemClick);
            this.btnViewNZFZ.Caption = "查看招标文件";
            this.btnViewNZFZ.Name = "btnViewNZFZ";
            this.btnViewNZFZ.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnViewNZFZ_ItemClick);
            this.bUserPlat.Caption = "交易平台";
            this.bUserPlat.Name = "bUserPlat";
            this.bUserPlat.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bUserPlat_ItemClick);
            this.btnDWG2PDF.Caption = "DWG转PDF";
            this.btnDWG2PDF.Name = "btnDWG2PDF";
            this.btnDWG2PDF.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDWG2PDF_ItemClick);
            this.btnHelp.Caption = "帮助";
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnHelp_ItemClick);
            this.bExit.Caption = "退出";
            this.bExit.Name = "bExit";
            this.bExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bExit_ItemClick);
            // 
            // rgbSkins
            // 
            this.rgbSkins.Caption = "皮肤";
            this.rgbSkins.Gallery.Groups.Add(new DevExpress.XtraBars.Ribbon.GalleryItemGroup() { Caption = "Office" });
            this.rgbSkins.Gallery.Groups.Add(new DevExpress.XtraBars.Ribbon.GalleryItemGroup() { Caption = "其他" });
            this.rgbSkins.Gallery.InitDropDownGallery += new DevExpress.XtraBars.Ribbon.InplaceGalleryEventHandler(this.rgbSkins_Gallery_InitDropDownGallery);
            this.rgbSkins.Gallery.ItemClick += new DevExpress.XtraBars.Ribbon.GalleryItemClickEventHandler(this.rgbSkins_Gallery_ItemClick);
            this.rgbSkins.Name = "rgbSkins";
            // 
            // iPaintStyle
            // 
            this.iPaintStyle.Caption = "界面风格";
            this.iPaintStyle.Name = "iPaintStyle";
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.ribbonPageGroup2,
            this.ribbonPageGroup7,
            this.ribbonPageGroup6});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "招标文件";
            this.ribbonPageGroup1.ItemLinks.Add(this.bNew);
            this.ribbonPageGroup1.ItemLinks.Add(this.bOpen);
            this.ribbonPageGroup1.ItemLinks.Add(this.bSave);
            this.ribbonPageGroup1.ItemLinks.Add(this.bSaveAs);
            this.ribbonPageGroup1.ItemLinks.Add(this.bClosePrj);
            this.ribbonPageGroup1.ItemLinks.Add(this.bNewDY);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "项目";
            this.ribbonPageGroup2.ItemLinks.Add(this.bCheckErr);
            this.ribbonPageGroup2.ItemLinks.Add(this.bGenZBFile);
            this.ribbonPageGroup2.ItemLinks.Add(this.bExportToWord);
            this.ribbonPageGroup2.ItemLinks.Add(this.bFileAttach);
            this.ribbonPageGroup2.ItemLinks.Add(this.bUpdateLock);
            this.ribbonPageGroup2.ItemLinks.Add(this.btnViewNZFZ);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.Text = "招标文件";
            this.ribbonPageGroup7.ItemLinks.Add(this.bUserPlat);
            this.ribbonPageGroup7.ItemLinks.Add(this.btnDWG2PDF);
            this.ribbonPageGroup7.ItemLinks.Add(this.btnHelp);
            this.ribbonPageGroup7.Name = "ribbonPageGroup7";
            this.ribbonPageGroup7.Text = "工具";
            this.ribbonPageGroup6.ItemLinks.Add(this.bExit);
            this.ribbonPageGroup6.Name = "ribbonPageGroup6";
            this.ribbonPageGroup6.Text = "退出";
            // 
            // ribbonPage2
            // 
            this.ribbonPage2.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup5});
            this.ribbonPage2.Name = "ribbonPage2";
            this.ribbonPage2.Text = "外观";
            this.ribbonPageGroup5.ItemLinks.Add(this.rgbSkins);
            this.ribbonPageGroup5.ItemLinks.Add(this.iPaintStyle);
            this.ribbonPageGroup5.Name = "ribbonPageGroup5";
            this.ribbonPageGroup5.Text = "皮肤";
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Location = new System.Drawing.Point(5, 122);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.navBarCtrl_Left);
            this.splitContainerControl1.Panel2.Controls.Add(this.WebMain);
            this.splitContainerControl1.Size = new System.Drawing.Size(980, 560);
            this.splitContainerControl1.SplitterDistance = 200;
            // 
            // navBarCtrl_Left
            // 
            this.navBarCtrl_Left.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navBarCtrl_Left.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGroup_Basic,
            this.navBarGroup_Page,
            this.navBarGroup_More});
            this.navBarCtrl_Left.Name = "navBarCtrl_Left";
            this.navBarGroup_Basic.Caption = "基本信息";
            this.navBarGroup_Basic.Expanded = true;
            this.navBarGroup_Basic.Name = "navBarGroup_Basic";
            this.navBarGroup_Page.Caption = "招标文件";
            this.navBarGroup_Page.Expanded = true;
            this.navBarGroup_Page.Name = "navBarGroup_Page";
            this.navBarGroup_More.Caption = "更多";
            this.navBarGroup_More.Expanded = true;
            this.navBarGroup_More.Name = "navBarGroup_More";
            // 
            // WebMain
            // 
            this.WebMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WebMain.MinimumSize = new System.Drawing.Size(20, 20);
            this.WebMain.Name = "WebMain";
            this.WebMain.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.WebMain_DocumentCompleted);
            // 
            // m_Timer
            // 
            this.m_Timer.Interval = 500;
            this.m_Timer.Tick += new System.EventHandler(this.m_Timer_Tick);
            // 
            // m_TimerPDF
            // 
            this.m_TimerPDF.Interval = 500;
            this.m_TimerPDF.Tick += new System.EventHandler(this.m_TimerPDF_Tick);
            // 
            // ZBFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.ribbonControl1);
            this.Name = "ZBFrm";
            this.Text = "益得招标工具";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ZBFrm_FormClosing);
            this.Load += new System.EventHandler(this.ZBFrm_Load);
            this.SizeChanged += new System.EventHandler(this.ZBFrm_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBarCtrl_Left)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.RibbonGalleryBarItem rgbiFontColor;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.ApplicationMenu pmAppMain;
        private DevExpress.XtraBars.PopupMenu pmNew;
        private DevExpress.XtraBars.BarButtonItem iNewYCF;
        private DevExpress.XtraBars.BarSubItem sbiSave;
        private DevExpress.XtraBars.BarButtonItem iSaveAs;
        private DevExpress.XtraBars.BarButtonItem iClose;
        private DevExpress.XtraBars.PopupControlContainer pccAppMenu;
        private DevExpress.XtraEditors.PanelControl pcAppMenuFileLabels;
        private DevExpress.XtraEditors.LabelControl lblRecent;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.Utils.ImageCollection imageCollection2;
        private DevExpress.XtraBars.BarButtonItem iUndo;
        private DevExpress.XtraBars.BarButtonItem iReplace;
        private DevExpress.XtraBars.BarButtonItem iCut;
        private DevExpress.XtraBars.BarButtonItem iCopy;
        private DevExpress.XtraBars.BarButtonItem iPaste;
        private DevExpress.XtraBars.BarButtonItem iClear;
        private DevExpress.XtraBars.BarButtonItem iSelectAll;
        private DevExpress.XtraBars.BarButtonItem iFind;
        private DevExpress.XtraBars.BarButtonItem iFont;
        private DevExpress.XtraBars.BarEditItem beiFontSize;
        private DevExpress.XtraBars.BarButtonItem bbiFontColorPopup;
        private DevExpress.XtraBars.PopupControlContainer popupControlContainer1;
        private DevExpress.XtraBars.BarButtonItem iBullets;
        private DevExpress.XtraBars.BarButtonItem iProtected;
        private DevExpress.XtraBars.BarButtonItem iWeb;
        private DevExpress.XtraBars.BarButtonItem iAbout;
        private DevExpress.XtraBars.BarButtonItem iBold;
        private DevExpress.XtraBars.BarButtonItem iItalic;
        private DevExpress.XtraBars.BarButtonItem iUnderline;
        private DevExpress.XtraBars.BarButtonItem iAlignLeft;
        private DevExpress.XtraBars.BarButtonItem iCenter;
        private DevExpress.XtraBars.BarButtonItem iAlignRight;
        private DevExpress.XtraBars.BarButtonItem iFontColor;
        private DevExpress.XtraBars.BarButtonItem siPosition;
        private DevExpress.XtraBars.BarButtonItem siModified;
        private DevExpress.XtraBars.BarStaticItem siDocName;
        private DevExpress.XtraBars.BarButtonGroup bgFontStyle;
        private DevExpress.XtraBars.BarButtonGroup bgAlign;
        private DevExpress.XtraBars.BarButtonGroup bgFont;
        private DevExpress.XtraBars.BarButtonGroup bgBullets;
        private DevExpress.XtraBars.BarSubItem sbiPaste;
        private DevExpress.XtraBars.BarButtonItem iPasteSpecial;
        private DevExpress.XtraBars.BarLargeButtonItem iLargeUndo;
        private DevExpress.XtraBars.BarSubItem iPaintStyle;
        private DevExpress.XtraBars.RibbonGalleryBarItem rgbiSkins;
        private DevExpress.XtraBars.RibbonGalleryBarItem rgbiFont;
        private DevExpress.XtraBars.BarEditItem barEditItem1;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraBars.Ribbon.RibbonPageCategory ribbonPageCategory1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage4;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup12;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup13;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
        private DevExpress.XtraBars.PopupMenu pmMain;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private DevExpress.XtraTabbedMdi.XtraTabbedMdiManager xtraTabbedMdiManager1;
        private DevExpress.Utils.ImageCollection imageCollection3;
        private DevExpress.XtraBars.BarButtonItem iSave;
        private DevExpress.XtraBars.BarButtonItem iNew;
        private DevExpress.XtraBars.BarButtonItem iOpen;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevComponents.DotNetBar.ButtonItem buttonItem15;
        private DevComponents.DotNetBar.ButtonItem buttonItem1;
        private DevComponents.DotNetBar.ButtonItem buttonItem2;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup1;
        private DevExpress.XtraBars.BarButtonItem bNew;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarButtonItem idNew;
        private DevExpress.XtraBars.BarButtonItem bOpen;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem bSave;
        private DevExpress.XtraBars.BarButtonItem bSaveAs;
        private DevExpress.XtraBars.Ribbon.RibbonPageCategory ribbonPageCategory2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.BarButtonItem bExportToWord;
        private DevExpress.XtraBars.BarButtonItem bFileAttach;
        private DevExpress.XtraBars.BarButtonItem bUpdateLock;
        private DevExpress.XtraBars.BarButtonItem bGenZBFile;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.BarButtonItem bCheckErr;
        private DevExpress.XtraBars.BarButtonItem bClosePrj;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup6;
        private DevExpress.XtraBars.BarButtonItem bExit;
        private DevExpress.XtraBars.RibbonGalleryBarItem rgbSkins;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup5;
        private DevExpress.XtraNavBar.NavBarControl navBarCtrl_Left;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup_Basic;
        private DevExpress.XtraNavBar.NavBarItem navBarItem1;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup_Page;
        private DevExpress.XtraNavBar.NavBarItem navBarItem2;
        private DevExpress.XtraNavBar.NavBarItem navBarItem3;
        private DevExpress.XtraNavBar.NavBarItem navBarItem4;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private System.Windows.Forms.WebBrowser WebMain;
        private System.Windows.Forms.OpenFileDialog openDlg;
        private System.Windows.Forms.SaveFileDialog saveDlg;
        private System.Windows.Forms.Timer m_Timer;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup_More;
        private DevExpress.XtraNavBar.NavBarItem navBarItem5;
        private System.Windows.Forms.Timer m_TimerPDF;
        private DevExpress.XtraBars.BarButtonItem iNewYZF;
        private DevExpress.XtraBars.BarButtonItem iNewDY;
        private DevExpress.XtraBars.BarButtonItem bNewDY;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup2;
        private DevExpress.XtraBars.BarButtonItem bUserPlat;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup7;
        private DevExpress.XtraBars.BarButtonItem btnDWG2PDF;
        private DevExpress.XtraBars.BarButtonItem btnViewNZFZ;
        private DevExpress.XtraBars.BarButtonItem btnHelp;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup8;
    }
}
