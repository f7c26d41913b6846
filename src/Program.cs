using System;
using System.Windows.Forms;
using AstinusWForms.Modelo;

namespace AstinusWForms
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // The Principal constructor may already show the login and splash dialogs modally
            // before this loop starts.
            Application.Run(new Principal());
        }
    }
}
