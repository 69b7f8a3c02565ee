/*
 * Shows the USB key's number, holder and validity date in a local HTML page inside a WebBrowser.
 * On load the form navigates to the key info page in the zb or tb destination folder, chosen by
 * the constructor flag. When that page has finished loading, the form hooks the page's ACAD_Btn
 * button, writes the serialized key data into the ACAD_Txt field and "initdata" into ACAD_Cmd, and
 * calls the page script OnNetDialog. The g_ fields hold the page elements found at that point and
 * are looked up again on each button click.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using HtmlEngine;

namespace ZBTools 
{
	public class FrmCA : DevExpress.XtraEditors.XtraForm
	{
		private System.Windows.Forms.WebBrowser WebMain;

    
		#region Windows Form Designer generated code
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
            this.WebMain = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // WebMain
            // 
            this.WebMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WebMain.Location = new System.Drawing.Point(0, 0);
            this.WebMain.MinimumSize = new System.Drawing.Size(20, 20);
            this.WebMain.Name = "WebMain";
            this.WebMain.Size = new System.Drawing.Size(514, 343);
            this.WebMain.TabIndex = 1;
            this.WebMain.Url = new System.Uri("", System.UriKind.Relative);
            this.WebMain.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.WebMain_DocumentCompleted);
            // 
            // FrmCA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(514, 343);
            this.Controls.Add(this.WebMain);
            this.Name = "FrmCA";
            this.Text = "查看加密锁信息";
            this.Load += new System.EventHandler(this.FrmCA_Load);
            this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.IContainer components = null;
		private HtmlElement g_WebBtnClose = null;//Web页面中的Button 单击后关闭窗体
		private HtmlDocument g_htmlDoc= null;//用于操作Web HTML页面元素
		private HtmlElement g_Text_AcadCmd = null;//Web页面中用于存储BIM数据从本地获取的方式：文件、或者从入库的数据
		private HtmlElement g_Text_AcadTxt = null;//Web页面中用于存储具体文件的路径
		private String g_strWebRoot = String.Empty;//Web主页面所在路径
		/// <summary>
		/// True selects the zb destination folder for the page and false the tb one; the
		/// parameterless constructor leaves it false.
		/// </summary>
		private Boolean _isZB = false;
		public FrmCA()
		{
			InitializeComponent();
		}

		public FrmCA(Boolean isZB)
		{
			InitializeComponent();
			_isZB = isZB;
		}

		private void FrmCA_Load(object sender, EventArgs e) {

			String url = _isZB ? ZBTools.BLL.FileBLL.GetZBDstUrlPath("加密锁信息.html") : ZBTools.BLL.FileBLL.GetTBDstUrlPath("加密锁信息.html");
			WebMain.Navigate(url);
		}

		private void WebMain_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e) {

			//检查Html页面是否已经完全下载完成
			if (e.Url.ToString() != WebMain.Url.ToString())
				return;
			// DocumentCompleted also fires for each frame. The URL check above and this
			// ready-state check make the setup run only once the top-level page itself is fully
			// loaded.
			if (WebBrowserReadyState.Complete != WebMain.ReadyState)
				return;

			g_htmlDoc = WebMain.Document;

			//用于HTML页面打开方式为net->acad
			HtmlElement btnClose = g_htmlDoc.All["ACAD_Btn"];
			// A page without ACAD_Btn is left alone: no handler is attached and no data is pushed
			// into it.
			if (null == btnClose)
				return;

			g_WebBtnClose = btnClose;
			btnClose.Click += new HtmlElementEventHandler(HtmlBtnClose_Click);
			btnClose.SetAttribute("value", "ACAD_Btn_Catch");

			//与Web交互变量存储位置
			g_Text_AcadCmd = g_htmlDoc.All["ACAD_Cmd"];
			g_Text_AcadTxt = g_htmlDoc.All["ACAD_Txt"];

			//序列化数据
			String strSerialValue = SerialValueFromXml();
			// The data and the command are both written before OnNetDialog is invoked, so the
			// script finds them already set when it runs.
			g_Text_AcadTxt.SetAttribute("value", strSerialValue);
			g_Text_AcadCmd.SetAttribute("value", "initdata");
			g_htmlDoc.InvokeScript("OnNetDialog");
			OnUrlPageLoad(g_htmlDoc.Url.ToString());
		}

		/// <summary>
		/// Reads the document again on each click because the page may have navigated since it
		/// loaded. On a mainfrm.aspx page that is not under doc/, the fields are looked up in the
		/// banner frame when that frame exists. The method returns early if either field is
		/// missing, and the only command it matches, case-insensitively, is onopenproject, which
		/// returns.
		/// </summary>
		private void HtmlBtnClose_Click(object sender, HtmlElementEventArgs Args) {
			g_htmlDoc = WebMain.Document;
			String strUrl = g_htmlDoc.Url.ToString().ToLower();
			if (strUrl.IndexOf("doc/mainfrm.aspx") > 0) {
			}
			else if (strUrl.IndexOf("mainfrm.aspx") > 0) {
				if (null != g_htmlDoc.Window.Frames["banner"])
					g_htmlDoc = g_htmlDoc.Window.Frames["banner"].Document;
			}
			g_Text_AcadCmd = g_htmlDoc.All["ACAD_Cmd"];
			g_Text_AcadTxt = g_htmlDoc.All["ACAD_Txt"];

			String strCommand = String.Empty;
			String strFile = String.Empty;

			if (null == g_Text_AcadTxt || null == g_Text_AcadCmd)
				return;
			strCommand = g_Text_AcadCmd.GetAttribute("value");

			strFile = g_Text_AcadTxt.GetAttribute("value");

			//后续一旦有Button Click，就作出相应反映
			switch (strCommand.ToLower()) {
			case "onopenproject":
			return;
			}

		}

		private void OnUrlPageLoad(String strUrl) {
			if (strUrl.IndexOf("招标文件基本信息.html") > 0) {

			}
		}

		/// <summary>
		/// Builds one entry named 加密锁信息 whose value is the JSON that Newtonsoft.Json produces from
		/// the DataTable: an array of {Name, Value} rows for the key number, holder and validity
		/// date. Each entry is written as its name, a \b character and its value, with \f between
		/// entries. With the single entry here the result is
		/// 加密锁信息\b[{"Name":"锁号","Value":...},...].
		/// </summary>
		private String SerialValueFromXml() {

			ArrayList arrName =new ArrayList();
			ArrayList arrValue = new ArrayList();

			DataTable dt = new DataTable();
			dt.Columns.Add("Name", typeof(String));
			dt.Columns.Add("Value", typeof(String));

			String[] displayName = { "锁号", "供应商", "有效期" };
			String[] displayValue = { ZBTools.BLL.UsbKeyBLL.GetSelCertOperNo(), ZBTools.BLL.UsbKeyBLL.GetCertUnitName(), ZBTools.BLL.UsbKeyBLL.GetCertValidDate() };
			for(Int32 n = 0; n < displayName.Length; n++){
				DataRow row = dt.NewRow();
				row["Name"] = displayName[n];
				row["Value"] = displayValue[n];
				dt.Rows.Add(row);
			}

			string output = Newtonsoft.Json.JsonConvert.SerializeObject(dt);
			arrName.Add("加密锁信息");
			arrValue.Add(output);

			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			for (int j = 0; j < arrName.Count; j++) {
				if (sb.Length > 0)
					sb.Append("\f");
				sb.Append(arrName[j].ToString()).Append("\b").Append(arrValue[j].ToString());
			}
			return sb.ToString();
		}

	}
}
