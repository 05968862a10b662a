/*
 * Starts the application with visual styles and runs FormMain as its main window.
 */
using System;
using System.Windows.Forms;

namespace BridgeToolBox
{
    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}
