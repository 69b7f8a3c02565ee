namespace ZBTools
{
    partial class FrmSign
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
            this.axPDF = new AxiWebPDF.AxPDFReader();
            this.panelButtons = new DevExpress.XtraEditors.PanelControl();
            this.lblSign = new DevExpress.XtraEditors.LabelControl();
            this.btnSign = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.axPDF)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // axPDF
            // 
            this.axPDF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axPDF.Enabled = true;
            this.axPDF.Location = new System.Drawing.Point(0, 0);
            this.axPDF.Name = "axPDF";
            this.axPDF.OcxState = null;
            this.axPDF.Size = new System.Drawing.Size(784, 520);
            this.axPDF.TabIndex = 0;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.lblSign);
            this.panelButtons.Controls.Add(this.btnSign);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 520);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(784, 42);
            this.panelButtons.TabIndex = 1;
            // 
            // lblSign
            // 
            this.lblSign.AutoSize = false;
            this.lblSign.Location = new System.Drawing.Point(12, 13);
            this.lblSign.Name = "lblSign";
            this.lblSign.Size = new System.Drawing.Size(480, 18);
            this.lblSign.TabIndex = 0;
            this.lblSign.Text = "";
            // 
            // btnSign
            // 
            this.btnSign.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSign.Location = new System.Drawing.Point(680, 9);
            this.btnSign.Name = "btnSign";
            this.btnSign.Size = new System.Drawing.Size(90, 24);
            this.btnSign.TabIndex = 1;
            this.btnSign.Text = "签章";
            this.btnSign.Click += new System.EventHandler(this.btnSign_Click);
            // 
            // FrmSign
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.axPDF);
            this.Controls.Add(this.panelButtons);
            this.Name = "FrmSign";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PDF签章";
            this.Load += new System.EventHandler(this.FrmSign_Load);
            ((System.ComponentModel.ISupportInitialize)(this.axPDF)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private AxiWebPDF.AxPDFReader axPDF;
        private DevExpress.XtraEditors.PanelControl panelButtons;
        private DevExpress.XtraEditors.LabelControl lblSign;
        private DevExpress.XtraEditors.SimpleButton btnSign;
    }
}
