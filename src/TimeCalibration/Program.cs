/*
 * Starts the Windows Forms app and hands Form1 the first command-line argument, or null when there
 * is none; any further arguments are ignored.
 */
using System;
using System.Windows.Forms;

namespace TimeCalibration
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread] 
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (args != null && args.Length > 0)
            {
                Application.Run(new Form1(args[0]));
            }
            else
            {
                Application.Run(new Form1(null));
            }
        }
    }
}
