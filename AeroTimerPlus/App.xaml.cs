using System.Globalization;
using System.Threading;
using System.Windows;

namespace AeroTimerPlus
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// As AeroTimerOne's App: the first argument /lm:on or /lm:off sets the memory limit, and
        /// the Language setting picks the UI culture before MainWindow is created.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            if (e.Args.Length > 0)
            {
                if (e.Args[0] == "/lm:on")
                {
                    AeroTimerPlus.Properties.Settings.Default.LimitMemoryUsage = true;
                }
                else if (e.Args[0] == "/lm:off")
                {
                    AeroTimerPlus.Properties.Settings.Default.LimitMemoryUsage = false;
                }
            }

            if (AeroTimerPlus.Properties.Settings.Default.Language == "en-US")
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            }
            else if (AeroTimerPlus.Properties.Settings.Default.Language == "zh-CN")
            {
                Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            }

            base.OnStartup(e);
        }
    }
}
