using System;
using System.Windows;
using System.Windows.Forms;
using Application = System.Windows.Application;

namespace AeroTimerPlus
{
    /// <summary>
    /// The icon in the notification area while the window is minimised to the tray.
    /// </summary>
    public class AeroTimerTrayIcon : IDisposable
    {
        private static AeroTimerTrayIcon instance;
        private readonly NotifyIcon notifyIcon = new NotifyIcon();

        private AeroTimerTrayIcon()
        {
            notifyIcon.Icon = AeroTimerDisplayControl.Properties.Resources.Clock16;
            notifyIcon.Text = "Aero Timer Plus";
            notifyIcon.MouseClick += notifyIcon_MouseClick;
        }

        public static AeroTimerTrayIcon Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AeroTimerTrayIcon();
                }
                return instance;
            }
        }

        /// <summary>
        /// Puts the icon in the tray and takes a minimised window off the taskbar.
        /// </summary>
        public void Show()
        {
            notifyIcon.Visible = true;
            if (Application.Current.MainWindow.WindowState == WindowState.Minimized) Application.Current.MainWindow.Hide();
        }

        /// <summary>
        /// Shows the window again, restored, and takes the icon away.
        /// </summary>
        private void notifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            Window window = Application.Current.MainWindow;
            window.Show();
            window.WindowState = WindowState.Normal;
            window.Activate();
            notifyIcon.Visible = false;
        }

        public void Dispose()
        {
            notifyIcon.Dispose();
        }
    }
}
