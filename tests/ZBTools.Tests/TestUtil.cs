using System;
using System.IO;
using System.Linq;
using iTextSharp.text.pdf;
using System.Reflection;
using System.Windows.Forms;

namespace ZBTools.Tests
{
    /// <summary>
    /// Reaches ZBFrm's private handlers and fields the way the page commands and the designer do,
    /// and answers the message boxes a handler raises.
    /// </summary>
    public static class TestUtil
    {
        public static string AppDir
        {
            get { return Path.GetDirectoryName(Application.ExecutablePath); }
        }

        public static object Call(object target, string strMethod, params object[] args)
        {
            foreach (MethodInfo m in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
            {
                if (m.Name == strMethod && m.GetParameters().Length == args.Length)
                {
                    try { return m.Invoke(target, args); }
                    catch (TargetInvocationException ex) { throw ex.InnerException; }
                }
            }
            throw new MissingMethodException(target.GetType().Name, strMethod);
        }

        public static T Get<T>(object target, string strField)
        {
            return (T)target.GetType().GetField(strField, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static void Set(object target, string strField, object value)
        {
            target.GetType().GetField(strField, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        public const string Rows = "{\"rows\":{\"xuhao\":\"1\",\"PingFenYinSu\":\"方案\",\"PingFenBiaoZhun\":\"完整\",\"ZuiGaoFen\":\"10\",\"ZuiDiFen\":\"0\"}}";

        // A filled project, as the pages would send it ("name\bvalue\f...").
        public static readonly string[] Filled =
        {
            "项目名称=城西街道物业服务", "标段编号=NJ-2025-09", "标段名称=一标段", "采购人=城西街道办事处",
            "采购代理机构=南京测试采购代理有限公司", "服务类别ID=12", "采购标段预算=800000", "评标方法=1",
            "招标文件编制人姓名=王五", "招标文件发售时间=2025-04-01 09:00", "招标内容=物业服务", "服务内容及要求=保洁绿化",
            "资格条件=独立法人", "是否接受联合体投标=0", "服务期限=一年", "服务时间=2025-06-01",
            "投标截止时间及开标时间=2025-04-22 09:30", "投标解密时间=30分钟", "开标方式=0", "开标地点描述=交易中心",
            "答疑时间=2025-04-10 10:00", "集中考察现场=0", "技术标是否暗标=0", "详细评审报价评分=30",
            "详细评审招标文件响应评分=5", "采购人联系人=李四", "采购人联系电话=025-1", "保证金数额=10000", "银行保函=0",
            "详细评审服务评分总分=10", "详细评审业绩评分总分=10", "详细评审财务状况评分总分=10", "详细评审信誉评分总分=10",
            "详细评审服务评分方法ID=2", "详细评审业绩评分方法ID=2", "详细评审财务状况评分方法ID=2", "详细评审信誉评分方法ID=2",
            "详细评审服务评分=" + Rows, "详细评审业绩评分=" + Rows, "详细评审财务状况评分=" + Rows, "详细评审信誉评分=" + Rows,
        };

        /// <summary>A shown main window.</summary>
        public static ZBFrm NewFrm()
        {
            ZBFrm frm = new ZBFrm();
            frm.Show();
            Application.DoEvents();
            return frm;
        }

        /// <summary>A new project filled through SerialValueToXml, with a path so it has a working folder.</summary>
        public static ZBFrm NewFilledProject()
        {
            ZBFrm frm = new ZBFrm();
            frm.Show();
            Application.DoEvents();
            Call(frm, "bNew_ItemClick", null, null);
            Call(frm, "SerialValueToXml", string.Join("\f", Filled.Select(s => s.Replace('=', '\b'))));
            Set(frm, "g_strPrjPath", Path.Combine(NewDir(), "数据.yzf"));
            return frm;
        }

        /// <summary>A filled new project, saved through the save dialog as a user saves it.</summary>
        public static ZBFrm SavedProject()
        {
            ZBFrm frm = NewFilledProject();
            Set(frm, "g_strPrjPath", string.Empty);
            Get<SaveFileDialog>(frm, "saveDlg").FileName = Path.Combine(NewDir(), "pdf.yzf");
            using (Answer(DialogResult.Yes)) Call(frm, "bSave_ItemClick", null, null);
            return frm;
        }

        /// <summary>Closes the window without the save question.</summary>
        public static void Close(ZBFrm frm)
        {
            Set(frm, "g_bProject", false);
            frm.Hide();
        }

        /// <summary>
        /// Under Mono the browser has no engine and WebMain.Url stays null, so a handler's closing
        /// reload, WebMain.Navigate(WebMain.Url.ToString()), throws there; what the handler did
        /// before it stands.
        /// </summary>
        public static void CallPastReload(ZBFrm frm, string strMethod, params object[] args)
        {
            try
            {
                typeof(ZBFrm).GetMethod(strMethod, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, args);
            }
            catch (TargetInvocationException ex) when (ex.InnerException is NullReferenceException && ex.InnerException.TargetSite.Name == strMethod
                && null == Get<WebBrowser>(frm, "WebMain").Url)
            {
            }
        }

        /// <summary>Writes a one-page PDF.</summary>
        public static void WritePdf(string strPdf)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(strPdf));
            iTextSharp.text.Document doc = new iTextSharp.text.Document();
            using (FileStream fs = new FileStream(strPdf, FileMode.Create))
            {
                PdfWriter.GetInstance(doc, fs);
                doc.Open();
                doc.Add(new iTextSharp.text.Paragraph("Letter of guarantee"));
                doc.Close();
            }
        }

        /// <summary>
        /// Calls a handler that reads every process's name (MarkWordApp, WaitWordApp). Under Mono
        /// that throws for a process that ends meanwhile (LibreOffice leaves short-lived helpers),
        /// so the call is tried again.
        /// </summary>
        public static object CallPastVanishedProcess(object target, string strMethod, params object[] args)
        {
            for (int i = 0; ; i++)
            {
                try { return Call(target, strMethod, args); }
                catch (InvalidOperationException ex) when (i < 5 && ex.Message.Contains("has exited")) { System.Threading.Thread.Sleep(200); }
            }
        }

        /// <summary>A new, empty temporary folder.</summary>
        public static string NewDir()
        {
            string strDir = Path.Combine(Path.GetTempPath(), "zbtest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strDir);
            return strDir;
        }

        /// <summary>
        /// Answers every message box shown while the returned timer runs with the given result,
        /// accepts every file dialog (with the file name preset on it), and counts the message
        /// boxes.
        /// </summary>
        public static Answerer Answer(DialogResult result)
        {
            return new Answerer(result);
        }
    }

    public class Answerer : IDisposable
    {
        private readonly Timer timer = new Timer();
        public int Count;
        public string LastText;

        public Answerer(DialogResult result)
        {
            timer.Interval = 100;
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Modal && f.GetType().FullName.Contains("MessageBox"))
                    {
                        Count++;
                        LastText = f.Text;
                        f.DialogResult = result;
                        break;
                    }
                    if (f.Modal && f.GetType().FullName.Contains("CommonDialog") && null != f.AcceptButton)
                    {
                        f.AcceptButton.PerformClick();
                        break;
                    }
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
