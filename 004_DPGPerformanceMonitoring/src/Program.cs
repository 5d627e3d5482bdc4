namespace DPGPerformanceMonitoring;

static class Program
{
    /// <summary>
    ///  The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main()
    {
        /* To customize application configuration such as set high DPI settings or default font,
         * see https://aka.ms/applicationconfiguration.
         */
        ApplicationConfiguration.Initialize();
        // Blocks until the main form closes. The form's Load and FormClosing handlers start and
        // stop the device.
        Application.Run(new FrmMain());
    }
}
