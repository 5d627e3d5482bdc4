using System.Windows;
using DPGPerformanceMonitoring;

namespace DPHwMonitoringWPF
{
    /// <summary>
    /// Logique d'interaction pour App.xaml
    /// </summary>
    public partial class App : Application
    {
        private readonly DPHwMonitoringApi _dpapi = new();

        protected override void OnStartup(StartupEventArgs e)
        {
            // The monitoring API must be started before MainWindow (opened from StartupUri after
            // this) builds its ProbeManager, which queries probes, settings and identification.
            _dpapi.Start();
            base.OnStartup(e);
        }

        protected override void OnExit(ExitEventArgs e)
        {
            _dpapi.Stop();
            base.OnExit(e);
        }
    }

}
