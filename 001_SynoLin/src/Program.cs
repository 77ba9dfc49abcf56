/*
 * Starts the application by turning on visual styles, setting the text rendering default and
 * running MainWindow's message loop until the window closes.
 */
using System;
using System.Windows.Forms;

namespace SynoLin
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainWindow());
        }
    }
}
