using System;
using System.IO;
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
