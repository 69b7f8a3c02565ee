namespace ZBTools
{
    partial class FrmErrorCheck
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
            this.lblResult = new DevExpress.XtraEditors.LabelControl();
            this.lvPages = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colError = new System.Windows.Forms.ColumnHeader();
            this.panelButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnOpen = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblResult
            // 
            this.lblResult.AutoSize = false;
            this.lblResult.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblResult.Location = new System.Drawing.Point(0, 0);
            this.lblResult.Name = "lblResult";
            this.lblResult.Padding = new System.Windows.Forms.Padding(6, 6, 6, 0);
            this.lblResult.Size = new System.Drawing.Size(384, 28);
            this.lblResult.TabIndex = 0;
            this.lblResult.Text = "";
            // 
            // lvPages
            // 
            this.lvPages.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colError});
            this.lvPages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvPages.FullRowSelect = true;
            this.lvPages.HideSelection = false;
            this.lvPages.Location = new System.Drawing.Point(0, 28);
            this.lvPages.MultiSelect = false;
            this.lvPages.Name = "lvPages";
            this.lvPages.Size = new System.Drawing.Size(384, 254);
            this.lvPages.TabIndex = 1;
            this.lvPages.UseCompatibleStateImageBehavior = false;
            this.lvPages.View = System.Windows.Forms.View.Details;
            this.lvPages.DoubleClick += new System.EventHandler(this.lvPages_DoubleClick);
            // 
            // colName
            // 
            this.colName.Text = "页面";
            this.colName.Width = 260;
            // 
            // colError
            // 
            this.colError.Text = "错误数";
            this.colError.Width = 80;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnOpen);
            this.panelButtons.Controls.Add(this.btnClose);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 282);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(384, 40);
            this.panelButtons.TabIndex = 2;
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(60, 8);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(90, 24);
            this.btnOpen.TabIndex = 0;
            this.btnOpen.Text = "打开页面";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(260, 8);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 24);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmErrorCheck
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(384, 322);
            this.Controls.Add(this.lvPages);
            this.Controls.Add(this.lblResult);
            this.Controls.Add(this.panelButtons);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmErrorCheck";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "检查错误";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmErrorCheck_FormClosing);
            this.VisibleChanged += new System.EventHandler(this.FrmErrorCheck_VisibleChanged);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.LabelControl lblResult;
        private System.Windows.Forms.ListView lvPages;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colError;
        private DevExpress.XtraEditors.PanelControl panelButtons;
        private DevExpress.XtraEditors.SimpleButton btnOpen;
        private DevExpress.XtraEditors.SimpleButton btnClose;
    }
}
