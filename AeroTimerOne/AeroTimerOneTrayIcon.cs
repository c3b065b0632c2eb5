using System;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using YUpdater;
using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;

namespace AeroTimerOne
{
    /// <summary>
    /// The icon in the notification area: a click brings the window back, and its menu holds the
    /// settings, the update check, About and exit.
    /// </summary>
    public class AeroTimerOneTrayIcon : IDisposable
    {
        /// <summary>
        /// AeroTimerOne ships in AeroTimerPlus's folder, so it checks the same update addresses.
        /// </summary>
        private static readonly string[] updateXMLURL = { "http://timer-home.example/files/documents/AeroTimerPlusUpdate.xml",
                                                          "http://ftp.mirror-site.example/files/AeroTimerPlusUpdate.xml" };
        private static AeroTimerOneTrayIcon instance;
        private readonly NotifyIcon notifyIcon = new NotifyIcon();
        private readonly ToolStripMenuItem startAsMiniItem;

        private AeroTimerOneTrayIcon()
        {
            notifyIcon.Icon = AeroTimerDisplayControl.Properties.Resources.Clock16;
            notifyIcon.Text = "Aero Timer One";
            notifyIcon.MouseClick += notifyIcon_MouseClick;

            ContextMenuStrip menu = new ContextMenuStrip();
            startAsMiniItem = new ToolStripMenuItem("启动时最小化");
            startAsMiniItem.Checked = Properties.Settings.Default.StartAsMini;
            startAsMiniItem.Click += startAsMiniItem_Click;
            menu.Items.Add(startAsMiniItem);
            // Names the language to switch to, as AeroTimerPlus's language label does.
            menu.Items.Add(Thread.CurrentThread.CurrentUICulture.ToString() == "en-US" ? "简体中文" : "English", null, languageItem_Click);
            menu.Items.Add("检查更新", null, (sender, e) => CheckUpdate(true));
            menu.Items.Add("关于 Aero Timer One", null, (sender, e) => { AboutWindow about = AboutWindow.Instance; about.Show(); about.Activate(); });
            menu.Items.Add(new ToolStripSeparator());
            menu.Items.Add("退出", null, (sender, e) => Application.Current.Shutdown());
            notifyIcon.ContextMenuStrip = menu;
        }

        public static AeroTimerOneTrayIcon Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AeroTimerOneTrayIcon();
                }
                return instance;
            }
        }

        public void Show()
        {
            notifyIcon.Visible = true;
        }

        /// <summary>
        /// Opens the icon's menu where the mouse is.
        /// </summary>
        public void ShowMenu()
        {
            notifyIcon.ContextMenuStrip.Show(Control.MousePosition);
        }

        /// <summary>
        /// Checks for an update when more than 7 whole days have passed since the last check.
        /// </summary>
        public void AutoCheckUpdate()
        {
            if ((DateTime.Now - Properties.Settings.Default.LastCheckUpdate).Days > 7)
            {
                CheckUpdate(false);
                Properties.Settings.Default.LastCheckUpdate = DateTime.Now;
                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// A check asked for by the user says so when there is no update or it fails; the weekly
        /// one stays silent then.
        /// </summary>
        public void CheckUpdate(bool notify)
        {
            Updater updater = new Updater(updateXMLURL);
            updater.Completed += (sender, e) => updater.MessageUpdateInfo(notify, "AeroTimerPlus,AeroTimerOne");
            updater.OnError += (sender, e) =>
            {
                if (notify)
                {
                    MessageBox.Show("检查更新时出错。\n\n" + e.GetException().Message, "出错了");
                }
            };
            updater.CheckUpdate();
        }

        private void notifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            Window window = Application.Current.MainWindow;
            window.Show();
            window.WindowState = WindowState.Normal;
            window.Activate();
        }

        private void startAsMiniItem_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.StartAsMini = !Properties.Settings.Default.StartAsMini;
            Properties.Settings.Default.Save();
            startAsMiniItem.Checked = Properties.Settings.Default.StartAsMini;
        }

        /// <summary>
        /// Only the stored preference changes; App applies it at the next start.
        /// </summary>
        private void languageItem_Click(object sender, EventArgs e)
        {
            if (Thread.CurrentThread.CurrentUICulture.ToString() == "en-US")
            {
                Properties.Settings.Default.Language = "zh-CN";
            }
            else
            {
                Properties.Settings.Default.Language = "en-US";
            }
            Properties.Settings.Default.Save();
            MessageBox.Show("语言已切换，将在下次启动程序时生效.\n\nLanguage setting has been changed.\nYou need to restart Aero Timer One to apply changes.", "完成 Done");
        }

        public void Dispose()
        {
            notifyIcon.Dispose();
        }
    }
}
