using System.Windows.Forms;

namespace SharpRupi
{
    /// <summary>
    ///   What the WinForms generator of newer .NET writes, limited to what net48 offers.
    /// </summary>
    internal static class ApplicationConfiguration
    {
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
