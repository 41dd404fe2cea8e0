/*
 * Enables visual styles and the default text rendering, then runs LogoEditView as the main window
 * until it closes.
 */
namespace ValraVia.Tool
{
    using System;
    using System.Windows.Forms;

    static class Program
    {
        [STAThread]
        static void Main()
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new LogoEditView());
            }
    }
}
