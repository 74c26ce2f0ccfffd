/*
 * Entry point: enables visual styles, then shows the relay test form centred on screen and runs
 * the message loop until that form closes.
 */
namespace ElecApp
{
    using System;
    using System.Windows.Forms;

    internal static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            FrmElecSetting frmMain = new FrmElecSetting();
            frmMain.StartPosition = FormStartPosition.CenterScreen;
            Application.Run(frmMain);
        }
    }
}
