/*
 * Applies a command-line memory switch and the saved language setting at WPF startup, then runs
 * the base startup.
 */
using System.Globalization;
using System.Threading;
using System.Windows;

namespace AeroTimerOne
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            // Only the first argument is read; any other value leaves LimitMemoryUsage unchanged.
            if (e.Args.Length > 0)
            {
                if (e.Args[0] == "/lm:on")
                {
                    AeroTimerOne.Properties.Settings.Default.LimitMemoryUsage = true;
                }
                else if (e.Args[0] == "/lm:off")
                {
                    AeroTimerOne.Properties.Settings.Default.LimitMemoryUsage = false;
                }
            }

            // Language values other than these two keep the thread's existing UI culture.
            if (AeroTimerOne.Properties.Settings.Default.Language == "en-US")
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            }
            else if (AeroTimerOne.Properties.Settings.Default.Language == "zh-CN")
            {
                // For zh-CN the UI culture copies the current formatting culture instead of naming
                // one.
                Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            }

            base.OnStartup(e);
        }
    }
}
