/*
 * Builds every file and folder path the tool uses from the folder that holds the running
 * executable, and checks an XML document against an XSD schema. All of FileBLL's methods build on
 * GetRootPath. Page templates sit under wwwroot, generated destination pages for the tb and zb
 * modes sit under wwwrootx, and the XML and schema files sit directly in the root. XSDValidate is
 * set up through its xmlURL and xsdURL properties, which must both be set before
 * ECSValueValidation runs, and that method returns the error messages it collects.
 */
using System;
using System.IO;
using System.Xml;
using ZBTools.XmlTools;
using System.Net.NetworkInformation;


namespace ZBTools.BLL {
	public class FileBLL {
		/// <summary>
		/// Uses the executable's path from WinForms rather than the working directory, so every
		/// derived path stays the same when the process is started from another folder.
		/// </summary>
		public static String GetRootPath() {
			String strPath = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
			return strPath;
		}
		public static String GetTBTemplateDir() {
			// Templates live under wwwroot, while the Dst methods below point into wwwrootx, so
			// template pages and generated pages never share a folder.
			String strPath = Path.Combine(FileBLL.GetRootPath(),@"wwwroot\zfcg\tb");
			return strPath;
		}

        public static String GetTBDstDir()
        {
            String strPath = Path.Combine(FileBLL.GetRootPath(), @"wwwrootx\zfcg\tb");
            return strPath;
        }

        public static String GetZBDstDir()
        {
			String strPath = Path.Combine(FileBLL.GetRootPath(), @"wwwrootx\zfcg\zb");
            return strPath;
        }

		public static String GetTBXmlTemplatePath() {
			String strPath = Path.Combine(GetRootPath(), @"zfcg_tb.xml");
			return strPath;
		}
		public static String GetTBProjectSummaryXmlPath() {
			String strPath = Path.Combine(GetRootPath(), @"zfcg_tb_ProjectSummary.xml");
			return strPath;
		}

		public static String GetTBLocalServicePath() {
			String strPath = Path.Combine(GetRootPath(), @"webservice_gmfw.xml");
			return strPath;
		}

		/// <summary>
		/// Path.Combine returns htmlName unchanged when it is already a rooted path, so only
		/// relative page names end up inside the template folder.
		/// </summary>
		public static String GetTBTemplateUrlPath(String htmlName) {
			String strPath = Path.Combine(FileBLL.GetTBTemplateDir(), htmlName);
			return strPath;
		}

        public static String GetTBDstUrlPath(String htmlName)
        {
            String strPath = Path.Combine(FileBLL.GetTBDstDir(), htmlName);
            return strPath;
        }

        public static String GetTBDstHelpPath(String helpName)
        {
            // Adds a help subfolder and a .pdf extension to the name; for example "guide" gives
            // <root>\wwwrootx\zfcg\tb\help\guide.pdf.
            String strPath = Path.Combine(FileBLL.GetTBDstDir(), @"help\"+ helpName + ".pdf");
            return strPath;
        }

        public static String GetZBDstUrlPath(String htmlName)
        {
            String strPath = Path.Combine(FileBLL.GetZBDstDir(), htmlName);
            return strPath;
        }

		public static String GetZBProjectSummaryXmlPath() {
			String strPath = Path.Combine(GetRootPath(), @"zfcg_zb_ProjectSummary.xml");
			return strPath;
		}

		/// <summary>
		/// The schema file sits directly in the executable's folder, beside the XML files above.
		/// </summary>
		public static String GetTBXsdPath() {
			String strPath = Path.Combine(FileBLL.GetRootPath(), @"南京政府购买服务投标文件.xsd");
			return strPath;
		}
	}

	/// <summary>
	/// XSD校验
	/// </summary>
	public class XSDValidate {
		private String m_xmlURL; //定义从外部接收XML文件路径
		private String m_xsdPath; //定义从外部接收XSD文件路径

		/// <summary>
		/// Holds the document loaded by the latest ECSValueValidation call; each call replaces it.
		/// </summary>
		private System.Xml.XmlDocument doc;

		public String xmlURL {
			get {
				return m_xmlURL;
			}
			set {
				m_xmlURL = value;
			}
		}

		public String xsdURL {
			get {
				return m_xsdPath;
			}
			set {
				m_xsdPath = value;
			}
		}

		/// <summary>
		/// Returns null when the XML can't be loaded and an empty list when it validates with no
		/// errors. Otherwise it returns two entries per schema error, the exception message
		/// followed by the event message, so three errors give six entries. Warnings are dropped. A
		/// failure while opening or adding the XSD is not caught here and reaches the caller.
		/// </summary>
		public System.Collections.ArrayList ECSValueValidation() {
			System.Xml.Schema.XmlSchemaSet sc = new System.Xml.Schema.XmlSchemaSet();
			System.Xml.Schema.ValidationEventHandler eventhandler;

			System.Collections.ArrayList alStrInfo = new System.Collections.ArrayList(); //定义用于输出校验信息的ArrayList

			try {
				doc = new System.Xml.XmlDocument();
				// Clearing the resolver stops Load from fetching external DTDs or entities that
				// the XML refers to.
				doc.XmlResolver = null;
				doc.Load(m_xmlURL);
			}
			catch (System.Exception) {
				return null;
			}

			// The reader is disposed right after Add, because the schema set keeps the parsed
			// schema and no longer needs the file.
			using (System.Xml.XmlReader xsdReader = System.Xml.XmlReader.Create(m_xsdPath))
				sc.Add("", xsdReader); //讲XSD文件加载到XMLSchemaSet中

			eventhandler = delegate(System.Object sender, System.Xml.Schema.ValidationEventArgs e) {
				//定义事件句柄，相当于你定义了一个对象，用于下面校验方法使用
				switch (e.Severity) {
					case System.Xml.Schema.XmlSeverityType.Error: //如果有错误执行下面操作
						alStrInfo.Add(e.Exception.Message); //讲报错信息以Exception中message属性输出
						alStrInfo.Add(e.Message);
						break;
					case System.Xml.Schema.XmlSeverityType.Warning:
						break;
					default:
						break;
				}
			}; //实现事件句柄代理
			// Schemas must be assigned before Validate runs. Validate checks the tree already
			// loaded against them and, because a handler is passed, reports each problem through
			// it instead of throwing.
			doc.Schemas = sc; //讲XMLSchemaSet实体赋值给XmlDocument实体
			doc.Validate(eventhandler); //对XmlDocument实体进行校验,并输入报错信息，错误，警告？

			return alStrInfo;
		}
	}
}
