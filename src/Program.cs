/*
 * Entry point: turns on visual styles and GDI-based text rendering defaults, then runs the main
 * window until it closes.
 */
using System;
using System.Windows.Forms;
namespace FolderSizeExplorer
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FolderSizeExplorer());
        }
    }
}
