/*
 * Starts the Windows Forms application. It builds the main window, hands it each command-line
 * argument as a file to open, then runs the message loop on it.
 */
using System;
using System.Windows.Forms;

namespace TailSharp {
    static class Program {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main(string[] args) {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            var mainframe = new Form1();
            // Each argument is passed on as a file path before the window is shown.
            foreach (string s in args) {
                mainframe.OpenFile(s);
            }

            Application.Run(mainframe);
        }
    }
}
