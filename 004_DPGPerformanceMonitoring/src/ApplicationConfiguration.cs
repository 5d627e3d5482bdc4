namespace DPGPerformanceMonitoring;

/// <summary>
///  Stands in for the class that the Windows Forms SDK of .NET 6 and later generates, which net48 lacks.
/// </summary>
static class ApplicationConfiguration
{
    public static void Initialize()
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
    }
}
