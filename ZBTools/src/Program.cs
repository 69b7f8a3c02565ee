using System;
using System.Windows.Forms;

namespace ZBTools
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。A .yzf path on the command line (the file association passes one)
        /// is opened once the main window has loaded.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (args.Length > 0)
                Application.Run(new ZBFrm(args[0]));
            else
                Application.Run(new ZBFrm());
        }
    }
}
