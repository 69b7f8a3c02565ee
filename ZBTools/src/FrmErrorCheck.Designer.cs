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
            // FrmErrorCheck
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(384, 322);
            this.Controls.Add(this.lvPages);
            this.Controls.Add(this.lblResult);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmErrorCheck";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "检查错误";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmErrorCheck_FormClosing);
            this.VisibleChanged += new System.EventHandler(this.FrmErrorCheck_VisibleChanged);
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.LabelControl lblResult;
        private System.Windows.Forms.ListView lvPages;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colError;
    }
}
