namespace ZBTools
{
    partial class FrmZBDetail
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmZBDetail));
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.zbBaseInfo = new DevExpress.XtraTab.XtraTabPage();
            this.WebMain = new System.Windows.Forms.WebBrowser();
            this.zbContent = new DevExpress.XtraTab.XtraTabPage();
            this.axPDF = new AxiWebPDF.AxPDFReader();
            this.dySum = new DevExpress.XtraTab.XtraTabPage();
            this.axPDFDy = new AxiWebPDF.AxPDFReader();
            this.qingdanTab = new DevExpress.XtraTab.XtraTabPage();
            this.axQingdan = new AxiWebPDF.AxPDFReader();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.zbBaseInfo.SuspendLayout();
            this.zbContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axPDF)).BeginInit();
            this.dySum.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axPDFDy)).BeginInit();
            this.qingdanTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axQingdan)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.zbBaseInfo;
            this.xtraTabControl1.Size = new System.Drawing.Size(966, 512);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.zbBaseInfo,
            this.zbContent,
            this.dySum,
            this.qingdanTab});
            this.xtraTabControl1.Text = "xtraTabControl1";
            // 
            // zbBaseInfo
            // 
            this.zbBaseInfo.Controls.Add(this.WebMain);
            this.zbBaseInfo.Name = "zbBaseInfo";
            this.zbBaseInfo.Size = new System.Drawing.Size(957, 480);
            this.zbBaseInfo.Text = "基本信息";
            // 
            // WebMain
            // 
            this.WebMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WebMain.Location = new System.Drawing.Point(0, 0);
            this.WebMain.MinimumSize = new System.Drawing.Size(20, 20);
            this.WebMain.Name = "WebMain";
            this.WebMain.Size = new System.Drawing.Size(957, 480);
            this.WebMain.TabIndex = 0;
            this.WebMain.Url = new System.Uri("", System.UriKind.Relative);
            this.WebMain.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.WebMain_DocumentCompleted);
            // 
            // zbContent
            // 
            this.zbContent.Controls.Add(this.axPDF);
            this.zbContent.Name = "zbContent";
            this.zbContent.Size = new System.Drawing.Size(957, 480);
            this.zbContent.Text = "招标文字部分";
            // 
            // axPDF
            // 
            this.axPDF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axPDF.Enabled = true;
            this.axPDF.Location = new System.Drawing.Point(0, 0);
            this.axPDF.Name = "axPDF";
            this.axPDF.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axPDF.OcxState")));
            this.axPDF.Size = new System.Drawing.Size(957, 480);
            this.axPDF.TabIndex = 1;
            // 
            // dySum
            // 
            this.dySum.Controls.Add(this.axPDFDy);
            this.dySum.Name = "dySum";
            this.dySum.PageVisible = false;
            this.dySum.Size = new System.Drawing.Size(957, 480);
            this.dySum.Text = "答疑说明汇总";
            // 
            // axPDFDy
            // 
            this.axPDFDy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axPDFDy.Enabled = true;
            this.axPDFDy.Location = new System.Drawing.Point(0, 0);
            this.axPDFDy.Name = "axPDFDy";
            this.axPDFDy.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axPDFDy.OcxState")));
            this.axPDFDy.Size = new System.Drawing.Size(957, 480);
            this.axPDFDy.TabIndex = 2;
            // 
            // qingdanTab
            // 
            this.qingdanTab.Controls.Add(this.axQingdan);
            this.qingdanTab.Name = "qingdanTab";
            this.qingdanTab.PageVisible = false;
            this.qingdanTab.Size = new System.Drawing.Size(957, 480);
            this.qingdanTab.Text = "清单文件";
            // 
            // axQingdan
            // 
            this.axQingdan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axQingdan.Enabled = true;
            this.axQingdan.Location = new System.Drawing.Point(0, 0);
            this.axQingdan.Name = "axQingdan";
            this.axQingdan.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axQingdan.OcxState")));
            this.axQingdan.Size = new System.Drawing.Size(957, 480);
            this.axQingdan.TabIndex = 2;
            // 
            // FrmZBDetail
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(966, 512);
            this.Controls.Add(this.xtraTabControl1);
            this.Name = "FrmZBDetail";
            this.Text = "招标文件详情";
            this.Load += new System.EventHandler(this.FrmZBDetail_Load);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.zbBaseInfo.ResumeLayout(false);
            this.zbContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axPDF)).EndInit();
            this.dySum.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axPDFDy)).EndInit();
            this.qingdanTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axQingdan)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage zbBaseInfo;
        private DevExpress.XtraTab.XtraTabPage zbContent;
        private System.Windows.Forms.WebBrowser WebMain;
        private AxiWebPDF.AxPDFReader axPDF;
        private DevExpress.XtraTab.XtraTabPage dySum;
        private AxiWebPDF.AxPDFReader axPDFDy;
        private DevExpress.XtraTab.XtraTabPage qingdanTab;
        private AxiWebPDF.AxPDFReader axQingdan;
    }
}
